/*
 * Declares callback signatures that carry trace-table selections, a lab session mode,
 * temporary-table add, drop and modify notices, and a scan job between parts of the program. Each
 * one returns void, so a caller gets no result back from the handlers it invokes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
    public delegate void delagate_OutPutData(TraceTableProperty aOutPut);
    public delegate void delegate_AddSelectedTraceTable(String aTraceTableName);
    public delegate void delegate_MultiSelectedTraceTable(ObservableCollection<TraceTableProperty> aTraceTable);
    public delegate void delegete_SessionMode(LabMode aMode);
    public delegate void delegate_UpdateAddTable(List<TTempTable> aList);
    public delegate void delegate_UpdateDropaAll();
    public delegate void delegate_UptateDrop(String aName);
    public delegate void delegate_UpdateAddTableComplete();
    public delegate void delegate_ModifyTempTable();
 
    public delegate void Mydele(CommonScanJob aCommonScanJob);
   
}
