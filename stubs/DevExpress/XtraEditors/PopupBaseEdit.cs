// Stand-in for DevExpress.XtraEditors.PopupBaseEdit (DevExpress, not served): a button editor that drops down a popup
// form under itself (its combo button, Alt+Down or F4 open it; Enter accepts, Escape cancels, a click outside closes
// it). On a normal close the popup's value passes CloseUp and becomes the edit value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        private PopupBaseForm FPopupForm;

        public PopupBaseEdit() : this(null) { }
        internal PopupBaseEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)PropertiesCore; } }
        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }

        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event CancelEventHandler QueryCloseUp { add { Properties.QueryCloseUp += value; } remove { Properties.QueryCloseUp -= value; } }
        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }
        public event CloseUpEventHandler CloseUp { add { Properties.CloseUp += value; } remove { Properties.CloseUp -= value; } }
        public event ClosedEventHandler Closed { add { Properties.Closed += value; } remove { Properties.Closed -= value; } }

        protected virtual PopupBaseForm PopupForm { get { return FPopupForm; } }
        public bool IsPopupOpen { get { return FPopupForm != null && FPopupForm.Visible; } }

        protected virtual PopupBaseForm CreatePopupForm() { return null; }

        /// <summary>Disposes the popup form; the next popup makes a new one.</summary>
        protected void DestroyPopupForm() { FPopupForm?.Dispose(); FPopupForm = null; }

        /// <summary>The size the popup opens at.</summary>
        protected Size CalcPopupFormSize() { return PopupForm?.CalcFormSizeCore() ?? Properties.PopupFormSize; }

        /// <summary>The bounds the popup opens under (empty: the editor's own).</summary>
        protected Rectangle AltBounds { get; set; }

        public void ShowPopup() { if (!IsPopupOpen) DoShowPopup(); }
        public void ClosePopup() { ClosePopup(PopupCloseMode.Normal); }
        public void CancelPopup() { ClosePopup(PopupCloseMode.Cancel); }

        protected virtual void DoShowPopup()
        {
            if (Properties.ReadOnly || !Properties.RaiseQueryPopUp(this)) return;
            Properties.OwnerEdit = this;
            if (FPopupForm == null || FPopupForm.IsDisposed) FPopupForm = CreatePopupForm();
            PopupBaseForm f = PopupForm;
            if (f == null) return;
            f.ShowPopupForm();
            Properties.RaisePopup(this);
        }

        /// <summary>
        /// Only Normal raises QueryCloseUp and CloseUp and can set the edit value; Cancel,
        /// Immediate, CloseUpKey and ButtonClick just hide the popup, whereas DevExpress raises
        /// CloseUp on a cancelled close too, with AcceptValue false.
        /// </summary>
        protected virtual void ClosePopup(PopupCloseMode closeMode)
        {
            PopupBaseForm f = PopupForm;
            if (f == null || !f.Visible) return;
            if (closeMode == PopupCloseMode.Normal)
            {
                if (!Properties.RaiseQueryCloseUp(this)) return;
                var e = new CloseUpEventArgs(f.ResultValue, true);
                Properties.RaiseCloseUp(this, e);
                f.HidePopupForm();
                if (e.AcceptValue) EditValue = e.Value;
            }
            else f.HidePopupForm();
            OnPopupClosed(closeMode);
        }

        protected virtual void OnPopupClosed(PopupCloseMode closeMode) { Properties.RaiseClosed(this, new ClosedEventArgs(closeMode)); }

        /// <summary>Keeps popup bounds r on the screen.</summary>
        protected virtual Rectangle ConstrainFormBounds(Rectangle r)
        {
            Rectangle area = Screen.FromPoint(r.Location).WorkingArea;
            if (r.Right > area.Right) r.X = Math.Max(area.X, area.Right - r.Width);
            if (r.Bottom > area.Bottom) r.Y = Math.Max(area.Y, PointToScreen(Point.Empty).Y - r.Height);
            return r;
        }

        internal Rectangle ConstrainFormBoundsCore(Rectangle r) { return ConstrainFormBounds(r); }
        internal void ClosePopupCore(PopupCloseMode mode) { ClosePopup(mode); }

        protected override void OnClickButton(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown)
            {
                if (IsPopupOpen) ClosePopup(PopupCloseMode.Normal); else ShowPopup();
            }
            base.OnClickButton(button);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && ReadOnlyByStyle && Properties.ShowDropDown == ShowDropDown.SingleClick && !IsPopupOpen) ShowPopup();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if ((e.Alt && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && FPopupForm != null) { FPopupForm.Dispose(); FPopupForm = null; }
            base.Dispose(disposing);
        }
    }
}
