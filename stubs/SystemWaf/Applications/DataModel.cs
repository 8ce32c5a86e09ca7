// Stand-in for System.Waf.Applications.DataModel: a Model that also listens weakly to other objects' events
// (AddWeakEventListener / RemoveWeakEventListener, as the Find SQL data models and services call them).
using System.Collections.Specialized;
using System.ComponentModel;
using System.Waf.Foundation;

namespace System.Waf.Applications
{
    public abstract class DataModel : Model
    {
        private readonly WeakEventHelper FWeakEvents = new WeakEventHelper();

        protected void AddWeakEventListener(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
            => FWeakEvents.AddWeakEventListener(source, handler);

        protected void RemoveWeakEventListener(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
            => FWeakEvents.RemoveWeakEventListener(source, handler);

        protected void AddWeakEventListener(INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
            => FWeakEvents.AddWeakEventListener(source, handler);

        protected void RemoveWeakEventListener(INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
            => FWeakEvents.RemoveWeakEventListener(source, handler);
    }
}
