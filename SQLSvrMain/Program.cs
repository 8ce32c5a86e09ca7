using System;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Main;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Business.Common.Integration;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Main
{
    public static class Program
    {
        /// <summary>
        /// The SQL Server edition. Optimize Indexes (017), Find SQL (012/015) and the SQL Server workload (016) add
        /// their modules here as they come into the build.
        /// </summary>
        public static readonly TStart Edition = new TStart(TDatabaseType.SQL_Server, "347a1490-8c3d-4b44-a3e1-b644f5c2e9a1")
        {
            CreatePreferences = () => new ZenmeMex.SQLSvr.Common.frmSQLSvrPreference(),
            // Find SQL (012/015) joins through MEF and adds its own tab; where its WPF views cannot load (Mono has no
            // WPF), its parts cannot be composed and the edition runs without it.
            Started = aForm =>
            {
                // The connection manager: from the tab bar's Connection button and the choosers' manager button; a
                // profile that a check finds refused is told to the user.
                aForm.Tabs.CreateConnectionManager = () => new frmConnectionManager(new TSQLSvrConnectionLayer());
                ucChooseConnection.OnShowConnManager += () =>
                {
                    string vProfile = frmConnectionManager.Choose(new TSQLSvrConnectionLayer());
                    DataTable vTable = null;
                    TConnectionManager.RetrieveConnectionProfile(ref vTable);
                    return new ShowConnManagerResult(TConnectionManager.ReverseConnectionString(vProfile), vProfile, vTable);
                };
                TConnectionManager.OnConnectFailed += p => aForm.BeginInvoke((Action)(() => ShowMessage.Error(p.ErrorMessage, MessageBoxButtons.OK)));
                try { TFindSQLModule.Compose(aForm); }
                catch (System.ComponentModel.Composition.CompositionException e) { TBaseLogMessage.SendException(LogCategory.FindSQL, e); }
            }
        };

        [STAThread]
        public static int Main()
        {
            // The SQL Server decoder of the parameter files that external callers and a second start hand over; the
            // decoder is set once, so a host that handed in its own first keeps it.
            if (TCmdLineProcessor.DecodeCmdLineXML == null)
                TQPIProcessor.Init();
            Edition.Modules.Add(TUIAModule.Create());
            return Edition.Run();
        }
    }
}
