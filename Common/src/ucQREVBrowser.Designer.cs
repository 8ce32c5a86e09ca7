namespace ZenmeMex.Common
{
    partial class ucQREVBrowser
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.wbQREV = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wbQREV
            // 
            this.wbQREV.AllowNavigation = false;
            this.wbQREV.AllowWebBrowserDrop = false;
            this.wbQREV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbQREV.IsWebBrowserContextMenuEnabled = false;
            this.wbQREV.Location = new System.Drawing.Point(0, 0);
            this.wbQREV.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbQREV.Name = "wbQREV";
            this.wbQREV.Size = new System.Drawing.Size(591, 540);
            this.wbQREV.TabIndex = 5;
            this.wbQREV.WebBrowserShortcutsEnabled = false;
            // 
            // ucQREVBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wbQREV);
            this.Name = "ucQREVBrowser";
            this.Size = new System.Drawing.Size(591, 540);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbQREV;
    }
}
