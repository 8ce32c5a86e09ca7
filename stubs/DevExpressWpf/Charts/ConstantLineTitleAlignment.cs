// Stand-in for DevExpress.Xpf.Charts.ConstantLineTitleAlignment.
namespace DevExpress.Xpf.Charts
{
    public enum ConstantLineTitleAlignment { Near, Far }
}
