// Stand-in for DevExpress.Utils.DefaultBoolean (DevExpress, not served): a boolean that may defer to a default.
namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}
