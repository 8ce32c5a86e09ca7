// Stand-in for System.Waf.Foundation.Model: the INotifyPropertyChanged base of DataModel and ViewModel, raising
// PropertyChanged by name (RaisePropertyChanged("X")) or by property expression (RaisePropertyChanged(() => X)).
using System.ComponentModel;
using System.Linq.Expressions;

namespace System.Waf.Foundation
{
    public abstract class Model : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var body = propertyExpression.Body as MemberExpression
                ?? throw new ArgumentException("The expression must name a property.", nameof(propertyExpression));
            RaisePropertyChanged(body.Member.Name);
        }
    }
}
