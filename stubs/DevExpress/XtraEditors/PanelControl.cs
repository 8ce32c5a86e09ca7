// Stand-in for DevExpress.XtraEditors.PanelControl (DevExpress, not served): a WinForms Panel with an appearance and a
// DevExpress border style.
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class PanelControl : System.Windows.Forms.Panel, System.ComponentModel.ISupportInitialize
    {
        private BorderStyles FBorderStyle;
        private bool FLoaded;

        public PanelControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public System.Drawing.Image ContentImage { get { return BackgroundImage; } set { BackgroundImage = value; } }

        public System.Drawing.ContentAlignment ContentImageAlignment
        {
            get { return FContentImageAlignment; }
            set { FContentImageAlignment = value; BackgroundImageLayout = value == System.Drawing.ContentAlignment.MiddleCenter ? System.Windows.Forms.ImageLayout.Center : System.Windows.Forms.ImageLayout.None; }
        }

        private System.Drawing.ContentAlignment FContentImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            get { return FBorderStyle; }
            set { FBorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        /// <summary>A control placed by its designer is loaded once it has its parent (a hidden one, such as a popup's
        /// container, gets no handle to be loaded by).</summary>
        void System.ComponentModel.ISupportInitialize.EndInit() { if (Parent != null) Load(); }

        protected virtual void OnLoaded() { }

        private void Load() { if (!FLoaded) { FLoaded = true; OnLoaded(); } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Load();
        }
    }
}
