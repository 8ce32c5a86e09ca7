// Written from its callers: 012's SelectTraceTableViewModel imports ISelectTraceTableView (the SQL Profiler search's
// "add trace table" dialog) and no view implemented it. The dialog is the SQL Server edition's own trace-table browser
// (014's frmTraceTableBrowser, several tables at once); the tables picked go to the view model's SelectTraceTableName.
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using ZenmeMex.SQLSvr.Applications.Common.Views;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISelectTraceTableView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SelectTraceTableView : ISelectTraceTableView
    {
        public object DataContext { get; set; }

        public bool ShowDialog(object aOwner)
        {
            var lTables = new ObservableCollection<TraceTableProperty>();
            using (var lDialog = new frmTraceTableBrowser { MultiSelect = true })
            {
                lDialog.OnMultiSelectedTraceTable += t => lTables = t;
                if (lDialog.ShowDialog(aOwner as IWin32Window) != DialogResult.OK)
                    return false;
                DataContext.GetType().GetProperty("SelectTraceTableName").SetValue(DataContext, lTables);
                return true;
            }
        }
    }
}
