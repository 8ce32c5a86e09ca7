/*
 * Holds string constants for this assembly. CommonBusinessConsts gathers separators, style and
 * font names and a few fixed values, while TLogMessageSendLogConsts gathers the texts and
 * composite format strings of log messages. Both classes are internal and made only of const
 * fields, so each value is compiled into the code that uses it within this assembly and a change
 * takes effect on rebuild.
 */
namespace Torritix.Tuning.Common.Business {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design.Serialization;
    using System.Reflection;
    using System.Xml;

    using Torritix.Tuning.Common.Foundation;

    /// <summary>
    /// Has only const members, so it is used through the class name and an instance would carry
    /// nothing.
    /// </summary>
    internal class CommonBusinessConsts {
        /// <summary>
        /// Unlike the other members this is a whole XML element, a Dispatcher element with text
        /// inside, not a bare word or separator.
        /// </summary>
        public const string ExecuteInEngineError = "<Dispatcher>Connection test with error</Dispatcher>";

        /// <summary>
        /// The separators come in pairs: FormatStr_Comma has no trailing space and
        /// FormatStr_CommaSpace has one. FormatStr_Action and FormatStr_Status begin with a space
        /// and a bar, so joining them gives text such as ", " between items and " | Action: "
        /// before a value.
        /// </summary>
        public const string FormatStr_Comma = ",";

        /// <summary>
        /// These are only names, held as strings; they carry no style or font themselves.
        /// </summary>
        public const string FontSizeConverterFunc = "FontSizeConverterFunc";

        public const string WindowBaseStyle = "WindowBaseStyle";

        public const string SyntaxEditorStyle = "SyntaxEditorStyle";

        public const string BaseContextMenuStyle = "BaseContextMenuStyle";

        public const string Tahoma = "Tahoma";

        /// <summary>
        /// Holds the font family name with its inner space, as Courier New is written.
        /// </summary>
        public const string CourierNew = "Courier New";

        public const string FontFamily = "FontFamily";

        public const string FontSize = "FontSize";

        public const string FormatStr_SP = "-";

        public const string FormatStr_Action = " | Action: ";

        public const string FormatStr_CommaSpace = ", ";

        public const string FormatStr_Status = " | Status: ";

        public const string BMFEncrypt_SQO_DESC = "SQO_DESC";
    }

    /// <summary>
    /// Most members are either fixed log texts or composite format strings whose {n} placeholders
    /// are filled by String.Format. A format string passed fewer arguments than its highest
    /// placeholder needs makes String.Format throw a FormatException.
    /// </summary>
    internal class TLogMessageSendLogConsts {
        /// <summary>
        /// Takes four arguments: {0} and {1} are joined with nothing between them to form Path,
        /// then {2} fills MaxSize and {3} MaxParts. For example, dir\, app.log, 1000 and 5 give
        /// Path=dir\app.log;MaxSize=1000;MaxParts=5 inside the brackets.
        /// </summary>
        public const string ViewerFilePath01MaxSize2MaxParts3 = "Viewer,File[Path={0}{1};MaxSize={2};MaxParts={3}]";

        /// <summary>
        /// A colon and a space for joining a label to a message.
        /// </summary>
        public const string MsgSeparator = ": ";

        public const string BaseController_contrcutor = "BaseController contrcutor : {0}";

        public const string CreateMsgQueueFor = "Create Message Queue for {0}";

        /// <summary>
        /// StartMapping and EndMapping are fixed texts with no placeholders, while NoEngineRtn
        /// takes one argument written after "at".
        /// </summary>
        public const string CreateDispatcher_StartMapping = "Start mapping Engine DLL.";

        public const string CreateDispatcher_NoEngineRtn = "No engine return at {0}";

        /// <summary>
        /// Takes two arguments: {0} comes before the word engine and {1} after "at".
        /// </summary>
        public const string CreateDispatcher_EngCreated = "{0} engine created at {1}";

        public const string CreateDispatcher_EndMapping = "End mapping Engine DLL.";

