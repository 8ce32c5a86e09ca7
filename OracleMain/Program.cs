using System;
using System.Windows.Forms;
using ZenmeMex.Common.Business;
using ZenmeMex.Main;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.Oracle.SQLab;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.Oracle.Main
{
    public static class Program
    {
        /// <summary>The Oracle edition: Analyze Impact (005); SQL Lab (011) gives its preferences dialog.</summary>
        public static readonly TStart Edition = new TStart(TDatabaseType.Oracle, "5691f825-9b46-45d7-87a3-ae73112abac7")
        {
            CreatePreferences = () => new frmSQLabPreference(),
            // The connection manager: from the tab bar's Connection button and the choosers' manager button; a
            // profile that a check finds refused is told to the user.
            Started = aForm =>
            {
                aForm.Tabs.CreateConnectionManager = () => new frmConnectionManager(new TOracleConnectionLayer());
                ZenmeMex.Oracle.Common.ucChooseConnection.OnShowConnManager += () =>
                {
                    string vProfile = frmConnectionManager.Choose(new TOracleConnectionLayer());
                    return new ShowConnManagerResult(TConnectionManager.ReverseConnectionString(vProfile), vProfile, null);
                };
                TConnectionManager.OnConnectFailed += p => aForm.BeginInvoke((Action)(() => ShowMessage.Error(p.ErrorMessage, MessageBoxButtons.OK)));
            }
        };

        static Program()
        {
            Edition.Modules.Add(TAIMModule.Create());
        }

        [STAThread]
        public static int Main()
        {
            return Edition.Run();
        }
    }
}
