/*
 * Keeps the tool's user preferences in one shared object and persists them to two places. Most
 * values come from TConnectionManager's parameter store and are cached in fields that start null,
 * so the first read loads a value and later reads return the cache. Some setters write to the
 * store at once; others only change the cache until a matching Save...ToReg method runs. Message
 * box choices, the last welcome task, the user plan table, the launch edition and the
 * classification rules go to per-user registry keys through TParaBase helpers instead.
 * CreateInstance builds the outer object once, and each nested group keeps its own static
 * Instance. RefreshInstanceIfMigration reloads the store, then the outer values, then replaces
 * four of the groups in a fixed order.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

using Microsoft.Win32;

using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Preferences;
using ZenmeMex.Common;
using SSParameterKey = ZenmeMex.Preferences.TParaBase.SSParameterKey;

namespace ZenmeMex.SQLSvr.Business.Common
{
    /// <summary>
    /// Singleton holding the tool's user preferences. Most values are read lazily from the shared
    /// parameter store through TConnectionManager and cached in fields. Message box choices, the
    /// plan table and the launch edition go to registry keys under the current user instead. Nested
    /// classes hold the log, classification, plan, ANSI and database setting groups.
    /// </summary>
    public class TParaComm
    {
        #region local members
        // The RegistryKey for MessageBox Preference
        private RegistryKey regHKCUCommon;
        /// <summary>
        /// MessageBox subkey under General. Each value name is a message box name from the embedded
        /// resource, and its data is the saved choice. The constructor reads these values and
        /// SaveShowMessageBoxPrefValueToReg writes them.
        /// </summary>
        private RegistryKey regHKCUCommonMsgBox;
        /// <summary>
        /// Created under the per-user root key held by TParaBase rather than under regHKCUParameter
        /// like the other per-user keys. The launch edition is read from it and written to it.
        /// </summary>
        private RegistryKey regHKCUQuestShared;
        /// <summary>
        /// Created by the constructor under the parameter key. The BMF values themselves are read
        /// and written through TConnectionManager, not through this key.
        /// </summary>
        private RegistryKey regHKCUCBMF;

        /// <summary>
        /// Read-only handles to the four edition root keys under the machine-wide key. Each is null
        /// when its root is absent, and all four stay null when the machine-wide key itself is
        /// unavailable. The public Root getters reopen them on every access.
        /// </summary>
        private RegistryKey regHKLMQuestSQLOptimizerRoot;
        private RegistryKey regHKLMQuestSQLOptimizerTrialRoot;
        private RegistryKey regHKLMQuestSQLOptimizerBetaRoot;
        private RegistryKey regHKLMQuestSQLOptimizerToadRoot;
        /// <summary>
        /// Version subkeys under the matching roots, named by GetTinyProductVersion. Each stays
        /// null when its root is missing or has no subkey of that name. The Root getters refresh
        /// them as a side effect but never return them.
        /// </summary>
        private RegistryKey regHKLMQuestSQLOptimizer;
        private RegistryKey regHKLMQuestSQLOptimizerTrial;
        private RegistryKey regHKLMQuestSQLOptimizerBeta;
        private RegistryKey regHKLMQuestSQLOptimizerToad;
        #endregion

        #region Local key
        private const string COMMON = "Common";
        private const string QUEUE = "Optimization Queue";
        private const string SCANNER = "Scanner";
        private const string INSPECTOR = "Inspector";
        private const string ANALYER = "Analyzer";
        /// <summary>
        /// Used twice: as the subkey name under General, and as the element name searched for in
        /// the embedded message dialog XML.
        /// </summary>
        private const string MESSAGEBOX = "MessageBox";

        // Subkey for General Preferences
        private const string cGeneral = "General";
        // Subkey for BMF
        private const string cBMF = "BMF";

        private const string cLoadDataDict = "Load data dictionary";

        // Subkey for SQL Classification
        private const string cScaSQL = "SQL Classification";
        /// <summary>
        /// Subkey under SQL Classification whose value names are rule IDs and whose data is each
        /// rule's XML.
        /// </summary>
        private const string cRules = "Rules";
        // Subkey for Check compatibility to SQL-92 standard and Level
        private const string cComTO = "Check compatibility to SQL-92 standard";
        private const string cLev = "Level";

        /// <summary>
        /// Only the display name given to the full-scan threshold SpeProp. The number itself lives
        /// under SSCommonPlanWarningThreshold in the parameter store.
        /// </summary>
        private const string cFullTableScanWarningThreshold = "FullTableScanWarningThreshold";

        // Subkey for Execution Plan
        private const string cExePla = "Execution Plan";
        /// <summary>
        /// Display names for the plan colour and comparison threshold props in TParaExePla. Their
        /// values come from SSCommonPlanColor and SSPlanComparisonWarningThreshold.
        /// </summary>
        private const string cPlanColor = "PlanColor";
        private const string cComparisonWarningThreshold = "ComparisonWarningThreshold";

        // Subkey for Log
        private string FApplicationLogfileLocation;

        //  Keys for Path
        private const string cScanDataDirectory = "SQL Scanner data directory";
        private const string cTuningLabDataDirectory = "Tuning Lab data directory";
        private const string cPlanGuidesDataDirectory = "Manage Plan Guides data directory";
        private const string C_x = "_x";

        /// <summary>
        /// Current folders. Null means not loaded yet, so each getter fills its field on first
        /// read. Assigning null through a setter makes the next read load from the store again.
        /// </summary>
        private string FScanDataDirectory = null;
        private string FSQLabDataDirectory = null;
        private string FPlanGuidesDataDirectory = null;

        /// <summary>
        /// Pending folders, empty until the UI sets them. They are never loaded from the store.
        /// SaveDataDirectoryValuesToReg compares each with its current folder and writes the _X key
        /// only when its flag is set and the two differ.
        /// </summary>
        private string FSQLabDataDirectory_New = string.Empty;
        private string FScanDataDirectory_New = string.Empty;
        private string FPlanGuidesDataDirectory_New = string.Empty;

        private string FUIADataDirectory = null;
        private string FFindSQLDataDirectory = null;
        private string FUIADataDirectory_New = string.Empty;
        private string FFindSQLDataDirectory_New = string.Empty;

        private string FApplicationDataDirectory = null;
        /// <summary>
        /// Unlike the other pending values, the application-data and log pending values start null.
        /// Their getters therefore load them from the _X keys on first read.
        /// </summary>
        private string FApplicationDataDirectory_New = null;

        private string FLogFilePath = null;
        /// <summary>
        /// Pending log path, loaded from SSCommonLogFilePath_X when first read. It is written back
        /// in the same branch as the pending application folder.
        /// </summary>
        private string FLogFilePath_New = null;
        #endregion

        /// <summary>
        /// Display names passed to SpeProp for the three virtual user load settings. The numbers
        /// come from the SSCommonBMF* parameters.
        /// </summary>
        private const string cMinUserLoad = "Minmum number of virtual users";
        private const string cMaxUserLoad = "Maximum number of virtual users";
        private const string cStepUserLoad = "Step value for virtual users";

        private const string cDistributionmodelforLatencyThinkTime = "Latency think time distribution model";
        private const string cDurationforLatencyThinkTime = "Latency think time duration milliseconds";
        private const string cDurationforExecuteeachSQL = "Execute each SQL duration seconds";
        private const string cNumberofTimesforExecuteeachSQL = "Number of times";
        private const string cExecuteByIteration = "Execute by iteration";

        /// <summary>
        /// TParaDBSetting uses cAnsiPadding, cAnsiWarnings, cAnsiNullDflt and cCursorCloseOnCommit
        /// from here. It declares its own cAnsiNullOption and cQuotedIdOption, and those hide these
        /// two inside that class.
        /// </summary>
        private const string cAnsiNullOption = "Set Ansi_nulls On";
        private const string cQuotedIdOption = "Set Quoted Identifier";
        private const string cAnsiPadding = "Set Ansi_Padding";
        private const string cAnsiWarnings = "Set Ansi_Warnings";
        private const string cAnsiDefaults = "Set Ansi_Defaults";
        private const string cAnsiNullDflt = "Set AnsiNullDlft";
        private const string cImplicitTrans = "Set Implicity_Transactions";
        private const string cCursorCloseOnCommit = "Set Cursor_Close_On_Commit";

        /// <summary>
        /// Maps each message box name to its effective choice: the registry value when one exists,
        /// otherwise the resource default. Entries are strings typed as object, and
        /// SaveShowMessageBoxPrefValueToReg writes them back through ToString.
        /// </summary>
        private Hashtable FMsgBoxPref = new Hashtable();
        /// <summary>
        /// Resource defaults under the same names as FMsgBoxPref. Filled once in the constructor
        /// and returned as the live table by MsgBoxDefaultPref.
        /// </summary>
        private Hashtable FMsgBoxDefaultPref = new Hashtable();

        /// <summary>
        /// Null means not loaded. The constructor fills it eagerly, and the getter refills it if it
        /// is ever null again.
        /// </summary>
        private string FOptimizeWithDefault = null;

        /// <summary>
        /// Null until read or set. Only SaveLastSearchBarEngineValuesToReg writes it to the store,
        /// and it writes this field directly.
        /// </summary>
        private string FLastSearchBarEngine = null;

        // Fields of SpeProp
        private TParaBase.SpeProp FBMFMinUserLoad = null;
        /// <summary>
        /// The eight BMF props start null. Their getters create them one by one, or
        /// UpdateRegistryValues rebuilds all of them at once with the same limits.
        /// </summary>
        private TParaBase.SpeProp FBMFMaxUserLoad = null;
        private TParaBase.SpeProp FBMFStepUserLoad = null;
        // fields of ComboBoxProp
        private TParaBase.ComboBoxProp FBMFLatencyModel = null;
        // Fields of SpeProp
        private TParaBase.SpeProp FBMFThinkTime = null;
        // fields of RadProp
        private TParaBase.RadProp FBMFExeByIteration = null;
        // Fields of SpeProp
        private TParaBase.SpeProp FBMFExeDuration = null;
        private TParaBase.SpeProp FBMFExeTime = null;

        // Keys for Log
        private const string cLogFilePath = "Log file path";
        private const string cLogFileName = "Name of log files";
        private const string cLogFileMaxSize = "Max size of each log file";
        private const string cLogFileTotal = "Total number of log files";
        private const string cWriteToLogFile = "Write To Log File";

        /// <summary>
        /// Nullable so the getter can tell "not read yet" apart from a stored false. The setter
        /// compares against it while it is still null.
        /// </summary>
        private bool? FShowHomeTab = null;

        private const string cShowHomeTab = "Show Home tab";
        private const string cShowWelcomeWindow = "Show Welcome Window on next startup";
        /// <summary>
        /// Value name under the General registry key. The last welcome task is written there by
        /// SetKeyValue, not through the parameter store.
        /// </summary>
        private const string cLastShowWelcomeWindowTask = "Last Welcome Window Task";
        private const string cSelectedOptimizationModule = "Selected optimization module";
        private const string cSetSelectedOptimizationModuleAsDefault = "Set selected optimization module as default";

        /// <summary>
        /// Value names written under General by SaveUserPlanTableToReg. Nothing in this class reads
        /// them back.
        /// </summary>
        private const string cUserPlanTable = "User-specified plan table";
        private const string cUserPlanTableSchema = "User-specified plan table schema";
        private const string cUserPlanTableName = "User-specified plan table name";

        private const string cLastSearchBarEngine = "Last Search Bar Engine";

        // fields for Option
        private bool FShowWelcomeWindow = false;
        /// <summary>
        /// Holds 0 until set. This class never loads it from the registry, and
        /// SaveLastShowWelcomeWindowTaskValuesToReg writes whatever it holds.
        /// </summary>
        private int FLastShowWelcomeWindowTask;
        /// <summary>
        /// UI-only module choice, starting at LabMode.Rewrite. It is separate from
        /// FSelectedOptimizationModule, which is the one loaded from and saved to the store.
        /// </summary>
        private LabMode FSelectedOptimizationModuleForUIUsedNotSaveReg = LabMode.Rewrite;
        /// <summary>
        /// Nullable so the getter knows whether the stored module has been read. The setter relies
        /// on this to decide whether to act.
        /// </summary>
        private LabMode? FSelectedOptimizationModule = null;

        // fields for Special Log Settings
        private string FLaunchEdition;

        /// <summary>
        /// Value name under the shared per-user key. UpdateRegistryValues reads it and
        /// SaveLaunchEditionOptionToReg writes it.
        /// </summary>
        public const string cLaunchEdition = "LaunchEdition";

        /// <summary>
        /// Key names for the shared per-user key and the four edition roots under the machine-wide
        /// key. The three public ones can also be used outside this class.
        /// </summary>
        private const string SQLOPTIMIZERSHARED = "Quest SQL Optimizer for SQL Server Shared";
        public const string SQLOPTIMIZER = "Quest SQL Optimizer for SQL Server";
        public const string SQLOPTIMIZERTRIAL = "Quest SQL Optimizer for SQL Server Trial";
        public const string SQLOPTIMIZERBETA = "Quest SQL Optimizer for SQL Server Beta";
        public const string SQLOPTIMIZERTOAD = "Quest SQL Optimizer for SQL Server Toad";
        private const string cAskMigration = "Ask Migration Needed";

        // fields for User-specified plan table 
        private bool FUserPlanTable = false;
        /// <summary>
        /// Null and false until assigned. No code here loads them; SaveUserPlanTableToReg writes
        /// whatever they hold.
        /// </summary>
        private string FUserPlanTableSchema;
        private string FUserPlanTableName;

        /// <summary>
        /// Null until AskMigrateNeeded reads it from the store.
        /// </summary>
        private bool? FAskMigrate = null;

        #region Font related members
        /// <summary>
        /// Filled by the constructor and by UpdateRegistryValues. Within this class, only those two
        /// push fonts to BaseCustomFontUtil. The font setters only store the name or size.
        /// </summary>
        private string FSQLTextFontName;
        private double FSQLTextFontSize;
        private string FDataGridFontName;
        private double FDataGridFontSize;
        /// <summary>
        /// Never loaded or saved in this class; it holds only what is assigned through
        /// LanguageName.
        /// </summary>
        private string FLanguageName;

        private const string cLanguage = "Language";
        #endregion

        #region Constructor & destructor
        /// <summary>
        /// Private so that the only way to build the object is CreateInstance, which guards
        /// construction with a lock.
        /// </summary>
        private TParaComm()
        {
            // Init RegistryKeys
            regHKCUCommon = TParaBase.regHKCUParameter.CreateSubKey(cGeneral);
            // General must exist before its MessageBox child can be created. CreateSubKey opens an
            // existing key or creates a new one, and returns it writable.
            regHKCUCommonMsgBox = regHKCUCommon.CreateSubKey(MESSAGEBOX);
            // Ensures the BMF subkey exists under the parameter key.
            regHKCUCBMF = TParaBase.regHKCUParameter.CreateSubKey(cBMF);

            // The shared key sits beside the versioned parameter area, under the same per-user
            // root, rather than inside it.
            regHKCUQuestShared = TParaBase.regHKCUQuest.CreateSubKey(SQLOPTIMIZERSHARED);

            #region Get Install Location
            // The HKLM root may be absent. Each product root is opened read-only, and its version
            // subkey is opened only when the root exists, so any of these keys can stay null.
            if (TParaBase.regHKLMQuest != null)
            {
                // The version subkey name comes from GetTinyProductVersion. The same name is used
                // for all four editions.
                string tinyProductVersion = TBaseCommon.GetTinyProductVersion();
                // OpenSubKey with only a name opens the key read-only and returns null when it
                // does not exist, instead of throwing.
                regHKLMQuestSQLOptimizerRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZER);
                if (regHKLMQuestSQLOptimizerRoot != null)
                {
                    regHKLMQuestSQLOptimizer = regHKLMQuestSQLOptimizerRoot.OpenSubKey(tinyProductVersion);
                }

                regHKLMQuestSQLOptimizerTrialRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTRIAL);
                if (regHKLMQuestSQLOptimizerTrialRoot != null)
                {
                    regHKLMQuestSQLOptimizerTrial = regHKLMQuestSQLOptimizerTrialRoot.OpenSubKey(tinyProductVersion);
                }

                regHKLMQuestSQLOptimizerBetaRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERBETA);
                if (regHKLMQuestSQLOptimizerBetaRoot != null)
                {
                    regHKLMQuestSQLOptimizerBeta = regHKLMQuestSQLOptimizerBetaRoot.OpenSubKey(tinyProductVersion);
                }

                regHKLMQuestSQLOptimizerToadRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTOAD);
                if (regHKLMQuestSQLOptimizerToadRoot != null)
                {
                    regHKLMQuestSQLOptimizerToad = regHKLMQuestSQLOptimizerToadRoot.OpenSubKey(tinyProductVersion);
                }
            }
            #endregion

            // Set default value for Paths
            FScanDataDirectory = null;
            // Cleared again after the field initializers. Null is the state that makes each getter
            // load from the store.
            FSQLabDataDirectory = null;
            FPlanGuidesDataDirectory = null;
            FUIADataDirectory = null;
            FFindSQLDataDirectory = null;

            // Set default value for Paths
            FSQLabDataDirectory_New = string.Empty;
            FScanDataDirectory_New = string.Empty;
            FPlanGuidesDataDirectory_New = string.Empty;
            FUIADataDirectory_New = string.Empty;
            FFindSQLDataDirectory_New = string.Empty;

            // Init MessageBox preferences Hashtable
            FMsgBoxPref = new Hashtable();
            FMsgBoxDefaultPref = new Hashtable();

            // Init LastSearchBarEngine
            FLastSearchBarEngine = null;
            FShowHomeTab = null;
            FSelectedOptimizationModule = null;

            // Font values are read eagerly, unlike most settings, because the fonts must be built
            // and applied before the constructor returns.
            FSQLTextFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonSQLTextFontName);

            // Seeds the write-only ApplicationLogfileLocation with the stored log path. A later
            // assignment then writes to the store only when it actually differs from what is
            // already there.
            FApplicationLogfileLocation = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLogFilePath);

            // Parses the stored size with the conversion helper. The Font constructor then needs a
            // float, so the double is cast.
            FSQLTextFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonSQLTextFontSize));

            
            // The SQL text font is pushed to BaseCustomFontUtil during construction, so editors
            // get it before any preference is changed.
            BaseCustomFontUtil.SetFont(CustomFontUserType.SQLTextEditor, new System.Drawing.Font(FSQLTextFontName, (float)FSQLTextFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0));


            // The data grid font is loaded the same way as the SQL text font: the name as a
            // string, the size through the conversion parser.
            FDataGridFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonDataGridFontName);
            FDataGridFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonDataGridFontSize));

            // The data grid name and size drive two font users, WorkLoadModeling and Optimizer.
            BaseCustomFontUtil.SetFont(CustomFontUserType.WorkLoadModeling, new System.Drawing.Font(FDataGridFontName, (float)FDataGridFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0));
            // Each font user gets its own Font object, even though both are built from the same
            // name and size.
            BaseCustomFontUtil.SetFont(CustomFontUserType.Optimizer, new System.Drawing.Font(FDataGridFontName, (float)FDataGridFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0));

            #region Read Message Box Preference from Registry
            // Any failure while loading the resource, walking it, or adding entries escapes the
            // constructor. In that case no instance is stored.
            try
            {
                XmlDocument resources_XmlDo = new XmlDocument();
                // rcCommon.messagedialog is an XML string resource. Parsing it with LoadXml first
                // means malformed XML fails here, before any reader is built.
                resources_XmlDo.LoadXml(rcCommon.messagedialog);

                // The document element is turned back into text and read with a forward-only
                // XmlReader. gotoNode and readNodeTreeString can then walk it node by node.
                using (StringReader sri = new StringReader(resources_XmlDo.DocumentElement.OuterXml))
                {
                    using (XmlReader xrdr = XmlReader.Create(sri))
                    {
                        string xmlNodeStr = null;
                        string name = null;
                        string defaultShow = null;
                        string keyValue = null;

                        // Walks every MessageBox node of the embedded rcCommon.messagedialog
                        // resource. Each node supplies a Name and a DefaultShow. A value already
                        // stored in the registry overrides the default.
                        while (!xrdr.EOF && TBaseXMLOperator.gotoNode(xrdr, MESSAGEBOX))
                        {
                            // Copies the current MessageBox subtree as text. The inner reader
                            // below scans only that copy.
                            xmlNodeStr = TBaseXMLOperator.readNodeTreeString(xrdr);

                            using (StringReader srNodeStr = new StringReader(xmlNodeStr))
                            {
                                using (XmlReader xOpNoderdr = XmlReader.Create(srNodeStr))
                                {
                                    // The do/while calls MoveToContent before the first Read, so
                                    // the node the reader starts on is examined as well. Later
                                    // passes step with Read until the copy is exhausted.
                                    do
                                    {
                                        // MoveToContent skips whitespace, comments and processing
                                        // instructions, so the NodeType check sees the next real
                                        // content node.
                                        xOpNoderdr.MoveToContent();

                                        if (xOpNoderdr.NodeType == XmlNodeType.Element)
                                        {
                                            // Matches on element name alone, at any depth inside
                                            // the MessageBox subtree. Elements other than Name and
                                            // DefaultShow are ignored.
                                            if (xOpNoderdr.Name == "Name")
                                            {
                                                name = TBaseXMLOperator.readNodeValue(xOpNoderdr);
                                            }
                                            else if (xOpNoderdr.Name == "DefaultShow")
                                            {
                                                defaultShow = TBaseXMLOperator.readNodeValue(xOpNoderdr);
                                            }
                                        }
                                    }
                                    while (xOpNoderdr.Read());
                                }
                            }


                            // Name and defaultShow are not reset between MessageBox nodes, so a
                            // node missing either element reuses the value from the previous node.
                            // Hashtable.Add throws on a name that is already present, and the
                            // catch below rethrows it, so a duplicate name makes construction
                            // fail.
                            keyValue = TParaBase.GetKeyStringValue(regHKCUCommonMsgBox, name, defaultShow);
                            // Example: a node with Name A and DefaultShow X, and no registry value
                            // named A, puts A to X in both tables. If the registry holds Y under
                            // A, FMsgBoxPref gets Y while FMsgBoxDefaultPref keeps X.
                            FMsgBoxPref.Add(name, keyValue);
                            FMsgBoxDefaultPref.Add(name, defaultShow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string tmpMsg = ex.Message;
                // A bare throw keeps the original stack trace and lets the constructor fail.
                throw;
            }
            #endregion

            // The launch edition starts from the parameter store here. UpdateRegistryValues later
            // replaces it with the value from the shared registry key, or "-1" when that value is
            // missing.
            FLaunchEdition = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLaunchEdition);

            // The BMF props are left null here and built later by their getters or by
            // UpdateRegistryValues.
            FBMFMinUserLoad = null;
            FBMFMaxUserLoad = null;
            FBMFStepUserLoad = null;

            //ComboBoxProp
            FBMFLatencyModel = null;

            //SpeProp
            FBMFThinkTime = null;

            //RadProp
            FBMFExeByIteration = null;

            //SpeProp
            FBMFExeDuration = null;
            FBMFExeTime = null;

            // Get *OptimizeWithDefault* value.
            FOptimizeWithDefault = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonOptimizeWithDefault);

            // Builds the nested preference groups again only when TParaSCC has no instance.
            if (TParaSCC.Instance == null)
            {
                // Reading TParaSCC.Instance runs that class's static initializer if it has not run
                // yet, and that initializer builds the rules instance. This call rebuilds only the
                // rules group; the full chain is TParaComm.RefreshInstanceIfMigration.
                TParaSCC.RefreshInstanceIfMigration();
            }
        }

        /// <summary>
        /// The single outer instance. It is assigned only inside CreateInstance, under lockHelper.
        /// </summary>
        private static TParaComm _instance = null;
        private static readonly object lockHelper = new object();
        #endregion

        /// <summary>
        /// Event-style entry point that goes through the OptimizeWithDefault setter. The value
        /// reaches the store only when it differs from the cached one.
        /// </summary>
        public void SQLTextEditorCtrl_OnSetOptimizeDefault(string s)
        {
            OptimizeWithDefault = s;
        }

        #region static functions and properties
        public static TParaComm Instance
        {
            get
            {
                // Creates the instance on first access.
                CreateInstance();	// If no instances creates one

                // If construction throws, the exception leaves through CreateInstance and this
                // line is not reached. A returned value is always the instance from the first
                // successful CreateInstance.
                return _instance;
            }
        }

        /// <summary>
        /// Uses double-checked locking. The outer check avoids the lock once the instance exists,
        /// and the inner check stops two threads that both passed the outer check from constructing
        /// twice.
        /// </summary>
        public static void CreateInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    // The path handler is attached inside this inner null check, so it is added
                    // only on a pass that actually constructs the instance.
                    if (_instance == null)
                    {
                        // This make sure the nearest version of Application Data or Common Application Data folder will be used
                        TBaseCommon.OnGetApplicationPath += new Func<string>(TCommon_OnGetApplicationDatePath);

                        // The field is set only after the constructor has returned.
                        _instance = new TParaComm();
                    }
                }
            }
        }

        /// <summary>
        /// Answers TBaseCommon's application path request with ApplicationDataDirectory, loading it
        /// from the store on the first call. It goes through Instance, so calling it also creates
        /// the singleton if needed.
        /// </summary>
        public static string TCommon_OnGetApplicationDatePath()
        {
            return Instance.ApplicationDataDirectory;
        }

        ///<summary> Do update registry values for TParaComm.UpdateRegistryValuesm</summary>
        ///<remarks></remarks>
        public static void UpdateRegistryValues()
        {
            // Works on _instance directly, so CreateInstance must have run first. A missing launch
            // edition value reads as "-1".
            _instance.FLaunchEdition = TParaBase.GetKeyStringValue(_instance.regHKCUQuestShared, cLaunchEdition, "-1");

            // User load counts range from 1 to 100000000 in steps of 1.
            _instance.FBMFMinUserLoad = new TParaBase.SpeProp(cMinUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFMinUserLoad), new decimal(1), new decimal(100000000), new decimal(1));

            // Each call builds new SpeProp objects. Any unsaved edits held in the previous objects
            // are discarded.
            _instance.FBMFMaxUserLoad = new TParaBase.SpeProp(cMaxUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFMaxUserLoad), new decimal(1), new decimal(100000000), new decimal(1));

            _instance.FBMFStepUserLoad = new TParaBase.SpeProp(cStepUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFStepUserLoad), new decimal(1), new decimal(100000000), new decimal(1));

            // ComboBoxProp and RadProp wrap the stored strings as they are, with no range.
            _instance.FBMFLatencyModel = new TParaBase.ComboBoxProp(cDistributionmodelforLatencyThinkTime, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonBMFLatencyModel));

            // Think time and SQL duration have no practical upper bound, being capped at
            // decimal.MaxValue.
            _instance.FBMFThinkTime = new TParaBase.SpeProp(cDurationforLatencyThinkTime, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFThinkTime), new decimal(1), decimal.MaxValue, new decimal(1));

            _instance.FBMFExeByIteration = new TParaBase.RadProp(cExecuteByIteration, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonBMFExeByIteration));

            _instance.FBMFExeDuration = new TParaBase.SpeProp(cDurationforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFExeDuration), new decimal(1), decimal.MaxValue, new decimal(1));

            // The number of executions of each SQL is limited to 1 to 100.
            _instance.FBMFExeTime = new TParaBase.SpeProp(cNumberofTimesforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFExeTime), new decimal(1), new decimal(100), new decimal(1));

            // Reads the fonts back from the store. The font setters write through, so their
            // changes are picked up here and pushed to the live font users.
            _instance.FSQLTextFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonSQLTextFontName);
            _instance.FSQLTextFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonSQLTextFontSize));
            // Fonts are reapplied so a refresh changes the live editors and grids, not only the
            // cached values.
            BaseCustomFontUtil.SetFont(CustomFontUserType.SQLTextEditor, new System.Drawing.Font(_instance.FSQLTextFontName, (float)_instance.FSQLTextFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0));

            _instance.FDataGridFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonDataGridFontName);
            _instance.FDataGridFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonDataGridFontSize));

            BaseCustomFontUtil.SetFont(CustomFontUserType.WorkLoadModeling, new System.Drawing.Font(_instance.FDataGridFontName, (float)_instance.FDataGridFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0));
            BaseCustomFontUtil.SetFont(CustomFontUserType.Optimizer, new System.Drawing.Font(_instance.FDataGridFontName, (float)_instance.FDataGridFontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0));
        }

        /// <summary>
        /// ReinitParam must run first so that every later read sees the reloaded parameter store.
        /// Each nested group is then rebuilt in turn.
        /// </summary>
        public static void RefreshInstanceIfMigration()
        {
            TConnectionManager.ReinitParam();
            TParaComm.UpdateRegistryValues();
            // Each group gets a new object, so references taken earlier from a group's Instance
            // still point to the old object. TParaDebug is not rebuilt in this chain and keeps the
            // log values it loaded.
            TParaComm.TParaAnsSQL.RefreshInstanceIfMigration();
            TParaComm.TParaDBSetting.RefreshInstanceIfMigration();
            TParaComm.TParaExePla.RefreshInstanceIfMigration();
            TParaComm.TParaSCC.RefreshInstanceIfMigration();
        }

        #endregion
        #region properties
        /// <summary>
        /// Loaded lazily. The setter writes to the store only when the value actually changes.
        /// </summary>
        public string OptimizeWithDefault
        {
            get
            {
                if (FOptimizeWithDefault == null)
                {
                    FOptimizeWithDefault = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonOptimizeWithDefault);
                }
                return FOptimizeWithDefault;
            }
            set
            {
                // The comparison is against the cached field. If it is still null, any non-null
                // value counts as a change and is written.
                if (FOptimizeWithDefault != value)
                {
                    FOptimizeWithDefault = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonOptimizeWithDefault, FOptimizeWithDefault);
                }
            }
        }

        /// <summary>
        /// The setter only caches the value. SaveLastSearchBarEngineValuesToReg is what writes it.
        /// </summary>
        public string LastSearchBarEngine
        {
            get
            {
                if (FLastSearchBarEngine == null)
                {
                    // Loaded once and then cached. Later store changes made elsewhere are not seen
                    // by this getter.
                    FLastSearchBarEngine = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLastsearchBarEngine);
                }
                return FLastSearchBarEngine;
            }
            set
            {
                if (FLastSearchBarEngine != value)
                {
                    FLastSearchBarEngine = value;
                }
            }
        }

        public bool ShowHomeTab
        {
            get
            {
                if (!FShowHomeTab.HasValue)
                {
                    // Cached after the first read, so later reads do not consult the store.
                    FShowHomeTab = TConnectionManager.GetBolParameterValue(SSParameterKey.SSCommonShowHomeTab);
                }

                return FShowHomeTab.Value;
            }
            set
            {
                // Comparing the nullable field with a bool is true whenever the field is still
                // null. The first assignment before any read therefore always saves, even when the
                // value matches the stored one.
                if (FShowHomeTab != value)
                {
                    FShowHomeTab = value;

                    // Runs after the field is set, because SaveShowHomeTabToReg reads the
                    // ShowHomeTab property.
                    SaveShowHomeTabToReg();
                }
            }
        }

        /// <summary>
        /// Changes are held in memory only. SaveDataDirectoryValuesToReg writes them to the store.
        /// </summary>
        public string LogFilePath
        {
            get
            {
                if (FLogFilePath == null)
                {
                    // This is the same parameter that ApplicationLogfileLocation and
                    // TParaDebug.LogFilePath write, but it is cached separately. Once loaded, this
                    // getter does not see their later changes.
                    FLogFilePath = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLogFilePath);
                }
                return FLogFilePath;
            }
            set
            {
                if (FLogFilePath != value)
                {
                    FLogFilePath = value;
                }
            }
        }
        public string ScanDataDirectory
        {
            get
            {
                if (FScanDataDirectory == null)
                {
                    // Same lazy pattern as the other folders: fill from the store on first read,
                    // then return the cache.
                    FScanDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonScanDataDirectory);
                }
                return FScanDataDirectory;
            }
            set
            {
                if (FScanDataDirectory != value)
                {
                    // Only the cache changes. SaveDataDirectoryValuesToReg later writes this field
                    // directly, not the property, so the folder must have been read or set before
                    // saving for a loaded value to be written.
                    FScanDataDirectory = value;
                }
            }
        }

        public string SQLabDataDirectory
        {
            get
            {
                if (FSQLabDataDirectory == null)
                {
                    // The lab folder lives under the SSCommonLabDataDirectory parameter. Its
                    // pending twin is saved under SSCommonLabDataDirectory_X.
                    FSQLabDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLabDataDirectory);
                }
                return FSQLabDataDirectory;
            }
            set
            {
                if (FSQLabDataDirectory != value)
                {
                    FSQLabDataDirectory = value;
                }
            }
        }

        /// <summary>
        /// Pending folder, empty unless set. It is never read from the store.
        /// </summary>
        public string ScanDataDirectory_New
        {
            get
            {
                return FScanDataDirectory_New;
            }
            set
            {
                if (FScanDataDirectory_New != value)
                {
                    FScanDataDirectory_New = value;
                }
            }
        }

        public string ApplicationDataDirectory
        {
            get
            {
                if (FApplicationDataDirectory == null)
                {
                    // Also reached through TCommon_OnGetApplicationDatePath, so the first path
                    // request from TBaseCommon loads this value.
                    FApplicationDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonApplicationDataDirectory);
                }
                return FApplicationDataDirectory;
            }
            set
            {
                if (FApplicationDataDirectory != value)
                {
                    FApplicationDataDirectory = value;
                }
            }
        }

        public string LogFilePath_New
        {
            get
            {
                if (FLogFilePath_New == null)
                {
                    // Reads the _X key, which holds the pending log path that
                    // SaveDataDirectoryValuesToReg writes when the application folder changes.
                    FLogFilePath_New = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLogFilePath_X);
                }
                return FLogFilePath_New;
            }
            set
            {
                if (FLogFilePath_New != value)
                {
                    FLogFilePath_New = value;
                }
            }
        }

        public string ApplicationDataDirectory_New
        {
            get
            {
                if (FApplicationDataDirectory_New == null)
                {
                    // Reads the pending application folder from the _X key.
                    // SaveDataDirectoryValuesToReg compares this field against
                    // ApplicationDataDirectory.
                    FApplicationDataDirectory_New = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonApplicationDataDirectory_X);
                }
                return FApplicationDataDirectory_New;
            }
            set
            {
                if (FApplicationDataDirectory_New != value)
                {
                    FApplicationDataDirectory_New = value;
                }
            }
        }

        public string SQLabDataDirectory_New
        {
            get
            {
                return FSQLabDataDirectory_New;
            }
            set
            {
                if (FSQLabDataDirectory_New != value)
                {
                    FSQLabDataDirectory_New = value;
                }
            }
        }

        public string PlanGuidesDataDirectory
        {
            get
            {
                if (FPlanGuidesDataDirectory == null)
                {
                    // Plan guide folders use the SSCommonPGMgmtDataDirectory parameter and its _X
                    // twin.
                    FPlanGuidesDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonPGMgmtDataDirectory);
                }
                return FPlanGuidesDataDirectory;
            }
            set
            {
                if (FPlanGuidesDataDirectory != value)
                {
                    FPlanGuidesDataDirectory = value;
                }
            }
        }

        public string PlanGuidesDataDirectory_New
        {
            get
            {
                return FPlanGuidesDataDirectory_New;
            }
            set
            {
                if (FPlanGuidesDataDirectory_New != value)
                {
                    FPlanGuidesDataDirectory_New = value;
                }
            }
        }

        /// <summary>
        /// The UIA and FindSQL folders follow the same pattern: lazy read here, and writing only
        /// through SaveDataDirectoryValuesToReg.
        /// </summary>
        public string UIADataDirectory
        {
            get
            {
                if (FUIADataDirectory == null)
                {
                    FUIADataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonUIADataDirectory);
                }
                return FUIADataDirectory;
            }
            set
            {
                if (FUIADataDirectory != value)
                {
                    FUIADataDirectory = value;
                }
            }
        }

        public string FindSQLDataDirectory
        {
            get
            {
                if (FFindSQLDataDirectory == null)
                {
                    FFindSQLDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonFindSQLDataDirectory);
                }
                return FFindSQLDataDirectory;
            }
            set
            {
                if (FFindSQLDataDirectory != value)
                {
                    FFindSQLDataDirectory = value;
                }
            }
        }

        /// <summary>
        /// Write-only. It writes to the store when the value changes.
        /// </summary>
        public string ApplicationLogfileLocation
        {
            set
            {
                // Compared against the stored path read in the constructor. Example: assigning the
                // same path the store already holds writes nothing; a different path is cached and
                // written at once.
                if (FApplicationLogfileLocation != value)
                {
                    FApplicationLogfileLocation = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFilePath, FApplicationLogfileLocation);
                }
            }
        }

        public string UIADataDirectory_New
        {
            get
            {
                return FUIADataDirectory_New;
            }
            set
            {
                if (FUIADataDirectory_New != value)
                {
                    FUIADataDirectory_New = value;
                }
            }
        }

        public string FindSQLDataDirectory_New
        {
            get
            {
                return FFindSQLDataDirectory_New;
            }
            set
            {   
                if (FFindSQLDataDirectory_New != value)
                {
                    FFindSQLDataDirectory_New = value;
                }
            }
        }

        /// <summary>
        /// The whole table can be replaced. SaveOptionsValuesToReg then saves whatever keys the new
        /// table holds.
        /// </summary>
        public Hashtable MsgBoxPref
        {
            get { return FMsgBoxPref; }
            set
            {
                // The whole table is replaced by reference with no check. SaveOptionsValuesToReg
                // iterates whatever table is current, so a null table makes it throw.
                FMsgBoxPref = value;
            }
        }
        /// <summary>
        /// Returns the live table, not a copy, so changes made through it are seen by this class.
        /// </summary>
        public Hashtable MsgBoxDefaultPref
        {
            get { return FMsgBoxDefaultPref; }
        }

        /// <summary>
        /// Exposes the writable MessageBox key, so other code can read or write choices without
        /// going through FMsgBoxPref.
        /// </summary>
        public RegistryKey RegHKCUCommonMsgBox
        {
            get { return regHKCUCommonMsgBox; }
        }

        /// <summary>
        /// The chart colour properties are not cached. Each get reads the store and each set writes
        /// it, with no change check.
        /// </summary>
        public int ChartSeriesColorProjectionBetter
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionBetter);
            }

            // The int is stored as its decimal string, and GetIntParameterValue reads it back.
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionBetter, value.ToString()); }
        }

        public int ChartSeriesColorProjectionOriginal
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionOriginal); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionOriginal, value.ToString()); }
        }
        public int ChartSeriesColorProjectionSame
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionSame); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionSame, value.ToString()); }
        }
        public int ChartSeriesColorProjectionWorse
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionWorse); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorProjectionWorse, value.ToString()); }
        }
        public int ChartSeriesColorSQLSummaryScope
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorSQLSummaryScope); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorSQLSummaryScope, value.ToString()); }
        }
        public int ChartSeriesColorSQLSummaryTotal
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorSQLSummaryTotal); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorSQLSummaryTotal, value.ToString()); }
        }
        public int ChartSeriesColorStatisticsScope
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorStatisticsScope); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorStatisticsScope, value.ToString()); }
        }
        public int ChartSeriesColorStatisticsTotal
        {
            get { return TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonChartSeriesColorStatisticsTotal); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesColorStatisticsTotal, value.ToString()); }
        }

        /// <summary>
        /// The custom colour strings are passed to the store as given. Like the int colours, they
        /// are not cached.
        /// </summary>
        public string ChartSeriesCustomColorProjectionBetter
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionBetter); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionBetter, value.ToString()); }
        }

        public string ChartSeriesCustomColorProjectionOriginal
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionOriginal); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionOriginal, value.ToString()); }
        }
        public string ChartSeriesCustomColorProjectionSame
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionSame); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionSame, value.ToString()); }
        }
        public string ChartSeriesCustomColorProjectionWorse
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionWorse); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorProjectionWorse, value.ToString()); }
        }
        public string ChartSeriesCustomColorSQLSummaryScope
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorSQLSummaryScope); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorSQLSummaryScope, value.ToString()); }
        }
        public string ChartSeriesCustomColorSQLSummaryTotal
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorSQLSummaryTotal); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorSQLSummaryTotal, value.ToString()); }
        }
        public string ChartSeriesCustomColorStatisticsScope
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorStatisticsScope); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorStatisticsScope, value.ToString()); }
        }
        public string ChartSeriesCustomColorStatisticsTotal
        {
            get { return TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorStatisticsTotal); }
            set { TConnectionManager.SetParameterValue(SSParameterKey.SSCommonChartSeriesCustomColorStatisticsTotal, value.ToString()); }
        }

        /// <summary>
        /// Exposes the shared per-user key read by UpdateRegistryValues and written by
        /// SaveLaunchEditionOptionToReg.
        /// </summary>
        public RegistryKey RegHKCUQuestShared
        {
            get
            {
                return regHKCUQuestShared;
            }
        }
        #region BMF Modeling options
        public TParaBase.SpeProp BMFMinUserLoad
        {
            get
            {
                if (FBMFMinUserLoad == null)
                {
                    // Uses the same name and range as UpdateRegistryValues. If that method already
                    // ran, the field is set and this branch is skipped.
                    FBMFMinUserLoad = new TParaBase.SpeProp(cMinUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFMinUserLoad), new decimal(1), new decimal(100000000), new decimal(1));
                }

                return FBMFMinUserLoad;
            }
            set
            {
                // This is a reference comparison. The setter swaps the object and writes nothing;
                // SaveBMFOptionsToReg writes all eight values later.
                if (FBMFMinUserLoad != value)
                {
                    FBMFMinUserLoad = value;
                }
            }
        }
        public TParaBase.SpeProp BMFMaxUserLoad
        {
            get
            {
                if (FBMFMaxUserLoad == null)
                {
                    FBMFMaxUserLoad = new TParaBase.SpeProp(cMaxUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFMaxUserLoad), new decimal(1), new decimal(100000000), new decimal(1));
                }

                return FBMFMaxUserLoad;
            }
            set
            {
                if (FBMFMaxUserLoad != value)
                {
                    FBMFMaxUserLoad = value;
                }
            }
        }
        public TParaBase.SpeProp BMFStepUserLoad
        {
            get
            {
                if (FBMFStepUserLoad == null)
                {
                    FBMFStepUserLoad = new TParaBase.SpeProp(cStepUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFStepUserLoad), new decimal(1), new decimal(100000000), new decimal(1));
                }

                return FBMFStepUserLoad;
            }
            set
            {
                if (FBMFStepUserLoad != value)
                {
                    FBMFStepUserLoad = value;
                }
            }
        }

        public TParaBase.ComboBoxProp BMFLatencyModel
        {
            get
            {
                if (FBMFLatencyModel == null)
                {
                    FBMFLatencyModel = new TParaBase.ComboBoxProp(cDistributionmodelforLatencyThinkTime, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonBMFLatencyModel));
                }

                return FBMFLatencyModel;
            }
            set
            {
                if (FBMFLatencyModel != value)
                {
                    FBMFLatencyModel = value;
                }
            }
        }

        public TParaBase.SpeProp BMFThinkTime
        {
            get
            {
                if (FBMFThinkTime == null)
                {
                    FBMFThinkTime = new TParaBase.SpeProp(cDurationforLatencyThinkTime, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFThinkTime), new decimal(1), decimal.MaxValue, new decimal(1));
                }

                return FBMFThinkTime;
            }
            set
            {
                if (FBMFThinkTime != value)
                {
                    FBMFThinkTime = value;
                }
            }
        }

        public TParaBase.RadProp BMFExeByIteration
        {
            get
            {
                if (FBMFExeByIteration == null)
                {
                    FBMFExeByIteration = new TParaBase.RadProp(cExecuteByIteration, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonBMFExeByIteration));
                }

                return FBMFExeByIteration;
            }
            set
            {
                if (FBMFExeByIteration != value)
                {
                    FBMFExeByIteration = value;
                }
            }
        }

        public TParaBase.SpeProp BMFExeDuration
        {
            get
            {
                if (FBMFExeDuration == null)
                {
                    FBMFExeDuration = new TParaBase.SpeProp(cDurationforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFExeDuration), new decimal(1), decimal.MaxValue, new decimal(1));
                }

                return FBMFExeDuration;
            }
            set
            {
                if (FBMFExeDuration != value)
                {
                    FBMFExeDuration = value;
                }
            }
        }

        public TParaBase.SpeProp BMFExeTime
        {
            get
            {
                if (FBMFExeTime == null)
                {
                    // Uses the same 1 to 100 range that UpdateRegistryValues applies to the
                    // execution count.
                    FBMFExeTime = new TParaBase.SpeProp(cNumberofTimesforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonBMFExeTime), new decimal(1), new decimal(100), new decimal(1));
                }

                return FBMFExeTime;
            }
            set
            {
                if (FBMFExeTime != value)
                {
                    FBMFExeTime = value;
                }
            }
        }

        #endregion

        public string LaunchEdition
        {
            get
            {
                // No lazy load: it returns whatever the constructor or UpdateRegistryValues last
                // stored in the field.
                return FLaunchEdition;
            }
            set
            {
                // Only the cache changes; SaveLaunchEditionOptionToReg writes it to the shared
                // key.
                if (FLaunchEdition != value)
                {
                    FLaunchEdition = value;
                }
            }
        }

        public bool ShowWelcomeWindow
        {
            // Starts false and is not loaded by this class. SaveShowWelcomeWindowValuesToReg
            // writes it as "T" or "F".
            get { return FShowWelcomeWindow; }
            set
            {
                if (FShowWelcomeWindow != value)
                {
                    FShowWelcomeWindow = value;
                }
            }
        }

        /// <summary>
        /// Kept in memory only and never written to the store.
        /// </summary>
        public LabMode SelectedOptimizationModuleForUIUsedNotSaveReg 
        {
            get { return FSelectedOptimizationModuleForUIUsedNotSaveReg; }
            set
            {
                FSelectedOptimizationModuleForUIUsedNotSaveReg = value;
               
            }
        }

        public LabMode SelectedOptimizationModule
        {
            get { 
                if (!FSelectedOptimizationModule.HasValue)
                {
                    // LabModeConvertor turns the stored string into a LabMode, which is cached.
                    // After that, the setter is able to act.
                    FSelectedOptimizationModule = LabModeConvertor.StringToLabMode(TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonSelectedOptimizationModule));
                }
                return FSelectedOptimizationModule.Value; 
            }
            set
            {
   
                // The setter only takes effect once the value has been loaded. If the getter has
                // never run, HasValue is false and the assignment is dropped without saving.
                if (FSelectedOptimizationModule.HasValue && FSelectedOptimizationModule.Value != value)
                {
                    FSelectedOptimizationModule = value;
                    // Runs after the field is updated, because the save method reads the
                    // SelectedOptimizationModule property.
                    SaveSelectedOptimizationModuleValuesToReg();
                }
               
            }
        }

        public int LastShowWelcomeWindowTask
        {
            get { return FLastShowWelcomeWindowTask; }
            set
            {
                if (FLastShowWelcomeWindowTask != value)
                {
                    FLastShowWelcomeWindowTask = value;
                }
            }
        }

        public bool UserPlanTable
        {
            get { return FUserPlanTable; }
            set
            {
                // The three plan table setters have no change check and only cache the value.
                // SaveUserPlanTableToReg writes all three.
                FUserPlanTable = value;
            }
        }

        public string UserPlanTableSchema
        {
            get { return FUserPlanTableSchema; }
            set
            {
                FUserPlanTableSchema = value;
            }
        }

        public string UserPlanTableName
        {
            get { return FUserPlanTableName; }
            set
            {
                FUserPlanTableName = value;
            }
        }

        public string SQLTextFontName
        {
            get
            {
                return FSQLTextFontName;
            }
            set
            {
                if (FSQLTextFontName != value)
                {
                    FSQLTextFontName = value;

                    // Writes through at once. The live editor font is not rebuilt here; that
                    // happens in the constructor and in UpdateRegistryValues.
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonSQLTextFontName, FSQLTextFontName);
                }
            }
        }

        public double SQLTextFontSize
        {
            get
            {
                return FSQLTextFontSize;
            }
            set
            {
                // Exact double equality is used. Example: 10 and 10.0 compare equal and nothing is
                // written, while 10 and 10.5 differ and the new size is saved.
                if (FSQLTextFontSize != value)
                {
                    FSQLTextFontSize = value;

                    // DoubleToStrWithConversion is the write-side partner of
                    // TryParseDoubleWithConversion, which loads the size in the constructor and in
                    // UpdateRegistryValues.
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonSQLTextFontSize, TBaseCommon.DoubleToStrWithConversion(FSQLTextFontSize));
                }
            }
        }

        public string DataGridFontName
        {
            get
            {
                return FDataGridFontName;
            }
            set
            {
                if (FDataGridFontName != value)
                {
                    FDataGridFontName = value;

                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonDataGridFontName, FDataGridFontName);
                }
            }
        }

        public double DataGridFontSize
        {
            get
            {
                return FDataGridFontSize;
            }
            set
            {
                if (FDataGridFontSize != value)
                {
                    FDataGridFontSize = value;

                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonDataGridFontSize, TBaseCommon.DoubleToStrWithConversion(FDataGridFontSize));
                }
            }
        }

        public string LanguageName
        {
            get { return FLanguageName; }
            set
            {
                if (FLanguageName != value)
                {
                    FLanguageName = value;
                }
            }
        }

        //Install Location Related 
        public RegistryKey RegHKLMQuestSQLOptimizerRoot
        {
            // Each read reopens both the root and the version subkey, so this property reflects
            // the current HKLM contents rather than what the constructor found.
            get
            {
                string tinyProductVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZER);
                if (regHKLMQuestSQLOptimizerRoot != null)
                {
                    // The version subkey field is refreshed as a side effect, but only the root is
                    // returned. The root is null when it is absent.
                    regHKLMQuestSQLOptimizer = regHKLMQuestSQLOptimizerRoot.OpenSubKey(tinyProductVersion);
                }
                return regHKLMQuestSQLOptimizerRoot;
            }
        }

        public RegistryKey RegHKLMQuestSQLOptimizerTrialRoot
        {
            get
            {
                string tinyProductVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerTrialRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTRIAL);
                if (regHKLMQuestSQLOptimizerTrialRoot != null)
                {
                    // Same reopen pattern for the Trial root and its version subkey.
                    regHKLMQuestSQLOptimizerTrial = regHKLMQuestSQLOptimizerTrialRoot.OpenSubKey(tinyProductVersion);
                }
                return regHKLMQuestSQLOptimizerTrialRoot;
            }
        }

        public RegistryKey RegHKLMQuestSQLOptimizerBetaRoot
        {
            get
            {
                string tinyProductVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerBetaRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERBETA);
                if (regHKLMQuestSQLOptimizerBetaRoot != null)
                {
                    // Same reopen pattern for the Beta root and its version subkey.
                    regHKLMQuestSQLOptimizerBeta = regHKLMQuestSQLOptimizerBetaRoot.OpenSubKey(tinyProductVersion);
                }
                return regHKLMQuestSQLOptimizerBetaRoot;
            }
        }

        public RegistryKey RegHKLMQuestSQLOptimizerToadRoot
        {
            get
            {
                string tinyProductVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerToadRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTOAD);
                if (regHKLMQuestSQLOptimizerToadRoot != null)
                {
                    // Same reopen pattern for the fourth edition root and its version subkey.
                    regHKLMQuestSQLOptimizerToad = regHKLMQuestSQLOptimizerToadRoot.OpenSubKey(tinyProductVersion);
                }
                return regHKLMQuestSQLOptimizerToadRoot;
            }
        }
        #endregion
        #region functions

        public void SaveLastSearchBarEngineValuesToReg()
        {

            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveLastSearchBarEngineValuesToReg");
            // Writes the cached field directly. The getter is not run, so nothing is loaded from
            // the store first.
            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLastsearchBarEngine, FLastSearchBarEngine);
        }

        public void SaveOptionsValuesToReg()
        {
            // Saves every message box choice, one value per name.
            foreach (string keyName in FMsgBoxPref.Keys)
            {
                // Only values are read during the loop and the table is not modified, so
                // enumerating Keys stays valid.
                SaveShowMessageBoxPrefValueToReg(keyName);
            }
        }

        public void SaveShowMessageBoxPrefValueToReg(string msgBoxName)
        {

            // The name must be present in FMsgBoxPref, because a missing entry gives null and
            // ToString fails. A failed write is only logged.
            if (TParaBase.SetKeyValue(regHKCUCommonMsgBox, msgBoxName, FMsgBoxPref[msgBoxName].ToString()) == false)
            {
                // LogKeyInfo receives the same key, name and value that failed to write, so the
                // log shows the attempted write.
                TParaBase.LogKeyInfo(regHKCUCommonMsgBox, msgBoxName, FMsgBoxPref[msgBoxName].ToString());
            }
        }

        /// <summary>
        /// Each folder follows the same rule. When its flag is set and the pending "_New" value
        /// differs from the current one, only the "_New" key is written and the current key stays
        /// as it was. Otherwise the current value is written back. Example: aBoolScanner true with
        /// a new folder writes SQLScanner_OutputPath_New, and SQLScanner_OutputPath keeps the old
        /// path.
        /// </summary>
        public void SaveDataDirectoryValuesToReg(bool abolIsApplicationDataDirectoryChanged, bool aBoolSQLab, bool aBoolScanner, bool aBoolPlanGuides, bool aBoolUIA, bool aBoolFindSQL)
        {
            //save the application folder
            if (abolIsApplicationDataDirectoryChanged && FApplicationDataDirectory_New != ApplicationDataDirectory)
            {
                // The comparison above goes through the ApplicationDataDirectory property, which
                // loads the current folder if it was not read yet. The other folders below compare
                // raw fields.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonApplicationDataDirectory_X, FApplicationDataDirectory_New);
                // The log location moves together with the application data folder, so both
                // pending keys are written in the same branch.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFilePath_X, FLogFilePath_New);
            }
            else
            {
                // When the flag is off or the folder did not change, the current values are
                // rewritten through their properties. Both are loaded from the store first if
                // needed, so these two writes never send an unloaded field.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonApplicationDataDirectory, ApplicationDataDirectory);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFilePath, LogFilePath);
            }

            if (aBoolScanner && FScanDataDirectory_New != FScanDataDirectory)
            {
                // Example: with aBoolScanner false, FScanDataDirectory is written to the main key
                // whatever FScanDataDirectory_New holds. With it true and the two equal, the main
                // key is rewritten too.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonScanDataDirectory_X, FScanDataDirectory_New);
            }
            else
            {
                // This writes the raw field. The folder must have been read or set beforehand for
                // a loaded value to be written.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonScanDataDirectory, FScanDataDirectory);
            }

            if (aBoolSQLab && FSQLabDataDirectory_New != FSQLabDataDirectory)
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLabDataDirectory_X, FSQLabDataDirectory_New);
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLabDataDirectory, FSQLabDataDirectory);
            }

            if (aBoolPlanGuides && FPlanGuidesDataDirectory_New != FPlanGuidesDataDirectory)
            {
                // Plan guide folders use the PGMgmt parameter pair, following the same rule as the
                // other folders.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonPGMgmtDataDirectory_X, FPlanGuidesDataDirectory_New);
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonPGMgmtDataDirectory, FPlanGuidesDataDirectory);
            }

            if (aBoolUIA && FUIADataDirectory_New != FUIADataDirectory)
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonUIADataDirectory_X, FUIADataDirectory_New);
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonUIADataDirectory, FUIADataDirectory);
            }
            // Save FindSQL directory value
            if (aBoolFindSQL && FFindSQLDataDirectory_New != FFindSQLDataDirectory)
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonFindSQLDataDirectory_X, FFindSQLDataDirectory_New);
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonFindSQLDataDirectory, FFindSQLDataDirectory);
            }
        }

        public void SaveDebugValuesToReg()
        {
        }

        public void SaveShowWelcomeWindowValuesToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveShowWelcomeWindowValuesToReg");

            // Booleans go to the parameter store as the strings "T" and "F", the same pair every
            // flag in this class uses when it writes to the store.
            if (FShowWelcomeWindow)
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonShowWelcomeWindow, "T");
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonShowWelcomeWindow, "F");
            }
        }

        public void SaveLastShowWelcomeWindowTaskValuesToReg()
        {
            // This value goes to the General registry key through SetKeyValue, not to the
            // parameter store.
            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveLastShowWelcomeWindowTaskValuesToReg");

            // A failed registry write is logged, not thrown.
            if (TParaBase.SetKeyValue(regHKCUCommon, cLastShowWelcomeWindowTask, FLastShowWelcomeWindowTask) == false)
            {
                TParaBase.LogKeyInfo(regHKCUCommon, cLastShowWelcomeWindowTask, FLastShowWelcomeWindowTask);
            }
        }

        public void SaveSelectedOptimizationModuleValuesToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveSelectedOptimizationModuleValuesToReg");
            // Reads through the property. When called from the setter, the field is already
            // updated, so the getter returns it without reloading. Called on its own, it loads the
            // stored module and writes it back.
            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonSelectedOptimizationModule, LabModeConvertor.LabModeToString(SelectedOptimizationModule));
        }

        public void SaveUserPlanTableToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveUserPlanTableToReg");


            // Each of the three values is written separately, so one failure does not stop the
            // others.
            if (TParaBase.SetKeyValue(regHKCUCommon, cUserPlanTable, FUserPlanTable) == false)
            {
                TParaBase.LogKeyInfo(regHKCUCommon, cUserPlanTable, FUserPlanTable);
            }

            if (TParaBase.SetKeyValue(regHKCUCommon, cUserPlanTableSchema, FUserPlanTableSchema) == false)
            {
                TParaBase.LogKeyInfo(regHKCUCommon, cUserPlanTableSchema, FUserPlanTableSchema);
            }

            if (TParaBase.SetKeyValue(regHKCUCommon, cUserPlanTableName, FUserPlanTableName) == false)
            {
                TParaBase.LogKeyInfo(regHKCUCommon, cUserPlanTableName, FUserPlanTableName);
            }
        }

        public void SaveShowHomeTabToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveShowHomeTabToReg");

            // Reads the property, so calling this before any read loads the stored flag and writes
            // the same value back.
            if (ShowHomeTab)
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonShowHomeTab, "T");
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonShowHomeTab, "F");
            }
        }

        /// <summary>
        /// Reads the backing fields directly. Every BMF property must have been read, or
        /// UpdateRegistryValues called, before this runs, otherwise a field is still null and the
        /// call fails.
        /// </summary>
        public void SaveBMFOptionsToReg()
        {
            // SpeProp values are turned into text with ToString. The ComboBoxProp and RadProp
            // values below are passed as they are.
            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFMinUserLoad, FBMFMinUserLoad.Value.ToString());

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFMaxUserLoad, FBMFMaxUserLoad.Value.ToString());

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFStepUserLoad, FBMFStepUserLoad.Value.ToString());

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFLatencyModel, FBMFLatencyModel.Value);

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFThinkTime, FBMFThinkTime.Value.ToString());

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFExeByIteration, FBMFExeByIteration.Value);

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFExeDuration, FBMFExeDuration.Value.ToString());

            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonBMFExeTime, FBMFExeTime.Value.ToString());
        }

        public void SaveSQLClassificationRulesToReg()
        {
        }

        public void SaveLaunchEditionOptionToReg()
        {

            // Writes whatever LaunchEdition holds, including the "-1" that UpdateRegistryValues
            // uses when the shared value is missing.
            TBaseLogMessage.SendLog(LogCategory.Debug, "SaveLaunchEditionOptionToReg");

            // The launch edition goes to the shared key, not the per-version one.
            if (TParaBase.SetKeyValue(regHKCUQuestShared, cLaunchEdition, LaunchEdition) == false)
            {
                TParaBase.LogKeyInfo(regHKCUQuestShared, cLaunchEdition, LaunchEdition);
            }
        }

        public bool AskMigrateNeeded
        {
            get
            {
                if (!FAskMigrate.HasValue)
                {
                    // Cached after the first read; later reads skip the store.
                    FAskMigrate = TConnectionManager.GetBolParameterValue(SSParameterKey.SSCommonAskMigrationNeeded);
                }
                return FAskMigrate.Value;
            }
            set
            {
                // Same rule as ShowHomeTab: the first assignment before any read always writes,
                // because null differs from any bool.
                if (FAskMigrate != value)
                {
                    FAskMigrate = value;
                    // FAskMigrate has just been given a bool, so reading Value here cannot fail.
                    if (FAskMigrate.Value)
                    {
                        TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAskMigrationNeeded, "T");
                    }
                    else
                    {
                        TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAskMigrationNeeded, "F");
                    }

                }
            }
        }
        #endregion

        #region To spport migration in TParaComm
        public static void GetProductVersionString(string aSupportedVersionString, out string aMajorVersion, out string aMinorVersion, out string aPatchVersion)
        {
            string[] strBuff = aSupportedVersionString.Split('.');
            // All three outputs start empty, so parts missing from the string come back as empty
            // strings, not null.
            aMajorVersion = string.Empty;
            aMinorVersion = string.Empty;
            aPatchVersion = string.Empty;
            // Only the first three parts are used; any further parts fall to the default case and
            // are skipped.
            for (int i = 0; i < strBuff.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        aMajorVersion = strBuff[i];
                        break;
                    case 1:
                        aMinorVersion = strBuff[i];
                        break;
                    case 2:
                        aPatchVersion = strBuff[i];
                        break;
                    default:
                        break;
                }
            }
        }

        public static void GetProductVersionString(TMigrationSupportedVersion aSupportedVersion, out string aMajorVersion, out string aMinorVersion, out string aPatchVersion)
        {
            // Versions not listed leave all three parts empty.
            aMajorVersion = aMinorVersion = aPatchVersion = string.Empty;
            // Each listed value passes a fixed literal to the string overload. Example: QSOSS710
            // gives "7", "1", "0".
            switch (aSupportedVersion)
            {
                case (TMigrationSupportedVersion.QSOSS650):
                    GetProductVersionString("6.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS651):
                    GetProductVersionString("6.5.1", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                // The combined 6.5-or-6.6 value maps to "6.5.0".
                case (TMigrationSupportedVersion.QSOSS65Or66):
                    GetProductVersionString("6.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS660):
                    GetProductVersionString("6.6.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS661):
                    GetProductVersionString("6.6.1", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS700):
                    GetProductVersionString("7.0.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS710):
                    GetProductVersionString("7.1.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS750):
                    GetProductVersionString("7.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case (TMigrationSupportedVersion.QSOSS800):
                    GetProductVersionString("8.0.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS850:
                    GetProductVersionString("8.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS900:
                    GetProductVersionString("9.0.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS950:
                    GetProductVersionString("9.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                default:
                    break;
            }
        }

        public static TMigrationSupportedVersion GetProductVersionEnum(string aTinyVersion)
        {
            // Both two-part and three-part strings are accepted, and "6.5" and "6.6" share one
            // value. Any other string, including null, gives QSOSSX00.
            TMigrationSupportedVersion result = TMigrationSupportedVersion.QSOSS700;
            // Matching is exact and case-sensitive on the whole string. Example: "7.1" and "7.1.0"
            // both give QSOSS710, while "7.1.1" or " 7.1" gives QSOSSX00. Every branch assigns
            // result, so its starting value never survives.
            switch (aTinyVersion)
            {
                case ("6.5.0"):
                    result = TMigrationSupportedVersion.QSOSS650;
                    break;
                case ("6.5.1"):
                    result = TMigrationSupportedVersion.QSOSS651;
                    break;
                case ("6.5"):
                case ("6.6"):
                    result = TMigrationSupportedVersion.QSOSS65Or66;
                    break;
                // "6.6.0" gives QSOSS660, while "6.6" alone gives the combined QSOSS65Or66.
                case ("6.6.0"):
                    result = TMigrationSupportedVersion.QSOSS660;
                    break;
                case ("6.6.1"):
                    result = TMigrationSupportedVersion.QSOSS661;
                    break;
                case ("7.0"):
                case ("7.0.0"):
                    result = TMigrationSupportedVersion.QSOSS700;
                    break;
                case ("7.1"):
                case ("7.1.0"):
                    result = TMigrationSupportedVersion.QSOSS710;
                    break;
                case ("7.5"):
                case ("7.5.0"):
                    result = TMigrationSupportedVersion.QSOSS750;
                    break;
                case ("8.0"):
                case ("8.0.0"):
                    result = TMigrationSupportedVersion.QSOSS800;
                    break;
                case ("8.5"):
                case ("8.5.0"):
                    result = TMigrationSupportedVersion.QSOSS850;
                    break;
                case ("9.0"):
                case ("9.0.0"):
                    result = TMigrationSupportedVersion.QSOSS900;
                    break;
                case ("9.5"):
                case ("9.5.0"):
                    result = TMigrationSupportedVersion.QSOSS950;
                    break;
                default:
                   result = TMigrationSupportedVersion.QSOSSX00;
                    break;
            }

            return result;
        }

        ///<summary>GetProductEditionEnum </summary>
        ///<returns>TProductEdition</returns>
        ///<param name="aApplicationType">[ApplicationType]</param>
        public static TProductEdition GetProductEditionEnum(ApplicationType aApplicationType)
        {
            // Every type other than Beta and Trial counts as Production.
            switch (aApplicationType)
            {
                case ApplicationType.atBeta:
                    return TProductEdition.Beta;
                case ApplicationType.atTrial:
                    return TProductEdition.Trial;
                default:
                    return TProductEdition.Production;
            }
        }
        #endregion

        #region thanks to Debug and Explain Plan design changes make this part do look ugly
        /// <summary>
        /// Log settings. Each setter writes to the store and updates TBaseLogMessage immediately,
        /// so logging changes without a restart.
        /// </summary>
        public class TParaDebug
        {
            private RegistryKey regHKCUDebug;

            #region local variables
            //The only instance of TParaDebug
            private static TParaDebug _instance = null;
            private static readonly object lockHelper = new object();

            // Variables for Log
            private string FLogFilePath;
            /// <summary>
            /// Filled once by the constructor. Each setter then updates its field, writes the store
            /// where it applies, and pushes the value to TBaseLogMessage.
            /// </summary>
            private string FLogFileName;
            private int FLogFileMaxSize;
            private int FLogFileTotal;
            private bool FWriteToLogFile;
            /// <summary>
            /// Taken from TSupport, not from the parameter store.
            /// </summary>
            private string FSupportEmail;
            #endregion

            #region static function and property
            /// <summary>
            /// Get *TParaDebug* instance.
            /// </summary>
            public static TParaDebug Instance
            {
                get
                {
                    // Same double-checked pattern as the outer CreateInstance. It uses its own
                    // _instance and lockHelper, which hide the outer ones inside this class.
                    if (_instance == null)
                    {
                        lock (lockHelper)
                        {
                            if (_instance == null)
                                _instance = new TParaDebug();
                        }
                    }
                    return _instance;
                }
            }
            #endregion

            /// <summary>
            /// The log directory is taken from TBaseCommon and written back to the store when it is
            /// not empty. The store therefore follows the current directory.
            /// </summary>
            private TParaDebug()
            { 
                FLogFilePath = TBaseCommon.GetLogDirectory();
                if (!string.IsNullOrEmpty(FLogFilePath))
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFilePath, FLogFilePath);
                }

                // These values are only read from the store here. TBaseLogMessage receives them
                // only when a setter changes one.
                FLogFileName = TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonLogFileName);
                FLogFileMaxSize = TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonLogFileMaxSize);
                FLogFileTotal = TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonLogFileTotal);
                FSupportEmail = TSupport.SupportEmail;
                FWriteToLogFile = TConnectionManager.GetBolParameterValue(SSParameterKey.SSCommonWriteToLogFile);
            }

            public string LogFilePath
            {
                get { return FLogFilePath; }
                set
                {
                    if (FLogFilePath != value)
                    {
                        FLogFilePath = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFilePath, FLogFilePath);
                        // The store is written first, then the live logger, so both hold the new
                        // path once the setter returns.
                        TBaseLogMessage.LogFilePath = FLogFilePath;
                    }
                }
            }

            public string LogFileName
            {
                get { return FLogFileName; }
                set
                {
                    if (FLogFileName != value)
                    {
                        FLogFileName = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFileName, FLogFileName);
                        TBaseLogMessage.LogFileName = FLogFileName;
                    }
                }
            }

            public int LogFileMaxSize
            {
                get { return FLogFileMaxSize; }
                set
                {
                    if (FLogFileMaxSize != value)
                    {
                        FLogFileMaxSize = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFileMaxSize, FLogFileMaxSize.ToString());
                        // The logger gets the int; the store gets its decimal string.
                        TBaseLogMessage.LogFileMaxSize = FLogFileMaxSize;
                    }
                }
            }

            public int LogFileTotal
            {
                get { return FLogFileTotal; }
                set
                {
                    if (FLogFileTotal != value)
                    {
                        FLogFileTotal = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFileTotal, FLogFileTotal.ToString());
                        TBaseLogMessage.LogFileTotal = FLogFileTotal;
                    }
                }
            }

            public string SupportEmail
            {
                get { return FSupportEmail; }
                set
                {
                    if (FSupportEmail != value)
                    {
                        FSupportEmail = value;
                        // The support address only goes to TBaseLogMessage and is never saved to
                        // the store.
                        TBaseLogMessage.SupportEmail = FSupportEmail;
                    }
                }
            }

            public bool WriteToLogFile
            {
                get { return FWriteToLogFile; }
                set
                {
                    if (FWriteToLogFile != value)
                    {
                        FWriteToLogFile = value;
                        if (FWriteToLogFile)
                        {
                            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonWriteToLogFile, "T");
                        }
                        else
                        {
                            TConnectionManager.SetParameterValue(SSParameterKey.SSCommonWriteToLogFile, "F");
                        }
                        
                        // The logger is updated after the store, whichever way the flag went.
                        TBaseLogMessage.WriteToLogFile = FWriteToLogFile;
                    }
                }
            }

            /// <summary>
            /// Writes every log value unconditionally, whether or not it changed.
            /// </summary>
            public void SaveValuestoReg()
            {
                // Unlike the setters, this does not update TBaseLogMessage, and FSupportEmail is
                // not saved.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFilePath, FLogFilePath);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFileName, FLogFileName);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFileMaxSize, FLogFileMaxSize.ToString());
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonLogFileTotal, FLogFileTotal.ToString());

                if (FWriteToLogFile)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonWriteToLogFile, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonWriteToLogFile, "F");
                }
            }
        }
        #endregion

        #region SQL Classification section
        public class TParaSCC
        {
            /// <summary>
            /// Created when the type is first initialized. RefreshInstanceIfMigration replaces it
            /// with a fresh copy reread from the registry.
            /// </summary>
            public static TParaSCC Instance = new TParaSCC();

            // The RegistryKey for SQL Classification rules
            private RegistryKey regHKCUPSQL_Classification;

            /// <summary>
            /// All rules as one XML string, rooted at the element that GetSCRulesXmlFromReg builds.
            /// </summary>
            private String FRulesXml;

            private TParaSCC()
            {
                // Opens or creates General\SQL Classification\Rules under the parameter key. Each
                // value name there is a rule ID, and its data is the rule's XML.
                regHKCUPSQL_Classification = TParaBase.regHKCUParameter.CreateSubKey(cGeneral).CreateSubKey(cScaSQL).CreateSubKey(cRules);

                // Reading can also write: when the rules key has no values, GetSCRulesXmlFromReg
                // saves the default rules before returning them.
                FRulesXml = GetSCRulesXmlFromReg();
            }
            #region properties
            public string RulesXml
            {
                get { return FRulesXml; }
                set
                {
                    // Setting a different XML saves it at once and deletes rules missing from it.
                    if (FRulesXml != value)
                    {
                        FRulesXml = value;

                        SaveRulesToReg(FRulesXml);
                    }
                }
            }
            #endregion
            #region functions
            /// <summary>
            /// Writes each child rule under its RuleID value name, then deletes every registry
            /// value whose name is not among those IDs. The registry therefore ends up mirroring
            /// the given XML exactly. Every child node needs a RuleID attribute.
            /// </summary>
            private void SaveRulesToReg(string aRules)
            {
                XmlDocument rulesXmlDoc = new XmlDocument();
                // LoadXml throws on malformed XML before anything is written, so a bad string
                // leaves the registry as it was.
                rulesXmlDoc.LoadXml(aRules);
                XmlNode oRulesRoot = rulesXmlDoc.DocumentElement;
                List<string> rulesList = new List<string>();

                foreach (XmlNode oRuleNode in oRulesRoot.ChildNodes)
                {
                    string ruleID = oRuleNode.Attributes.GetNamedItem("RuleID").Value;

                    // Duplicate RuleIDs are written twice under the same value name, so the later
                    // rule's XML is the one kept.
                    rulesList.Add(ruleID);

                    TParaBase.SetKey(regHKCUPSQL_Classification, ruleID, oRuleNode.OuterXml);
                }

                // The deletion runs after all writes. A rule that is renamed gets its new value
                // written before its old one is removed.
                foreach (string sName in regHKCUPSQL_Classification.GetValueNames())
                {
                    // Example: registry values R1, R2 and R3 with XML holding rules R1 and R2 end
                    // with R1 and R2 rewritten and R3 deleted.
                    if (rulesList.IndexOf(sName) == -1)
                    {
                        regHKCUPSQL_Classification.DeleteValue(sName);
                    }
                }

                // Sets the report-table update flag after every save of the rules, even when
                // nothing changed.
                TConnectionManager.SetParameterValue(SSParameterKey.SQLScanAndUIAReportTable_Update, "T");
            }

            /// <summary>
            /// Builds a SQLClassificationRules root with DBType=SQLServer from every value under
            /// the rules key. Rule order follows GetValueNames. Empty values are skipped. An
            /// invalid XML value makes LoadXml throw.
            /// </summary>
            private string GetSCRulesXmlFromReg()
            {
                // Each value name under the rules key is taken as a rule ID. An empty list means
                // no rules were ever saved.
                List<string> ruleIdList = new List<string>(regHKCUPSQL_Classification.GetValueNames());

                if (ruleIdList.Count > 0)
                {
                    XmlDocument rulesXmlDoc = new XmlDocument();

                    // The root and its DBType attribute are created before any rule is read. If
                    // every value is empty, the result is just the empty root.
                    XmlNode oRulesRootNode = XmlBuilder.AddNode(rulesXmlDoc, null, "SQLClassificationRules", "", false);
                    XmlBuilder.AddAttribute(rulesXmlDoc, oRulesRootNode, "DBType", "SQLServer");

                    foreach (string ruleID in ruleIdList)
                    {
                        string ruleXml = TParaBase.GetKeyStringValue(regHKCUPSQL_Classification, ruleID, "");

                        if (ruleXml != "")
                        {
                            XmlDocument doc = new XmlDocument();

                            doc.LoadXml(ruleXml);

                            XmlNode oRuleNode = doc.DocumentElement;

                            if (oRuleNode != null)
                            {
                                // ImportNode with deep set to true copies the rule and its
                                // children into rulesXmlDoc. A node owned by another document
                                // cannot be appended directly.
                                oRulesRootNode.AppendChild(rulesXmlDoc.ImportNode(oRuleNode, true));
                            }
                        }
                    }

                    return rulesXmlDoc.OuterXml;
                }
                else
                {
                    // With no values at all, the default rules are saved, which also sets the
                    // report update flag, and then returned unchanged.
                    SaveRulesToReg(SQLClassification.TSCRulesManager.DefaultRules);

                    return SQLClassification.TSCRulesManager.DefaultRules;
                }
            }
            #endregion

            public static void RefreshInstanceIfMigration()
            {
                // The new object rereads the registry in its constructor. Code holding the old
                // Instance keeps the old rules string.
                Instance = new TParaSCC();
            }
        }
        #endregion

        #region ExePla
        /// <summary>
        /// Plan display preferences. The values are created lazily and replaced as a whole by
        /// RefreshInstanceIfMigration.
        /// </summary>
        public class TParaExePla
        {
            public static TParaExePla Instance = new TParaExePla();

            /// <summary>
            /// Created or opened by the constructor. The plan values themselves go through the
            /// parameter store, not this key.
            /// </summary>
            private RegistryKey regHKCUPExePla;

            //Plan color for text
            private TParaBase.StrProp FPlanColor = null;

            //Threshold of Warning
            private TParaBase.SpeProp FWarningThreshold = null;
            private TParaBase.SpeProp FComparisonWarningThreshold = null;

            public TParaBase.StrProp PlanColor
            {
                get
                {
                    if (FPlanColor == null)
                    {
                        // Wraps the stored plan colour string in a StrProp named cPlanColor.
                        FPlanColor = new TParaBase.StrProp(cPlanColor, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonPlanColor));
                    }

                    return FPlanColor;
                }
                set
                {
                    // This is a reference comparison, and the setter only caches.
                    // SaveExecutionPlanValuesToReg writes the value and pushes it to TExplainPlan.
                    if (FPlanColor != value)
                    {
                        FPlanColor = value;
                    }
                }
            }

            public TParaBase.SpeProp FullTableScanWarningThreshold
            {
                get
                {
                    if (FWarningThreshold == null)
                    {
                        // Full-scan threshold range is 1 to int.MaxValue in steps of 1. This range
                        // keeps the Convert.ToInt32 in LoadPlanValuesForExplainPlan from
                        // overflowing.
                        FWarningThreshold = new TParaBase.SpeProp(cFullTableScanWarningThreshold, TConnectionManager.GetIntParameterValue(SSParameterKey.SSCommonPlanWarningThreshold), new decimal(1), new decimal(int.MaxValue), new decimal(1));
                    }

                    return FWarningThreshold;
                }
                set
                {
                    if (FWarningThreshold != value)
                    {
                        FWarningThreshold = value;
                    }
                }
            }

            public TParaBase.SpeProp ComparisonWarningThreshold
            {
                get
                {
                    if (FComparisonWarningThreshold == null)
                    {
                        // The comparison threshold allows 0, unlike the other thresholds, and is
                        // capped at short.MaxValue, which is 32767.
                        FComparisonWarningThreshold = new TParaBase.SpeProp(cComparisonWarningThreshold, TConnectionManager.GetIntParameterValue(SSParameterKey.SSPlanComparisonWarningThreshold), new decimal(0), new decimal(short.MaxValue), new decimal(1));
                    }
                    return FComparisonWarningThreshold;
                }
                set
                {
                    if (FComparisonWarningThreshold != value)
                    {
                        FComparisonWarningThreshold = value;
                    }
                }
            }

            private TParaExePla()
            {
                // Chaining CreateSubKey makes sure both General and its Execution Plan child
                // exist.
                regHKCUPExePla = TParaBase.regHKCUParameter.CreateSubKey(cGeneral).CreateSubKey(cExePla);
                FPlanColor = null;
                FWarningThreshold = null;
                FComparisonWarningThreshold = null;
            }

            /// <summary>
            /// The order matters here. The values are stored first, then copied into the
            /// TExplainPlan statics, then the registered update handlers run so they see the new
            /// numbers.
            /// </summary>
            public void SaveExecutionPlanValuesToReg()
            {
                // Goes through the getters, not the fields, so saving works even if nothing was
                // read first: missing values are loaded and written back.
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonPlanWarningThreshold, FullTableScanWarningThreshold.Value.ToString());

                TConnectionManager.SetParameterValue(SSParameterKey.SSPlanComparisonWarningThreshold, ComparisonWarningThreshold.Value.ToString());

                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonPlanColor, PlanColor.Value);

                LoadPlanValuesForExplainPlan();
                TExplainPlan.RunPrefUpdateHandles();
            }

            public void LoadPlanValuesForExplainPlan()
            {
                // Convert.ToInt32 throws OverflowException for a decimal outside the int range. It
                // also rounds any fraction to the nearest even integer.
                TExplainPlan.FullScanWarningThreshold = Convert.ToInt32(FullTableScanWarningThreshold.Value);
                // Example: a threshold of 2.5 becomes 2 and 3.5 becomes 4. A whole number passes
                // through unchanged.
                TExplainPlan.ComparisonWarningThreshold = Convert.ToInt32(ComparisonWarningThreshold.Value);
                TExplainPlan.GlobalPreferences = PlanColor.Value;
            }

            public static void RefreshInstanceIfMigration()
            {
                // Builds a new object with all props null, so the next reads load fresh values
                // from the store.
                Instance = new TParaExePla();
            }
        }
        #endregion

        #region AnsSQL
        public class TParaAnsSQL
        {
            public static TParaAnsSQL Instance = new TParaAnsSQL();

            private RegistryKey regHKCUPAnsSQL;

            //Compatibilitye to SQL-92 standard
            private TParaBase.ChkProp FComTo = null;

            //SQL-92 level
            private TParaBase.ComboBoxProp FLev = null;

            private TParaAnsSQL()
            {
                FComTo = null;
                FLev = null;
            }

            /// <summary>
            /// There is no setter, so the cached ChkProp object is the only thing SaveValuestoReg
            /// can write for this option.
            /// </summary>
            public TParaBase.ChkProp ComTo
            {
                get
                {
                    if (FComTo == null)
                    {
                        FComTo = new TParaBase.ChkProp(cComTO, TConnectionManager.GetBolParameterValue(SSParameterKey.SSCommonAnsiSQLStandard));
                    }

                    return FComTo;
                }
            }

            public TParaBase.ComboBoxProp Lev
            {
                get
                {
                    if (FLev == null)
                    {
                        FLev = new TParaBase.ComboBoxProp(cLev, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonAnsiSQLStandardLevel));
                    }

                    return FLev;
                }
            }

            /// <summary>
            /// Uses the fields directly, so ComTo and Lev must each have been read once before
            /// saving.
            /// </summary>
            public void SaveValuestoReg()
            {
                // The flag is stored as "T" or "F", like the other booleans in this class.
                if (FComTo.Value)
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiSQLStandard, "T");
                }
                else
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiSQLStandard, "F");
                }

                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiSQLStandardLevel, FLev.Value);
            }

            public static void RefreshInstanceIfMigration()
            {
                // Replaces the group with a fresh object whose props are null until read again.
                Instance = new TParaAnsSQL();
            }
        }
        #endregion

        #region DBSetting
        public class TParaDBSetting
        {
            public static TParaDBSetting Instance = new TParaDBSetting();

            //Key for for General options
            private const string cAnsiNullOption = "Set Ansi_nulls On";
            /// <summary>
            /// These two hide the outer constants of the same names, with the same text, inside
            /// this class.
            /// </summary>
            private const string cQuotedIdOption = "Set Quoted Identifier";

            private const string cGeneral = "General";
            private const string cDatSet = "Database Settings";

            // registry key for SQLLabs Lab
            private RegistryKey regHKCUPSQLLab;
            private RegistryKey regHKCUPDatSet;

            private TParaBase.ComboBoxProp FAnsiNullOption = null;
            private TParaBase.ComboBoxProp FQuotedIdOption = null;
            private TParaBase.ComboBoxProp FAnsiPaddingOption = null;
            private TParaBase.ComboBoxProp FAnsiWarningsOption = null;
            private TParaBase.ComboBoxProp FAnsiNullDfltOnOption = null;
            private TParaBase.ComboBoxProp FCursorCloseOnCommitOption = null;

            private TParaDBSetting()
            {
                // Only two of the six fields are cleared here; all six already start null from
                // their initializers.
                FAnsiNullOption = null;
                FQuotedIdOption = null;
            }

            public TParaBase.ComboBoxProp AnsiNullOption
            {
                get
                {
                    if (FAnsiNullOption == null)
                    {
                        // Each option is a ComboBoxProp holding the stored string. The getters
                        // load lazily, and the setters only replace the cached object.
                        FAnsiNullOption = new TParaBase.ComboBoxProp(cAnsiNullOption, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonAnsiNullOption));
                    }

                    return FAnsiNullOption;
                }
                set
                {
                    if (FAnsiNullOption != value)
                    {
                        FAnsiNullOption = value;
                    }
                }
            }

            public TParaBase.ComboBoxProp QuotedIdOption
            {
                get
                {
                    if (FQuotedIdOption == null)
                    {
                        FQuotedIdOption = new TParaBase.ComboBoxProp(cQuotedIdOption, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonQuotedIdOption));
                    }

                    return FQuotedIdOption;
                }
                set
                {
                    if (FQuotedIdOption != value)
                    {
                        FQuotedIdOption = value;
                    }
                }
            }

            public TParaBase.ComboBoxProp AnsiPaddingOption
            {
                get
                {
                    if (FAnsiPaddingOption == null)
                    {
                        FAnsiPaddingOption = new TParaBase.ComboBoxProp(cAnsiPadding, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonAnsiPaddingOption));
                    }

                    return FAnsiPaddingOption;
                }
                set
                {
                    if (FAnsiPaddingOption != value)
                    {
                        FAnsiPaddingOption = value;
                    }
                }
            }
            
            public TParaBase.ComboBoxProp AnsiWarningsOption
            {
                get
                {
                    if (FAnsiWarningsOption == null)
                    {
                        FAnsiWarningsOption = new TParaBase.ComboBoxProp(cAnsiWarnings, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonAnsiWarningsOption));
                    }

                    return FAnsiWarningsOption;
                }
                set
                {
                    if (FAnsiWarningsOption != value)
                    {
                        FAnsiWarningsOption = value;
                    }
                }
            }

            public TParaBase.ComboBoxProp AnsiNullDfltOnOption
            {
                get
                {
                    if (FAnsiNullDfltOnOption == null)
                    {
                        FAnsiNullDfltOnOption = new TParaBase.ComboBoxProp(cAnsiNullDflt, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonAnsiNullDfltOnOption));
                    }

                    return FAnsiNullDfltOnOption;
                }
                set
                {
                    if (FAnsiNullDfltOnOption != value)
                    {
                        FAnsiNullDfltOnOption = value;
                    }
                }
            }

            public TParaBase.ComboBoxProp CursorCloseOnCommitOption
            {
                get
                {
                    if (FCursorCloseOnCommitOption == null)
                    {
                        FCursorCloseOnCommitOption = new TParaBase.ComboBoxProp(cCursorCloseOnCommit, TConnectionManager.GetStrParameterValue(SSParameterKey.SSCommonCursorCloseOnCommitOption));
                    }

                    return FCursorCloseOnCommitOption;
                }
                set
                {
                    if (FCursorCloseOnCommitOption != value)
                    {
                        FCursorCloseOnCommitOption = value;
                    }
                }
            }

            /// <summary>
            /// All six option fields must have been created through their getters first. The
            /// constructor does not load them.
            /// </summary>
            public void SaveValuestoReg()
            {
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiNullOption, FAnsiNullOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonQuotedIdOption, FQuotedIdOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiPaddingOption, FAnsiPaddingOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiWarningsOption, FAnsiWarningsOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonAnsiNullDfltOnOption, FAnsiNullDfltOnOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.SSCommonCursorCloseOnCommitOption, FCursorCloseOnCommitOption.Value);
            }

            public static void RefreshInstanceIfMigration()
            {
                // Replaces the group with a new object. Its six options load again on their next
                // read.
                Instance = new TParaDBSetting();
            }
        }
        #endregion
    }
}
