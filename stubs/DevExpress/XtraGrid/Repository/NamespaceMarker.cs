// Part of the DevExpress stand-ins (DevExpress, not served): the namespace DevExpress.XtraGrid.Repository, which 014's
// ucVirtualIndex.IndexEditing.cs imports without using any of its types; this type only makes the namespace exist.
namespace DevExpress.XtraGrid.Repository
{
    internal static class NamespaceMarker
    {
    }
}
