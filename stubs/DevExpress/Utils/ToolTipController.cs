// Stand-in for DevExpress.Utils.ToolTipController (DevExpress, not served): shows hints through a WinForms ToolTip.
// BeforeShow lets handlers change the text; GetActiveObjectInfo lets the owner supply a hint for the point under the
// mouse of a control that uses this controller.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        private readonly ToolTip FToolTip = new ToolTip();
        private Control FShownOn;

        public event ToolTipControllerBeforeShowEventHandler BeforeShow;
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }

        public int AutoPopDelay { get { return FToolTip.AutoPopDelay; } set { FToolTip.AutoPopDelay = value; } }
        public int InitialDelay { get { return FToolTip.InitialDelay; } set { FToolTip.InitialDelay = value; } }
        public int ReshowDelay { get { return FToolTip.ReshowDelay; } set { FToolTip.ReshowDelay = value; } }
        public ToolTipType ToolTipType { get; set; }
        public bool AllowHtmlText { get; set; }

        /// <summary>Shows text (with title) next to the mouse.</summary>
        public void ShowHint(string text, string title) { ShowHint(text, title, Cursor.Position); }

        public void ShowHint(string text, Point screenPoint) { ShowHint(text, null, screenPoint); }

        /// <summary>Shows text (with title) at a screen point.</summary>
        public void ShowHint(string text, string title, Point screenPoint)
        {
            var e = new ToolTipControllerShowEventArgs { ToolTip = text, Title = title };
            BeforeShow?.Invoke(this, e);
            Control c = Form.ActiveForm;
            if (c == null || string.IsNullOrEmpty(e.ToolTip)) return;
            FToolTip.ToolTipTitle = e.Title ?? string.Empty;
            FShownOn = c;
            FToolTip.Show(e.ToolTip, c, c.PointToClient(screenPoint + new Size(12, 16)), FToolTip.AutoPopDelay);
        }

        public void ShowHint(string text) { ShowHint(text, null); }

        private readonly System.Collections.Generic.Dictionary<Control, string[]> FControlHints = new System.Collections.Generic.Dictionary<Control, string[]>();

        /// <summary>The hint shown while the mouse rests on the control: its title and text.</summary>
        public void SetTitle(Control control, string title) { Hint(control)[0] = title; }
        public void SetToolTip(Control control, string toolTip) { Hint(control)[1] = toolTip; }

        private string[] Hint(Control control)
        {
            string[] hint;
            if (!FControlHints.TryGetValue(control, out hint))
            {
                FControlHints[control] = hint = new string[2];
                control.MouseHover += (s, e) => { if (!string.IsNullOrEmpty(hint[1])) ShowHint(hint[1], hint[0]); };
            }
            return hint;
        }

        /// <summary>Shows superTip's lines while the mouse rests on control.</summary>
        public void SetSuperTip(Control control, SuperToolTip superTip) { FToolTip.SetToolTip(control, superTip?.ToString() ?? string.Empty); }

        public void HideHint()
        {
            if (FShownOn != null && !FShownOn.IsDisposed) FToolTip.Hide(FShownOn);
            FShownOn = null;
        }

        /// <summary>Asks GetActiveObjectInfo for the hint at point of control and shows it.</summary>
        internal void ShowFor(Control control, Point point)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, point);
            GetActiveObjectInfo?.Invoke(this, e);
            if (e.Info == null || string.IsNullOrEmpty(e.Info.Text)) { FToolTip.Hide(control); return; }
            var s = new ToolTipControllerShowEventArgs { ToolTip = e.Info.Text, Title = e.Info.Title };
            BeforeShow?.Invoke(this, s);
            FToolTip.ToolTipTitle = s.Title ?? string.Empty;
            FToolTip.Show(s.ToolTip, control, point.X + 12, point.Y + 16, FToolTip.AutoPopDelay);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) FToolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
