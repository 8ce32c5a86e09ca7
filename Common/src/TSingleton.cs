/*
 * Adapts TBaseSingleton to Windows Forms: the registry path lookup goes to TCommon, exit goes to
 * Application.Exit, and a failed base notification is reported to the user with an error box.
 */
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common {
    public class TSingleton : TBaseSingleton {
        #region override
        protected override string GetApplicationPathFromRegedit() { return TCommon.GetApplicationPathFromRegedit(); }

        protected override void ApplicationExit() { System.Windows.Forms.Application.Exit(); }

        //notice the caller 1.unable to broadcast 2.unable to send data
        public override bool NotifyTarget() {
            // The false result is still returned after the message is shown, so the caller decides
            // what happens next.
            bool bRet = base.NotifyTarget();
            if (!bRet) {
                MessageBox.ShowMessage.Error(rcCommon.UnableToSendRequestToQuestSQLOptimizer, MessageBoxButtons.OK);
            }

            return bRet;
        }
        #endregion

        #region instance and singleton patern
        TSingleton() { }

        public readonly static TSingleton Instance = new TSingleton();
        #endregion
    }
}
