using System.ComponentModel;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.UIA
{
    partial class ucUIAManualInputMidUI
    {
        private ucManualInputUI ucManualInputUI1;
        private IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucManualInputUI1 = new ucManualInputUI();
            this.SuspendLayout();
            // 
            // ucManualInputUI1
            // 
            this.ucManualInputUI1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254))))); 
            this.ucManualInputUI1.Appearance.Options.UseBackColor = true;
            this.ucManualInputUI1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucManualInputUI1.Location = new System.Drawing.Point(0, 0);
            this.ucManualInputUI1.Name = "ucManualInputUI1";
            this.ucManualInputUI1.Size = new System.Drawing.Size(796, 632);
            this.ucManualInputUI1.TabIndex = 0;
            this.ucManualInputUI1.OnGridViewFocusedRowChanged += new ucManualInputUI.delegate_OnGridViewFocusedRowChanged(this.ucManualInputUI1_OnGridViewFocusedRowChanged);
            this.ucManualInputUI1.OnScanOptionClosed += new Torritix.Tuning.Common.delegate_General(this.ucManualInputUI1_OnScanOptionClosed);
            this.ucManualInputUI1.OnMouseLeaveOnGrid += new ucManualInputUI.delegate_OnMouseLeaveOnGrid(this.ucManualInputUI1_OnMouseLeaveOnGrid);
            this.ucManualInputUI1.OnClickBrowseDatabaseObject += new ucManualInputUI.delegate_OnClickLink(this.ucManualInputUI1_OnClickBrowseDatabaseObject);
            this.ucManualInputUI1.OnClickRemove += new ucManualInputUI.delegate_OnClickLink(this.ucManualInputUI1_OnClickRemove);
            this.ucManualInputUI1.OnClickPasteFromClipboard += new ucManualInputUI.delegate_OnClickLink(this.ucManualInputUI1_OnClickPasteFromClipboard);
            this.ucManualInputUI1.OnClickOpenFile += new ucManualInputUI.delegate_OnClickLink(this.ucManualInputUI1_OnClickOpenFile);
            this.ucManualInputUI1.OnMouseMoveOnGrid +=new ucManualInputUI.delegate_OnMouseMoveOnGrid(ucManualInputUI1_OnMouseMoveOnGrid);
            
            // 
            // ucUIAManualInputMidUI
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucManualInputUI1);
            this.Name = "ucUIAManualInputMidUI";
            this.Size = new System.Drawing.Size(796, 632);
            this.ResumeLayout(false);

        }

       
    }
}
