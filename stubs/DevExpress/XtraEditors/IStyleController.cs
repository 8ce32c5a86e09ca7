// Stand-in for DevExpress.XtraEditors.IStyleController (DevExpress, not served): an object whose style editors follow.
namespace DevExpress.XtraEditors
{
    public interface IStyleController
    {
    }
}
