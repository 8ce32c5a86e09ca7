/*
 * Shared enums, delegates and small value types for the dispatcher, the engine wrappers and the
 * UI; none of them carry behaviour. TMsgType names the kinds of XML message that TQSOI sends to a
 * loaded engine or to its helper process. TInitialHandshake tracks the handshake that TQSOI waits
 * for before it uses a message channel. The delegates let a dispatcher hand commands, messages and
 * returned XML to callbacks as untyped objects and strings.
 */
using System;
using System.Collections.Generic;

namespace ZenmeMex.Common
{
    #region SQLab Engine,Dispatcher & CorporateInterface types and interfaces

    #region C types

    /// <summary>Message type.</summary>
    public enum TMessageType
    {
        Content, Dispatcher_Wait, Dispatcher_Invalid, Abort, Complete, Engine_Error
    }
    
    /// <summary>Initial LinkUp handshake status.</summary>
    public enum TInitialHandshake
    {
        /// <summary>Do not handshake with the Engine.</summary>
        hsIgnore,
        /// <summary>Waiting for handshake and do not execute command.</summary>
        hsWaiting,
        /// <summary>Handshaking has been done.</summary>
        hsCompleted
    }

    /// <summary>Action executed by Dispatcher.</summary>
    public enum TActionInDispatcher
    {
        /// <summary>
        /// Current dispatcher action, passed to TOnProgressHandle and TOnCompleteHandle so a
        /// handler can tell, for example, an abort from a normal run.
        /// </summary>
        None, Aborting, Pausing, Executing, LinkUp
    }

    /// <summary>Type of a message exchanged with the engine host.</summary>
    public enum TMsgType
    {
        /// <summary>
        /// Values are numbered explicitly, and TQSOI tags each TXmlMessage with one: mtExecute for
        /// Execute, mtLoadEngine or mtReAttachEngine when loading, and mtCloseOOP when it shuts the
        /// helper down.
        /// </summary>
        mtNone = 0,
        mtCopyDataHandle = 1,
        mtExecute = 2,
        mtProgress = 3,
        mtComplete = 4,
        mtHeartbeat = 5,
        mtCloseOOP = 6,
        mtLoadEngine = 7,
        mtUnLoadEngine = 8,
        mtDetachEngine = 9,
        mtReAttachEngine = 10,
        mtKillEngine = 11,
        mtDebugOn = 12,
        mtDebugOff = 13,
        /// <summary>
        /// Sent by TQSOI.ExecuteNonDispatch in place of mtExecute, with the same XML command as
        /// payload.
        /// </summary>
        mtExecuteNonDispatch = 14
    }

    /// <summary>
    /// Tells a TGetXML callback which variant of XML to build for a command: a normal request, an
    /// abort or a pause.
    /// </summary>
    public enum TGetXMLType
    {
        Normal = 1,
        Abort = 2,
        Pause = 3
    }

    #endregion C types

    #region Internal interfaces

    #endregion Internal interfaces

    #region C# event arguments types

    #endregion C# event arguments types

    #region Dispatcher & CorporateInterface delegates

    /// <summary>
    /// Command and message travel as plain objects, so each callback casts them to the types the
    /// dispatcher actually uses.
    /// </summary>
    public delegate void TReceiveMessageFromEng(object aCommand, object aMessageSend, string aMessageReturn);
    public delegate string TMessageFlushOut1(object aCommand, object aMessageSend, string aMessageReturn);
    public delegate object TMessageFlushOut2(object aCommand, object aMessage);
    public delegate void TUsageStatisticsCollection(object aCommand, object aMessage);            //xml for Tuning Behavior Statistics Collection Data
    public delegate bool TDispatcherOraProfileCheckDelegate(string[] aList);

    #endregion Dispatcher & CorporateInterface delegates

    #region CalConnMgr & Dispatcher delegates

