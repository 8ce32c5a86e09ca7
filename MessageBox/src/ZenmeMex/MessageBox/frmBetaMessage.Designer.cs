using DevExpress.XtraEditors;
using System.ComponentModel;

namespace ZenmeMex.MessageBox
{
    public class frmBetaMessage : XtraForm
    {
        public delegate System.Windows.Forms.DialogResult delegate_ProductSelector();
        public event delegate_ProductSelector FProductSelector;

        private SimpleButton btnOk;
        private SimpleButton btnSetting;
        private MsgBoxTableLayoutPanel baseTableLayoutPanel1;
        private MsgBoxFlowLayoutPanel msgBoxFlowLayoutPanel1;
        private LabelControl lblBetaMessage;
        private HyperLinkEdit hlProductWeb;


        // Methods
        public frmBetaMessage()
        {
            this.InitializeComponent();
        }

        public frmBetaMessage(string aMessage, string aCaption, bool aQAITRequest) : this()
        {
            this.btnSetting.Visible = false;

            if (aMessage == "BetaMsgInvalidVersion")
            {
                aMessage = rcMessageBoxCommon.BetaMsgInvalidVersion;
            }
            else if (aMessage == "BetaMsgVersionExpired")
            {
                aMessage = rcMessageBoxCommon.BetaMsgVersionExpired;
            }

            if (aQAITRequest && aMessage == rcMessageBoxCommon.BetaMsgVersionExpired)
            {
                this.btnSetting.Visible = true;
                aMessage = rcMessageBoxCommon.BetaMsgExpiredAndReset;
            }

            this.lblBetaMessage.Text = aMessage;
            this.Text = aCaption;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            this.Hide();
            if (this.FProductSelector != null)
            {
                this.FProductSelector.Invoke();
            }
            this.Close();
        }

        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }        

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBetaMessage));
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.baseTableLayoutPanel1 = new MsgBoxTableLayoutPanel();
            this.lblBetaMessage = new DevExpress.XtraEditors.LabelControl();
            this.hlProductWeb = new DevExpress.XtraEditors.HyperLinkEdit();
            this.msgBoxFlowLayoutPanel1 = new MsgBoxFlowLayoutPanel(this.components);
            this.btnSetting = new DevExpress.XtraEditors.SimpleButton();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hlProductWeb.Properties)).BeginInit();
            this.msgBoxFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.lblBetaMessage, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.hlProductWeb, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.msgBoxFlowLayoutPanel1, 0, 2);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // lblBetaMessage
            // 
            this.lblBetaMessage.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblBetaMessage.Appearance.Font")));
            resources.ApplyResources(this.lblBetaMessage, "lblBetaMessage");
            this.lblBetaMessage.Name = "lblBetaMessage";
            // 
            // hlProductWeb
            // 
            resources.ApplyResources(this.hlProductWeb, "hlProductWeb");
            this.hlProductWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hlProductWeb.Name = "hlProductWeb";
            this.hlProductWeb.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hlProductWeb.Properties.Appearance.Font")));
            this.hlProductWeb.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hlProductWeb.Properties.Appearance.ForeColor")));
            this.hlProductWeb.Properties.Appearance.Options.UseFont = true;
            this.hlProductWeb.Properties.Appearance.Options.UseForeColor = true;
            this.hlProductWeb.Properties.Appearance.Options.UseTextOptions = true;
            this.hlProductWeb.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.hlProductWeb.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hlProductWeb.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            // 
            // msgBoxFlowLayoutPanel1
            // 
            resources.ApplyResources(this.msgBoxFlowLayoutPanel1, "msgBoxFlowLayoutPanel1");
            this.msgBoxFlowLayoutPanel1.Controls.Add(this.btnOk);
            this.msgBoxFlowLayoutPanel1.Controls.Add(this.btnSetting);
            this.msgBoxFlowLayoutPanel1.Name = "msgBoxFlowLayoutPanel1";
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.Appearance.Options.UseFont = true;
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // frmBetaMessage
            // 
            this.AcceptButton = this.btnOk;
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmBetaMessage.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBetaMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hlProductWeb.Properties)).EndInit();
            this.msgBoxFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
