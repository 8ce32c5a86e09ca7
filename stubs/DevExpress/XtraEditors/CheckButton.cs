// Stand-in for DevExpress.XtraEditors.CheckButton (DevExpress, not served): a SimpleButton that stays pressed; a
// click toggles it, and of the buttons under one parent that share a GroupIndex (>= 0) one stays checked.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckButton : SimpleButton
    {
        private bool FChecked;

        public event EventHandler CheckedChanged;

        public int GroupIndex { get; set; } = -1;

        public bool Checked
        {
            get { return FChecked; }
            set
            {
                if (FChecked == value) return;
                FChecked = value;
                if (value && GroupIndex >= 0 && Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c != this && c is CheckButton b && b.GroupIndex == GroupIndex) b.Checked = false;
                Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            // A checked button of a group is unchecked only by checking another one.
            if (!(FChecked && GroupIndex >= 0)) Checked = !FChecked;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (FChecked) ControlPaint.DrawBorder3D(pevent.Graphics, ClientRectangle, System.Windows.Forms.Border3DStyle.Sunken);
        }
    }
}