        public const string CreateDispatcher_FailToCreate = "Fail to create dispatcher.";

        public const string NoDispaterCreate = "ExecuteInDispatcher fale - no dispatcher created.";
        /// <summary>
        /// Several messages come in pairs: one fixed text and a Msg variant with a {0} placeholder.
        /// An example is ExecuteInDispatcher and ExecuteInDispatcherMsg, whose text begins with
        /// ExecuteInEngine.
        /// </summary>
        public const string ExecuteInDispatcher = "ExecuteInDispatcher ";
        public const string TestAllConnectionDoneFale = "TestAllConnectionDone fale - no dispatcher created.";
        public const string TestAllConnectionDone = "TestAllConnectionDone ";
        public const string ExecuteInDispatcherMsg = "ExecuteInEngine : {0}";
        public const string ExecuteInControllerOnWaitMsg = "ExecuteInControllerOnWait : {0}";
        public const string ExecuteInControllerImmediatelyMsg = "ExecuteInControllerImmediately : {0}";
        public const string ExecuteInBroadcastMsg = "ExecuteInBroadcast : {0}";
        public const string ExecuteInBroadcastOnWaitMsg = "ExecuteInBroadcastOnWait : {0}";
        public const string ExecuteInBroadcastImmediatelyMsg = "ExecuteInBroadcastImmediately : {0}";
        public const string ExecuteInUIMsg = "ExecuteInUI : {0}";
        /// <summary>
        /// Takes one argument, written after Receive and a colon.
        /// </summary>
        public const string ReceiveMsg = "Receive : {0}";

        public const string IsTargetReady = "IsTargetReady return false in SendXml";

        public const string SendMessageTimeout = "Send message timeout in SendXml.";

        public const string InvalidWindowHandle = "Invalid window handle in SendXml.";

        public const string UnhandleErrorinSendXML = "Unhandle error in SendXml.";

        public const string DispatcherContructorPauseHandle = "Dispatcher contructor with Pause Handle";

        public const string InitDispatcherWithPauseHandle = "InitDispatcher with Pause Handle";

        public const string CheckConnectBeforeAddDispatcherQueue = "Check connection before add to dispatcher queue.";

        public const string ExecuteJobFromDispatcherQueue = "Execute Job from dispatcher queue.";
        public const string ExecuteJobFromDispatcherQueueMsg = "Execute job from dispatcher queue : {0}";

        public const string ExecuteJobFromonCompletedHandler = "Execute Job from onCompletedHandler.";

        public const string ExecutePreprocessXMLMsg = "Execute Preprocess XML : {0}";

        public const string AddWorkToDispatcherLinkUp = "AddWorkToDispatcherLinkUp.";
        public const string AddLinkUpJobTODispatcherQueueMsg = "Add link up job to dispatcher queue : {0}";

        public const string StartToSendWaitToController = "Start to send Wait to controller...";

        public const string EndToSendWaitToController = "End to send Wait to controller.";

        public const string AddWorkToDispatcher = "AddWorkToDispatcher.";
        public const string OnProgressMsg = "OnProgress : {0}";

        public const string StatusIDProgessRec = "-2 progress received, passing it through.";

        public const string PutDispatcherProgressMsgToQueue = "Put dispatch progress message to queue.";
        public const string OnCompleteMsg = "OnComplete : {0}";
        public const string EngineLinkupCommandRecButProgEventSwitching = "Engine Linkup command recevied, but progress event already constructed before switching of request ID.";

        public const string PutDispatcherCompleteMsgToQueue = "Put dispatch complete message to queue.";

        public const string DispatcherFoundFromWaitQueue = "Dispatcher found from wait queue : {0}";

        public const string OnCompleteHandleFindInOtherCommand = "OnCompleteHandle find an other command to execute.";

        public const string DispatcherFoundFromAbortQueue = "Dispatcher found from abort queue : {0}";

        public const string DispatcherFoundFromPauseQueue = "Dispatcher found from pause queue : {0}";

        public const string OnCompleteFinished = "OnComplete - Finished.";

