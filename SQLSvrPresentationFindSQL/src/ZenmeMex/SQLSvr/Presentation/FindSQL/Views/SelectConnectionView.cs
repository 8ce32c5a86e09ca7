// Written from its callers: 012's SelectConnectionViewModel imports ISelectConnectionView (the Find SQL home's "new
// server" dialog) and no view implemented it. The dialog is the SQL Server edition's own connection chooser (014's
// frmSelectConnection, a server only: no database or user); the profile chosen goes to the view model's SelectedProfile.
using System.ComponentModel.Composition;
using System.Windows.Forms;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Applications.Common.Views;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISelectConnectionView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SelectConnectionView : ISelectConnectionView
    {
        public object DataContext { get; set; }

        public bool ShowDialog(object aOwner)
        {
            using (var lDialog = new frmSelectConnection(string.Empty, null, null, TBaseCommon.ProductModule.FindSQL))
            {
                lDialog.HideDatabaseAndUserGroup();
                if (lDialog.ShowDialog(aOwner as IWin32Window) != DialogResult.OK)
                    return false;
                DataContext.GetType().GetProperty("SelectedProfile").SetValue(DataContext, lDialog.ConnectionProfiler);
                return true;
            }
        }
    }
}
