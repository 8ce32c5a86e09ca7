namespace ZenmeMex.Common
{
    partial class ucHtmlDBMSXPlanInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            this.syePlan = new ActiproSyntaxEditor();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // syePlan
            // 
            this.syePlan.AcceptsTab = false;
            this.syePlan.Dock = System.Windows.Forms.DockStyle.Fill;
            document1.ReadOnly = true;
            this.syePlan.Document = document1;
            this.syePlan.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.syePlan.IndentationGuidesVisible = false;
            this.syePlan.IndicatorMarginVisible = false;
            this.syePlan.LanguageLoaded = false;
            this.syePlan.LoadXMLLanguage = false;
            this.syePlan.Location = new System.Drawing.Point(0, 0);
            this.syePlan.Name = "syePlan";
            this.syePlan.ScrollBarType = ActiproSoftware.SyntaxEditor.ScrollBarType.None;
            this.syePlan.Size = new System.Drawing.Size(300, 300);
            this.syePlan.SplitType = ActiproSoftware.SyntaxEditor.SyntaxEditorSplitType.None;
            this.syePlan.TabIndex = 6;
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(300, 300);
            this.webBrowser1.TabIndex = 7;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // ucHtmlDBMSXPlanInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.syePlan);
            this.Name = "ucHtmlDBMSXPlanInfo";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);

        }

        #endregion

        public ActiproSyntaxEditor syePlan;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
