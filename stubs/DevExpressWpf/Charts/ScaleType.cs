// Stand-in for DevExpress.Xpf.Charts.ScaleType.
namespace DevExpress.Xpf.Charts
{
    public enum ScaleType { Auto, Qualitative, Numerical, DateTime }
}
