/*
 * A status bar user control with a marquee progress bar in a right-docked panel, set off by a
 * disabled one-pixel splitter. The constructor builds the layout, then sets the marquee speed and
 * takes the control out of tab order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Summary description for ucStatusBar. This is not thread safe.
    /// </summary>
    public class ucStatusBar : ZenmeMex.Common.BaseXtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panProgressBar;
        /// <summary>
        /// Protected, so derived controls can drive the marquee directly.
        /// </summary>
        protected DevExpress.XtraEditors.MarqueeProgressBarControl barMarqueeProgressBar;

        public ucStatusBar()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set the properties
            this.barMarqueeProgressBar.Properties.MarqueeAnimationSpeed = 200;
            this.TabStop = false; // don't show the status bar in the tabbing sequence
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Splitter splitter1;

        /// <summary>
        /// The panel is added after the splitter, so it docks at the far right, x 728, and the
        /// splitter lands just left of it, at x 727.
        /// </summary>
        private void InitializeComponent()
        {
            // Variables
            this.panProgressBar = new DevExpress.XtraEditors.PanelControl();
            this.barMarqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.splitter1 = new System.Windows.Forms.Splitter();
            
            // Begin init
            ((System.ComponentModel.ISupportInitialize)(this.panProgressBar)).BeginInit();
            this.panProgressBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barMarqueeProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            
            // panProgressBar
            this.panProgressBar.Appearance.BackColor = Color.Transparent;
            this.panProgressBar.Appearance.ForeColor = Color.Transparent;
            this.panProgressBar.Appearance.Options.UseBackColor = true;
            this.panProgressBar.Appearance.Options.UseForeColor = true;
            this.panProgressBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panProgressBar.Controls.Add(this.barMarqueeProgressBar);
            this.panProgressBar.Dock = DockStyle.Right;
            this.panProgressBar.Location = new System.Drawing.Point(728, 0);
            this.panProgressBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.panProgressBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panProgressBar.Name = "panProgressBar";
            this.panProgressBar.Size = new System.Drawing.Size(154, 615);
            this.panProgressBar.TabIndex = 0;
            
            // barMarqueeProgressBar
            this.barMarqueeProgressBar.Dock = DockStyle.Fill;
            this.barMarqueeProgressBar.EditValue = 0;
            this.barMarqueeProgressBar.Location = new System.Drawing.Point(0, 0);
            this.barMarqueeProgressBar.Name = "barMarqueeProgressBar";
            this.barMarqueeProgressBar.Properties.LookAndFeel.SkinName = "Caramel";
            this.barMarqueeProgressBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.barMarqueeProgressBar.Size = new System.Drawing.Size(154, 615);
            this.barMarqueeProgressBar.TabIndex = 0;

            // Separator
            this.splitter1.BackColor = SystemColors.ActiveBorder;
            this.splitter1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.splitter1.Dock = DockStyle.Right;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(727, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(8);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 615);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;

            // ucStatusBar
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panProgressBar);
            this.Name = "ucStatusBar";
            this.Size = new System.Drawing.Size(882, 615);

            // End init
            ((System.ComponentModel.ISupportInitialize)(this.panProgressBar)).EndInit();
            this.panProgressBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barMarqueeProgressBar.Properties)).EndInit();
            
            // Resume layout
            this.ResumeLayout(false);
        }
    }
}
