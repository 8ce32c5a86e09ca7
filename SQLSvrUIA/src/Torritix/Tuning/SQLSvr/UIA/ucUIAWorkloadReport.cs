/*
 * A user control that hosts a print control filling its area and shows an rptOptimzeIndexesReport
 * built from CurrentSet, the shared CurrentGen and this control. Set clears any current report of
 * that type, stores the given Gen in the base class's static CurrentGen and calls GenerateReport.
 * The report itself is built in ShowReport, which runs each time the print control raises
 * OnRegChange; that handler is attached in the Load handler. The public ucPrintControl_ methods
 * pass requests on to the base class's controller and UI-to-UI calls and return their results.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using DevExpress.XtraReports.UI;
using System.ComponentModel;
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.UIA
{
	public class ucUIAWorkloadReport : UIAGenDetailMidLvl
	{
		#region Fields

		/// <summary>
		/// Created and docked to fill in the constructor, after InitializeComponent.
		/// </summary>
		private ucPrintControl PrintControl;
		private IContainer components;
		private global::System.Windows.Forms.HelpProvider hlpUIAReport;
        
		#endregion
      
		#region Constructors

            /// <summary>
            /// InitializeComponent runs first, so hlpUIAReport exists and the Load handler is
            /// attached before the print control is added.
            /// </summary>
            public ucUIAWorkloadReport()
			{
				InitializeComponent();
                PrintControl = new ucPrintControl();
                PrintControl.Dock = DockStyle.Fill;
                this.Controls.Add(PrintControl);
			}

	    #endregion Constructors

			#region Methods

            public void Set(Gen aGen) 
            {
                Clear();
                // CurrentGen is static on the base class, so the value is shared by every
                // instance; ShowReport reads it from there.
                UIAGenDetailMidLvl.CurrentGen = aGen;
                GenerateReport();
            }
            public void Clear()
            {
                if (PrintControl != null)
                {
                    // Only a report of this type is cleared and disposed; a null report or one of
                    // another type is left as it is, and the Report property is not reset.
                    rptOptimzeIndexesReport aPrint = PrintControl.Report as rptOptimzeIndexesReport;
                    if (aPrint != null)
                    {
                        aPrint.ClearAll();
                        aPrint.Dispose();
                    }
                }
            }
            public void GenerateReport()
            {
            }
			public void ShowReport()
			{
                PrintControl.WaitToGenerateReport();
                // The new report receives CurrentSet, the shared CurrentGen and this control.
                PrintControl.Report =
                       new rptOptimzeIndexesReport(CurrentSet, UIAGenDetailMidLvl.CurrentGen, this);
			}
		    
			public void initHelp()
			{
				this.hlpUIAReport.HelpNamespace = ZenmeMex.SQLSvr.Common.TSqlsvrCommon.GetSqlHelpFile();
				ZenmeMex.SQLSvr.Common.THelpFile.AssignHelpTopic(this.hlpUIAReport, this, ZenmeMex.SQLSvr.Common.HelpTopics.Generate_Report_OI);
			}

            private void ucUIAWorkloadReport_Load(object sender, EventArgs e)
            {
                // At design time this returns early, so no printing command runs and OnRegChange
                // is not subscribed.
                if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                    return;
                PrintControl.PrintBarManager.PrintControl.ExecCommand(
                               DevExpress.XtraPrinting.PrintingSystemCommand.ShowMarginsWizard);
                // Attached on each Load, so every OnRegChange from the print control rebuilds the
                // report through ShowReport.
                PrintControl.OnRegChange += new delegate_ReportRegChange(ucPrintControl_OnRegChange);
		        initHelp();
            }
            private void ucPrintControl_OnRegChange(object sender, EventArgs e)
            {
                ShowReport();
            }
           
            public Set ucPrintControl_GetSQLDetails(Set aSet)
            {
                // If the result is not a List<Set>, the as cast gives null; otherwise the first
                // element is returned, which may itself be null.
                List<Set> aSets = base.ExecuteInController(UIACommand.LoadGenSQLDetail, aSet) as List<Set>;
                if (TCommon.HasElement(aSets))
                {
                    if (aSets[0] == null)
                    {
                        return null;
                    }
                    else 
                    {
                        return aSets[0];
                    }
                }
                else
                {
                    return null;
                }
            }
            public Set ucPrintControl_LoadSQLRecommandedIndexList(Set aSet)
            {
                // The direct cast throws on a non-Gen result but lets null through; the passed Set
                // is changed in place and ends with at most one Gen.
                Gen aGen = (Gen)base.BaseExecuteUIToUI(UIToUI.LoadGenSQLDetail, UIAControl.GenDetailSummary, aSet);
                aSet.Gens.Clear();
                if (aGen!=null)
                    aSet.Gens.Add(aGen);
                return aSet;
            }
            public string ucPrintControl_OnGetAllIndexScript(Gen aGen)
            {
                // Through the as cast, a result that is not a string comes back as null.
                string aResult = base.BaseExecuteUIToUI(UIToUI.GetIndexScriptText, UIAControl.GenDetailIndexScript, aGen) as string;
                return aResult;
            }
			/// <summary>
			/// This always returns null; only a CommandReturn carrying LoadGenSQLDetail is passed
			/// on, with aSet null when aObject is not a Set.
			/// </summary>
			public override Object ExecuteInUIFromUserControl(Object aAction, Object aObject)
		    {
                Object aResult = null;
                Set aSet = aObject as Set;
                if (aAction is CommandReturn)
                {
                    CommandReturn aCR = aAction as CommandReturn;
                    UIACommand aCommand = aCR.Command;
                    switch (aCommand)
                    {
                        case UIACommand.LoadGenSQLDetail:
                            ReturnLoadGenSQLDetail(aCR.Type, aSet);
                            break;
                        default:
                            break;
                    }
                }
                else if (aAction is UIToUI)
                {
                    UIToUI aUIToUI = (UIToUI)aAction;
                    switch (aUIToUI)
                    {
                        default:
                            break;
                    }
                }
				return aResult;
		    }
            private void ReturnLoadGenSQLDetail(ZenmeMex.SQLSvr.Common.ReturnType aReturnType, Set aSet) 
            {
            }

		#endregion


		
		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer container when it exists, then lets the base class release its own
		/// resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
				if(disposing)
				{
						if(components != null)
						{
								components.Dispose();
						}
				}
				base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.hlpUIAReport = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
			// ucUIAWorkloadReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ucUIAWorkloadReport";
			this.Size = new System.Drawing.Size(983, 614);
			this.Load += new EventHandler(ucUIAWorkloadReport_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
