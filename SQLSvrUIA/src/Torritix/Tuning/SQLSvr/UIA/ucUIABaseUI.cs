/*
 * A WinForms user control that hosts one child panel, ucUIAMainMidUI1, docked to fill it, and
 * routes commands and status bar updates for that panel. LinkChartRegistryEvent attaches static
 * handlers so that ucUIAAdviseProgressGraph and SQLWorkloadUtil read and write goal colors, custom
 * colors, check states and a debug flag through TParaUIA.Instance. ExecuteInUI moves each call
 * onto the UI thread. CallExecuteInUI then unpacks the command, creates the target control first
 * when the command needs one, and forwards the call to ExecuteInUIToUserControl. The status bar
 * members get their notification objects from FStatusBarNotificationBaseService, so that field
 * must be non-null before they run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ActiproSoftware.Docking.WinForms;

using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.CommandBarRegister;
using Torritix.Tuning.Common.Business.StatusBar;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.Common.DebugLog;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLSvr.TraceReader;
using Torritix.Tuning.PreferencesService;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIABaseUI : BaseUserControl
    {
        /// <summary>
        /// Splits stored custom color strings into entries; a stored string with two separators
        /// yields three entries.
        /// </summary>
        private const char Z_CustomColorStringSeparator = ',';

        private bool FIsTabSelected = false;

        private UIAController FUIAController = null;

        private StatusBarNotificationBaseService FStatusBarNotificationBaseService = null;

        /// <summary>
        /// Requested once by the first SetDisplayText call and reused by every later call.
        /// </summary>
        private IDataInformationNotification FDataInformationNotification = null;

        /// <summary>
        /// Non-null only while a marquee progress is running, from SetProgressbarVisible(true)
        /// until SetProgressbarVisible(false); this prevents a second marquee from starting.
        /// </summary>
        private IProgressNotification FProgressNotification = null;

        private System.ComponentModel.IContainer components;

        private ucUIAMainMidUI ucUIAMainMidUI1;

        public ucUIABaseUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The graph and util events are reached through their type names, so they are static. Each
        /// call adds another copy of every handler. EnsureChartColorAccessable runs before any
        /// handler is attached.
        /// </summary>
        private void LinkChartRegistryEvent()
        {
            SQLWorkloadSQLServerCommon.EnsureChartColorAccessable();
            ucUIAAdviseProgressGraph.OnGetGoalColorFromRegistry += new ucUIAAdviseProgressGraph.GetGoalColorFromRegistryHandler(ucUIAAdviseProgressGraph_OnGetGoalColorFromRegistry);
            ucUIAAdviseProgressGraph.OnGetGoalCustomColorFromRegistry += new ucUIAAdviseProgressGraph.GetGoalCustomColorFromRegistryHandler(ucUIAAdviseProgressGraph_OnGetGoalCustomColorFromRegistry);
            ucUIAAdviseProgressGraph.OnSetGoalColorToRegistry += new ucUIAAdviseProgressGraph.SetGoalColorToRegistryHandler(ucUIAAdviseProgressGraph_OnSetGoalColorToRegistry);
            ucUIAAdviseProgressGraph.OnSetGoalCustomColorToRegistry += new ucUIAAdviseProgressGraph.SetGoalCustomColorToRegistryHandler(ucUIAAdviseProgressGraph_OnSetGoalCustomColorToRegistry);
            SQLWorkloadUtil.OnGetDebugBanlanceCost += new SQLWorkloadUtil.OnGetDebugBanlanceCostHandler(SQLWorkloadUtil_OnGetDebugBanlanceCost);
            ucUIAAdviseProgressGraph.OnSetGoalCheckBoxStateToRegistry += new ucUIAAdviseProgressGraph.SetGoalCheckBoxStateToRegistryHandler(ucUIAAdviseProgressGraph_OnSetGoalCheckBoxStateToRegistry);
            ucUIAAdviseProgressGraph.OnGetGoalCheckBoxStateFromRegistry += new ucUIAAdviseProgressGraph.GetGoalCheckBoxStateFromRegistryHandler(ucUIAAdviseProgressGraph_OnGetGoalCheckBoxStateFromRegistry);
        }

        /// <summary>
        /// Abnormal maps to the threshold color, and any goal without a case falls back to opaque
        /// black. FromArgb keeps the alpha byte of the stored int, so Color.Black.ToArgb()
        /// (-16777216) round-trips to opaque black.
        /// </summary>
        private static Color ucUIAAdviseProgressGraph_OnGetGoalColorFromRegistry(Goal aGoal)
        {
            int lColor = (int)System.Drawing.Color.Black.ToArgb();

            switch (aGoal)
            {
                case Goal.Abnormal:
                    lColor = TParaUIA.Instance.UIAThresholdColor;
                    break;
                case Goal.Cost:
                    lColor = TParaUIA.Instance.UIAGoalCostColor;
                    break;
                case Goal.CPU:
                    lColor = TParaUIA.Instance.UIAGoalCPUColor;
                    break;
                case Goal.IO:
                    lColor = TParaUIA.Instance.UIAGoalIOColor;
                    break;
                case Goal.Time:
                    lColor = TParaUIA.Instance.UIAGoalTimeColor;
                    break;
                default:
                    lColor = (int)System.Drawing.Color.Black.ToArgb();
                    break;
            }

            return System.Drawing.Color.FromArgb(lColor);
        }

        /// <summary>
        /// A goal without a case leaves String.Empty, and splitting that gives a one-element array
        /// holding an empty string, not an empty array. A null stored value would throw on Split.
        /// </summary>
        private static string[] ucUIAAdviseProgressGraph_OnGetGoalCustomColorFromRegistry(Goal aGoal)
        {
            String lCustomColorString = String.Empty;

            switch (aGoal)
            {
                case Goal.Abnormal:
                    lCustomColorString = TParaUIA.Instance.UIAThresholdCustomColor;
                    break;
                case Goal.Cost:
                    lCustomColorString = TParaUIA.Instance.UIAGoalCostCustomColor;
                    break;
                case Goal.CPU:
                    lCustomColorString = TParaUIA.Instance.UIAGoalCPUCustomColor;
                    break;
                case Goal.IO:
                    lCustomColorString = TParaUIA.Instance.UIAGoalIOCustomColor;
                    break;
                case Goal.Time:
                    lCustomColorString = TParaUIA.Instance.UIAGoalTimeCustomColor;
                    break;
            }

            return lCustomColorString.Split(Z_CustomColorStringSeparator);
        }

        /// <summary>
        /// Stores the packed ARGB int that the getter above unpacks with FromArgb. Goals without a
        /// case are dropped.
        /// </summary>
        private static void ucUIAAdviseProgressGraph_OnSetGoalColorToRegistry(Goal aGoal, Color aColor)
        {
            int lARGB = aColor.ToArgb();

            switch (aGoal)
            {
                case Goal.Abnormal:
                    TParaUIA.Instance.UIAThresholdColor = lARGB;
                    break;
                case Goal.Cost:
                    TParaUIA.Instance.UIAGoalCostColor = lARGB;
                    break;
                case Goal.CPU:
                    TParaUIA.Instance.UIAGoalCPUColor = lARGB;
                    break;
                case Goal.IO:
                    TParaUIA.Instance.UIAGoalIOColor = lARGB;
                    break;
                case Goal.Time:
                    TParaUIA.Instance.UIAGoalTimeColor = lARGB;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the string as given, with no check of its format. The getter later splits it on
        /// Z_CustomColorStringSeparator.
        /// </summary>
        private static void ucUIAAdviseProgressGraph_OnSetGoalCustomColorToRegistry(Goal aGoal, String aRGBStr)
        {
            switch (aGoal)
            {
                case Goal.Abnormal:
                    TParaUIA.Instance.UIAThresholdCustomColor = aRGBStr;
                    break;
                case Goal.Cost:
                    TParaUIA.Instance.UIAGoalCostCustomColor = aRGBStr;
                    break;
                case Goal.CPU:
                    TParaUIA.Instance.UIAGoalCPUCustomColor = aRGBStr;
                    break;
                case Goal.IO:
                    TParaUIA.Instance.UIAGoalIOCustomColor = aRGBStr;
                    break;
                case Goal.Time:
                    TParaUIA.Instance.UIAGoalTimeCustomColor = aRGBStr;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Supplies the debug balance cost flag to SQLWorkloadUtil on request.
        /// </summary>
        private static Boolean SQLWorkloadUtil_OnGetDebugBanlanceCost()
        {
            return TParaUIA.Instance.UIADebugBalanceCost;
        }

        /// <summary>
        /// Only Cost, CPU and IO have stored check states. Abnormal, Time and any other goal always
        /// get the caller's default value back.
        /// </summary>
        private static bool ucUIAAdviseProgressGraph_OnGetGoalCheckBoxStateFromRegistry(Goal aGoal, bool aDefaultValue)
        {
            switch (aGoal)
            {
                case Goal.Cost:
                    return TParaUIA.Instance.UIAGoalCostCheckState;

                case Goal.CPU:
                    return TParaUIA.Instance.UIAGoalCPUCheckState;

                case Goal.IO:
                    return TParaUIA.Instance.UIAGoalIOCheckState;

                default:
                    return aDefaultValue;
            }
        }

        /// <summary>
        /// Matches the getter above: check states for Abnormal, Time and other goals are discarded,
        /// so they always read back as the caller's default.
        /// </summary>
        private static void ucUIAAdviseProgressGraph_OnSetGoalCheckBoxStateToRegistry(Goal aGoal, bool aIsCheck)
        {
            switch (aGoal)
            {
                case Goal.Cost:
                    TParaUIA.Instance.UIAGoalCostCheckState = aIsCheck;
                    break;
                case Goal.CPU:
                    TParaUIA.Instance.UIAGoalCPUCheckState = aIsCheck;
                    break;
                case Goal.IO:
                    TParaUIA.Instance.UIAGoalIOCheckState = aIsCheck;
                    break;
                default:
                    //ignore.......
                    break;
            }
        }

        /// <summary>
        /// UIAMidLvl maps the destination to a creation command, and None means nothing is needed.
        /// Otherwise that command runs first, marked as coming from MainMid with no second
        /// argument, so the real command finds its target.
        /// </summary>
        private void EnsureDestinationExists(UIAControl aDestination)
        {
            UIToUI lUI = UIAMidLvl.GetEnsureDestinationExistsEnum(aDestination);

            if (lUI != UIToUI.None)
            {
                ExecuteInUIToUserControl(new TCommandWithCallerID(lUI, UIAControl.MainMid), null);
            }
        }

        /// <summary>
        /// o1 must be a TCommandWithCallerID. A null or wrongly typed o1 throws inside the try and
        /// lands in the catch, which logs, shows an error box and returns null. A command with no
        /// UserControlID is logged and returns null without running.
        /// </summary>
        public object CallExecuteInUI(object o1, object o2)
        {
            try
            {
                TCommandWithCallerID lCmd = (TCommandWithCallerID)o1;

                if (lCmd.UserControlID != null)
                {
                    //Ensure destination exists...
                    if (UIAMidLvl.MustDestinationExists(lCmd.ActionCommand))
                    {
                        // UserControlID is cast to UIAControl here, so it must hold that enum type
                        // for this branch.
                        this.EnsureDestinationExists((UIAControl)lCmd.UserControlID);
                    }
                    return ExecuteInUIToUserControl((TCommandWithCallerID)o1, o2);
                }
                else
                {
                    TLogMessage.SendLog(LogCategory.IAM, "UIABaseUI - CallExecuteInUI - UserControlID is null");
                    return null;
                }

            }
            catch (Exception lE)
            {
                TBaseLogMessage.SendLog(LogCategory.IAM, "UIABaseUI - CallExecuteInUI - Exception caught and displayed as error:");
                // The ?? "" lets a null argument be logged as empty text instead of throwing
                // inside the catch.
                TBaseLogMessage.SendLog(LogCategory.IAM, (o1 ?? "").ToString());
                TBaseLogMessage.SendLog(LogCategory.IAM, (o2 ?? "").ToString());
                TBaseLogMessage.SendException(LogCategory.IAM, lE);

                // Through ExecuteInUI this box appears on the UI thread, because the whole call
                // has already been marshalled there.
                Torritix.Tuning.MessageBox.ShowMessage.Error(lE.Message, typeof(ucUIABaseUI).FullName, MessageBoxButtons.OK);

                return null;
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the delegate has assigned lResult before Invoke returns. Other
        /// exceptions are already caught inside CallExecuteInUI. Only disposal during the invoke
        /// reaches the catch here, which then returns null.
        /// </summary>
        public override object ExecuteInUI(object aObject, object bObject)
        {
            object lResult = null;
            if (InvokeRequired)
            {
                try
                {
                    Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                lResult = CallExecuteInUI(aObject, bObject);
                            }
                        )
                    );
                }
                catch (ObjectDisposedException)
                {
                    //Close UIA problem: It could be disposed during the invoke, so checking before the invoke can not help
                    TBaseLogMessage.SendWarning(LogCategory.IAM, "Close UIA problem: It could be disposed during the invoke, so checking before the invoke can not help");
                }
            }
            else
            {
                lResult = CallExecuteInUI(aObject, bObject);
            }
            return lResult;

        }

        /// <summary>
        /// Always returns null and ignores both arguments.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object bObject)
        {   
            return null;
        }

        /// <summary>
        /// Static: it acts through the static ucUIAMainMidUI.ResetLayout, so no instance of this
        /// control is needed.
        /// </summary>
        public static void ResetDefaultLayout()
        {
            ucUIAMainMidUI.ResetLayout();
        }

        public void LoadLayout()
        {
            // Acts on the child panel created in InitializeComponent, so it is valid only after
            // construction.
            this.ucUIAMainMidUI1.LoadLayout();            
        }

        public void SaveLayout()
        {
            this.ucUIAMainMidUI1.SaveLayout();
        }

        public void IsTabSelected(bool aIsSelected)
        {
            FIsTabSelected = aIsSelected;
        }

        public void AttachCommonPopup()
        {

        }

        /// <summary>
        /// Passes the current FStatusBarNotificationBaseService to the provider as it stands.
        /// </summary>
        public void StartStatusBar(IStatusBarProvider aStatusBarProvider)
        {
            aStatusBarProvider.ActivateStatusBarNotificationService(FStatusBarNotificationBaseService);
        }

        /// <summary>
        /// Repeated true calls keep the first marquee instead of starting another. A false call
        /// completes any running marquee and clears the field, so the next true starts a fresh one;
        /// repeated false calls do nothing more.
        /// </summary>
        public void SetProgressbarVisible(bool aBool)
        {
            if (aBool == true)
            {
                if (FProgressNotification == null)
                {
                    FProgressNotification = FStatusBarNotificationBaseService.RequestMarqueeProgress(ProgressKey.Parse(String.Empty));
                    FProgressNotification.SendStartProgress(String.Empty);
                }
            }
            else
            {
                if (FProgressNotification != null)
                {
                    FProgressNotification.SendCompletedProgress(String.Empty);
                }
                FProgressNotification = null;
            }
        }

        /// <summary>
        /// Registers FConcurrentProcessor.AddConcurrentRule as a delegate with UIAConcurrent.
        /// </summary>
        private void AddConcurrentRules()
        {
            UIAConcurrent.AddRule(new UIAConcurrent.AddConcurrentRule(this.FConcurrentProcessor.AddConcurrentRule));
        }

        /// <summary>
        /// The data information object is requested even when only ProgressMessage is sent. A
        /// progress message is dropped silently when no marquee is running. Any other label ID
        /// throws NotImplementedException.
        /// </summary>
        public void SetDisplayText(TStatusBarID aLabelID, string aText)
        {
            if (FDataInformationNotification == null)
            {
                FDataInformationNotification = FStatusBarNotificationBaseService.RequestCurrentDataInformation();
            }

            switch (aLabelID)
            {
                case TStatusBarID.TotalData:
                    FDataInformationNotification.SendTotalDataInformation(aText);
                    break;
                case TStatusBarID.SelectedData:
                    FDataInformationNotification.SendSelectedDataInformation(aText);
                    break;
                case TStatusBarID.ProgressMessage:
                    if (FProgressNotification != null)
                    {
                        FProgressNotification.SendProgressMessage(aText);
                    }
                    break;
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed, and only on the explicit disposing path.
            // The base class is always called.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The child fills this control and starts with BaseUserControlObj set to null. Layout is
        /// suspended while it is configured and resumed without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucUIAMainMidUI1 = new ucUIAMainMidUI();
            this.SuspendLayout();
            // 
            // ucUIAMainMidUI1
            // 
            this.ucUIAMainMidUI1.BaseUserControlObj = null;
            this.ucUIAMainMidUI1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucUIAMainMidUI1.Location = new System.Drawing.Point(0, 0);
            this.ucUIAMainMidUI1.Name = "ucUIAMainMidUI1";
            this.ucUIAMainMidUI1.Size = new System.Drawing.Size(378, 350);
            this.ucUIAMainMidUI1.TabIndex = 0;
            // 
            // ucUIABaseUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucUIAMainMidUI1);
            this.Name = "ucUIABaseUI";
            this.Size = new System.Drawing.Size(378, 350);
            this.ResumeLayout(false);
        }
    }
}