        public const string AbortRequestReturnStart = "AbortRequestReturn - Start...";
        public const string AbortRequestReturnCompleted = "AbortRequestReturn - Completed...";
        public const string AbortCommandMsg = "Abort command : {0}";
        public const string AbortResult = "Abort Result : {0}";

        public const string AbortNoReturnCompleted = "AbortNoReturn - Completed...";

        public const string PauseRequestReturnStart = "PauseRequestReturn - Start...";

        public const string MoveNodeFromWaitAbortQueue = "Move Node from Wait to abort queue ({0})";

        /// <summary>
        /// Split over two lines only for length; it is a single constant with one placeholder.
        /// </summary>
        public const string DispatcherWaitForReturnNodeRemoved =
            "The DispatcherWaitForReturn node has been removed ({0})";

        public const string PauseCommandMsg = "Pause command : {0}";

        public const string PauseResultMsg = "Pause Result : {0}";

        public const string PauseRequestReturnCompleted = "PauseRequestReturn - Completed...";

        public const string TabHandleLookUp = "TabHandle look up: {0}";

        /// <summary>
        /// Takes two arguments, placed after Get and after "from".
        /// </summary>
        public const string GetCallerDataGetFrom = "Get {0} from {1}";

        public const string DoQAITRequest = "DoQAITRequest";

        public const string DoQAITRequestReading = "Reading ...";

        public const string DoQAITRequestRebarHandle = "RebarHandle {0}";

        public const string IsRebarWindowExistsModuleIDNotFound = "Module ID {0} not found in local array.";

        public const string RebarHandleExpectedButEmpty = "Rebar handle is expected, but it is empty.";

        public const string ReturnSQL = "ReturnSQL";

        public const string ReturnSQLWritingRtnXML = "Writing return xml file.";

        public const string SendMsgToQPRB = "Send message to QPRB";

        public const string iRebarHandleMsg = "iRebarHandle: {0}";

        public const string iFileNumberMsg = "iFileNumber: {0}";

        /// <summary>
        /// Takes two arguments: {0} goes in the parentheses after rebar handle and {1} after file
        /// number.
        /// </summary>
        public const string InvalidRebarhandle = "Invalid rebar handle({0}) / file number({1})";

        public const string RebaRtnException = "Exception: {0}";

        public const string NotifyTargetClosing = "NotifyTargetClosing";

        public const string ModuleID = "ModuleID: {0}";

        public const string Handle = "Handle: {0}";

        public const string ParentHandle = "ParentHandle: {0}";
        public const string ExceptionInTParaBaseIsQuestPeople = "Exception in TParaBase function IsQuestPeople";

        public const string TryParseDoubleWithConversion = "TryParseDoubleWithConversion: Input string is incorrect format ({0}).";

        public const string GetLogFileNames = "GetLogFileNames";

        /// <summary>
        /// Takes two arguments: {0} goes inside the Request ID parentheses and {1} follows the
        /// final colon.
        /// </summary>
        public const string TBasePRIVILIA_BaseExecute = "TXmlMessage.Xml: (Request ID={0}): {1}";

        public const string ErrorSomeoneTryToDetachDirectlyLoadedEng =
            "*** ERROR: Someone try to detach a directly loaded engine ***";


        /// <summary>
        /// BaseSingleTonProcessParameterFile holds the same text, so the two names give identical
        /// log lines.
        /// </summary>
        public const string ProcessParameterFile = "ProcessParameterFile";

        public const string CommandLineArg = "Command-line arguments: {0}";

        public const string ProcessParameterFileCreated = "{0} created.";

        public const string BaseSingleTonSendMsgTimeout = "Send message timeout.";

        public const string BaseSingleTonInvalidWindHandle = "Invalid window handle.";

        public const string BaseSingleTonUnHandleError = "Unhandle error.";

        public const string BaseSingleTonProcessParameterFile = "ProcessParameterFile";

        public const string IsRunning = "IsRunning";

