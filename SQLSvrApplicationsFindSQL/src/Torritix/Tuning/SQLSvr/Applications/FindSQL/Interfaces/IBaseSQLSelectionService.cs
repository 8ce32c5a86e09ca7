/*
 * Selection state for base SQL items: a settable collection of selected objects and one focused
 * object, with property-change notification.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    public interface IBaseSQLSelectionService:INotifyPropertyChanged
    {
        ObservableCollection<object> BaseSQLSelection { get; set; }

        object FocusBaseSQL { get; set; }
      
    }
}
