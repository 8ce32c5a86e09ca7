// Stand-in for System.Waf.Applications.Controller: the base of the Find SQL controllers, giving them weak event
// listeners (AddWeakEventListener / RemoveWeakEventListener) so that long-lived services and view models do not
// keep a NonShared controller alive.
using System.Collections.Specialized;
using System.ComponentModel;

namespace System.Waf.Applications
{
    public abstract class Controller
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
