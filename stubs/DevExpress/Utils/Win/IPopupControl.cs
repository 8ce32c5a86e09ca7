// Stand-in for DevExpress.Utils.Win.IPopupControl (DevExpress, not served): marks a popup window an editor drops down.
namespace DevExpress.Utils.Win
{
    public interface IPopupControl
    {
    }
}
