/*
 * A page that summarizes the SQL workload of the current set: the constructor registers five
 * statement types with the counter control, and DisplaySQLWorkload then copies the set's counters,
 * source link text, connection text and error state into that control and the error panel.
 * LoadPageContent runs this refresh before the base page logic. Clicking the source link moves to
 * the collection criteria page. Clicking the process-error label shows the full error message in a
 * popup. The designer part puts the counter control in the first row of a table layout and the
 * error panel in the second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucAIMSQLSummaryMidUI : AIMPageMidLvl
    {
        /// <summary>
        /// The enum list and name list are built in parallel and handed to the counter control in a
        /// single Init call, with two header texts wrapped as RTF.
        /// </summary>
        public ucAIMSQLSummaryMidUI()
        {
            // This must run first, because it creates ucSQLCollectInfo1 and wires the error label
            // click that the rest of the class depends on.
            InitializeComponent();

			// bind to control
			List<object> listEnum = new List<object>();
			List<string> listName = new List<string>();

			// SELECT ( 0 )
			InitSQLCounter(listEnum, listName, TSQLStatementType.Select);
			// UPDATE	( 3 )
			InitSQLCounter(listEnum, listName, TSQLStatementType.Update);
			// INSERT	( 2 )
			InitSQLCounter(listEnum, listName, TSQLStatementType.Insert);
			// DELETE	( 1 )
			InitSQLCounter(listEnum, listName, TSQLStatementType.Delete);
			// OTHERS	( 4 )
			InitSQLCounter(listEnum, listName, TSQLStatementType.Unknow);
            // The call order above sets the display order of the counter bars, which is not the
            // numeric order of the enum values.
            ucSQLCollectInfo1.Init(listEnum, listName, RTF.WrapInHeaderBlackBlue(rcAIM._0InWorkload1SQLCollected, 0), RTF.WrapInHeaderBlackBlue(rcAIM._0InWorkload1SQLCollected2SQLIgnored, 0));

            // Clicking the source link opens the collection criteria page.
            ucSQLCollectInfo1.OpenLinkCriteria += new System.Windows.Forms.LinkClickedEventHandler(this.ucCounterBars1_OpenLink);
        }

        /// <summary>
        /// Ignores the link details and navigates to the same page whatever link was clicked.
        /// </summary>
        private void ucCounterBars1_OpenLink(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            this.Navigate(AIMControl.CollectCriteria);
        }

        /// <summary>
        /// Each step checks CurrentSet for null on its own, so with no set every field is reset:
        /// counters get null, both texts become empty and the error panel is hidden.
        /// </summary>
        public void DisplaySQLWorkload()
        {
            // A null set passes null counters, leaving the counter display to handle the empty
            // state.
            ucSQLCollectInfo1.DisplaySQLWorkload(CurrentSet != null ? CurrentSet.SQLCounters : null);
            // An unknown source, or an empty profile below, writes an empty string so text from a
            // previously shown set is cleared.
            if (CurrentSet != null && CurrentSet.CollectCriteria != null && CurrentSet.CollectCriteria.Source != CollectSource.Unknown)
                ucSQLCollectInfo1.SetLinkText(SQLWorkloadString.ToDisplayTextShort(CurrentSet.CollectCriteria.Source));
            else
                ucSQLCollectInfo1.SetLinkText("");
            // The profile is passed through ReverseConnectionString before being placed into the
            // rcAIM.ConnectionProfilName format string.
            if (CurrentSet != null && !String.IsNullOrEmpty(CurrentSet.SourceConnectionProfile))
                ucSQLCollectInfo1.SetConnectionText(String.Format(rcAIM.ConnectionProfilName,
                    ucAIMSQLSummaryMidUI.
                       ReverseConnectionString(CurrentSet.SourceConnectionProfile)));
            else
                ucSQLCollectInfo1.SetConnectionText("");

            // show error messages if we have some
            if (CurrentSet != null && !String.IsNullOrEmpty(CurrentSet.ErrorMessage))
            {
                // The label text comes from the set's state, not from the raw error message, which
                // is only shown in the popup.
                lblError.Text = AIMString.ToStateMessage(CurrentSet, CurrentSet.State);
                // Only the collecting-error state shows the panel; other states keep it hidden
                // even when an error message exists.
                pnlErrorMsg.Visible = lblError.Text.Equals(rcAIM.Z_ErrorWhileCollecting);
            }
            else
                pnlErrorMsg.Visible = false;
        }

        public override void LoadPageContent()
        {
            // The page content is refreshed from CurrentSet before the base implementation runs.
            DisplaySQLWorkload();
            base.LoadPageContent();
        }

        /// <summary>
        /// Resets only the counter control; the link text, the connection text and the error panel
        /// keep whatever DisplaySQLWorkload last set.
        /// </summary>
        public void Clear()
        {
            ucSQLCollectInfo1.Clear();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void lblProcessError_Click(object sender, EventArgs e)
        {
            // With an empty message no popup opens and the rich text box is emptied instead.
            if (!String.IsNullOrEmpty(CurrentSet.ErrorMessage))
            {
                // Backslashes are doubled before escaping because RTF reads a backslash as the
                // start of a control word.
                String text = RTF.RTFEscape(CurrentSet.ErrorMessage.Replace("\\", "\\\\"));
                // The error title and the escaped message are filled into the popup error
                // template, and the resulting RTF replaces the box's content.
                rtfError.Rtf = DevExpressRichTextEdit.RtfFormat(RTF.Template_Popup_Error, rcAIM.Error, text);
                // The cursor position is converted to the error panel's client coordinates so the
                // popup opens where the user clicked.
                popupContainerError.Show(pnlErrorMsg.PointToClient(Control.MousePosition));
            }
            else
                rtfError.Clear();
        }

        /// <summary>
        /// Adds one statement type and its display name together, so index i of the name list
        /// always labels index i of the enum list.
        /// </summary>
        private void InitSQLCounter(List<object> listEnum, List<string> listName, TSQLStatementType sqlType)
        {
            listEnum.Add(sqlType);
            listName.Add(TOracleCommonString.ToDisplayText(sqlType));
        }
    }
}

#region Designer Generated Code
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMSQLSummaryMidUI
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
            // Disposes the designer container and the components registered with it, such as the
            // popup container and tooltip controller, before the base cleanup.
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
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Form Design Generated code.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMSQLSummaryMidUI));
            this.pnlSQLWorkload = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanelSQLSummary = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucSQLCollectInfo1 = new ZenmeMex.SQLWorkload.ucSQLCollectInfo();
            this.pnlErrorMsg = new DevExpress.XtraEditors.PanelControl();
            this.popupContainerError = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
            this.rtfError = new ZenmeMex.Common.DevExpressRichTextEdit();
            this.baseTableLayoutPanel_Error = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.lblProcessError = new DevExpress.XtraEditors.LabelControl();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSQLWorkload)).BeginInit();
            this.pnlSQLWorkload.SuspendLayout();
            this.tableLayoutPanelSQLSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlErrorMsg)).BeginInit();
            this.pnlErrorMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerError)).BeginInit();
            this.popupContainerError.SuspendLayout();
            this.baseTableLayoutPanel_Error.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSQLWorkload
            // 
            this.pnlSQLWorkload.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlSQLWorkload.Appearance.BackColor")));
            this.pnlSQLWorkload.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlSQLWorkload, "pnlSQLWorkload");
            this.pnlSQLWorkload.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSQLWorkload.Controls.Add(this.tableLayoutPanelSQLSummary);
            this.pnlSQLWorkload.Name = "pnlSQLWorkload";
            // 
            // tableLayoutPanelSQLSummary
            // 
            resources.ApplyResources(this.tableLayoutPanelSQLSummary, "tableLayoutPanelSQLSummary");
            this.tableLayoutPanelSQLSummary.Controls.Add(this.panelControl1, 0, 0);
            this.tableLayoutPanelSQLSummary.Controls.Add(this.pnlErrorMsg, 0, 1);
            this.tableLayoutPanelSQLSummary.Name = "tableLayoutPanelSQLSummary";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucSQLCollectInfo1);
            this.panelControl1.Name = "panelControl1";
            // 
            // ucSQLCollectInfo1
            // 
            this.ucSQLCollectInfo1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSQLCollectInfo1.Appearance.BackColor")));
            this.ucSQLCollectInfo1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucSQLCollectInfo1, "ucSQLCollectInfo1");
            this.ucSQLCollectInfo1.Name = "ucSQLCollectInfo1";
            // 
            // pnlErrorMsg
            // 
            this.pnlErrorMsg.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlErrorMsg.Appearance.BackColor")));
            this.pnlErrorMsg.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlErrorMsg, "pnlErrorMsg");
            this.pnlErrorMsg.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlErrorMsg.Controls.Add(this.popupContainerError);
            this.pnlErrorMsg.Controls.Add(this.baseTableLayoutPanel_Error);
            this.pnlErrorMsg.Name = "pnlErrorMsg";
            // 
            // popupContainerError
            // 
            this.popupContainerError.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupContainerError.Appearance.BackColor")));
            this.popupContainerError.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.popupContainerError, "popupContainerError");
            this.popupContainerError.Controls.Add(this.rtfError);
            this.popupContainerError.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.popupContainerError.LookAndFeel.UseDefaultLookAndFeel = false;
            this.popupContainerError.Name = "popupContainerError";
            // 
            // rtfError
            // 
            resources.ApplyResources(this.rtfError, "rtfError");
            this.rtfError.BackColor = System.Drawing.Color.AliceBlue;
            this.rtfError.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtfError.Cursor = System.Windows.Forms.Cursors.Default;
            this.rtfError.LinkFontSize = 17;
            this.rtfError.Name = "rtfError";
            this.rtfError.ReadOnly = true;
            this.rtfError.RowHeightMargin = 4;
            // 
            // baseTableLayoutPanel_Error
            // 
            resources.ApplyResources(this.baseTableLayoutPanel_Error, "baseTableLayoutPanel_Error");
            this.baseTableLayoutPanel_Error.Controls.Add(this.lblProcessError, 0, 1);
            this.baseTableLayoutPanel_Error.Controls.Add(this.lblError, 0, 0);
            this.baseTableLayoutPanel_Error.Name = "baseTableLayoutPanel_Error";
            // 
            // lblProcessError
            // 
            this.lblProcessError.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblProcessError.Appearance.Font")));
            this.lblProcessError.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblProcessError.Appearance.ForeColor")));
            this.lblProcessError.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.lblProcessError, "lblProcessError");
            this.lblProcessError.Name = "lblProcessError";
            this.lblProcessError.Click += new System.EventHandler(this.lblProcessError_Click);
            // 
            // lblError
            // 
            this.lblError.Appearance.Image = global::ZenmeMex.Oracle.AnalyzeImpact.Properties.Resources.qso_error;
            this.lblError.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ucAIMSQLSummaryMidUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSQLWorkload);
            this.Name = "ucAIMSQLSummaryMidUI";
            ((System.ComponentModel.ISupportInitialize)(this.pnlSQLWorkload)).EndInit();
            this.pnlSQLWorkload.ResumeLayout(false);
            this.pnlSQLWorkload.PerformLayout();
            this.tableLayoutPanelSQLSummary.ResumeLayout(false);
            this.tableLayoutPanelSQLSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlErrorMsg)).EndInit();
            this.pnlErrorMsg.ResumeLayout(false);
            this.pnlErrorMsg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerError)).EndInit();
            this.popupContainerError.ResumeLayout(false);
            this.popupContainerError.PerformLayout();
            this.baseTableLayoutPanel_Error.ResumeLayout(false);
            this.baseTableLayoutPanel_Error.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlSQLWorkload;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSQLSummary;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        /// <summary>
        /// Shown or hidden by DisplaySQLWorkload; it also holds the error popup, and its client
        /// coordinates place the popup on click.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlErrorMsg;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.LabelControl lblProcessError;
        private ZenmeMex.Common.DevExpressPopupContainerControl popupContainerError;
        /// <summary>
        /// Read-only; its content is written only by the process-error click handler.
        /// </summary>
        private ZenmeMex.Common.DevExpressRichTextEdit rtfError;
        /// <summary>
        /// Receives the statement-type setup once in the constructor, then counters, link text and
        /// connection text on each refresh.
        /// </summary>
        private ucSQLCollectInfo ucSQLCollectInfo1;
        private BaseTableLayoutPanel baseTableLayoutPanel_Error;
    }
}
#endregion