        /// <summary>
        /// Takes one argument placed before "already created"; ProcessParameterFileCreated above
        /// has the same shape with "created" alone.
        /// </summary>
        public const string processAlreadyCreated = "{0} already created.";

        public const string OpenExistingfailed = "OpenExisting failed.";

        public const string CreatingMutex = "Creating mutex: {0}";

        public const string IAmTheFirstOne = "I am the first one.";

        public const string UnableCreateMutexObj = "Unable to create mutex object, quit application";

        public const string QSO7Running = "Looks like a QSO7 running";

        public const string HandleFileExists = "Handle file exists";

        public const string HandleFileFound = "Handle file not found.";

        public const string FoundAnotherProcessInTheSamePath = "Found another process in the same path.";

        /// <summary>
        /// ErrorTypeUnknown and the five Message Event texts below it each take one argument.
        /// </summary>
        public const string ErrorTypeUnknown = "Error type is unknown: {0}";

        public const string MessageEventHasAlreadyAdded = "Message Event has already added : {0}";

        public const string MessageEventLocationAdded = "Message Event Location {0} added.";

        public const string MessageEvent1Add = "Message Event1 {0} added.";

        public const string MessageEvent2Add = "Message Event2 {0} added.";

        public const string MessageEventDropped = "Message Event {0} dropped.";

        public const string FlushObjectMsgToModuleWithIncorrectIndexLoc = "FlushObjectMsgToModule with incorrect index loc.";

        public const string ObjectMessageSendEvent = "Execute ObjectMessageSendEvent {0}";

        public const string ModuleLoadUp = "Module load up : {0}";

        public const string UnableToStartModulefromMainForm = "Unable to start module from main form.";

        public const string StartToFlusgMessageOut = "Start to flusg message out.";

        public const string BroadcastMsgToEveryModules = "Broadcast message to every loaded modules.";

        public const string SendMsgToModule = "Send message to module : {0}";

        /// <summary>
        /// Lock2 and Unlock2 are a matched pair of fixed texts with no placeholders.
        /// </summary>
        public const string Lock2 = "Lock 2";

        public const string Unlock2 = "Unlock 2";

        public const string StartNewThreadToFlushMessageQueue = "Start a new thread to flush message queue.";

        public const string StartBroadcastMsgImmediately = "Start BroadcastMsgImmediately.";

        public const string StartSendMessageImmediately = "Start SendMessageImmediately.";

        public const string Numberofhandlers = "Number of handlers : {0}";

        public const string GetSupportInfoFileNames = "GetSupportInfoFileNames";

        public const string ZipFolderToFile = "ZipFolderToFile";

        public const string EmailCannotBeSent = "This email cannot be sent because no Mail Client was found.";

        public const string GetEnvirVarsInfo = "GetEnvirVarsInfo";

        public const string GetMachineInfo = "GetMachineInfo";

        public const string GetAssemblyInfo = "GetAssemblyInfo";

        public const string GetWorkingDirAssembly = "GetWorkingDirAssembly";

        /// <summary>
        /// Takes two arguments, the current attempt {0} and the total {1}; for example, 2 and 5
        /// give "Attempt: 2 of 5".
        /// </summary>
        public const string UIIsProcessRespondingFailed = "UI IsProcessResponding failed - Sleep and retry now. Attempt: {0} of {1}";

        /// <summary>
        /// Takes one argument, written after "Result:".
        /// </summary>
        public const string UIIsProcessRespondingRetried = "UI IsProcessResponding - Retried. Result: {0}";

        public const string CopyLogFilesToDir = "CopyLogFilesToDir";

        /// <summary>
        /// SendException1 takes two arguments joined by a colon and a space. SendException2 takes
        /// three, with four spaces after the first, so A, B and C give "A    B: C".
        /// </summary>
        public const string SendException1 = "{0}: {1}";

        public const string SendException2 = "{0}    {1}: {2}";

        /// <summary>
        /// Carriage return followed by line feed as a fixed literal, so it does not follow
        /// Environment.NewLine on the platform.
        /// </summary>
        public const string LogMsgNewLine = "\r\n";

    }
}
