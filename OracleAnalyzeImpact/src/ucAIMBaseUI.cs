// Written for the build: no copy came with the source. The root control of Analyze Impact (on the model of Optimize
// Indexes' ucUIABaseUI): it holds the main page, joins it to AIMController and routes the controller's and the pages'
// commands to the page they name, on the UI thread; the module's concurrency rules (AIMConcurrent) go into its processor.
using System;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.MessageBox;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucAIMBaseUI : BaseUserControl
    {
        private readonly ucAIMMainMidUI ucAIMMainMidUI1;
        private readonly Label FStatusLeft = new Label { Dock = DockStyle.Fill, AutoEllipsis = true };
        private readonly Label FStatusRight = new Label { Dock = DockStyle.Right, Width = 320, TextAlign = System.Drawing.ContentAlignment.MiddleRight };
        private readonly ProgressBar FProgress = new ProgressBar { Dock = DockStyle.Right, Width = 120, Style = ProgressBarStyle.Marquee, Visible = false };

        public ucAIMBaseUI()
        {
            ucAIMMainMidUI1 = new ucAIMMainMidUI { Dock = DockStyle.Fill, Name = "ucAIMMainMidUI1" };
            Panel status = new Panel { Dock = DockStyle.Bottom, Height = 20 };
            status.Controls.AddRange(new Control[] { FStatusLeft, FStatusRight, FProgress });
            Controls.Add(ucAIMMainMidUI1);
            Controls.Add(status);
            AIMController controller = AIMController.GetInstance(ExecuteInUI);
            ControllerRequest = controller.ProcessUIRequest;
            ControllerRequest_Dispatcher = controller.ProcessUIRequest_Dispatcher;
            ControllerRequest_DispatcherLinkup = controller.ProcessUIRequest_DispatcherLinkup;
            AIMConcurrent.AddRule(FConcurrentProcessor.AddConcurrentRule);
            ucAIMMainMidUI1.LinkBaseUserControl(this);
        }

        /// <summary>The module's main page (its tabs and pages).</summary>
        public ucAIMMainMidUI MainMidUI
        {
            get { return ucAIMMainMidUI1; }
        }

        /// <summary>Routes a TCommandWithCallerID to the page it names, creating the page first where the command needs it.</summary>
        private object CallExecuteInUI(object o1, object o2)
        {
            try
            {
                TCommandWithCallerID action = (TCommandWithCallerID)o1;
                if (action.UserControlID == null)
                    return null;
                if (AIMMidLvl.MustDestinationExists(action.ActionCommand))
                {
                    UIToUI ensure = AIMMidLvl.GetEnsureDestinationExistsEnum((AIMControl)action.UserControlID);
                    if (ensure != UIToUI.None)
                        ExecuteInUIToUserControl(new TCommandWithCallerID(ensure, AIMControl.MainMid), null);
                }
                return ExecuteInUIToUserControl(action, o2);
            }
            catch (Exception e)
            {
                TBaseLogMessage.SendException(LogCategory.Debug, e);
                ShowMessage.Error(e.Message, typeof(ucAIMBaseUI).FullName, MessageBoxButtons.OK);
                return null;
            }
        }

        public override object ExecuteInUI(object aObject, object bObject)
        {
            if (!InvokeRequired)
                return CallExecuteInUI(aObject, bObject);
            object result = null;
            try
            {
                Invoke((MethodInvoker)delegate { result = CallExecuteInUI(aObject, bObject); });
            }
            catch (ObjectDisposedException) { }
            return result;
        }

        /// <summary>The status bar's texts: the page's counts on the left, the analysis status on the right.</summary>
        public void SetDisplayText(TStatusBarID aID, string aText)
        {
            (aID == TStatusBarID.LeftText ? FStatusLeft : FStatusRight).Text = aText ?? "";
        }

        public string GetDisplayText(TStatusBarID aID)
        {
            return (aID == TStatusBarID.LeftText ? FStatusLeft : FStatusRight).Text;
        }

        public void SetProgressbarVisible(bool aVisible)
        {
            FProgress.Visible = aVisible;
        }

        public void LoadLayout()
        {
            ucAIMMainMidUI1.LoadLayout();
        }

        public void SaveLayout()
        {
            ucAIMMainMidUI1.SaveLayout();
        }
    }
}
