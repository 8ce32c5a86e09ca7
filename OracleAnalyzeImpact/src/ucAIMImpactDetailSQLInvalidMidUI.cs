/*
 * Shows the SQL text and error message of one statement that an impact analysis marked as invalid.
 * Set stores the impact and statement in state shared by every detail panel, and it must run
 * before LoadContent, which reads both without a null check. LoadContent clears the panel and
 * sends the controller a request holding only those two. The reply comes back through
 * ExecuteInUIFromUserControl, as a command return or a summary-loading notice, and
 * ReturnLoadGenSQLDetail writes text only when the reply matches the current set and statement.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	public class ucAIMImpactDetailSQLInvalidMidUI : AIMImpactDetailMidLvl
	{
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;

        private DevExpressGroupControl groupControl1;

        private DevExpressGroupControl groupControl2;

		private ZenmeMex.Common.SQLTextEditorCtrl sqlTextEditorCtrl1;

		private DevExpress.XtraEditors.MemoEdit memoEdit1;

		public ucAIMImpactDetailSQLInvalidMidUI()
		{
			this.InitializeComponent();
			// Runs after InitializeComponent, because the editor only exists once the designer
			// code has created it.
			this.sqlTextEditorCtrl1.AttachCommonPopup(true);
		}

		internal void LinkBaseUserControl(ucAIMBaseUI ucAIMBaseUI)
		{
			base.RegisterBaseUserControl(ucAIMBaseUI, AIMControl.ImpactDetailSQLInvalid);
		}

		public void Set(Impact aImpact, WorkloadSQL aSql)
		{
			AIMImpactDetailMidLvl.CurrentImpact = aImpact;
			// A null SQL keeps the previously selected statement. Both values are shared by every
			// detail panel.
			AIMImpactDetailMidLvl.CurrentSQL = (aSql ?? AIMImpactDetailMidLvl.CurrentSQL);
		}

		public void LoadContent()
		{
			// Purged details are not requested, and the panel keeps whatever text it already
			// shows.
			if (AIMImpactDetailMidLvl.CurrentImpact.DetailsPurged)
			{
				return;
			}
			// Clearing first means the previous statement's text is not left on screen while the
			// reply is pending.
			this.Clear();
			Set set = base.CurrentSet.IDCopy();
			Impact impact = AIMImpactDetailMidLvl.CurrentImpact.IDCopy();
			// The request holds only the current impact and its single SQL, so the reply's first
			// entries are the ones to read.
			set.Impacts = new Impacts();
			impact.SQLs = new WorkloadSQLs();
			set.Impacts.Add(impact);
			WorkloadSQL workloadSQL = AIMImpactDetailMidLvl.CurrentSQL.IDCopy();
			impact.SQLs.Add(workloadSQL);
			// The result arrives later as a CommandReturn through ExecuteInUIFromUserControl, not
			// as a return value here.
			base.ExecuteInController_Dispatcher(AIMCommand.LoadImpactSQLDetail, set);
			// Puts the splitter at 80% of the height, e.g. 500 px gives 400 px for the SQL text
			// and the rest for the error.
			this.splitContainerControl1.SplitterPosition = (int)((double)this.splitContainerControl1.Height * 0.8);
		}

		public override object ExecuteInUIFromUserControl(object aAction, object aObject)
		{
			// Null when the payload is not a Set; both handlers then read aSet without a null
			// check.
			Set set = aObject as Set;
			if (aAction is CommandReturn)
			{
				CommandReturn commandReturn = aAction as CommandReturn;
				if (commandReturn.Command == AIMCommand.LoadImpactSQLDetail)
				{
					this.ReturnLoadGenSQLDetail(commandReturn.Type, set);
				}
			}
			else if (aAction is UIToUI && (UIToUI)aAction == UIToUI.LoadingImpactSummary)
			{
				this.HandleLoadingGenSummary(set);
			}
			return null;
		}

		private void HandleLoadingGenSummary(Set aSet)
		{
			// A summary load for the current impact that carries indexes fills the panel as a
			// successful detail reply would.
			if (base.IsCurrentImpact(aSet.Impacts[0]) && TCommon.HasElement(aSet.Impacts[0].Indexes))
			{
				this.ReturnLoadGenSQLDetail(ReturnType.Success, aSet);
			}
		}

		private void ReturnLoadGenSQLDetail(ReturnType aReturnType, Set aSet)
		{
            // On failure the panel stays as cleared by LoadContent.
            if (aReturnType != ReturnType.Success)
            {
                return;
            }
            // The reply must belong to the current set and hold at least one impact with at least
            // one SQL before index zero is read.
            if (base.IsCurrent(aSet) && TCommon.HasElement(aSet.Impacts) && AIMImpactDetailMidLvl.CurrentSQL != null && TCommon.HasElement(aSet.Impacts[0].SQLs))
            {
                WorkloadSQL workloadSQL = aSet.Impacts[0].SQLs[0];
                // Replies for a statement no longer selected are ignored.
                if (AIMImpactDetailMidLvl.CurrentSQL.ID == workloadSQL.ID)
                {
                    // Writes the inner editor's Text directly, while Clear resets the SQLText
                    // property.
                    this.sqlTextEditorCtrl1.syeSQLText.Text = workloadSQL.SQLText;
                    this.memoEdit1.Text = workloadSQL.Error;
                }
            }
		}

		public void Clear()
		{
			this.sqlTextEditorCtrl1.SQLText = string.Empty;
			this.memoEdit1.Text = string.Empty;
		}

		public override BreadCrumbItemCollection GetMainListForBreadCrumb()
		{
			// Builds the breadcrumb sibling list for the Invalid outcome, starting from an empty
			// SQL collection.
			return base.ToSiblings(ImpactSQLOutcome.Invalid, new WorkloadSQLs());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMImpactDetailSQLInvalidMidUI));
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupControl1 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.sqlTextEditorCtrl1 = new ZenmeMex.Common.SQLTextEditorCtrl();
            this.groupControl2 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)this.splitContainerControl1).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl1).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl2).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.memoEdit1.Properties).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.Name = "splitContainerControl1";
			resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
			this.splitContainerControl1.Panel1.Controls.Add(this.groupControl1);
			resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
			this.splitContainerControl1.Panel2.Controls.Add(this.groupControl2);
			this.splitContainerControl1.SplitterPosition = 513;
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControl1.Appearance.BackColor")));
			this.groupControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupControl1.Appearance.GradientMode")));
			this.groupControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("groupControl1.Appearance.Image")));
			this.groupControl1.Appearance.Options.UseBackColor = true;
			this.groupControl1.Controls.Add(this.sqlTextEditorCtrl1);
			this.groupControl1.Name = "groupControl1";
			resources.ApplyResources(this.sqlTextEditorCtrl1, "sqlTextEditorCtrl1");
			this.sqlTextEditorCtrl1.Modified = false;
			this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
			this.sqlTextEditorCtrl1.ReadOnly = true;
			this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
			this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = false;
			this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = false;
			this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = false;
			this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = false;
			this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
			this.sqlTextEditorCtrl1.ShowToolBar = false;
			this.sqlTextEditorCtrl1.SQLText = "";
			resources.ApplyResources(this.groupControl2, "groupControl2");
			this.groupControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControl2.Appearance.BackColor")));
			this.groupControl2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupControl2.Appearance.GradientMode")));
			this.groupControl2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("groupControl2.Appearance.Image")));
			this.groupControl2.Appearance.Options.UseBackColor = true;
			this.groupControl2.Controls.Add(this.memoEdit1);
			this.groupControl2.Name = "groupControl2";
			resources.ApplyResources(this.memoEdit1, "memoEdit1");
			this.memoEdit1.Name = "memoEdit1";
			this.memoEdit1.Properties.AccessibleDescription = resources.GetString("memoEdit1.Properties.AccessibleDescription");
			this.memoEdit1.Properties.AccessibleName = resources.GetString("memoEdit1.Properties.AccessibleName");
			this.memoEdit1.Properties.AppearanceReadOnly.BackColor = ((System.Drawing.Color)(resources.GetObject("memoEdit1.Properties.AppearanceReadOnly.BackColor")));
			this.memoEdit1.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit1.Properties.AppearanceReadOnly.GradientMode")));
			this.memoEdit1.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit1.Properties.AppearanceReadOnly.Image")));
			this.memoEdit1.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.memoEdit1.Properties.NullValuePrompt = resources.GetString("memoEdit1.Properties.NullValuePrompt");
			this.memoEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit1.Properties.NullValuePromptShowForEmptyValue")));
			this.memoEdit1.Properties.ReadOnly = true;
			resources.ApplyResources(this, "$this");
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMImpactDetailSQLInvalidMidUI.Appearance.BackColor")));
			this.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucAIMImpactDetailSQLInvalidMidUI.Appearance.GradientMode")));
			this.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucAIMImpactDetailSQLInvalidMidUI.Appearance.Image")));
			this.Appearance.Options.UseBackColor = true;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.splitContainerControl1);
			base.Name = "ucAIMImpactDetailSQLInvalidMidUI";
            ((System.ComponentModel.ISupportInitialize)this.splitContainerControl1).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.groupControl1).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.groupControl2).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.memoEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
