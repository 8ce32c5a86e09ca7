/*
 * Gathers the shared enums, delegates and plain structs that carry state between the SQL Server
 * tuning components: scenario, job, inspection and conversion kinds, index-definition status
 * flags, and value structs for server details, termination checks and task or profile hand-offs.
 * No behaviour lives here; callers set fields and pass these types through the delegates declared
 * alongside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.Common.Business;
namespace Torritix.Tuning.SQLSvr.Common
{
    public enum TScenarioType
    {
        Default,
        Org,
        Alt,
        Usr,
        Idx,
        PlanOrg,
        PlanGen

    }

    public enum ReturnType
    {
        None,
        Content,
        Complete,
        Wait,
        Error,
        Invalid
    }

    #region Index Definition Windows enum

    /// <summary>
    /// Each named value owns one bit of a uint, so several problems combine: NoTable | SameColumn
    /// is 1 + 32 = 33, while None (0) means no bit is set; each Description belongs to a single
    /// bit, not to a combination.
    /// </summary>
    [Flags]
    public enum TIndexStatus : uint
    {
        None         = 0,

        [Description("No table selected.")]
        NoTable        = 1 << 0,
        [Description("No column selected.")]
        NoColumn       = 1 << 1,
        [Description("Duplicate object name.")]
        SameObjectName = 1 << 2,
        [Description("Duplicate column permutation with other indexes.")]
        SameColumnOrder = 1 << 3,
        [Description("Error creating index.")]
        ActualError = 1 << 4,
        [Description("Duplicate columns within index.")]
        SameColumn = 1 << 5,
        [Description("The connection has been changed, some index options might be unavailable.")]
        VersionConflict = 1 << 6
    }
    public enum TIndexStatusType
    {
        None,
        Warning,
        Incomplete,
        Error
    }

    public enum TIndexAction
    {
        None,
        Add,
        Remove
    }

    /// <summary>
    /// NoModified is bit 0 rather than zero, so it is a distinct state from None; SQLModified |
    /// ConnModified gives 2 + 4 = 6.
    /// </summary>
    [Flags]
    public enum TTablelistIndicator : uint
    {
        None = 0,
        NoModified = 1 << 0,
        SQLModified = 1 << 1,
        ConnModified = 1 << 2

    }
    #endregion

    #region Refresh Dependency EventHandlers

    public delegate void delegate_UptateDrop(string aName);
    /// <summary>
    /// The list is passed as a reference, so the handler sees, and can change, the caller's own
    /// list.
    /// </summary>
    public delegate void delegate_UpdateAddTable(List<TTempTable> aList);
    public delegate void delegate_UpdateDropaAll();
    public delegate void delegate_UpdateAddTableComplete();

    #endregion

    /// <summary>
    /// Signature for callbacks that receive a single CommonScanJob.
    /// </summary>
    public delegate void Mydele(CommonScanJob aCommonScanJob);

    public enum TGroupType
    {
        NotAssigned,
        Scanner,
        Inspector

    }

    /// <summary>
    /// NOTAssigned is set to -1, so File takes 0 and is what an uninitialised field of this type
    /// holds, not NOTAssigned.
    /// </summary>
    public enum TCommonScanJobType
    {
        NOTAssigned = -1,
        File,
        Object,
        SQLProfiler,
        QuestPARepository
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    public enum TInspJobType
    {

        NotAssigned,
        Snapshot,
        Monitor
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// To indicate the confirmation status of conversion.
    /// </summary>
    public enum TConversionType
    {
        /// <summary>
        /// Every member has an explicit number from 0 to 15, so NotAssigned is the default and
        /// moving lines keeps stored values unchanged.
        /// </summary>
        NotAssigned = 0,
        COBOL = 1,
        CursorExecPlan = 2,
        ExternalParameter = 3,
        IntoClause = 4,
        LocalVariables = 5,
        Trigger = 6,
        SCLD = 7,
        Cobol_VCoC = 8,
        Cobol_VCo = 9,
        Cobol_VC = 10,
        Cobol_CoC = 11,
        Cobol_V = 12,
        Cobol_Co = 13,
        Cobol_C = 14,
        Date = 15

    }
    public enum TInspJobStatus
    {
        /// <summary>
        /// As in TCommonScanJobType, the -1 leaves Blank at 0 as the default value; the remaining
        /// states run from 1 to 8, ending at InQuenetoInspect.
        /// </summary>
        NOTAssigned = -1,
        Blank,
        WaitingForInspect,
        Inspecting,
        Error,
        Aborted,
        Completed,
        PreparingSQL,
        Terminating,
        InQuenetoInspect
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    public enum TLangTranName_WorkflowCommon
    {
        /// <summary>
        /// Values 0 to 18 are fixed explicitly and do not line up with TCommonScanJobType: File
        /// there is 0, but TCommonScanJobType_File here is 14, so a numeric cast between the two
        /// does not give the matching name.
        /// </summary>
        TCommonScanJobSubType_NOTAssigned = 0,
        TCommonScanJobSubType_Unknown = 1,
        TCommonScanJobSubType_Default = 2,
        TCommonScanJobSubType_InlineFunction = 3,
        TCommonScanJobSubType_Procedure = 4,
        TCommonScanJobSubType_Rule = 5,
        TCommonScanJobSubType_ScalarFunction = 6,
        TCommonScanJobSubType_TableFunction = 7,
        TCommonScanJobSubType_Trigger = 8,
        TCommonScanJobSubType_View = 9,
        TCommonScanJobSubType_Binary = 10,
        TCommonScanJobSubType_Cobol = 11,
        TCommonScanJobSubType_TraceFile = 12,
        TCommonScanJobSubType_TraceTable = 13,
        TCommonScanJobType_File = 14,
        TCommonScanJobType_SQLProfiler = 15,
        TCommonScanJobType_NOTAssigned = 16,
        TCommonScanJobType_Object = 17,
        TCommonScanJobType_QuestPARepostory = 18
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// ServerInfo datatype
    /// </summary>
    public struct ServerInfo
    {
        public System.PlatformID Platform;
        public string ServerName;
        public uint MajorVersion;
        public uint MinorVersion;
        public uint Type;
        public string Comment;
    }

    /// <summary>
    /// Repeats the six ServerInfo fields and adds domain, address, version text and a
    /// row-visibility flag; both are structs and are copied on assignment, so changing a copy read
    /// from a collection leaves the stored one unchanged.
    /// </summary>
    public struct ServerInfo2
    {
        public System.PlatformID Platform;
        public string ServerName;
        public uint MajorVersion;
        public uint MinorVersion;
        public uint Type;
        public string Comment;
        public string DomainName;
        public string IPAddress;
        public bool RowVisiable;
        public string Version;
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// Because this is a struct, a handler can report its answer back only when it receives the
    /// struct by reference or returns it.
    /// </summary>
    public struct WFSProgramTerminate
    {
        /// <summary>
        ///  On terminating this program is it allowed.
        /// </summary>
        public bool AllowedToTerminate;
        /// <summary>
        ///  The alter message string to change it to Message
        /// </summary>
        public TMessageLocation MessageFrom;
        /// <summary>
        ///  The Message string created by Event Handler
        /// </summary>
        public string Message;
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    public struct WFSSRefreshQueue
    {
        /// <summary>
        ///  Task Id string
        /// </summary>
        public string TaskId;
        /// <summary>
        ///  Scan SQL Id 
        /// </summary>
        public Int32 ScanSQLId;
        /// <summary>
        ///  Opt SQL Id 
        /// </summary>
        public Int32 OptSQLId;
    }
}
namespace Torritix.Tuning.SQLSvr.Common
{
    /// <summary>
    /// Holds the three strings that one job hand-off carries; in a default instance all of them are
    /// null.
    /// </summary>
    public struct WFSJobToGI
    {
        public string StatsXML;
        public string ConProfile;
        public string ParsingUser;
    }

}
namespace Torritix.Tuning.SQLSvr.Common
{
    public struct WFSJobToRep
    {
        public string ConnectionProfile;
        public string PointerXML;
    }

}
namespace Torritix.Tuning.SQLSvr.Common
{
    public struct WFSImportOptQAltToLab
    {
        public string ConnectionProfile;
        public string SetSchema;
        public string TaskID;
        public int ScannedSQLID;
    }
}
