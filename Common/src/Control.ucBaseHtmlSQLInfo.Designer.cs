namespace ZenmeMex.Common
{
	partial class ucBaseHtmlSQLInfo
    {
    	private System.ComponentModel.IContainer components = null;
    	
    	/// <summary>
    	/// Clean up any resources being used.
    	/// </summary>
    	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    	protected override void Dispose(bool disposing)
    	{
            CustomFontUtil.Unsubscribe(this);
            if (disposing && components != null) {
    			components.Dispose();
    		}
    		base.Dispose(disposing);
    	}
    	
    	#region Windows Form Designer generated code
    	
    	/// <summary>
    	/// This method is required for Windows Forms designer support.
    	/// Do not change the method contents inside the source code editor. The Forms designer might
    	/// not be able to load this method if it was changed manually.
    	/// </summary>
    	private void InitializeComponent()
    	{
    		this.hpHtmlPanel = new ucHtmlPanel();
    		this.SuspendLayout();
    		this.hpHtmlPanel.DefaultPage = null;
    		this.hpHtmlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
    		this.hpHtmlPanel.Location = new System.Drawing.Point(0, 0);
    		this.hpHtmlPanel.Name = "ucHtmlPanel";
    		this.hpHtmlPanel.Size = new System.Drawing.Size(610, 496);
    		this.hpHtmlPanel.SourceLocation = "";
    		this.hpHtmlPanel.TabIndex = 0;
    		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    		this.Controls.Add(this.hpHtmlPanel);
    		this.Name = "ucBaseHtmlSQLInfo";
    		this.Size = new System.Drawing.Size(610, 496);
    		this.ResumeLayout(false);
    	}
    	#endregion

    	/// <summary>
    	/// The inner html panel
    	/// </summary>
    	protected ucHtmlPanel hpHtmlPanel;
    }
}
