/*
 * Hosts the main page of the UIA module, links it to the shared UIAController, and keeps the
 * progress-chart colours and goal check boxes in TParaUIA.Instance. The controller calls back
 * through ExecuteInUI, which moves the call onto the UI thread if needed. CallExecuteInUI then
 * reads the command and creates the target page if it is missing. It then forwards the command
 * through ExecuteInUIToUserControl, catching and showing any error. The status bar is built on
 * first use; StartStatusBar places it on a panel and then registers the concurrency rule with
 * UIAConcurrent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.MessageBox;

using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucUIABaseUI : BaseUserControl
    {
        // this is used to make it easier to store a custom color into
        // registry.  
        const char Z_CustomColorStringSeparator = ',';

        /// <summary>
        /// The instance comes from UIAController.GetInstance and is given this control's
        /// ExecuteInUI, so the controller can send commands back into this control.
        /// </summary>
        private UIAController FUIAController = null;
        /// <summary>
        /// Holds the last value passed to IsTabSelected.
        /// </summary>
        private bool FIsTabSelected;

        /// <summary>
        /// The module: its pages, linked to this base; its controller (the one UIAController), whose requests the
        /// pages send through this base; the chart colours kept in the registry.
        /// </summary>
        public ucUIABaseUI()
        {
            // Must run first: it creates ucUIAMainMidUI1, which the last line of the constructor
            // uses.
            InitializeComponent();
            // The chart events are reached through the type name, so the handlers attach to the
            // type rather than to any one graph instance.
            LinkChartRegistryEvent();
            FUIAController = UIAController.GetInstance(ExecuteInUI);
            // The three request delegates are set before the page is linked below, so requests the
            // page sends through this base reach the controller.
            ControllerRequest = FUIAController.ProcessUIRequest;
            ControllerRequest_Dispatcher = FUIAController.ProcessUIRequest_Dispatcher;
            ControllerRequest_DispatcherLinkup = FUIAController.ProcessUIRequest_DispatcherLinkup;
            ucUIAMainMidUI1.LinkBaseUserControl(this);
        }

        #region registry handlings

        void LinkChartRegistryEvent()
        {
            // Called before any handler that reads or writes the chart colours is attached.
            SQLWorkloadSQLServerCommon.EnsureChartColorAccessable();
            ucUIAAdviseProgressGraph.OnGetGoalColorFromRegistry += ucUIAAdviseProgressGraph_OnGetGoalColorFromRegistry;
            ucUIAAdviseProgressGraph.OnGetGoalCustomColorFromRegistry += ucUIAAdviseProgressGraph_OnGetGoalCustomColorFromRegistry;

            ucUIAAdviseProgressGraph.OnSetGoalColorToRegistry += ucUIAAdviseProgressGraph_OnSetGoalColorToRegistry;
            ucUIAAdviseProgressGraph.OnSetGoalCustomColorToRegistry += ucUIAAdviseProgressGraph_OnSetGoalCustomColorToRegistry;

            // Lets SQLWorkloadUtil read the debug balance-cost flag from TParaUIA without
            // referencing it directly.
            SQLWorkloadUtil.OnGetDebugBanlanceCost += SQLWorkloadUtil_OnGetDebugBanlanceCost;

            // The check-box handlers only store state for Cost, CPU and IO; see the getter and
            // setter below.
            ucUIAAdviseProgressGraph.OnSetGoalCheckBoxStateToRegistry += 
                new ucUIAAdviseProgressGraph.SetGoalCheckBoxStateToRegistryHandler(ucUIAAdviseProgressGraph_OnSetGoalCheckBoxStateToRegistry);

            ucUIAAdviseProgressGraph.OnGetGoalCheckBoxStateFromRegistry +=
                new ucUIAAdviseProgressGraph.GetGoalCheckBoxStateFromRegistryHandler(ucUIAAdviseProgressGraph_OnGetGoalCheckBoxStateFromRegistry);
        }

        static System.Drawing.Color ucUIAAdviseProgressGraph_OnGetGoalColorFromRegistry(Goal aGoal)
        {
            // Starts as opaque black, so any goal outside the five cases also yields black.
            // Example: Goal.Cost returns UIAGoalCostColor, a packed ARGB int.
            int z_Color = Color.Black.ToArgb();

            switch (aGoal)
            {
                case Goal.Cost:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalCostColor;
                        break;
                    }

                case Goal.CPU:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalCPUColor;
                        break;
                    }

                case Goal.IO:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalIOColor;
                        break;
                    }

                case Goal.Time:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalTimeColor;
                        break;
                    }

                case Goal.gThreshold:
                    {
                        z_Color = TParaUIA.Instance.UIAThresholdColor;
                        break;
                    }

                default:
                    {
                        z_Color = Color.Black.ToArgb();
                        break;
                    }
            }

            // FromArgb(int) unpacks the int written by ToArgb in the setter, so a stored colour
            // comes back with the same alpha and RGB.
            return System.Drawing.Color.FromArgb(z_Color);
        }

        static string[] ucUIAAdviseProgressGraph_OnGetGoalCustomColorFromRegistry(Goal aGoal)
        {
            // A goal outside the five cases leaves this empty; splitting an empty string gives a
            // one-element array holding an empty string, not an empty array.
            string z_Color = string.Empty;

            switch (aGoal)
            {
                case Goal.Cost:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalCostCustomColor;
                        break;
                    }

                case Goal.CPU:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalCPUCustomColor;
                        break;
                    }

                case Goal.IO:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalIOCustomColor;
                        break;
                    }

                case Goal.Time:
                    {
                        z_Color = TParaUIA.Instance.UIAGoalTimeCustomColor;
                        break;
                    }

                case Goal.gThreshold:
                    {
                        z_Color = TParaUIA.Instance.UIAThresholdCustomColor;
                        break;
                    }
            }

            // Splits on the separator without trimming. Example: "252,255,154" gives { "252",
            // "255", "154" }, while "252, 255, 154" keeps the leading spaces.
            return z_Color.Split(Z_CustomColorStringSeparator);
        }

        static void ucUIAAdviseProgressGraph_OnSetGoalColorToRegistry(Goal aGoal, Color aColor)
        {
            // Stored as one packed ARGB int so the getter can rebuild the colour with FromArgb.
            int z_ColorArgb = aColor.ToArgb();

            // Goals outside the five cases are ignored and nothing is stored.
            switch (aGoal)
            {
                case Goal.Cost:
                    {
                        TParaUIA.Instance.UIAGoalCostColor = z_ColorArgb;
                        break;
                    }

                case Goal.CPU:
                    {
                        TParaUIA.Instance.UIAGoalCPUColor = z_ColorArgb;
                        break;
                    }

                case Goal.IO:
                    {
                        TParaUIA.Instance.UIAGoalIOColor = z_ColorArgb;
                        break;
                    }

                case Goal.Time:
                    {
                        TParaUIA.Instance.UIAGoalTimeColor = z_ColorArgb;
                        break;
                    }

                case Goal.gThreshold:
                    {
                        TParaUIA.Instance.UIAThresholdColor = z_ColorArgb;
                        break;
                    }
            }
        }

        /// <summary>
        /// Store the RGB string value to Registry
        /// </summary>
        /// <param name="aRGBStr">Example: "252,255,154"</param>
        static void ucUIAAdviseProgressGraph_OnSetGoalCustomColorToRegistry(Goal aGoal, string aRGBStr)
        {
            // The string is stored as given, without checking; it must use ',' between parts for
            // the getter's Split to return the separate values.
            switch (aGoal)
            {
                case Goal.Cost:
                    {
                        TParaUIA.Instance.UIAGoalCostCustomColor = aRGBStr;
                        break;
                    }

                case Goal.CPU:
                    {
                        TParaUIA.Instance.UIAGoalCPUCustomColor = aRGBStr;
                        break;
                    }

                case Goal.IO:
                    {
                        TParaUIA.Instance.UIAGoalIOCustomColor = aRGBStr;
                        break;
                    }

                case Goal.Time:
                    {
                        TParaUIA.Instance.UIAGoalTimeCustomColor = aRGBStr;
                        break;
                    }

                case Goal.gThreshold:
                    {
                        TParaUIA.Instance.UIAThresholdCustomColor = aRGBStr;
                        break;
                    }
            }
        }

        static bool SQLWorkloadUtil_OnGetDebugBanlanceCost()
        {
            return TParaUIA.Instance.UIADebugBalanceCost;
        }

        /// <summary>
        /// Only Cost, CPU and IO have a stored state.
        /// </summary>
        static bool ucUIAAdviseProgressGraph_OnGetGoalCheckBoxStateFromRegistry(Goal aGoal, bool aDefaultValue)
        {
            switch (aGoal)
            {
                case Goal.Cost:
                    return TParaUIA.Instance.UIAGoalCostCheckState;

                case Goal.CPU:
                    return TParaUIA.Instance.UIAGoalCPUCheckState;

                case Goal.IO:
                    return TParaUIA.Instance.UIAGoalIOCheckState;

            }

            // Time, gThreshold and any other goal return the caller's default. Example: Goal.Time
            // with aDefaultValue true returns true.
            return aDefaultValue;
        }

        static void ucUIAAdviseProgressGraph_OnSetGoalCheckBoxStateToRegistry(Goal aGoal, bool aIsCheck)
        {
            // Writes for Time and gThreshold are dropped, matching the getter, which returns the
            // default for them.
            switch (aGoal)
            {
                case Goal.Cost:
                    {
                        TParaUIA.Instance.UIAGoalCostCheckState = aIsCheck;
                        break;
                    }

                case Goal.CPU:
                    {
                        TParaUIA.Instance.UIAGoalCPUCheckState = aIsCheck;
                        break;
                    }

                case Goal.IO:
                    {
                        TParaUIA.Instance.UIAGoalIOCheckState = aIsCheck;
                        break;
                    }
            }
        }
        #endregion


        #region IBaseUserControl Members
        void EnsureDestinationExists(UIAControl aDestination)
        {
            // Maps the destination to the command that creates it; UIToUI.None means no creation
            // is needed.
            UIToUI z_ui = UIAMidLvl.GetEnsureDestinationExistsEnum(aDestination);

            // The create command is addressed to UIAControl.MainMid and sent through the same
            // ExecuteInUIToUserControl route as any other command.
            if (z_ui != UIToUI.None)
            {
                // this will CREATE user control for the new tab if it doesn't exist.
                ExecuteInUIToUserControl(new TCommandWithCallerID(z_ui, UIAControl.MainMid), null);
            }
        }

        /// <summary>
        /// CALLED from MIDLVL via ExecuteInUI
        /// </summary>
        public object CallExecuteInUI(object o1, object o2)
        {
            // Call ExecuteInUI in User Control, trapping exceptions
            try
            {

                // A null or wrongly typed o1 throws here or on the next line and ends in the catch
                // below.
                TCommandWithCallerID z_Action = (TCommandWithCallerID)o1;

                // Without a target control ID the command cannot be routed, so it is only logged
                // and null is returned.
                if (z_Action.UserControlID != null)
                {
                    // if it needs a destination that doesn't exist yet, create it first
                    if (UIAMidLvl.MustDestinationExists(z_Action.ActionCommand))
                    {
                        EnsureDestinationExists((UIAControl)z_Action.UserControlID);
                    }

                    // The target control's result is passed back unchanged through ExecuteInUI to
                    // the controller.
                    return ExecuteInUIToUserControl(z_Action, o2);
                }
                else
                {
                    TLogMessage.SendLog(LogCategory.Debug, "UIABaseUI - CallExecuteInUI - UserControlID is null");

                    return null;
                }


            }
            catch (Exception e)
            {
                // Both parameters are logged with placeholder text for nulls, so ToString in the
                // log lines cannot itself throw inside the handler.
                TBaseLogMessage.SendLog(LogCategory.Debug, "UIABaseUI - CallExecuteInUI - Exception caught and displayed as error:");
                TBaseLogMessage.SendLog(LogCategory.Debug, (o1 ?? "Parameter 1 is NULL").ToString());
                TBaseLogMessage.SendLog(LogCategory.Debug, (o2 ?? "Parameter 2 is NULL").ToString());
                TBaseLogMessage.SendException(LogCategory.Debug, e);

                // After the error is shown, null is returned, the same result as an unrouted
                // command.
                ShowMessage.Error(e.Message, typeof(ucUIABaseUI).FullName, MessageBoxButtons.OK);
                return null;
            }

        }

        public override object ExecuteInUI(object aObject, object bObject)
        {
            // The delegate writes its result into this slot; Invoke runs synchronously, so the
            // slot is filled before it is read at the return.
            object [] RetVal = new object[] { null };

            // Invoke marshals this data to the UI thread
            if (InvokeRequired)
            {

                MethodInvoker z_AllControlsExecuteInUI = delegate
                {
                    RetVal[0] = CallExecuteInUI(aObject, bObject);
                };

                try
                {
                    // Invoke blocks the calling thread until the UI thread has run the delegate.
                    // If the control is already disposed, the exception is swallowed and null is
                    // returned.
                    Invoke(z_AllControlsExecuteInUI);
                }
                    catch (ObjectDisposedException) { }
                
            }
            else
            {
                // Already on the UI thread, so the call runs directly without marshalling.
                RetVal[0] = CallExecuteInUI(aObject, bObject);
            }

            return RetVal[0];
        }

        public override object ExecuteInUIFromUserControl(object aAction, object bObject)
        {
            // Always returns null.
            return (null);
        }
        #endregion

        /// <summary>
        /// Static, so it can reset the layout through ucUIAMainMidUI without an instance of this
        /// control.
        /// </summary>
        public static void ResetDefaultLayout()
        {
            ucUIAMainMidUI.ResetLayout();
        }
        /// <summary>
        /// Layout load and save are delegated to the hosted page.
        /// </summary>
        public void LoadLayout()
        {
            ucUIAMainMidUI1.LoadLayout();
        }

        public void SaveLayout()
        {
            ucUIAMainMidUI1.SaveLayout();
        }

        public void IsTabSelected(bool aIsSelected)
        {
            FIsTabSelected = aIsSelected;
        }

        public void AttachCommonPopup()
        {
        }

        UIA.ucUIAMainMidUI ucUIAMainMidUI1;

        private System.ComponentModel.IContainer components = null;

        private ucUIAStatusBar FUIAStatusBar1 = null;

        /// <summary>
        /// Created on first access and reused after that; every status-bar method below goes
        /// through this property, so any of them can trigger the creation.
        /// </summary>
        public ucUIAStatusBar UIAStatusBar
        {
            get
            {
                if (FUIAStatusBar1 == null)
                {
                    FUIAStatusBar1 = new ucUIAStatusBar();
                    FUIAStatusBar1.Dock = System.Windows.Forms.DockStyle.Fill;
                    FUIAStatusBar1.Location = new System.Drawing.Point(0, 0);
                    FUIAStatusBar1.Name = "FQueueStatusBar1";
                    FUIAStatusBar1.Size = new System.Drawing.Size(200, 374);
                    FUIAStatusBar1.TabIndex = 1;
                }

                return FUIAStatusBar1;
            }
        }

        /// <summary>
        /// The bar is placed on the panel first, then the concurrency rule is registered.
        /// </summary>
        public void StartStatusBar(PanelControl aPanel)
        {
            UIAStatusBar.On(aPanel);
            AddConcurrentRules();
        }

        public void SetProgressbarVisible(bool b)
        {
            UIAStatusBar.SetProgressbarVisible(b);
        }

        private void AddConcurrentRules()
        {
            // Passes FConcurrentProcessor.AddConcurrentRule to UIAConcurrent as the rule callback.
            UIAConcurrent.AddRule(new UIAConcurrent.AddConcurrentRule(FConcurrentProcessor.AddConcurrentRule));
        }

        /// <summary>
        /// Forwards to the status bar, creating it first if no earlier call has.
        /// </summary>
        public void SetDisplayText(TStatusBarID Label, string value)
        {
            UIAStatusBar.SetDisplayText(Label, value);
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose; base.Dispose always
            // runs and disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the page fills the control and is added to Controls. BaseUserControlObj
        /// is left null here, and the constructor links this base afterwards.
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