    public delegate void TProcessAbortHandle(object aDispatcherList);
    public delegate void TProcessUpdateActivePage(string aXML);
    public delegate void TProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList);
    public delegate void TProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList);
    public delegate void TOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
    /// <summary>
    /// Command and message are passed by reference, so a completion handler can replace them with
    /// new objects that the caller then sees.
    /// </summary>
    public delegate void TOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
    public delegate void TGetPreXML(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage);
    public delegate void THandlePreXML(object aCommand, object aMessage, object aMsgRtn);
    public delegate object TBuildBatchContextToOne(object aCommand, List<object> aContextes);
    public delegate bool TMatchCommandAndContext(object aCommand1, object aCommand2, object aContext1, object aContext2);
    public delegate string TGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType);
    public delegate object TExecuteInUI(object aObject, object bObject);
    public delegate object TExecuteInController(object aObject, object bObject);
    public delegate int TGetDispatcherQueue(object aCommand, object aContext);
    public delegate int TGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);

    #endregion CalConnMgr & Dispatcher delegates

    #region COM Constants

    #endregion COM Constants

    #region UI PageID

    /// <summary>
    /// Numbered in blocks: 1 to 12 without a prefix, 13 to 18 for the SQLsvr_ pages and 19 for DB2,
    /// so a new entry needs an unused number.
    /// </summary>
    public enum TMessageLocation
    {
        None = 0,
        Broadcast = 1,
        Main = 2,
        BatchOptimizer = 3,
        SQLab = 4,
        Outlines = 5,
        Analyzer = 6,
        Inspector = 7,
        Scanner = 8,
        SQLFinder = 9,
        Queue = 10,
        SingleSQLab = 11,
        UIA = 12,

        SQLsvr_Scanner = 13,
        SQLsvr_TuningLab = 14,
        SQLsvr_Opt_Queue = 15,
        SQLsvr_GlobalIndexing = 16,
        SQLsvr_ManagePlanGuides = 17,
        SQLsvr_UIA = 18,

        DB2_TuningLab = 19,
    }

    /// <summary>
    /// Identifiers for the chosen optimization function; because they are const, their values are
    /// copied into calling assemblies at build time.
    /// </summary>
    public static class SelectedOptimizationFunction
    {
        public const string Batch       = "PM_BatchOptimizer";
        public const string LabRewrite  = "PM_SQLab";
        public const string LabBaseline = "LabBaseline";
        public const string LabPlanControl = "PlanControl";
    };

    #endregion UI PageID
    #endregion SQLab Engine,Dispatcher types & delegates

    #region Common function delegates
    #endregion Common function delegates

    #region Common types

    #endregion C# Classes

    #region Customized Font
    public enum CustomFontUserType { None = 0
                                   , SQLTextEditor = 1
                                   , DataGrid = 2
                                   , Report = 3};

    /// <summary>
    /// Implemented by controls that accept a user-chosen font; the type argument says which kind of
    /// user the font is for, so editors, grids and reports can each be given their own.
    /// </summary>
    public interface IUseCustomFont
    {
        void UseCustomFont(CustomFontUserType type, System.Drawing.Font f);
    }
    #endregion Customized Font

    #region side-by-side
    /// <summary>
    /// A file name split into folder path, prefix, extension and a number; as a struct, each copy
    /// is independent.
    /// </summary>
    public struct FilePart
    {
        public string FullPath;
        public string FilePrefix;
        public string FileExtension;
        public int FileNumber;
    }
    public enum QAITReturnType { None = 0, OnReturnSQL = 1, OnRunScript = 2, OnOpenScript = 3, OnAnalyzeObject = 4 };
    #endregion side-by-side

    /// <summary>
    /// Database platforms; None is zero, which is also the default value of an uninitialised field
    /// of this type.
    /// </summary>
    public enum TDatabaseType { None=0, Oracle=1, SQL_Server=2, Sybase=3, DB2UDB=4, DB2ZOS=5 };
}
