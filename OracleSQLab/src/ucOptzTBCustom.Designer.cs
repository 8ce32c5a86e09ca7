namespace ZenmeMex.Oracle.SQLab
{
    partial class ucOptzTBCustom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlTrackBar1 = new DevExpress.XtraEditors.PanelControl();
            this.tkbIntLevel = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTrackBar1)).BeginInit();
            this.pnlTrackBar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbIntLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTrackBar1
            // 
            this.pnlTrackBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTrackBar1.Controls.Add(this.tkbIntLevel);
            this.pnlTrackBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTrackBar1.Location = new System.Drawing.Point(0, 3);
            this.pnlTrackBar1.Name = "pnlTrackBar1";
            this.pnlTrackBar1.Size = new System.Drawing.Size(570, 67);
            this.pnlTrackBar1.TabIndex = 8;
            this.pnlTrackBar1.Text = "panelControl1";
            // 
            // tkbIntLevel
            // 
            this.tkbIntLevel.BackColor = System.Drawing.Color.FromArgb(249, 249, 251);
            this.tkbIntLevel.LargeChange = 1;
            this.tkbIntLevel.Location = new System.Drawing.Point(11, 5);
            this.tkbIntLevel.Margin = new System.Windows.Forms.Padding(4);
            this.tkbIntLevel.Name = "tkbIntLevel";
            this.tkbIntLevel.Size = new System.Drawing.Size(551, 56);
            this.tkbIntLevel.TabIndex = 2;
            this.tkbIntLevel.Scroll += new System.EventHandler(this.tkbIntLevel_Scroll);
            // 
            // ucOptzTBCustom
            // 
            this.Controls.Add(this.pnlTrackBar1);
            this.Name = "ucOptzTBCustom";
            this.Size = new System.Drawing.Size(570, 70);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTrackBar1)).EndInit();
            this.pnlTrackBar1.ResumeLayout(false);
            this.pnlTrackBar1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbIntLevel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlTrackBar1;
        public System.Windows.Forms.TrackBar tkbIntLevel;
    }
}
