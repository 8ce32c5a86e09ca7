/*
 * Declares callback signatures for connection validation, trace-table output and selection,
 * temp-table changes and lab session mode. Multi-selection hands over an ObservableCollection, so
 * a handler that keeps it sees later additions and removals.
 */
using System.Collections.ObjectModel;
using Torritix.Tuning.SQLSvr.Business.Common ;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.MessageBox;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.SQLSvr.Common 
{
    public delegate void ValidateConnectionEventHandler(object sender, ValidateConnectionEventArgs e);
    public delegate void delagate_OutPutData(TraceTableProperty aOutPut);
    public delegate void delegete_SessionMode(Torritix.Tuning.SQLSvr.Business.Common.LabMode aMode);
    public delegate void delegate_ModifyTempTable();
    public delegate void delegate_AddSelectedTraceTable(string aTraceTableName);
    public delegate void delegate_MultiSelectedTraceTable(ObservableCollection<TraceTableProperty> aTraceTable);


}
