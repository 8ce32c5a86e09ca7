// Stand-in for DevExpress.XtraEditors.XtraUserControl (DevExpress, not served): a WinForms UserControl with an
// appearance.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : System.Windows.Forms.UserControl
    {
        public XtraUserControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default; }
            set { base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>Runs once, when the control is first loaded (its handle is created).</summary>
        protected virtual void OnFirstLoad() { }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!FLoaded) { FLoaded = true; KeepFlowTablesToDesign(this, true); OnFirstLoad(); }
        }

        /// <summary>Mono measures an auto-sized table as wide as the width it is offered, and a flow panel offers its
        /// first control the whole row: a designer's auto-sized table in a flow panel keeps at most its designed width,
        /// and once loaded (its cells scaled to the font) the width of its cells.</summary>
        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            base.OnControlAdded(e);
            KeepFlowTablesToDesign(e.Control, false);
        }

        private static void KeepFlowTablesToDesign(System.Windows.Forms.Control c, bool loaded)
        {
            foreach (System.Windows.Forms.Control k in c.Controls)
            {
                if (k is System.Windows.Forms.TableLayoutPanel t && t.AutoSize && c is System.Windows.Forms.FlowLayoutPanel && (loaded || t.MaximumSize.Width == 0))
                    t.MaximumSize = new System.Drawing.Size(loaded ? System.Linq.Enumerable.Sum(t.GetColumnWidths()) + t.Padding.Horizontal : t.Width, 0);
                KeepFlowTablesToDesign(k, loaded);
            }
        }

        private bool FLoaded;
    }
}
