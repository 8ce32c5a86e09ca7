// Stand-in for DevExpress.Utils.ToolTipControlInfo (DevExpress, not served): the hint for one object of a control.
namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
    }
}
