// Stand-in for DevExpress.XtraEditors.Popup.PopupBaseForm (DevExpress, not served): the borderless form a popup editor
// drops down (an IPopupControl); it closes (normally) when it loses focus, accepts on Enter and cancels on Escape.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseForm : Form, DevExpress.Utils.Win.IPopupControl
    {
        private PopupBaseFormViewInfo FViewInfo;
        private bool FClosing;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            ControlBox = false;
        }

        public PopupBaseEdit OwnerEdit { get; private set; }

        /// <summary>The value the editor takes when the popup closes normally.</summary>
        public virtual object ResultValue { get { return OwnerEdit.EditValue; } }

        protected PopupBaseFormViewInfo ViewInfo { get { return FViewInfo ?? (FViewInfo = CreateViewInfo()); } }
        protected virtual PopupBaseFormViewInfo CreateViewInfo() { return new PopupBaseFormViewInfo(this); }

        /// <summary>The size the popup opens at.</summary>
        protected virtual Size CalcFormSize()
        {
            Size s = OwnerEdit.Properties.PopupFormSize;
            if (s.IsEmpty) s = new Size(Math.Max(OwnerEdit.Width, 150), 200);
            Size min = OwnerEdit.Properties.PopupFormMinSize;
            return new Size(Math.Max(s.Width, min.Width), Math.Max(s.Height, min.Height));
        }

        internal Size CalcFormSizeCore() { return CalcFormSize(); }

        public virtual void ShowPopupForm()
        {
            Point p = OwnerEdit.PointToScreen(new Point(0, OwnerEdit.Height));
            p.Offset(OwnerEdit.Properties.PopupOffset);
            Bounds = OwnerEdit.ConstrainFormBoundsCore(new Rectangle(p, CalcFormSize()));
            Form owner = OwnerEdit.FindForm();
            if (owner != null && Owner != owner) Owner = owner;
            Show();
            Activate();
        }

        public virtual void HidePopupForm()
        {
            FClosing = true;
            try { Hide(); } finally { FClosing = false; }
            OwnerEdit.Focus();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (!FClosing && Visible && OwnerEdit.Properties.CloseOnOuterMouseClick)
                BeginInvoke((MethodInvoker)(() => { if (Visible) OwnerEdit.ClosePopupCore(PopupCloseMode.Normal); }));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) { OwnerEdit.ClosePopupCore(PopupCloseMode.Cancel); e.Handled = true; }
            else if (e.KeyCode == Keys.Enter && !(ActiveControl is TextBoxBase tb && tb.Multiline)) { OwnerEdit.ClosePopupCore(PopupCloseMode.Normal); e.Handled = true; }
        }
    }
}
