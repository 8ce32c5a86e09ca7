/*
 * Holds the application's common preferences as a lazily created, process-wide singleton, with
 * nested singletons for logging, SQL classification rules, execution-plan thresholds, SQL-92 check
 * options and session SET options. Most values are read through TConnectionManager parameter keys
 * on first access and cached in nullable backing fields. They are written back either at once by a
 * setter or later by an explicit Save method; a few go straight to per-user registry keys that the
 * constructor opens or creates. Construction also applies the stored fonts to the UI font helpers,
 * fills the message-box tables from an embedded XML list, and pushes plan thresholds into
 * TExplainPlan. RefreshInstanceIfMigration reinitialises TConnectionManager first and then
 * rebuilds the cached values and nested singletons, so that call order matters.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.Win32;
using Torritix.Tuning.Preferences;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.Common.Foundation;
using System.Xml;
using System.Collections;
using System.Xml.XPath;
using System.IO;
using SSParameterKey = Torritix.Tuning.Preferences.TParaBase.SSParameterKey;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    #region TPara...

    /// <summary>
    /// Preference holder reached through Instance; the constructor is private, so CreateInstance is
    /// the only way in. Values come in three kinds. Lazily cached fields use null to mean "not read
    /// yet". Pass-through properties hit TConnectionManager on every access. Plain in-memory fields
    /// are persisted only when one of the Save methods is called.
    /// </summary>
    public class TParaComm
    {
        #region Const

        /// <summary>
        /// Subkey and value names. cGeneral, MESSAGEBOX and cBMF name the per-user subkeys the
        /// constructor creates, and the other names are handed to TParaBase property wrappers or
        /// used as registry value names in the Save methods.
        /// </summary>
        private const string COMMON = "Common";
        private const string QUEUE = "Optimization Queue";
        private const string SCANNER = "Scanner";
        private const string INSPECTOR = "Inspector";
        private const string ANALYER = "Analyzer";

        private const string MESSAGEBOX = "MessageBox";

        private const string cGeneral = "General";
        private const string cBMF = "BMF";
        private const string cLoadDataDict = "Load data dictionary";
        private const string cScaSQL = "SQL Classification";
        private const string cRules = "Rules";
        private const string cComTO = "Check compatibility to SQL-92 standard";
        private const string cLev = "Level";
        private const string cFullTableScanWarningThreshold = "FullTableScanWarningThreshold";
        private const string cExePla = "Execution Plan";
        private const string cPlanColor = "PlanColor";
        private const string cComparisonWarningThreshold = "ComparisonWarningThreshold";
        private const string cScanDataDirectory = "SQL Scanner data directory";
        private const string cTuningLabDataDirectory = "Tuning Lab data directory";        
        private const string cPlanGuidesDataDirectory = "Manage Plan Guides data directory";
        private const string C_x = "_x";

        private const string cMinUserLoad = "Minmum number of virtual users";
        private const string cMaxUserLoad = "Maximum number of virtual users";
        private const string cStepUserLoad = "Step value for virtual users";
        private const string cDistributionmodelforLatencyThinkTime = "Latency think time distribution model";
        private const string cDurationforLatencyThinkTime = "Latency think time duration milliseconds";
        private const string cDurationforExecuteeachSQL = "Execute each SQL duration seconds";
        private const string cNumberofTimesforExecuteeachSQL = "Number of times";
        private const string cExecuteByIteration = "Execute by iteration";

        private const string cAnsiNullOption = "Set Ansi_nulls On";
        private const string cQuotedIdOption = "Set Quoted Identifier";
        private const string cAnsiPadding = "Set Ansi_Padding";
        private const string cAnsiWarnings = "Set Ansi_Warnings";
        private const string cAnsiDefaults = "Set Ansi_Defaults";
        private const string cAnsiNullDflt = "Set AnsiNullDlft";
        private const string cImplicitTrans = "Set Implicity_Transactions";
        private const string cCursorCloseOnCommit = "Set Cursor_Close_On_Commit";

        private const string cLogFilePath = "Log file path";
        private const string cLogFileName = "Name of log files";
        private const string cLogFileMaxSize = "Max size of each log file";
        private const string cLogFileTotal = "Total number of log files";
        private const string cWriteToLogFile = "Write To Log File";

        private const string cShowHomeTab = "Show Home tab";
        private const string cShowWelcomeWindow = "Show Welcome Window on next startup";
        private const string cLastShowWelcomeWindowTask = "Last Welcome Window Task";

        private const string cSelectedOptimizationModule = "Selected optimization module";
        private const string cSetSelectedOptimizationModuleAsDefault = "Set selected optimization module as default";

        private const string cUserPlanTable = "User-specified plan table";
        private const string cUserPlanTableSchema = "User-specified plan table schema";
        private const string cUserPlanTableName = "User-specified plan table name";

        private const string cLastSearchBarEngine = "Last Search Bar Engine";

        //System Keys
        public const string cLaunchEdition = "LaunchEdition";
        /// <summary>
        /// Names of the per-edition root keys opened under TParaBase.regHKLMQuest; each root may in
        /// turn hold a subkey named after the tiny product version. The shared name is created
        /// under the per-user parent rather than the machine one.
        /// </summary>
        private const string SQLOPTIMIZERSHARED = "Quest SQL Optimizer for SQL Server Shared";
        public const string SQLOPTIMIZER = "Quest SQL Optimizer for SQL Server";
        public const string SQLOPTIMIZERTRIAL = "Quest SQL Optimizer for SQL Server Trial";
        public const string SQLOPTIMIZERBETA = "Quest SQL Optimizer for SQL Server Beta";
        public const string SQLOPTIMIZERTOAD = "Quest SQL Optimizer for SQL Server Toad";
        private const string cAskMigration = "Ask Migration Needed";
        #endregion
        #region Common
        /// <summary>
        /// Per-user "General" subkey under TParaBase.regHKCUParameter; it is the parent of the
        /// message-box key and the direct target of the last-welcome-task and user-plan-table
        /// writes.
        /// </summary>
        RegistryKey regHKCUCommon;
        /// <summary>
        /// Holds one string value per message-box name; the constructor reads it with the XML
        /// default as fallback, and SaveShowMessageBoxPrefValueToReg writes it back.
        /// </summary>
        RegistryKey regHKCUCommonMsgBox;
        /// <summary>
        /// Created under TParaBase.regHKCUQuest, not under the parameter root, so its values such
        /// as the launch edition sit beside the product's parameter tree rather than inside it.
        /// </summary>
        RegistryKey regHKCUQuestShared = null;

        /// <summary>
        /// BMF subkey, created (or opened if present) in the constructor so it exists even before
        /// any BMF value is saved.
        /// </summary>
        RegistryKey regHKCUCBMF;     

        /// <summary>
        /// Machine-wide edition root keys, opened read-only because OpenSubKey is called without
        /// the writable flag. Each stays null when the key is absent or when TParaBase.regHKLMQuest
        /// itself is null.
        /// </summary>
        RegistryKey regHKLMQuestSQLOptimizerRoot;
        RegistryKey regHKLMQuestSQLOptimizerTrialRoot;
        RegistryKey regHKLMQuestSQLOptimizerBetaRoot;
        RegistryKey regHKLMQuestSQLOptimizerToadRoot;
        /// <summary>
        /// Version subkeys below each edition root, named by TBaseCommon.GetTinyProductVersion();
        /// null when the root or the version subkey is missing.
        /// </summary>
        RegistryKey regHKLMQuestSQLOptimizer;
        RegistryKey regHKLMQuestSQLOptimizerTrial;
        RegistryKey regHKLMQuestSQLOptimizerBeta;
        RegistryKey regHKLMQuestSQLOptimizerToad;

        /// <summary>
        /// Static, so subscribers hear about changes made through the singleton without holding a
        /// reference to it; it is raised only when OptimizeWithDefault actually changes value.
        /// </summary>
        public static event Action<string> OnOptimizeDefaultChanged;

        /// <summary>
        /// Optimization module kept for the UI alone: it starts at LabMode.Rewrite, and no method
        /// here stores it, unlike SelectedOptimizationModule.
        /// </summary>
        private LabMode FSelectedOptimizationModuleForUIUsedNotSaveReg = LabMode.Rewrite;

        /// <summary>
        /// Written only through the ApplicationLogfileLocation setter, which persists it to the
        /// same LogFilePath parameter that the LogFilePath getter and TParaDebug use.
        /// </summary>
        private string FApplicationLogfileLocation;
        /// <summary>
        /// Current directories use null as "not loaded yet", so their getters fetch from
        /// TConnectionManager on first read. Most _New fields hold pending replacements that
        /// SaveDataDirectoryValuesToReg stores under separate _New keys.
        /// </summary>
        private string FScanDataDirectory;
        private string FSQLabDataDirectory;
        private string FSQLabDataDirectory_New;
        private string FScanDataDirectory_New;
        private string FApplicationDataDirectory;
        private string FApplicationDataDirectory_New;
        private string FLogFilePath;
        private string FLogFilePath_New;
        private string FPlanGuidesDataDirectory;
        private string FPlanGuidesDataDirectory_New;
        private string FUIADataDirectory;
        private string FUIADataDirectory_New;
        private string FFindSQLDataDirectory;
        private string FFindSQLDataDirectory_New;

        /// <summary>
        /// Both tables are keyed by the message-box Name from the embedded XML. MsgBoxPref holds
        /// the value currently in effect (stored or default), and MsgBoxDefaultPref holds the XML's
        /// DefaultShow text.
        /// </summary>
        private Hashtable FMsgBoxPref;
        private Hashtable FMsgBoxDefaultPref;

        private string FLastSearchBarEngine;
        /// <summary>
        /// Nullable caches. Null means "read from TConnectionManager on next get", which lets a
        /// refresh or constructor force a reload by clearing them.
        /// </summary>
        private LabMode? FSelectedOptimizationModule;
        private bool? FShowHomeTab;

        //System Keys
        private string FLaunchEdition;
        private bool? FAskMigrate;

        /// <summary>
        /// Builds the singleton in a fixed order: registry keys first, because the message-box loop
        /// reads regHKCUCommonMsgBox. Fonts come next, then the XML message-box list, then the BMF
        /// and optimization defaults. Last, the nested SCC and plan singletons are checked. Any
        /// exception from the XML parse propagates, so the instance is not created.
        /// </summary>
        private TParaComm() 
        {
            regHKCUCommon = TParaBase.regHKCUParameter.CreateSubKey(cGeneral);
            regHKCUCommonMsgBox = regHKCUCommon.CreateSubKey(MESSAGEBOX);
            regHKCUCBMF = TParaBase.regHKCUParameter.CreateSubKey(cBMF);

            // CreateSubKey opens the key if it exists and creates it otherwise, so this never
            // returns an absent key for a writable hive.
            regHKCUQuestShared = TParaBase.regHKCUQuest.CreateSubKey(SQLOPTIMIZERSHARED);

            // The machine-wide keys are optional; when TParaBase.regHKLMQuest is null all eight
            // edition fields stay null and nothing else in the constructor depends on them.
            if (TParaBase.regHKLMQuest != null)
            {
                // The version string is fetched once and reused for all four editions, so every
                // edition is looked up under the same version subkey name.
                string lVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZER);
                if (regHKLMQuestSQLOptimizerRoot != null)
                    regHKLMQuestSQLOptimizer = regHKLMQuestSQLOptimizerRoot.OpenSubKey(lVersion);

                regHKLMQuestSQLOptimizerTrialRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTRIAL);
                if (regHKLMQuestSQLOptimizerTrialRoot != null)
                    regHKLMQuestSQLOptimizerTrial = regHKLMQuestSQLOptimizerTrialRoot.OpenSubKey(lVersion);

                regHKLMQuestSQLOptimizerBetaRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERBETA);
                if (regHKLMQuestSQLOptimizerBetaRoot != null)
                    regHKLMQuestSQLOptimizerBeta = regHKLMQuestSQLOptimizerBetaRoot.OpenSubKey(lVersion);

                regHKLMQuestSQLOptimizerToadRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTOAD);
                if (regHKLMQuestSQLOptimizerToadRoot != null)
                    regHKLMQuestSQLOptimizerToad = regHKLMQuestSQLOptimizerToadRoot.OpenSubKey(lVersion);
            }

            // Current directories start as null so their getters lazy-load. Scan, SQLab,
            // plan-guide, UIA and find-SQL _New values start as empty strings, and their getters
            // return that empty string until a caller assigns one.
            FScanDataDirectory = null;
            FSQLabDataDirectory = null;
            FPlanGuidesDataDirectory = null;
            FUIADataDirectory = null;
            FFindSQLDataDirectory = null;

            FSQLabDataDirectory_New = string.Empty;
            FScanDataDirectory_New  = string.Empty;
            FPlanGuidesDataDirectory_New = string.Empty;
            FUIADataDirectory_New = string.Empty;
            FFindSQLDataDirectory_New = string.Empty;

            FMsgBoxPref = new Hashtable();
            FMsgBoxDefaultPref = new Hashtable();

            FLastSearchBarEngine = null;

            FShowHomeTab = null;

            FSelectedOptimizationModule = null;

            // The font name and size are read before any Font is built. A stored size of zero or
            // less makes the System.Drawing.Font constructor throw ArgumentException, which aborts
            // construction.
            this.FSQLTextFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.SQLTextFontName);
            this.FApplicationLogfileLocation = TConnectionManager.GetStrParameterValue(SSParameterKey.LogFilePath);
            // Sizes are stored as text and parsed with TBaseCommon's conversion helper;
            // SQLTextFontSize and DataGridFontSize write them back with the matching
            // DoubleToStrWithConversion.
            this.FSQLTextFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.SQLTextFontSize));
            BaseCustomFontUtil.SetFont(CustomFontUserType.EditControl, new System.Drawing.Font(FSQLTextFontName, (float)FSQLTextFontSize));

            this.FDataGridFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.DataGridFontName);
            this.FDataGridFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.DataGridFontSize));
            // The grid font is used for both the DataGrid and the ChartFont slots, so charts
            // always start with the same face and size as grids.
            BaseCustomFontUtil.SetFont(CustomFontUserType.DataGrid, new System.Drawing.Font(FDataGridFontName, (float)FDataGridFontSize));
            BaseCustomFontUtil.SetFont(CustomFontUserType.ChartFont, new System.Drawing.Font(FDataGridFontName, (float)FDataGridFontSize));

            // The appearance settings take pixel sizes, so the point size is converted through
            // each appearance object's own FontSizeConvertToPixel before assignment.
            Torritix.Tuning.Common.Business.Appearance.GlobalSettings.Appearance.FontFamily = FDataGridFontName;
            Torritix.Tuning.Common.Business.Appearance.GlobalSettings.Appearance.FontSize = Torritix.Tuning.Common.Business.Appearance.GlobalSettings.Appearance.FontSizeConvertToPixel(FDataGridFontSize);

            Torritix.Tuning.Common.Business.Appearance.GlobalSettings.SyntaxEditorAppearance.FontFamily = FSQLTextFontName;
            Torritix.Tuning.Common.Business.Appearance.GlobalSettings.SyntaxEditorAppearance.FontSize = Torritix.Tuning.Common.Business.Appearance.GlobalSettings.SyntaxEditorAppearance.FontSizeConvertToPixel(FSQLTextFontSize);

            try
            {
                XmlDocument theXmlDoc = new System.Xml.XmlDocument();
                // The list of known message boxes comes from the embedded rcCommon.messagedialog
                // resource, not from the registry, so only boxes listed there get entries in the
                // two tables.
                theXmlDoc.LoadXml(rcCommon.messagedialog);
                using (StringReader theStringReader = new StringReader(theXmlDoc.DocumentElement.OuterXml))
                {
                    using (XmlReader theXmlReader = XmlReader.Create(theStringReader))
                    {
                        string name = null;
                        string lShow = null;
                        string lPromptNext = null;
                        string lStatus = null;

                        // Each pass advances to the next MessageBox element and copies its whole
                        // subtree into a separate reader, so the inner parse cannot move the outer
                        // reader past the following sibling.
                        while (!theXmlReader.EOF && TBaseXMLOperator.gotoNode(theXmlReader, MESSAGEBOX))
                        {
                            name = TBaseXMLOperator.readNodeTreeString(theXmlReader);
                            using (StringReader theNodeReader = new StringReader(name))
                            {
                                using (XmlReader theNodeXml = XmlReader.Create(theNodeReader))
                                {
                                    // Walks every node of one MessageBox subtree. The Name child
                                    // gives the table key, and the DefaultShow child gives the
                                    // fallback value. lShow and lPromptNext are not reset between
                                    // boxes, so every box must carry both children.
                                    do
                                    {
                                        theNodeXml.MoveToContent();
                                        if (theNodeXml.NodeType == XmlNodeType.Element)
                                            if (theNodeXml.Name == "Name")
                                                lShow = TBaseXMLOperator.readNodeValue(theNodeXml);
                                            else
                                                if (theNodeXml.Name == "DefaultShow")
                                                    lPromptNext = TBaseXMLOperator.readNodeValue(theNodeXml);
                                    }
                                    while (theNodeXml.Read());
                                }
                            }
                            // Reads the user's stored choice under the box name, falling back to
                            // the XML default. For example, a box with DefaultShow "T" and no
                            // stored value yields "T" in both tables.
                            lStatus = TParaBase.GetKeyStringValue(regHKCUCommonMsgBox, lShow, lPromptNext);
                            // Hashtable.Add throws ArgumentException on a repeated key and
                            // ArgumentNullException on a null key, so box names must be present
                            // and distinct across the XML list.
                            FMsgBoxPref.Add(lShow, lStatus);
                            FMsgBoxDefaultPref.Add(lShow, lPromptNext);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            //System Keys
            FLaunchEdition = TConnectionManager.GetStrParameterValue(SSParameterKey.LaunchEdition);

            // Clearing the BMF fields makes each BMF getter rebuild its wrapper from
            // TConnectionManager on first use; SaveBMFOptionsToReg needs them rebuilt before it
            // runs.
            this.FBMFMinUserLoad = null;
            this.FBMFMaxUserLoad = null;
            this.FBMFStepUserLoad = null;
            this.FBMFLatencyModel = null;
            this.FBMFThinkTime = null;
            this.FBMFExeByIteration = null;
            this.FBMFExeDuration = null;
            this.FBMFExeTime = null;

            // Loaded eagerly here, so the OptimizeWithDefault getter's lazy branch only runs if
            // the field is later set to null.
            this.FOptimizeWithDefault = TConnectionManager.GetStrParameterValue(SSParameterKey.OptimizeWithDefault);

            // TParaSCC.Instance is a static field that is normally set when the type initialises;
            // it is replaced through RefreshInstanceIfMigration only when it reads as null.
            if (TParaSCC.Instance == null)
            {
                TParaSCC.RefreshInstanceIfMigration();
            }
            // Touching TParaExePla.Instance initialises that singleton, and the call copies its
            // thresholds and colour string into TExplainPlan's static settings before any plan is
            // drawn.
            TParaExePla.Instance.LoadPlanValuesForExplainPlan();
        }

        /// <summary>
        /// Event-handler shaped entry point for the SQL editor; it goes through the property
        /// setter, so the same change check, persistence and OnOptimizeDefaultChanged notification
        /// apply.
        /// </summary>
        public void SQLTextEditorCtrl_OnSetOptimizeDefault(string s)
        {
            this.OptimizeWithDefault = s;
        }

        /// <summary>
        /// Backing store for the double-checked singleton; lockHelper serialises the first
        /// construction across threads.
        /// </summary>
        private static TParaComm _instance = null;
        private static readonly Object lockHelper = new Object();

        /// <summary>
        /// Every read calls CreateInstance, so the first access from any thread builds the object,
        /// and later reads only pay the null check.
        /// </summary>
        public static TParaComm Instance
        {
            get
            {
                CreateInstance();
                return _instance;
            }
        }

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once built, and the inner test
        /// stops a second thread that waited on the lock from constructing again. The
        /// application-path handler is attached inside the inner test, so it is added once per
        /// construction.
        /// </summary>
        public static void CreateInstance()
        {
            if (_instance == null)
            {
                lock (lockHelper)
                {
                    if (_instance == null)
                    {
                        TBaseCommon.OnGetApplicationPath += TCommon_OnGetApplicationDatePath;
                        _instance = new TParaComm();
                    }
                }
            }
        }

        /// <summary>
        /// Handler for TBaseCommon.OnGetApplicationPath; it answers with the lazily loaded
        /// ApplicationDataDirectory, creating the singleton first if needed.
        /// </summary>
        public static string TCommon_OnGetApplicationDatePath()
        {
            return Instance.ApplicationDataDirectory;
        }

        /// <summary>
        /// Reloads the launch edition, BMF wrappers and fonts into the existing instance and
        /// reapplies the fonts to BaseCustomFontUtil. It reads _instance directly, so the singleton
        /// must already exist. Unlike the lazy getters, it rebuilds the BMF wrappers at once.
        /// </summary>
        public static void UpdateRegistryValues()
        {
            // Here the launch edition comes from the shared per-user key with "-1" as fallback,
            // whereas the constructor takes it from TConnectionManager; the value after a refresh
            // therefore reflects that registry value.
            _instance.FLaunchEdition = TParaBase.GetKeyStringValue(_instance.regHKCUQuestShared, cLaunchEdition, "-1");

            // Same constructor arguments as the lazy BMF getters, so a refreshed wrapper matches
            // one the getter would have built from the same stored value.
            _instance.FBMFMinUserLoad = new TParaBase.SpeProp(cMinUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFMinUserLoad), 1, 100000000, 1);
            _instance.FBMFMaxUserLoad = new TParaBase.SpeProp(cMaxUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFMaxUserLoad), 1, 100000000, 1);
            _instance.FBMFStepUserLoad = new TParaBase.SpeProp(cStepUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFStepUserLoad), 1, 100000000, 1);
            _instance.FBMFLatencyModel = new TParaBase.ComboBoxProp(cDistributionmodelforLatencyThinkTime, TConnectionManager.GetStrParameterValue(SSParameterKey.BMFLatencyModel));
            _instance.FBMFThinkTime = new TParaBase.SpeProp(cDurationforLatencyThinkTime, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFThinkTime), 1, decimal.MaxValue, 1);
            _instance.FBMFExeByIteration = new TParaBase.RadProp(cExecuteByIteration, TConnectionManager.GetStrParameterValue(SSParameterKey.BMFExeByIteration));
            _instance.FBMFExeDuration = new TParaBase.SpeProp(cDurationforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFExeDuration), 1, decimal.MaxValue, 1);
            _instance.FBMFExeTime = new TParaBase.SpeProp(cNumberofTimesforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFExeTime), 1, 100, 1);

            // Reloads and reapplies the editor and grid fonts. The GlobalSettings appearance
            // objects set in the constructor are not touched here.
            _instance.FSQLTextFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.SQLTextFontName);
            _instance.FSQLTextFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.SQLTextFontSize));
            BaseCustomFontUtil.SetFont(CustomFontUserType.EditControl, new System.Drawing.Font(_instance.FSQLTextFontName, (float)_instance.FSQLTextFontSize));

            _instance.FDataGridFontName = TConnectionManager.GetStrParameterValue(SSParameterKey.DataGridFontName);
            _instance.FDataGridFontSize = TBaseCommon.TryParseDoubleWithConversion(TConnectionManager.GetStrParameterValue(SSParameterKey.DataGridFontSize));
            BaseCustomFontUtil.SetFont(CustomFontUserType.DataGrid, new System.Drawing.Font(_instance.FDataGridFontName, (float)_instance.FDataGridFontSize));
            BaseCustomFontUtil.SetFont(CustomFontUserType.ChartFont, new System.Drawing.Font(_instance.FDataGridFontName, (float)_instance.FDataGridFontSize));
        }

        /// <summary>
        /// Migration refresh. ReinitParam must run first because every following step rereads
        /// values through TConnectionManager. The nested singletons are then replaced with fresh
        /// instances, so any caller still holding an old instance reference keeps the old values.
        /// </summary>
        public static void RefreshInstanceIfMigration()
        {
            TConnectionManager.ReinitParam();
            UpdateRegistryValues();
            TParaAnsSQL.RefreshInstanceIfMigration(); ;
            TParaDBSetting.RefreshInstanceIfMigration();
            TParaExePla.RefreshInstanceIfMigration();
            TParaSCC.RefreshInstanceIfMigration();
        }


        /// <summary>
        /// Cached default-optimization choice; null forces a reload from TConnectionManager on the
        /// next get.
        /// </summary>
        private string FOptimizeWithDefault;
        public string OptimizeWithDefault
        {
            get
            {
                if (this.FOptimizeWithDefault == null)
                    this.FOptimizeWithDefault = TConnectionManager.GetStrParameterValue(SSParameterKey.OptimizeWithDefault);
                return FOptimizeWithDefault;
            }
            set
            {
                // Only a real change is stored and announced. Setting the same string twice writes
                // once and raises OnOptimizeDefaultChanged once, after the new value has been
                // persisted.
                if (FOptimizeWithDefault != value)
                {
                    FOptimizeWithDefault = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.OptimizeWithDefault, FOptimizeWithDefault);
                    if (OnOptimizeDefaultChanged != null)
                        OnOptimizeDefaultChanged(this.FOptimizeWithDefault);
                }
            }
        }

        /// <summary>
        /// The getter lazy-loads from TConnectionManager. The setter only updates the cache; the
        /// value reaches storage through SaveLastSearchBarEngineValuesToReg.
        /// </summary>
        public string LastSearchBarEngine
        {
            get
            {
                if (this.FLastSearchBarEngine == null)
                    this.FLastSearchBarEngine = TConnectionManager.GetStrParameterValue(SSParameterKey.LastSearchBarEngine);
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

        /// <summary>
        /// Nullable cache with false as fallback when the stored value cannot be had. The setter
        /// compares against the nullable field, so the first assignment after construction always
        /// saves, even when it matches the stored value.
        /// </summary>
        public bool ShowHomeTab
        {
            get
            {
                if (FShowHomeTab == null)
                    FShowHomeTab = TConnectionManager.GetBolParameterValue(SSParameterKey.ShowHomeTab);
                return FShowHomeTab ?? false; ;
            }
            set
            {
                if (FShowHomeTab != value)
                {
                    FShowHomeTab = value;
                    SaveShowHomeTabToReg();
                }
            }
        }

        /// <summary>
        /// Lazily read cache with no write-through; SaveDataDirectoryValuesToReg stores it when the
        /// application data directory is not being replaced.
        /// </summary>
        public string LogFilePath
        {
            get
            {
                if (this.FLogFilePath == null)
                    this.FLogFilePath = TConnectionManager.GetStrParameterValue(SSParameterKey.LogFilePath);
                return FLogFilePath;
            }
            set
            {
                if (this.FLogFilePath != value)
                {
                    this.FLogFilePath = value;
                }
            }
        }

        /// <summary>
        /// Same lazy pattern as the other directory properties: the first get reads the stored
        /// value, and sets change only the cache until SaveDataDirectoryValuesToReg runs.
        /// </summary>
        public string ScanDataDirectory
        {
            get
            {
                if (FScanDataDirectory == null)
                    FScanDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.ScanDataDirectory);
                return FScanDataDirectory;
            }
            set
            {
                if (FScanDataDirectory != value)
                {
                    FScanDataDirectory = value;
                }
            }
        }

        public string SQLabDataDirectory
        {
            get
            {
                if (FSQLabDataDirectory == null)
                    FSQLabDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.SQLabDataDirectory);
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
        /// Pending scanner directory. It starts as empty text and is never loaded from storage, so
        /// it stays empty until a caller assigns it.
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

        /// <summary>
        /// Also answers TBaseCommon.OnGetApplicationPath through TCommon_OnGetApplicationDatePath,
        /// so changing it in memory changes what that event returns.
        /// </summary>
        public string ApplicationDataDirectory                                                                                                                                              
        {
            get
            {
                if (FApplicationDataDirectory == null)
                    FApplicationDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.ApplicationDataDirectory);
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

        /// <summary>
        /// Unlike most _New fields, this one and ApplicationDataDirectory_New are not set in the
        /// constructor, so they start null and load their stored pending value on first read.
        /// </summary>
        public string LogFilePath_New
        {
            get
            {
                if (FLogFilePath_New == null)
                    FLogFilePath_New = TConnectionManager.GetStrParameterValue(SSParameterKey.LogFilePath_New);
                return FLogFilePath_New;
            }
            set
            {
                if (this.FLogFilePath_New != value)
                {
                    this.FLogFilePath_New = value;
                }
            }
        }

        /// <summary>
        /// Pending application data directory; SaveDataDirectoryValuesToReg compares it with
        /// ApplicationDataDirectory to decide which key to write.
        /// </summary>
        public string ApplicationDataDirectory_New
        {
            get
            {
                if (FApplicationDataDirectory_New == null)
                    FApplicationDataDirectory_New = TConnectionManager.GetStrParameterValue(SSParameterKey.ApplicationDataDirectory_New);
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

        /// <summary>
        /// Lazily read plan-guide directory, with the same save rules as the scanner directory.
        /// </summary>
        public string PlanGuidesDataDirectory
        {
            get
            {
                if (FPlanGuidesDataDirectory == null)
                    FPlanGuidesDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.PlanGuidesDataDirectory);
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

        public string UIADataDirectory
        {
            get
            {
                if (FUIADataDirectory == null)
                    FUIADataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.UIADataDirectory);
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
                    FFindSQLDataDirectory = TConnectionManager.GetStrParameterValue(SSParameterKey.FindSQLDataDirectory);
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
        /// Write-only property; each change goes straight to the LogFilePath parameter, the same
        /// key that TParaDebug writes on construction.
        /// </summary>
        public string ApplicationLogfileLocation
        {
            set
            {
                if (FApplicationLogfileLocation != value)
                {
                    FApplicationLogfileLocation = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.LogFilePath, FApplicationLogfileLocation);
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
        /// The table is exposed by reference, so callers edit entries in place and then call one of
        /// the Save methods. Assigning a new table replaces what SaveOptionsValuesToReg iterates.
        /// </summary>
        public Hashtable MsgBoxPref
        {
            get
            {
                return FMsgBoxPref;
            }
            set
            {
                FMsgBoxPref = value;
            }
        }

        /// <summary>
        /// Read-only view of the XML defaults, keyed the same way as MsgBoxPref, so a caller can
        /// reset a box by copying its entry across.
        /// </summary>
        public Hashtable MsgBoxDefaultPref
        {
            get
            {
                return FMsgBoxDefaultPref;
            }
        }

        /// <summary>
        /// Exposes the message-box key so callers can read or write single entries without going
        /// through the tables.
        /// </summary>
        public RegistryKey RegHKCUCommonMsgBox
        {
            get
            {
                return regHKCUCommonMsgBox;
            }
        }

        /// <summary>
        /// Colour settings are not cached: each get and set goes to TConnectionManager, so a value
        /// set here is visible at once to any other reader of the same key. Integer colours are
        /// stored as their decimal text.
        /// </summary>
        public int ChartSeriesColorProjectionBetter
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorProjectionBetter);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorProjectionBetter, value.ToString());
            }
        }

        public int ChartSeriesColorProjectionOriginal
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorProjectionOriginal);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorProjectionOriginal, value.ToString());
            }
        }

        public int ChartSeriesColorProjectionSame
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorProjectionSame);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorProjectionSame, value.ToString());
            }
        }

        public int ChartSeriesColorProjectionWorse
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorProjectionWorse);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorProjectionWorse, value.ToString());
            }
        }

        public int ChartSeriesColorSQLSummaryScope
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorSQLSummaryScope);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorSQLSummaryScope, value.ToString());
            }
        }

        public int ChartSeriesColorSQLSummaryTotal
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorSQLSummaryTotal);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorSQLSummaryTotal, value.ToString());
            }
        }

        public int ChartSeriesColorStatisticsScope
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorStatisticsScope);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorStatisticsScope, value.ToString());
            }
        }

        public int ChartSeriesColorStatisticsTotal
        {
            get
            {
                return TConnectionManager.GetIntParameterValue(SSParameterKey.ChartSeriesColorStatisticsTotal);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesColorStatisticsTotal, value.ToString());
            }
        }

        /// <summary>
        /// Custom colours are stored as strings. Calling ToString on a null value throws
        /// NullReferenceException, so a null can never be assigned to these properties.
        /// </summary>
        public string ChartSeriesCustomColorProjectionBetter
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionBetter);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionBetter, value.ToString());
            }
        }

        public string ChartSeriesCustomColorProjectionOriginal
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionOriginal);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionOriginal, value.ToString());
            }
        }

        public string ChartSeriesCustomColorProjectionSame
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionSame);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionSame, value.ToString());
            }
        }

        public string ChartSeriesCustomColorProjectionWorse
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionWorse);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorProjectionWorse, value.ToString());
            }
        }

        public string ChartSeriesCustomColorSQLSummaryScope
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorSQLSummaryScope);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorSQLSummaryScope, value.ToString());
            }
        }

        public string ChartSeriesCustomColorSQLSummaryTotal
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorSQLSummaryTotal);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorSQLSummaryTotal, value.ToString());
            }
        }

        public string ChartSeriesCustomColorStatisticsScope
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorStatisticsScope);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorStatisticsScope, value.ToString());
            }
        }

        public string ChartSeriesCustomColorStatisticsTotal
        {
            get
            {
                return TConnectionManager.GetStrParameterValue(SSParameterKey.ChartSeriesCustomColorStatisticsTotal);
            }
            set
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ChartSeriesCustomColorStatisticsTotal, value.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Shared per-user key that also holds the launch edition written by
        /// SaveLaunchEditionOptionToReg.
        /// </summary>
        public RegistryKey RegHKCUQuestShared
        {
            get
            {
                return regHKCUQuestShared;
            }
        }

        #region Business Glue
        #region BMF Parameter
        /// <summary>
        /// BMF wrappers are built on first get from the stored integer, with the limits passed to
        /// SpeProp. Setters replace the wrapper but do not persist it; SaveBMFOptionsToReg writes
        /// all eight together.
        /// </summary>
        private TParaBase.SpeProp FBMFMinUserLoad;
        public TParaBase.SpeProp BMFMinUserLoad
        {
            get
            {
                if (FBMFMinUserLoad == null)
                    FBMFMinUserLoad = new TParaBase.SpeProp(cMinUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFMinUserLoad), 1, 100000000, 1);
                return FBMFMinUserLoad;
            }
            set
            {
                if (FBMFMinUserLoad != value)
                    FBMFMinUserLoad = value;
            }
        }

        private TParaBase.SpeProp FBMFMaxUserLoad;
        public TParaBase.SpeProp BMFMaxUserLoad
        {
            get
            {
                if (FBMFMaxUserLoad == null)
                    FBMFMaxUserLoad = new TParaBase.SpeProp(cMaxUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFMaxUserLoad), 1, 100000000, 1);
                return FBMFMaxUserLoad;
            }
            set
            {
                if (FBMFMaxUserLoad != value)
                    FBMFMaxUserLoad = value;
            }
        }

        private TParaBase.SpeProp FBMFStepUserLoad;
        public TParaBase.SpeProp BMFStepUserLoad
        {
            get
            {
                if (FBMFStepUserLoad == null)
                    FBMFStepUserLoad = new TParaBase.SpeProp(cStepUserLoad, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFStepUserLoad), 1, 100000000, 1);
                return FBMFStepUserLoad;
            }
            set
            {
                if (FBMFStepUserLoad != value)
                    FBMFStepUserLoad = value;
            }
        }

        /// <summary>
        /// Combo-box wrapper around the stored latency model text; its Value is written back
        /// verbatim by SaveBMFOptionsToReg.
        /// </summary>
        private TParaBase.ComboBoxProp FBMFLatencyModel;
        public TParaBase.ComboBoxProp BMFLatencyModel
        {
            get
            {
                if (FBMFLatencyModel == null)
                    FBMFLatencyModel = new TParaBase.ComboBoxProp(cDistributionmodelforLatencyThinkTime, TConnectionManager.GetStrParameterValue(SSParameterKey.BMFLatencyModel));
                return FBMFLatencyModel;
            }
            set
            {
                if (FBMFLatencyModel != value)
                    FBMFLatencyModel = value;
            }
        }
        /// <summary>
        /// The think-time and duration wrappers pass decimal.MaxValue as their upper argument,
        /// unlike the user-load wrappers.
        /// </summary>
        private TParaBase.SpeProp FBMFThinkTime;
        public TParaBase.SpeProp BMFThinkTime
        {
            get
            {
                if (FBMFThinkTime == null)
                    FBMFThinkTime = new TParaBase.SpeProp(cDurationforLatencyThinkTime, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFThinkTime), 1, decimal.MaxValue, 1);
                return FBMFThinkTime;
            }
            set
            {
                if (FBMFThinkTime != value)
                    FBMFThinkTime = value;
            }
        }

        /// <summary>
        /// Radio-choice wrapper; its Value text is saved as-is, with no T/F mapping.
        /// </summary>
        private TParaBase.RadProp FBMFExeByIteration;
        public TParaBase.RadProp BMFExeByIteration
        {
            get
            {
                if (FBMFExeByIteration == null)
                    FBMFExeByIteration = new TParaBase.RadProp(cExecuteByIteration, TConnectionManager.GetStrParameterValue(SSParameterKey.BMFExeByIteration));
                return FBMFExeByIteration;
            }
            set
            {
                if (FBMFExeByIteration != value)
                    FBMFExeByIteration = value;
            }
        }

        private TParaBase.SpeProp FBMFExeDuration;
        public TParaBase.SpeProp BMFExeDuration
        {
            get
            {
                if (FBMFExeDuration == null)
                    FBMFExeDuration = new TParaBase.SpeProp(cDurationforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFExeDuration), 1, decimal.MaxValue, 1);
                return FBMFExeDuration;
            }
            set
            {
                if (FBMFExeDuration != value)
                    FBMFExeDuration = value;
            }
        }

        /// <summary>
        /// Execution-count wrapper; its upper argument is 100, the smallest limit among the BMF
        /// settings.
        /// </summary>
        private TParaBase.SpeProp FBMFExeTime;
        public TParaBase.SpeProp BMFExeTime
        {
            get
            {
                if (FBMFExeTime == null)
                    FBMFExeTime = new TParaBase.SpeProp(cNumberofTimesforExecuteeachSQL, TConnectionManager.GetIntParameterValue(SSParameterKey.BMFExeTime), 1, 100, 1);
                return FBMFExeTime;
            }
            set
            {
                if (FBMFExeTime != value)
                    FBMFExeTime = value;
            }
        }
        #endregion

        //System Keys
        public string LaunchEdition
        {
            // Returns whatever the constructor or UpdateRegistryValues last loaded;
            // SaveLaunchEditionOptionToReg persists changes made through the setter.
            get
            {
                return FLaunchEdition;
            }
            set
            {
                if (FLaunchEdition != value)
                {
                    FLaunchEdition = value;
                }
            }
        }

        /// <summary>
        /// Starts false and changes only through its setter; SaveShowWelcomeWindowValuesToReg
        /// stores it as "T" or "F".
        /// </summary>
        private bool FShowWelcomeWindow;
        public bool ShowWelcomeWindow
        {
            get
            {
                return FShowWelcomeWindow;
            }
            set
            {
                if (FShowWelcomeWindow != value)
                {
                    FShowWelcomeWindow = value;
                }
            }
        }

        /// <summary>
        /// Plain in-memory value used by the UI; SaveSelectedOptimizationModuleValuesToReg saves
        /// the other module property, not this one.
        /// </summary>
        public LabMode SelectedOptimizationModuleForUIUsedNotSaveReg
        {
            get
            {
                return FSelectedOptimizationModuleForUIUsedNotSaveReg;
            }
            set
            {
                FSelectedOptimizationModuleForUIUsedNotSaveReg = value;
            }
        }

        /// <summary>
        /// The first get converts the stored text with LabModeConvertor and caches the result, so
        /// later gets return the cached LabMode without rereading.
        /// </summary>
        public LabMode SelectedOptimizationModule
        {
            get
            {
                if (FSelectedOptimizationModule == null)
                    FSelectedOptimizationModule = LabModeConvertor.StringToLabMode(TConnectionManager.GetStrParameterValue(SSParameterKey.SelectedOptimizationModule));
                return FSelectedOptimizationModule.Value;
            }
            set
            {
                if (FSelectedOptimizationModule != null && FSelectedOptimizationModule != value)
                {
                    FSelectedOptimizationModule = value;
                    SaveSelectedOptimizationModuleValuesToReg();
                }
            }
        }

        /// <summary>
        /// Plain int stored directly in the General key by SaveLastShowWelcomeWindowTaskValuesToReg
        /// rather than through TConnectionManager.
        /// </summary>
        private int FLastShowWelcomeWindowTask;
        public int LastShowWelcomeWindowTask
        {
            get
            {
                return FLastShowWelcomeWindowTask;
            }
            set
            {
                if (FLastShowWelcomeWindowTask != value)
                {
                    FLastShowWelcomeWindowTask = value;
                }
            }
        }

        /// <summary>
        /// The flag, schema and name are in-memory only; SaveUserPlanTableToReg writes all three
        /// under the General key.
        /// </summary>
        private bool FUserPlanTable;
        public bool UserPlanTable
        {
            get
            {
                return FUserPlanTable;
            }
            set
            {
                FUserPlanTable = value;
            }
        }

        private string FUserPlanTableSchema;
        public string UserPlanTableSchema
        {
            get
            {
                return FUserPlanTableSchema;
            }
            set
            {
                FUserPlanTableSchema = value;
            }
        }

        private string FUserPlanTableName;
        public string UserPlanTableName
        {
            get
            {
                return FUserPlanTableName;
            }
            set
            {
                FUserPlanTableName = value;
            }
        }

        /// <summary>
        /// Write-through: a changed name is stored at once. The live font in BaseCustomFontUtil is
        /// not rebuilt here; that happens in the constructor and UpdateRegistryValues.
        /// </summary>
        private string FSQLTextFontName;
        public string SQLTextFontName
        {
            set
            {
                if (FSQLTextFontName != value)
                {
                    FSQLTextFontName = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SQLTextFontName, FSQLTextFontName);
                }
            }
            get { return FSQLTextFontName; }
        }
        /// <summary>
        /// Stored as text through DoubleToStrWithConversion so that TryParseDoubleWithConversion
        /// can read it back; the comparison is exact, so any change in the double triggers a write.
        /// </summary>
        private double FSQLTextFontSize;
        public double SQLTextFontSize
        {
            set
            {
                if (FSQLTextFontSize != value)
                {
                    FSQLTextFontSize = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.SQLTextFontSize, TBaseCommon.DoubleToStrWithConversion(FSQLTextFontSize));
                }
            }
            get { return FSQLTextFontSize; }
        }

        /// <summary>
        /// Like the SQL text font, a changed grid font is persisted at once but is only applied to
        /// the UI helpers on construction or refresh.
        /// </summary>
        private string FDataGridFontName;
        public string DataGridFontName
        {
            set
            {
                if (FDataGridFontName != value)
                {
                    FDataGridFontName = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.DataGridFontName, FDataGridFontName);
                }
            }
            get { return FDataGridFontName; }
        }
        private double FDataGridFontSize;
        public double DataGridFontSize
        {
            set
            {
                if (FDataGridFontSize != value)
                {
                    FDataGridFontSize = value;
                    TConnectionManager.SetParameterValue(SSParameterKey.DataGridFontSize, TBaseCommon.DoubleToStrWithConversion(FDataGridFontSize));
                }
            }
            get { return FDataGridFontSize; }
        }
        /// <summary>
        /// In-memory only; nothing in this class reads it from or writes it to storage.
        /// </summary>
        private string FLanguageName;
        public string LanguageName
        {
            set
            {
                if (FLanguageName != value)
                {
                    FLanguageName = value;
                }
            }
            get { return FLanguageName; }
        }

        /// <summary>
        /// Each get reopens the edition root and its version subkey and overwrites both cached
        /// fields, so the result reflects the registry at call time. TParaBase.regHKLMQuest must be
        /// non-null here; it returns null when the edition key is absent.
        /// </summary>
        public RegistryKey RegHKLMQuestSQLOptimizerRoot
        {
            get
            {
                string lVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZER);
                if (regHKLMQuestSQLOptimizerRoot != null)
                    regHKLMQuestSQLOptimizer = regHKLMQuestSQLOptimizerRoot.OpenSubKey(lVersion);
                return regHKLMQuestSQLOptimizerRoot;
            }
        }

        public RegistryKey RegHKLMQuestSQLOptimizerTrialRoot
        {
            get
            {
                string lVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerTrialRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTRIAL);
                if (regHKLMQuestSQLOptimizerTrialRoot != null)
                    regHKLMQuestSQLOptimizerTrial = regHKLMQuestSQLOptimizerTrialRoot.OpenSubKey(lVersion);
                return regHKLMQuestSQLOptimizerTrialRoot;
            }
        }

        public RegistryKey RegHKLMQuestSQLOptimizerBetaRoot
        {
            get
            {
                string lVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerBetaRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERBETA);
                if (regHKLMQuestSQLOptimizerBetaRoot != null)
                    regHKLMQuestSQLOptimizerBeta = regHKLMQuestSQLOptimizerBetaRoot.OpenSubKey(lVersion);
                return regHKLMQuestSQLOptimizerBetaRoot;
            }
        }

        public RegistryKey RegHKLMQuestSQLOptimizerToadRoot
        {
            get
            {
                string lVersion = TBaseCommon.GetTinyProductVersion();
                regHKLMQuestSQLOptimizerToadRoot = TParaBase.regHKLMQuest.OpenSubKey(SQLOPTIMIZERTOAD);
                if (regHKLMQuestSQLOptimizerToadRoot != null)
                    regHKLMQuestSQLOptimizerToad = regHKLMQuestSQLOptimizerToadRoot.OpenSubKey(lVersion);
                return regHKLMQuestSQLOptimizerToadRoot;
            }
        }

        /// <summary>
        /// Persists the cached search-bar engine, which the LastSearchBarEngine setter does not do
        /// on its own.
        /// </summary>
        public void SaveLastSearchBarEngineValuesToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveLastSearchBarEngineValuesToReg");

            TConnectionManager.SetParameterValue(SSParameterKey.LastSearchBarEngine, this.FLastSearchBarEngine);
        }

        /// <summary>
        /// Writes every message-box entry in turn; the loop only reads the table, so enumerating
        /// its Keys while saving is allowed.
        /// </summary>
        public void SaveOptionsValuesToReg()
        {
            foreach (string k in FMsgBoxPref.Keys)
                SaveShowMessageBoxPrefValueToReg(k);
        }

        /// <summary>
        /// The name must be a key in MsgBoxPref: a missing key yields null, and ToString then
        /// throws. When the write reports failure, the key, name and value are logged instead.
        /// </summary>
        public void SaveShowMessageBoxPrefValueToReg(string msgBoxName)
        {
            if (TParaBase.SetKeyValue(regHKCUCommonMsgBox, msgBoxName, FMsgBoxPref[msgBoxName].ToString()) == false)
                TParaBase.LogKeyInfo(regHKCUCommonMsgBox, msgBoxName, FMsgBoxPref[msgBoxName].ToString());
        }

        /// <summary>
        /// Each flag says whether the user chose a new location for that area. A new value goes to
        /// the matching _New key only when its flag is set and it differs from the current one;
        /// otherwise the current value is written back under the normal key.
        /// </summary>
        public void SaveDataDirectoryValuesToReg(bool abolIsApplicationDataDirectoryChanged,
            bool aBoolSQLab, bool aBoolScanner, bool aBoolPlanGuides, bool aBoolUIA, bool aBoolFindSQL) 
        {
            // Example: flag true, pending "D:\\data", current "C:\\data" means the pending
            // directory and pending log path are stored. If the flag is false or both are equal,
            // the current application directory and LogFilePath are stored instead, both loaded
            // through their getters.
            if (abolIsApplicationDataDirectoryChanged && FApplicationDataDirectory_New != ApplicationDataDirectory)
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ApplicationDataDirectory_New, FApplicationDataDirectory_New);
                TConnectionManager.SetParameterValue(SSParameterKey.LogFilePath_New, FLogFilePath_New);
            }
            else
            {
                TConnectionManager.SetParameterValue(SSParameterKey.ApplicationDataDirectory, ApplicationDataDirectory);
                TConnectionManager.SetParameterValue(SSParameterKey.LogFilePath, LogFilePath);
            }

            // The remaining areas compare the raw fields without lazy loading. With aBoolScanner
            // true, a pending "E:\\scan" and a current "C:\\scan", only ScanDataDirectory_New is
            // written.
            if (aBoolScanner && FScanDataDirectory_New != FScanDataDirectory)
                TConnectionManager.SetParameterValue(SSParameterKey.ScanDataDirectory_New, FScanDataDirectory_New);
            else
                TConnectionManager.SetParameterValue(SSParameterKey.ScanDataDirectory, FScanDataDirectory);

            if (aBoolSQLab && FSQLabDataDirectory_New != FSQLabDataDirectory)
                TConnectionManager.SetParameterValue(SSParameterKey.SQLabDataDirectory_New, FSQLabDataDirectory_New);
            else
                TConnectionManager.SetParameterValue(SSParameterKey.SQLabDataDirectory, FSQLabDataDirectory);

            if (aBoolPlanGuides && FPlanGuidesDataDirectory_New != FPlanGuidesDataDirectory)
                TConnectionManager.SetParameterValue(SSParameterKey.PlanGuidesDataDirectory_New, FPlanGuidesDataDirectory_New);
            else
                TConnectionManager.SetParameterValue(SSParameterKey.PlanGuidesDataDirectory, FPlanGuidesDataDirectory);

            if (aBoolUIA && FUIADataDirectory_New != FUIADataDirectory)
                TConnectionManager.SetParameterValue(SSParameterKey.UIADataDirectory_New, FUIADataDirectory_New);
            else
                TConnectionManager.SetParameterValue(SSParameterKey.UIADataDirectory, FUIADataDirectory);

            if (aBoolFindSQL && FFindSQLDataDirectory_New != FFindSQLDataDirectory)
                TConnectionManager.SetParameterValue(SSParameterKey.FindSQLDataDirectory_New, FFindSQLDataDirectory_New);
            else
                TConnectionManager.SetParameterValue(SSParameterKey.FindSQLDataDirectory, FFindSQLDataDirectory);
        }

        public void SaveDebugValuesToReg()
        {       
        }

        /// <summary>
        /// Booleans are stored as the text "T" or "F", the same encoding used for ShowHomeTab,
        /// AskMigrateNeeded and WriteToLogFile.
        /// </summary>
        public void SaveShowWelcomeWindowValuesToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveShowWelcomeWindowValuesToReg");

            if (FShowWelcomeWindow)
                TConnectionManager.SetParameterValue(SSParameterKey.ShowWelcomeWindow, "T");
            else
                TConnectionManager.SetParameterValue(SSParameterKey.ShowWelcomeWindow, "F");
        }

        /// <summary>
        /// Writes the int straight to the General key; a failed write is logged rather than thrown.
        /// </summary>
        public void SaveLastShowWelcomeWindowTaskValuesToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveLastShowWelcomeWindowTaskValuesToReg");

            if (TParaBase.SetKeyValue(regHKCUCommon, cLastShowWelcomeWindowTask, FLastShowWelcomeWindowTask) == false)
                TParaBase.LogKeyInfo(regHKCUCommon, cLastShowWelcomeWindowTask, FLastShowWelcomeWindowTask);
        }

        /// <summary>
        /// Reads back through the getter, so an unloaded module is first fetched and then stored
        /// again in LabModeConvertor's string form.
        /// </summary>
        public void SaveSelectedOptimizationModuleValuesToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveSelectedOptimizationModuleValuesToReg");
            TConnectionManager.SetParameterValue(SSParameterKey.SelectedOptimizationModule, LabModeConvertor.LabModeToString(SelectedOptimizationModule));
        }

        /// <summary>
        /// The three values are written independently, so a failure on one is logged and does not
        /// stop the others.
        /// </summary>
        public void SaveUserPlanTableToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveUserPlanTableToReg");

            if (TParaBase.SetKeyValue(regHKCUCommon, cUserPlanTable, FUserPlanTable) == false)
                TParaBase.LogKeyInfo(regHKCUCommon, cUserPlanTable, FUserPlanTable);

            if (TParaBase.SetKeyValue(regHKCUCommon, cUserPlanTableSchema, FUserPlanTableSchema) == false)
                TParaBase.LogKeyInfo(regHKCUCommon, cUserPlanTableSchema, FUserPlanTableSchema);

            if (TParaBase.SetKeyValue(regHKCUCommon, cUserPlanTableName, FUserPlanTableName) == false)
                TParaBase.LogKeyInfo(regHKCUCommon, cUserPlanTableName, FUserPlanTableName);
        }

        /// <summary>
        /// Goes through the ShowHomeTab getter, so a never-loaded value is fetched first and the
        /// "T" or "F" stored matches what callers see.
        /// </summary>
        public void SaveShowHomeTabToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveShowHomeTabToReg");

            if (ShowHomeTab)
                TConnectionManager.SetParameterValue(SSParameterKey.ShowHomeTab, "T");
            else
                TConnectionManager.SetParameterValue(SSParameterKey.ShowHomeTab, "F");
        }

        /// <summary>
        /// Reads the backing fields, not the properties, so every BMF wrapper must already exist,
        /// through its getter or UpdateRegistryValues, or a NullReferenceException follows. Numeric
        /// values are stored as text, and the combo and radio values as their own strings.
        /// </summary>
        public void SaveBMFOptionsToReg()
        {
            TConnectionManager.SetParameterValue(SSParameterKey.BMFMinUserLoad, FBMFMinUserLoad.Value.ToString());
            TConnectionManager.SetParameterValue(SSParameterKey.BMFMaxUserLoad, FBMFMaxUserLoad.Value.ToString());
            TConnectionManager.SetParameterValue(SSParameterKey.BMFStepUserLoad, FBMFStepUserLoad.Value.ToString());
            TConnectionManager.SetParameterValue(SSParameterKey.BMFLatencyModel, FBMFLatencyModel.Value);
            TConnectionManager.SetParameterValue(SSParameterKey.BMFThinkTime, FBMFThinkTime.Value.ToString());
            TConnectionManager.SetParameterValue(SSParameterKey.BMFExeByIteration, FBMFExeByIteration.Value);
            TConnectionManager.SetParameterValue(SSParameterKey.BMFExeDuration, FBMFExeDuration.Value.ToString());
            TConnectionManager.SetParameterValue(SSParameterKey.BMFExeTime, FBMFExeTime.Value.ToString());
        }
        #endregion
        public void SaveSQLClassificationRulesToReg()
        {
        }
        /// <summary>
        /// Writes the in-memory launch edition to the shared per-user key, where
        /// UpdateRegistryValues reads it back with "-1" as fallback.
        /// </summary>
        public void SaveLaunchEditionOptionToReg()
        {
            TBaseLogMessage.SendLog(LogCategory.Entry, "SaveLaunchEditionOptionToReg");

            if (TParaBase.SetKeyValue(regHKCUQuestShared, cLaunchEdition, FLaunchEdition) == false)
                TParaBase.LogKeyInfo(regHKCUQuestShared, cLaunchEdition, FLaunchEdition);
        }

        /// <summary>
        /// Same nullable-cache and "T"/"F" pattern as ShowHomeTab, except the write is done inline
        /// and only when the value actually changes.
        /// </summary>
        public bool AskMigrateNeeded
        {
            get 
            {
                if (FAskMigrate == null)
                    FAskMigrate = TConnectionManager.GetBolParameterValue(SSParameterKey.AskMigrateNeeded);
                return FAskMigrate ?? false;
            }
            set
            {
                if (FAskMigrate != value)
                {
                    FAskMigrate = value;
                    if (FAskMigrate == true)
                        TConnectionManager.SetParameterValue(SSParameterKey.AskMigrateNeeded, "T");
                    else
                        TConnectionManager.SetParameterValue(SSParameterKey.AskMigrateNeeded, "F");
                }
            }
        }
        #region ProductInfo

        /// <summary>
        /// Splits a dotted version into its first three parts; missing parts stay empty and parts
        /// past the third are ignored. A null input throws from Split.
        /// </summary>
        public static void GetProductVersionString(string aSupportedVersionString,
                                                   out string aMajorVersion,
                                                   out string aMinorVersion,
                                                   out string aPatchVersion)
        {

            string[] pv = aSupportedVersionString.Split('.');
            aMajorVersion = String.Empty;
            aMinorVersion = String.Empty;
            aPatchVersion = String.Empty;
            for (int i = 0; i < pv.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        aMajorVersion = pv[i];
                        break;
                    case 1:
                        aMinorVersion = pv[i];
                        break;
                    case 2:
                        aPatchVersion = pv[i];
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a supported-version enum to its three parts via the string overload; unlisted
        /// values, including QSOSSX00, fall to default and leave all three empty.
        /// </summary>
        public static void GetProductVersionString(TMigrationSupportedVersion aSupportedVersion,
                                                   out string aMajorVersion,
                                                   out string aMinorVersion,
                                                   out string aPatchVersion)
        {
            aMajorVersion = aMinorVersion = aPatchVersion = String.Empty;
            switch (aSupportedVersion)
            {
                default:
                    break;
                case TMigrationSupportedVersion.QSOSS650:
                    GetProductVersionString("6.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS651:
                    GetProductVersionString("6.5.1", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                // The combined 6.5/6.6 value maps to 6.5.0, so converting "6.6" to the enum and
                // back yields "6", "5" and "0".
                case TMigrationSupportedVersion.QSOSS65Or66:
                    GetProductVersionString("6.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS660:
                    GetProductVersionString("6.6.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS661:
                    GetProductVersionString("6.6.1", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS700:
                    GetProductVersionString("7.0.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS710:
                    GetProductVersionString("7.1.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS750:
                    GetProductVersionString("7.5.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS800:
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
                case TMigrationSupportedVersion.QSOSS960:
                    GetProductVersionString("9.6.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
                case TMigrationSupportedVersion.QSOSS100:
                    GetProductVersionString("10.0.0", out aMajorVersion, out aMinorVersion, out aPatchVersion);
                    break;
            }
        }

        /// <summary>
        /// Accepts both two-part and three-part version strings for 7.0 and later. Earlier releases
        /// need the exact three-part form, apart from the combined "6.5"/"6.6" case. The QSOSS700
        /// starting value is always overwritten, because the switch has a default.
        /// </summary>
        public static TMigrationSupportedVersion GetProductVersionEnum(string aTinyVersion)
        {
            TMigrationSupportedVersion lProductMigrateVersion = TMigrationSupportedVersion.QSOSS700;
            switch (aTinyVersion)
            {
                case "6.5.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS650;
                    break;
                case "6.5.1":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS651;
                    break;
                // Both short forms share one enum value, so the caller cannot tell 6.5 from 6.6
                // once mapped.
                case "6.5":
                case "6.6":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS65Or66;
                    break;
                case "6.6.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS660;
                    break;
                case "6.6.1":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS661;
                    break;

                case "7.0":
                case "7.0.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS700;
                    break;

                case "7.1":
                case "7.1.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS710;
                    break;

                case "7.5":
                case "7.5.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS750;
                    break;

                case "8.0":
                case "8.0.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS800;
                    break;

                case "8.5":
                case "8.5.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS850;
                    break;

                case "9.0":
                case "9.0.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS900;
                    break;

                case "9.5":
                case "9.5.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS950;
                    break;

                case "9.6":
                case "9.6.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS960;
                    break;

                case "10.0":
                case "10.0.0":
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSS100;
                    break;
                // Any unlisted string, including a null one, maps to QSOSSX00 rather than
                // throwing.
                default:
                    lProductMigrateVersion = TMigrationSupportedVersion.QSOSSX00;
                    break;

            }
            return lProductMigrateVersion;
        }

        /// <summary>
        /// Beta and Trial map to their own editions; Release and every other application type map
        /// to Production.
        /// </summary>
        public static TProductEdition GetProductEditionEnum(ApplicationType aApplicationType)
        {
            switch (aApplicationType)
            {
                case ApplicationType.Beta:
                    return TProductEdition.Beta;
                case ApplicationType.Trial:
                    return TProductEdition.Trial;
                case ApplicationType.Release:
                    return TProductEdition.Production;
                default:
                    return TProductEdition.Production;
            }
        }

        #endregion
        #region TParaDebug
        /// <summary>
        /// Logging preferences singleton with the same double-checked lazy creation as the outer
        /// class. Each setter persists its value and pushes it into TBaseLogMessage's static
        /// settings, so logging follows the change at once.
        /// </summary>
        public class TParaDebug
        {
            private RegistryKey regHKCUDebug;
            private static TParaDebug _instance = null;
            private static readonly Object lockHelper = new Object();
            public static TParaDebug Instance
            {
                get
                {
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

            string FLogFilePath;
            string FLogFileName;
            int FLogFileMaxSize;
            int FLogFileTotal;
            string FSupportEmail;
            bool FWriteToLogFile;

            /// <summary>
            /// The log path is taken from TBaseCommon.GetLogDirectory, not from storage. The other
            /// values are read from TConnectionManager, and the support address comes from
            /// TSupport.
            /// </summary>
            private TParaDebug()
            {
                FLogFilePath = TBaseCommon.GetLogDirectory();
                // A non-empty directory overwrites the stored LogFilePath each time the singleton
                // is built; an empty or null one leaves the stored value as it was.
                if (!String.IsNullOrEmpty(FLogFilePath))
                {
                    TConnectionManager.SetParameterValue(SSParameterKey.LogFilePath, FLogFilePath);
                }

                FLogFileName = TConnectionManager.GetStrParameterValue(SSParameterKey.LogFileName);
                FLogFileMaxSize = TConnectionManager.GetIntParameterValue(SSParameterKey.LogFileMaxSize);
                FLogFileTotal = TConnectionManager.GetIntParameterValue(SSParameterKey.LogFileTotal);
                FSupportEmail = TSupport.SupportEmail;
                FWriteToLogFile = TConnectionManager.GetBolParameterValue(SSParameterKey.WriteToLogFile);
            }

            /// <summary>
            /// Changing the path updates both storage and TBaseLogMessage, in that order; setting
            /// the same value does neither.
            /// </summary>
            public string LogFilePath
            {
                get
                {
                    return FLogFilePath;
                }
                set
                {
                    if (FLogFilePath != value)
                    {
                        FLogFilePath = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.LogFilePath, FLogFilePath);
                        TBaseLogMessage.LogFilePath = FLogFilePath;
                    }
                }
            }

            public string LogFileName
            {
                get
                {
                    return FLogFileName;
                }
                set
                {
                    if (FLogFileName != value)
                    {
                        FLogFileName = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.LogFileName, FLogFileName);
                        TBaseLogMessage.LogFileName = FLogFileName;
                    }
                }
            }

            public int LogFileMaxSize
            {
                get
                {
                    return FLogFileMaxSize;
                }
                set
                {
                    if (FLogFileMaxSize != value)
                    {
                        FLogFileMaxSize = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.LogFileMaxSize, FLogFileMaxSize.ToString());
                        TBaseLogMessage.LogFileMaxSize = FLogFileMaxSize;
                    }
                }
            }

            public int LogFileTotal
            {
                get
                {
                    return FLogFileTotal;
                }
                set
                {
                    if (FLogFileTotal != value)
                    {
                        FLogFileTotal = value;
                        TConnectionManager.SetParameterValue(SSParameterKey.LogFileTotal, FLogFileTotal.ToString());
                        TBaseLogMessage.LogFileTotal = FLogFileTotal;
                    }
                }
            }

            /// <summary>
            /// Pushed into TBaseLogMessage but never stored, so each new instance starts again from
            /// TSupport.SupportEmail.
            /// </summary>
            public string SupportEmail
            {
                get
                {
                    return FSupportEmail;
                }
                set
                {
                    if (FSupportEmail != value)
                    {
                        FSupportEmail = value;
                        TBaseLogMessage.SupportEmail = FSupportEmail;
                    }
                }
            }

            /// <summary>
            /// Stored as "T" or "F" before TBaseLogMessage is told, keeping storage and the live
            /// logger in step.
            /// </summary>
            public bool WriteToLogFile
            {
                get
                {
                    return FWriteToLogFile;
                }
                set
                {
                    if (FWriteToLogFile != value)
                    {
                        FWriteToLogFile = value;

                        if (FWriteToLogFile)
                            TConnectionManager.SetParameterValue(SSParameterKey.WriteToLogFile, "T");
                        else
                            TConnectionManager.SetParameterValue(SSParameterKey.WriteToLogFile, "F");

                        TBaseLogMessage.WriteToLogFile = FWriteToLogFile;
                    }
                }
            }

            /// <summary>
            /// Writes every stored logging value, including those that setters already persisted.
            /// The support address is left out because it has no parameter key here.
            /// </summary>
            public void SaveValuestoReg()
            {
                TConnectionManager.SetParameterValue(SSParameterKey.LogFilePath, FLogFilePath);
                TConnectionManager.SetParameterValue(SSParameterKey.LogFileName, FLogFileName); 
                TConnectionManager.SetParameterValue(SSParameterKey.LogFileMaxSize, FLogFileMaxSize.ToString());
                TConnectionManager.SetParameterValue(SSParameterKey.LogFileTotal, FLogFileTotal.ToString());

                if (FWriteToLogFile)
                    TConnectionManager.SetParameterValue(SSParameterKey.WriteToLogFile, "T");
                else
                    TConnectionManager.SetParameterValue(SSParameterKey.WriteToLogFile, "F");
            }
        }
        #endregion
        #region TParaSCC
        /// <summary>
        /// SQL classification rules kept as one XML string, backed by a per-user key that holds one
        /// value per rule, named by the rule's RuleID. Loading reassembles the values into a single
        /// document; saving splits a document back into values and removes any that are no longer
        /// present.
        /// </summary>
        public class TParaSCC
        {
            private RegistryKey regHKCUPSQL_Classification;
            /// <summary>
            /// Assigned by the static initialiser and replaced by RefreshInstanceIfMigration; the
            /// outer constructor rebuilds it only when it reads as null.
            /// </summary>
            public static TParaSCC Instance = new TParaSCC();

            private TParaSCC()
            {
                // Each CreateSubKey opens or creates one level, so the whole General,
                // classification, rules path exists after construction.
                regHKCUPSQL_Classification = TParaBase.regHKCUParameter.CreateSubKey(cGeneral).CreateSubKey(cScaSQL).CreateSubKey(cRules);
                FRulesXml = GetSCRulesXmlFromReg();
            }

            /// <summary>
            /// If the key has any values, it rebuilds a rules document from them. If it has none,
            /// it seeds the key with TSCRulesManager.DefaultRules and returns that default string
            /// unchanged.
            /// </summary>
            private string GetSCRulesXmlFromReg()
            {
                List<string> valueNames = new List<string>(regHKCUPSQL_Classification.GetValueNames());
                if (valueNames.Count > 0)
                {
                    XmlDocument lSCRulesXmlDoc = new XmlDocument();
                    // The wrapper root and its DBType attribute are created fresh on every load,
                    // so the stored values hold only the individual rule elements.
                    XmlNode lSCclRulesXmlNode = XmlBuilder.AddNode(lSCRulesXmlDoc, null, "SQLClassificationRules", "", false);
                    XmlBuilder.AddAttribute(lSCRulesXmlDoc, lSCclRulesXmlNode, "DBType", "SQLServer");
                    foreach (string s in valueNames)
                    {
                        string lRuleXml = TParaBase.GetKeyStringValue(regHKCUPSQL_Classification, s, "");
                        // Empty values are skipped. A non-empty value that is not well-formed XML
                        // makes LoadXml throw XmlException, which escapes the constructor.
                        if (lRuleXml != "")
                        {
                            XmlDocument lRuleXmlDoc = new XmlDocument();
                            // With no resolver, LoadXml does not fetch external entities or DTDs
                            // referenced by the stored text.
                            lRuleXmlDoc.XmlResolver = null;
                            lRuleXmlDoc.LoadXml(lRuleXml);
                            XmlNode lRuleXmlNode = lRuleXmlDoc.DocumentElement;
                            if (lRuleXmlNode != null)
                                lSCclRulesXmlNode.AppendChild(lSCRulesXmlDoc.ImportNode(lRuleXmlNode, true));
                        }
                    }
                    return lSCRulesXmlDoc.OuterXml;
                }
                // Seeding writes the defaults and raises the reload flag, so the cache is
                // refreshed on first use even when nothing was stored before.
                SaveRulesToReg(Torritix.Tuning.SQLSvr.Business.Common.SQLClassification.TSCRulesManager.DefaultRules);
                return Torritix.Tuning.SQLSvr.Business.Common.SQLClassification.TSCRulesManager.DefaultRules;
            }
            /// <summary>
            /// Mirrors a rules document into the key. Every child of the root must be an element
            /// with a RuleID attribute, or GetNamedItem returns null and Value throws. Two rules
            /// with the same RuleID leave only the later one stored.
            /// </summary>
            private void SaveRulesToReg(string aRules)
            {
                XmlDocument lRulesDoc = new XmlDocument();
                lRulesDoc.XmlResolver = null;
                lRulesDoc.LoadXml(aRules);
                XmlNode lRootNode = lRulesDoc.DocumentElement;
                List<string> lRuleIDs = new List<string>();
                foreach (XmlNode lNode in lRootNode.ChildNodes)
                {
                    // The RuleID doubles as the registry value name, which lets the cleanup pass
                    // below match stored values against the new document.
                    string lRuleID = lNode.Attributes.GetNamedItem("RuleID").Value;
                    lRuleIDs.Add(lRuleID);
                    TParaBase.SetKey(regHKCUPSQL_Classification, lRuleID, lNode.OuterXml);
                }
                // Removes stale rules. Example: stored R1, R2 and R3 with new rules R1 and R3
                // deletes R2, so the key holds exactly the rules just given.
                foreach (string lValueName in regHKCUPSQL_Classification.GetValueNames())
                    if (lRuleIDs.IndexOf(lValueName) == -1)
                        regHKCUPSQL_Classification.DeleteValue(lValueName);
                // Sets the ReloadSCRuleOfCache parameter to "T" after every save, so readers of
                // that flag know the cached rules are out of date.
                TConnectionManager.SetParameterValue(SSParameterKey.ReloadSCRuleOfCache, "T");
            }

            /// <summary>
            /// Replaces the shared instance, which rereads the rules from the key and seeds the
            /// defaults again if the key is now empty.
            /// </summary>
            public static void RefreshInstanceIfMigration()
            {
                TParaSCC.Instance = new TParaSCC();
            }

            private string FRulesXml;
            /// <summary>
            /// A changed value is saved at once through SaveRulesToReg; the field keeps the
            /// caller's text as given rather than the reassembled form.
            /// </summary>
            public string RulesXml
            {
                get { return FRulesXml; }
                set
                {
                    if (FRulesXml != value)
                    {
                        FRulesXml = value;
                        SaveRulesToReg(FRulesXml);
                    }
                }
            }
        }
        #endregion
        #region TParaExePla
        /// <summary>
        /// Execution-plan preferences: the colour text and two warning thresholds, lazily wrapped
        /// from TConnectionManager and copied into TExplainPlan's static settings whenever they are
        /// loaded or saved.
        /// </summary>
        public class TParaExePla
        {
            private RegistryKey regHKCUPExePla;

            public static TParaExePla Instance = new TParaExePla();
            #region Constructors

            private TParaExePla()
            {
                regHKCUPExePla = TParaBase.regHKCUParameter.CreateSubKey(cGeneral).CreateSubKey(cExePla);
                FPlanColor = null;
                FWarningThreshold = null;
                FComparisonWarningThreshold = null;
            }

            #endregion

            #region Public Properties

            private TParaBase.StrProp FPlanColor;
            public TParaBase.StrProp PlanColor
            {
                get
                {
                    if (FPlanColor == null)
                        FPlanColor = new TParaBase.StrProp(cPlanColor, TConnectionManager.GetStrParameterValue(SSParameterKey.PlanColor));
                    return FPlanColor;
                }
                set
                {
                    if (FPlanColor != value)
                        FPlanColor = value;
                }
            }

            private TParaBase.SpeProp FWarningThreshold;
            /// <summary>
            /// Wrapper around the full-scan threshold, built with 1 and Int32.MaxValue as its limit
            /// arguments; its Value is later converted to int for TExplainPlan.
            /// </summary>
            public TParaBase.SpeProp FullTableScanWarningThreshold
            {
                get
                {
                    if (FWarningThreshold == null)
                        FWarningThreshold = new TParaBase.SpeProp(cFullTableScanWarningThreshold, TConnectionManager.GetIntParameterValue(SSParameterKey.FullTableScanWarningThreshold), 1, Int32.MaxValue, 1);
                    return FWarningThreshold;
                }
                set
                {
                    if (FWarningThreshold != value)
                        FWarningThreshold = value;
                }
            }

            private TParaBase.SpeProp FComparisonWarningThreshold;
            /// <summary>
            /// Comparison threshold wrapper; unlike the full-scan one, its lower argument is 0 and
            /// its upper argument is Int16.MaxValue.
            /// </summary>
            public TParaBase.SpeProp ComparisonWarningThreshold
            {
                get
                {
                    if (FComparisonWarningThreshold == null)
                        FComparisonWarningThreshold = new TParaBase.SpeProp(cComparisonWarningThreshold, TConnectionManager.GetIntParameterValue(SSParameterKey.ComparisonWarningThreshold), 0, Int16.MaxValue, 1);
                    return FComparisonWarningThreshold;
                }
                set
                {
                    if (FComparisonWarningThreshold != value)
                        FComparisonWarningThreshold = value;
                }
            }
            #endregion

            #region Other Methods
            /// <summary>
            /// Stores the three plan values, then copies them into TExplainPlan and only then runs
            /// the update handlers, so each handler sees the new settings.
            /// </summary>
            public void SaveExecutionPlanValuesToReg()
            {
                TConnectionManager.SetParameterValue(SSParameterKey.FullTableScanWarningThreshold, this.FullTableScanWarningThreshold.Value.ToString());
                TConnectionManager.SetParameterValue(SSParameterKey.ComparisonWarningThreshold, this.ComparisonWarningThreshold.Value.ToString());
                TConnectionManager.SetParameterValue(SSParameterKey.PlanColor, this.PlanColor.Value);

                LoadPlanValuesForExplainPlan();
                TExplainPlan.RunPrefUpdateHandles();
            }

            /// <summary>
            /// Goes through the lazy getters, so calling it on a fresh instance first loads all
            /// three values. Convert.ToInt32 throws OverflowException if a threshold value does not
            /// fit an int.
            /// </summary>
            public void LoadPlanValuesForExplainPlan()
            {
                TExplainPlan.FullScanWarningThreshold = Convert.ToInt32(this.FullTableScanWarningThreshold.Value);
                TExplainPlan.ComparisonWarningThreshold = Convert.ToInt32(this.ComparisonWarningThreshold.Value);
                TExplainPlan.GlobalPreferences = this.PlanColor.Value;
            }

            public static void RefreshInstanceIfMigration()
            {
                TParaExePla.Instance = new TParaExePla();
            }
            #endregion

        }
        #endregion
        #region TParaAnsSQL
        /// <summary>
        /// SQL-92 compatibility preferences: a check flag and a level, each lazily wrapped from
        /// TConnectionManager and exposed without setters, so callers change the wrapper's own
        /// Value.
        /// </summary>
        public class TParaAnsSQL
        {
            private RegistryKey regHKCUPAnsSQL;
            #region Constructors

            private TParaAnsSQL()
            {
                FComTo = null;
                FLev = null;
            }

            public static TParaAnsSQL Instance = new TParaAnsSQL();

            #endregion

            #region Public Properties

            private TParaBase.ChkProp FComTo;
            /// <summary>
            /// The check flag is read as a boolean parameter and later stored back as "T" or "F".
            /// </summary>
            public TParaBase.ChkProp ComTo
            {
                get
                {
                    if (FComTo == null)
                        FComTo = new TParaBase.ChkProp(cComTO, TConnectionManager.GetBolParameterValue(SSParameterKey.ComToTSQLOption));
                    return FComTo;
                }
            }

            private TParaBase.ComboBoxProp FLev;
            public TParaBase.ComboBoxProp Lev
            {
                get
                {
                    if (FLev == null)
                        FLev = new TParaBase.ComboBoxProp(cLev, TConnectionManager.GetStrParameterValue(SSParameterKey.LevelTSQLOption));
                    return FLev;
                }
            }
            #endregion

            #region Other Methods
            /// <summary>
            /// Uses the backing fields directly, so ComTo and Lev must each have been read once
            /// before saving, or a NullReferenceException follows.
            /// </summary>
            public void SaveValuestoReg()
            {
                if (FComTo.Value == true)
                    TConnectionManager.SetParameterValue(SSParameterKey.ComToTSQLOption, "T");
                else
                    TConnectionManager.SetParameterValue(SSParameterKey.ComToTSQLOption, "F");
                TConnectionManager.SetParameterValue(SSParameterKey.LevelTSQLOption, FLev.Value);
            }

            public static void RefreshInstanceIfMigration()
            {
                TParaAnsSQL.Instance = new TParaAnsSQL();
            }
            #endregion

        }
        #endregion
        #region TParaDBSetting
        /// <summary>
        /// Session SET option preferences, each held as a combo-box wrapper that is built lazily
        /// from its TConnectionManager parameter and written back together by SaveValuestoReg.
        /// </summary>
        public class TParaDBSetting
        {
            private RegistryKey regHKCUPSQLLab;
            private RegistryKey regHKCUPDatSet;
            /// <summary>
            /// These redeclare outer-class names with the same text; inside this class the local
            /// copies are the ones used.
            /// </summary>
            private const string cGeneral = "General";
            private const string cDatSet = "Database Settings";
            private const string cAnsiNullOption = "Set Ansi_nulls On";
            private const string cQuotedIdOption = "Set Quoted Identifier";

            public static TParaDBSetting Instance = new TParaDBSetting();

            #region Constructors

            private TParaDBSetting()
            {
                FAnsiNullOption = null;
                FQuotedIdOption = null;
            }

            #endregion

            #region Public Properties

            private TParaBase.ComboBoxProp FAnsiNullOption;
            public TParaBase.ComboBoxProp AnsiNullOption
            {
                get
                {
                    if (FAnsiNullOption == null)
                        FAnsiNullOption = new TParaBase.ComboBoxProp(cAnsiNullOption, TConnectionManager.GetStrParameterValue(SSParameterKey.AnsiNullOption));
                    return FAnsiNullOption;
                }
                set
                {
                    if (FAnsiNullOption != value)
                        FAnsiNullOption = value;
                }
            }

            private TParaBase.ComboBoxProp FQuotedIdOption;
            public TParaBase.ComboBoxProp QuotedIdOption
            {
                get
                {
                    if (FQuotedIdOption == null)
                        FQuotedIdOption = new TParaBase.ComboBoxProp(cQuotedIdOption, TConnectionManager.GetStrParameterValue(SSParameterKey.QuotedIdOption));
                    return FQuotedIdOption;
                }
                set
                {
                    if (FQuotedIdOption != value)
                        FQuotedIdOption = value;
                }
            }

            /// <summary>
            /// Padding, warnings, null-default and cursor options follow the same lazy pattern as
            /// the first two, even though the constructor does not clear them; their fields start
            /// null by default.
            /// </summary>
            private TParaBase.ComboBoxProp FAnsiPaddingOption;
            public TParaBase.ComboBoxProp AnsiPaddingOption
            {
                get
                {
                    if (FAnsiPaddingOption == null)
                        FAnsiPaddingOption = new TParaBase.ComboBoxProp(cAnsiPadding, TConnectionManager.GetStrParameterValue(SSParameterKey.AnsiPaddingOption));
                    return FAnsiPaddingOption;
                }
                set
                {
                    if (FAnsiPaddingOption != value)
                        FAnsiPaddingOption = value;
                }
            }

            private TParaBase.ComboBoxProp FAnsiWarningsOption;
            public TParaBase.ComboBoxProp AnsiWarningsOption
            {
                get
                {
                    if (FAnsiWarningsOption == null)
                        FAnsiWarningsOption = new TParaBase.ComboBoxProp(cAnsiWarnings, TConnectionManager.GetStrParameterValue(SSParameterKey.AnsiWarningsOption));
                    return FAnsiWarningsOption;
                }
                set
                {
                    if (FAnsiWarningsOption != value)
                        FAnsiWarningsOption = value;
                }
            }

            private TParaBase.ComboBoxProp FAnsiNullDfltOnOption;
            public TParaBase.ComboBoxProp AnsiNullDfltOnOption
            {
                get
                {
                    if (FAnsiNullDfltOnOption == null)
                        FAnsiNullDfltOnOption = new TParaBase.ComboBoxProp(cAnsiNullDflt, TConnectionManager.GetStrParameterValue(SSParameterKey.AnsiNullDfltOnOption));
                    return FAnsiNullDfltOnOption;
                }
                set
                {
                    if (FAnsiNullDfltOnOption != value)
                        FAnsiNullDfltOnOption = value;
                }
            }

            private TParaBase.ComboBoxProp FCursorCloseOnCommitOption;
            public TParaBase.ComboBoxProp CursorCloseOnCommitOption
            {
                get
                {
                    if (FCursorCloseOnCommitOption == null)
                        FCursorCloseOnCommitOption = new TParaBase.ComboBoxProp(cCursorCloseOnCommit, TConnectionManager.GetStrParameterValue(SSParameterKey.CursorCloseOnCommitOption));
                    return FCursorCloseOnCommitOption;
                }
                set
                {
                    if (FCursorCloseOnCommitOption != value)
                        FCursorCloseOnCommitOption = value;
                }
            }
            #endregion

            #region Other Methods
            /// <summary>
            /// Reads all six backing fields directly, so each option's getter must have run at
            /// least once before this call. The stored texts are written exactly as the wrappers
            /// hold them.
            /// </summary>
            public void SaveValuestoReg()
            {
                TConnectionManager.SetParameterValue(SSParameterKey.AnsiNullOption, this.FAnsiNullOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.QuotedIdOption, this.FQuotedIdOption.Value);

                TConnectionManager.SetParameterValue(SSParameterKey.AnsiPaddingOption, this.FAnsiPaddingOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.AnsiWarningsOption, this.FAnsiWarningsOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.AnsiNullDfltOnOption, this.FAnsiNullDfltOnOption.Value);
                TConnectionManager.SetParameterValue(SSParameterKey.CursorCloseOnCommitOption, this.FCursorCloseOnCommitOption.Value);
            }

            /// <summary>
            /// Replacing the shared instance drops all cached wrappers, so the next read of any
            /// option reloads it from the reinitialised parameters.
            /// </summary>
            public static void RefreshInstanceIfMigration()
            {
                TParaDBSetting.Instance = new TParaDBSetting();
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
