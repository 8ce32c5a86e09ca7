/*
 * A named session item that raises PropertyChanged notifications.
 */
using System.ComponentModel;

namespace ZenmeMex.Common
{
    public interface ISessionItem : INotifyPropertyChanged
    {
        string ItemName { get; set; }
    }
}
