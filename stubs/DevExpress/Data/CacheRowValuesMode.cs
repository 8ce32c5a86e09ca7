// Stand-in for DevExpress.Data.CacheRowValuesMode (DevExpress, not served).
namespace DevExpress.Data
{
    public enum CacheRowValuesMode { Disabled, CacheAll }
}
