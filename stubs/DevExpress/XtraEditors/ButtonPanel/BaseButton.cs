// Stand-in for the DevExpress.XtraEditors.ButtonPanel namespace (DevExpress, not served): the code only imports the
// namespace, so it holds this one type and nothing calls it.
namespace DevExpress.XtraEditors.ButtonPanel
{
    public class BaseButton
    {
    }
}
