// Stand-in for Actipro UIStudio Dock (not served by any registry): how a dock manager shows documents.
namespace ActiproSoftware.UIStudio.Dock
{
    public enum DocumentMdiStyle { None, Tabs, TabbedMdi, MdiArrangeWindows, ModernDocument, ToolWindowInnerFill }
}
