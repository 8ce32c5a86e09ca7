/*
 * Adapts the shared SQL text editor control by hiding several optimize entries, showing the
 * baseline and rewrite buttons with replacement captions, and detaching the bar from the manager's
 * main menu. The constructor runs designer setup first, then applies these settings only outside
 * design mode. A right-click on the text area attaches the common popup again.
 */
using System.Windows.Forms;

using DevExpress.XtraBars;

namespace ZenmeMex.SQLSvr.Common
{
    public class SQLTextEditorCtrlQSOSS : ZenmeMex.Common.SQLTextEditorCtrl
    {
        private System.ComponentModel.IContainer components = null;

        public SQLTextEditorCtrlQSOSS()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                AttachCommonPopup(true);           
                this.ShowOptimizeWithDefault = true;
                ChangeSQLTextEdtButtonCaptionsForQSOSS();
                // Once the bar is no longer the manager's main menu, it is stretched across the
                // row explicitly through UseWholeRow below.
                this.barSQLTextEditor.Manager.MainMenu = null;
                this.ShowOpenInSQLInspectorMenuItem = false; 
                this.ShowOptimizeBatchMenuItem = false;        
                this.ShowOptimizeGroupMenuItem = false;
                this.ShowOptimizeInQueueBtn = false;
                this.ShowOptimizeInSQLabBtn = true;        
                this.ShowSavetoRepositoryBtn = false;
                this.barSQLTextEditor.OptionsBar.UseWholeRow = true;
            } 
        }

        private void ChangeSQLTextEdtButtonCaptionsForQSOSS()
        {
            this.ShowOpenInSQLInspectorMenuItem = false;
            this.OptimizeWithDefaultGroupButton.Caption = rsSqlCommon.SendToOptimizeButtonCaption;
            this.OptimizeWithDefaultGroupButton.Hint = rsSqlCommon.SendToOptimizeSQLRewrite_Hint;
            this.btnOptimizeWithBaseline.Visibility = BarItemVisibility.Always;
            this.btnOptimizeWithBaseline.Caption = rsSqlCommon.SendToOptimizePlanGuide;
            this.btnOptimizeWithRewrite.Visibility = BarItemVisibility.Always;            
            this.btnOptimizeWithRewrite.Caption = rsSqlCommon.SendToOptimizeRewriteBtnCaption;
            this.OptimizeByPlanGuide.Caption = rsSqlCommon.SendToOptimizePlanGuide;
            ShowOptimizeWithDefault = true;         
        }

        private void syeSQLText_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button attaches the popup; other buttons leave the menu unchanged.
            if (e.Button == MouseButtons.Right)
            {                
                this.AttachCommonPopup(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it is non-null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends layout and brackets the popup's setup with BeginInit and EndInit while the
        /// editor is moved to y=72 and its MouseDown is hooked.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pumOptimizeWithDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // syeSQLText
            // 
            this.syeSQLText.Location = new System.Drawing.Point(0, 72);
            this.syeSQLText.Size = new System.Drawing.Size(396, 270);
            this.syeSQLText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.syeSQLText_MouseDown);
            // 
            // SQLTextEditorCtrlQSOSS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SQLTextEditorCtrlQSOSS";
            ((System.ComponentModel.ISupportInitialize)(this.pumOptimizeWithDefault)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
