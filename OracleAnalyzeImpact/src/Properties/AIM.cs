/*
 * Holds fixed values that the rest of the program shares. A static resource class reads ten
 * bitmaps by name through one ResourceManager, which is created on first use, and through one
 * optional culture that every lookup shares. Two enums give each command and each control a fixed
 * integer, and AIMControl also gives two of its members a second name with the same value. The
 * static constant classes hold layout file names, composite format strings, XML fragment templates
 * and text labels for ranges of counts and percentages. Apart from their values, these constant
 * classes contain no code.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Reflection;
using System.Globalization;

using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;

using DevExpress.XtraCharts;
using ZenmeMex.SQLSvr.SQLWorkload;
using EdtSW = ZenmeMex.SQLSvr.SQLWorkload;

using ZenmeMex.Oracle.AnalyzeImpact.Properties;
#endregion

namespace ZenmeMex.Oracle.AnalyzeImpact.Properties {
    /// <summary>
    /// Static access to the images stored under the base name
    /// ZenmeMex.Oracle.AnalyzeImpact.Properties.Resources in this assembly. Every image property
    /// reads through ResourceManager and passes the shared resourceCulture. The DebuggerNonUserCode
    /// attribute makes the debugger step over these members by default.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        /// <summary>
        /// Cached manager. It stays null until the ResourceManager getter first runs, and every
        /// later lookup reuses it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetObject call. While it stays null, the manager looks resources
        /// up under the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// This constructor is internal and empty, because all members are static and no instance
        /// is needed for a lookup. The attribute silences analysis rule CA1811 for this uncalled
        /// constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        /// Returns the shared manager and creates it on the first read. Every image property goes
        /// through here, so the first image lookup is what triggers creation.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name together with this class's assembly decides where the manager
                    // looks: that assembly's embedded resources, plus its satellite assemblies for
                    // other cultures.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenmeMex.Oracle.AnalyzeImpact.Properties.Resources", typeof(Resources).Assembly);
                    // Assigned from a local, so the field only ever receives a manager that has
                    // finished construction.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// The field behind this property is static, so setting it changes the culture for every
        /// later image lookup made by any caller. Setting it back to null restores the UI-culture
        /// default.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// GetObject returns null when no resource has this key, and the cast then yields null. A
        /// resource of another type makes the cast throw InvalidCastException. If the neutral
        /// resource file itself cannot be found, GetObject throws MissingManifestResourceException.
        /// The image properties below follow the same pattern with their own keys.
        /// </summary>
        internal static System.Drawing.Bitmap qso_Abort {
            get {
                object obj = ResourceManager.GetObject("qso_Abort", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        /// The lookup uses the literal key string, not the property name. Renaming the property
        /// alone is harmless, but if the literal stops matching an entry in the resource file, the
        /// property returns null.
        /// </summary>
        internal static System.Drawing.Bitmap qso_Completed48 {
            get {
                object obj = ResourceManager.GetObject("qso_Completed48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_delete {
            get {
                object obj = ResourceManager.GetObject("qso_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_error {
            get {
                object obj = ResourceManager.GetObject("qso_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_error48 {
            get {
                object obj = ResourceManager.GetObject("qso_error48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_open {
            get {
                object obj = ResourceManager.GetObject("qso_open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_OpenSession {
            get {
                object obj = ResourceManager.GetObject("qso_OpenSession", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_paste {
            get {
                object obj = ResourceManager.GetObject("qso_paste", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_scanning_database {
            get {
                object obj = ResourceManager.GetObject("qso_scanning_database", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap qso_warning_16 {
            get {
                object obj = ResourceManager.GetObject("qso_warning_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#region Class: AIMConsts

namespace ZenmeMex.Oracle.AnalyzeImpact {
    #region ENUM: AIMCommand

    /// <summary>
    /// Integer codes for commands. Every member has an explicit value, running from 0 through 40
    /// with no gaps, so a new member added at the end as 41 leaves all existing codes unchanged.
    /// Casting an int such as (AIMCommand)17 gives Analyze. Casting a number outside 0–40 still
    /// compiles and yields an unnamed value rather than an error.
    /// </summary>
    public enum AIMCommand {
        /// <summary>
        /// Zero is the default of any AIMCommand field or array element that is never assigned, so
        /// an unset command reads as None.
        /// </summary>
        None = 0,
        NewSet = 1,
        LoadSet = 2,
        StartCollect = 3,
        GetCriteriaValueList = 4,
        GetCriteriaKeyValueList = 5,
        GetDayWorkload = 6,
        GetSGAGraph = 7,
        ModifyCollectCriteria = 8,
        ModifySetName = 9,
        DeleteSet = 10,
        LoadSetList = 11,
        Abort = 12,
        Resume = 13,
        GetSQLDetails = 14,
        GetDDL = 15,
        Scan = 16,
        Analyze = 17,
        GetTablespaceList = 18,
        WorkflowToSQLLab=19,
        WorkflowToQueue=20,
        WorkflowToInspector=21,
        WorkflowToRepository=22,
        IgnoreSQLs=23,
        ValidateSQL=24,
        ModifyAdviseCriteria=25,
        NewIndex = 26,
        GetOutlineCategory = 27,
        GetAWRSummary = 28,
        RemoveSQL = 29,
        StopValidateSQL = 30,
        CollectMoreSQL = 31,
        SaveImpactUserData = 32,
        LoadImpactUserData = 33,
        LoadImpactSummary = 34,
        LoadImpactSQLIndex = 35,
        LoadImpactSQLDetail = 36,
        LoadImpactDBDifference = 37,
        /// <summary>
        /// Rollback, ResetAnalyze and ResetCollect take 38, 39 and 40. The trailing comma after the
        /// last member is legal C# and has no effect on the values.
        /// </summary>
        Rollback = 38,
        ResetAnalyze = 39,
        ResetCollect = 40,
    }

    #endregion

    #region ENUM: AIMControl

    /// <summary>
    /// Numbers for control pages. The members through ImpactDetailIndexScript carry explicit values
    /// 0–25. After that come one implicitly numbered member and two aliases.
    /// </summary>
    public enum AIMControl {
        None = 0,
        MainMid = 1,
        Tab = 2,
        Desc = 3,
        CollectCriteria = 4,
        SetList = 5,
        ChooseSource = 6,
        Collect = 7,
        CollectSQLSummary = 8,
        Process = 9,
        ProcessDBDetail = 10,
        ProcessParaDetail = 11,
        ProcessIdxDetail = 12,
        ProcessScriptDetail = 13,
        ManualInput = 14,
        ManualScan = 15,
        ImpactDetail = 16,
        ImpactDetailSummary = 17,
        ImpactDetailSQL = 18,
        ImpactDetailIndex = 19,
        ImpactDetailSQLList = 20,
        ProgressLog = 21,
        ImpactDetailReport = 22,

        ImpactDetailDBDifference = 23,
        ImpactDetailSQLInvalid = 24,
        ImpactDetailIndexScript = 25,
        /// <summary>
        /// This member has no explicit value, so it takes one more than the member before it: 25 +
        /// 1 = 26. Inserting an unnumbered member just above it would make that new member 26 and
        /// shift this one to 27.
        /// </summary>
        ImpactDetailSQLUnchanged,
        // (The index page's names for the statement pages.)
        ImpactDetailSQLDetailForIndex = ImpactDetailSQL,
        /// <summary>
        /// Alias equal to ImpactDetailSQLInvalid, which is 24, with the same effects as the alias
        /// above. If that member's number changes, this alias follows it.
        /// </summary>
        AIMResultSummarySQLExecutionFailedView = ImpactDetailSQLInvalid,
    }

    #endregion

    /// <summary>
    /// Shared constants. Because these are public const fields, their values are copied into every
    /// assembly that references them at build time. A changed value reaches another assembly only
    /// after that assembly is rebuilt.
    /// </summary>
    public static class AIMCommonConsts {
        /// <summary>
        /// ID_Default, C_Impact_ID and PaddingZero all hold the text "0", and ID_Default1 holds
        /// "-1". They are separate constants, so changing one leaves the others as they are.
        /// </summary>
        public const String ID_Default = "0";
        /// <summary>
        /// Starts with a backslash, so it can be appended straight to a folder path that has no
        /// trailing separator. Appending it to a path that already ends in a backslash gives a
        /// doubled backslash.
        /// </summary>
        public const String AIMEngineName = "\\AIMLib.dll";
        /// <summary>
        /// A fixed eight-character text made of a sign, three whole digits, a decimal point, two
        /// decimals and a percent sign.
        /// </summary>
        public const String CalTextWidth = "+999.99%";

        //Internal use only.
        public const String LogMsg_CallExeInUI = "AIMBaseUI - CallExecuteInUI - Exception caught and displayed as error:";

        public const String AIMStatusBarName = "FQueueStatusBar1";

        public const String Layout_IdxSplitContainerXML = "AIMAdviseIdxSplitContainer.xml";

        /// <summary>
        /// SchemaTable and SchemaIndex are the same owner-dot-name pattern. string.Format with "HR"
        /// and "EMP" gives "HR.EMP".
        /// </summary>
        public const String SchemaTable = "{0}.{1}";
        public const String SchemaIndex = "{0}.{1}";
        /// <summary>
        /// Wraps a list in parentheses. Joining "A" and "B" with ConcatElementSeparator and then
        /// formatting gives "(A, B)".
        /// </summary>
        public const String ColumnsInList = "({0})";
        /// <summary>
        /// Builds owner, object and column list in one call. The arguments "S", "T" and "A, B" give
        /// "S.T(A, B)".
        /// </summary>
        public const String SchemaObj_ColumnsInList = "{0}.{1}({2})";
        public const String ConcatElementSeparator = ", ";
        /// <summary>
        /// Puts the first argument before an owner.table pair. "IX1", "S" and "T" give "IX1 (S.T)".
        /// </summary>
        public const String IndexWithSchemaTable = "{0} ({1}.{2})";

        public const String C_Impact_ID = "0";
        public const String PaddingZero = "0";

        /// <summary>
        /// Numbered column name pattern. Formatting with 3 gives "BandedGridColumn3".
        /// </summary>
        public const string BandedGridColumnName = "BandedGridColumn{0}";

        public const String C_Link_Learn_more_AWR = "Link_Learn_more_AWR";
        public const String C_Link_Learn_more_Foglight = "Link_Learn_more_Foglight";

        /// <summary>
        /// A count followed by a percentage in parentheses. 12 and 30 give "12 (30%)". The percent
        /// sign is literal text, so passing "30%" as the second argument would give "12 (30%%)".
        /// </summary>
        public const string NumberofSQLAffectedContent = "{0} ({1}%)";

        /// <summary>
        /// The three C_SQLStat names have the same text as the SQLKeyList, SQLInfoList and
        /// ActualStatList constants in three classes below. Each is its own constant, so keeping
        /// the texts equal means changing all of them together.
        /// </summary>
        public const String C_SQLStat_ActualStatList = "ActualStatList";
        public const String C_SQLStat_SQLInfoList = "SQLInfoList";
        public const String C_SQLStat_SQLKeyList = "SQLKeyList";

        /// <summary>
        /// Joins two parts with a spaced hyphen. "A" and "B" give "A - B".
        /// </summary>
        public const String C_DBDifferenceHeaderSeparator = "{0} - {1}";
        public const String StatusBarName = "UI Status Bar";
        /// <summary>
        /// The leading space is part of the text. Appending this, formatted with 7, to a label
        /// gives "Label (7)" with no extra spacing needed.
        /// </summary>
        public const String SourceCount                   = " ({0})";
        /// <summary>
        /// Joins three parts with hyphens, so 1, 2 and 3 give "1-2-3". When a part itself contains
        /// a hyphen, different triples can give the same key: "a-b", "c", "d" and "a", "b-c", "d"
        /// both give "a-b-c-d".
        /// </summary>
        public const String DBObjCountKey = "{0}-{1}-{2}";

        public const String Arr_Down = "↓";
        public const String LogMsg_AIMReportOptionSave = "AIM- Report Options : Save setting.";
        public const String LogMsg_LoadingReportSettings = "Loading AIM Report settings";
        public const String ImpMsg = "{0}: {1}";
        public const String SourceCountKey_Clipboard = "Clipboard";
        public const String Z_Layout_Dock = "AIMSummaryDock.xml";
        public const String Z_Layout_SplitContainer = "AIMSummaryChartSplitContainer.xml";
        /// <summary>
        /// The C# literal "\\fs17" holds one backslash, so the text is \fs17. FontSize builds the
        /// same shape for any number, and formatting it with 17 gives a string equal to FontSize17.
        /// </summary>
        public const String FontSize17 = "\\fs17";
        public const String FontSize = "\\fs{0}";
        public const String Font_Bounds = "Bounds";

        public const String FAIMImpactDetailMidUI = "FAIMImpactDetailMidUI";
        public const String FAIMAdviseMidUI = "FAIMAdviseMidUI";
        public const String FAIMSQLCollectMidUI = "FAIMSQLCollectMidUI";
        public const String FCriteriaInputMidUI = "FCriteriaInputMidUI";
        public const String FImpactProgressMidUI = "FImpactProgressMidUI";
        public const String Z_Layout_ListGrid = "AIMSetListGrid.xml";
        public const String Z_Layout_ListDock = "AIMSetListDock.xml";
        public const String ID_Default1 = "-1";
        public const String C_ViewDetail = "ViewDetail";
        public const String Z_XML_Layout_Dock = "AIMResultSQLDock.xml";
        public const String Z_XML_Layout_Dock_NoIndex = "AIMResultSQLDock_NoIndex.xml";
        public const String Z_XML_Layout_PlanLeft = "AIMSQLComparePlanLeft.xml";
        public const String Z_XML_Layout_PlanRight = "AIMSQLComparePlanRight.xml";
        public const String Z_XML_Layout_SplitContainer = "AIMSQLCompareSplit.xml";
        public const String Z_XML_IMPIdx_Layout_IndexGrid = "AIMIndexScriptIndexGrid.xml";
        public const String Z_XML_IMPIdx_Layout_BarManager = "AIMIndexScriptBar.xml";
        public const String Z_XML_IMPIdx_Layout_Split = "AIMIndexScriptSplit.xml";
        /// <summary>
        /// Fixed identifier texts (a table name, two column names, a schema name) and an underscore
        /// separator. They are grouped under the same Z_XML_IMPIdx prefix as the index-script
        /// layout names above.
        /// </summary>
        public const String Z_XML_IMPIdx_TableName = "EMPLOYEE";
        public const String Z_XML_IMPIdx_Column1 = "EMP_NAME";
        public const String Z_XML_IMPIdx_Column2 = "EMP_ID";
        public const String Z_XML_IMPIdx_Schema = "SCHEMA123";
        public const String Z_XML_IMPIdx_separater = "_";

        public const string AIMPlanOriginalPageID = "Original";
        public const string AIMPlanRecommendedPageID = "Recommended";
    }

    public static class AIMControllerConsts {
        /// <summary>
        /// Both prefixes end with a space, so a value appended directly after them is kept apart
        /// from the colon.
        /// </summary>
        public const String AIMControllerDispatchReturns = "AIMController Dispatch returns: ";
        public const String AIMControllerNonDispatchReturns = "AIMController Non-Dispatch returns: ";

        public const String Normal = "Normal";
        public const String Clean = "Clean";

        /// <summary>
        /// The three XML templates insert their argument verbatim between the tags. XML_Set with
        /// "1" gives "&lt;Set&gt;1&lt;/Set&gt;", and XML_Sets around that result gives
        /// "&lt;Sets&gt;&lt;Set&gt;1&lt;/Set&gt;&lt;/Sets&gt;".
        /// </summary>
        public const String XML_Sets = "<Sets>{0}</Sets>";
        public const String XML_Set = "<Set>{0}</Set>";
        public const String XML_Values = "<Values>{0}</Values>";
        /// <summary>
        /// The name goes into a quoted attribute and the body goes between the tags, while the Type
        /// attribute is fixed text. "LoadSet" and an empty body give &lt;Command Name="LoadSet"
        /// Type="Oracle"&gt;&lt;/Command&gt;.
        /// </summary>
        public const String XML_Command = "<Command Name=\"{0}\" Type=\"Oracle\">{1}</Command>";
    }

    public static class AIMSQLSummaryMidUIConsts {
        /// <summary>
        /// In a regular C# literal each \\ stands for a single backslash, so BSS is two backslash
        /// characters and BS is one.
        /// </summary>
        public const String BSS      = "\\\\";
        public const String BS       = "\\";
        public const String ERRORHEADER = "ERRORHEADER";
    }

    public static class AIMImpProgMidUIConsts
    {
        public const string Pre = "Pre";
        public const string ID_Rollback = "ID_Rollback";
        public const string ID_Error = "ID_Error";
        public const string ID_JustCostOnlyOrInvalid = "ID_JustCostOnlyOrInvalid";
    }

    public static class AIMSQLCollectMidUIConsts {
        public const String AIMCollectTextEditorBarXml = "AIMCollectTextEditorBar.xml";
        public const String AIMCollectPlanXml = "AIMCollectPlan.xml";
        public const String AIMCollectTreeXml = "AIMCollectTree.xml";
        public const String AIMCollectDockXml = "AIMCollectDock.xml";
        /// <summary>
        /// The grid layout files come in four families, Manual, SQLArea, AWR and PA, and each
        /// family has a Multiversion name and a Layout name. The same pattern repeats for the
        /// result grids in the index and statement-list classes below.
        /// </summary>
        public const String AIMCollectGrid_Manual_MultiversionXml = "AIMCollectGrid_Manual_Multiversion.xml";
        public const String AIMCollectGrid_Manual_LayoutXml = "AIMCollectGrid_Manual_Layout.xml";
        public const String AIMCollectGrid_SQLArea_MultiversionXml = "AIMCollectGrid_SQLArea_Multiversion.xml";
        public const String AIMCollectGrid_SQLArea_LayoutXml = "AIMCollectGrid_SQLArea_Layout.xml";
        public const String AIMCollectGrid_AWR_MultiversionXml = "AIMCollectGrid_AWR_Multiversion.xml";
        public const String AIMCollectGrid_AWR_LayoutXml = "AIMCollectGrid_AWR_Layout.xml";
        public const String AIMCollectGrid_PA_MultiversionXml = "AIMCollectGrid_PA_Multiversion.xml";
        public const String AIMCollectGrid_PA_LayoutXml = "AIMCollectGrid_PA_Layout.xml";
        public const String Unbound_ = "Unbound_"; // column field prefix

        public const String ID_Restart = "ID_Restart";

        public const String SQLKeyList = "SQLKeyList";
        public const String SQLInfoList = "SQLInfoList";
        public const String ActualStatList = "ActualStatList";
        public const String C_NOPlan = "NoPlan";
        public const String C_Image = "[#image]";
    }

    public static class AIMAdviseMidUIConsts {
        public const String AIMAdviseMidUIDockXml = "AIMAdviseMidUIDock.xml";
        public const String FailedLoadSetInUcUIAAdviseMidUI = "Failed LoadSet in ucUIAAdviseMidUI";

        public const String ValidateSQL = "ValidateSQL";
        public const String EditCriteria = "EditCriteria";
    }
    
    public static class AIMAdviseDetailMidLvlConsts {
        public const String ParsingUser = "ParsingUser";
        public const String ParsingUser_Display = "ParsingUser_Display";
    }
    
    public static class AIMImpactDetailIndexMidUIConsts {
        public const String AIMResultIndexDockXml = "AIMResultIndexDock.xml";
        public const String AIMResultIndexSQLGrid_Manual_MultiversionXml = "AIMResultIndexSQLGrid_Manual_Multiversion.xml";
        public const String AIMResultIndexSQLGrid_Manual_LayoutXml = "AIMResultIndexSQLGrid_Manual_Layout.xml";
        public const String AIMResultIndexSQLGrid_SQLArea_MultiversionXml = "AIMResultIndexSQLGrid_SQLArea_Multiversion.xml";
        public const String AIMResultIndexSQLGrid_SQLArea_LayoutXml = "AIMResultIndexSQLGrid_SQLArea_Layout.xml";
        public const String AIMResultIndexSQLGrid_AWR_MultiversionXml = "AIMResultIndexSQLGrid_AWR_Multiversion.xml";
        public const String AIMResultIndexSQLGrid_AWR_LayoutXml = "AIMResultIndexSQLGrid_AWR_Layout.xml";
        public const String AIMResultIndexSQLGrid_PA_MultiversionXml = "AIMResultIndexSQLGrid_PA_Multiversion.xml";
        public const String AIMResultIndexSQLGrid_PA_LayoutXml = "AIMResultIndexSQLGrid_PA_Layout.xml";

        /// <summary>
        /// The six index-kind texts pair a FUNCTION-BASED form with each of DOMAIN, BITMAP and
        /// NORMAL. A substring test for a plain name would also match its function-based form,
        /// because "FUNCTION-BASED BITMAP" contains "BITMAP".
        /// </summary>
        public const String Index_FUNCTIONBASEDDOMAIN = "FUNCTION-BASED DOMAIN";
        public const String Index_DOMAIN = "DOMAIN";
        public const String Index_FUNCTIONBASEDBITMAP = "FUNCTION-BASED BITMAP";
        public const String Index_BITMAP = "BITMAP";
        public const String Index_FUNCTIONBASEDNORMAL = "FUNCTION-BASED NORMAL";
        public const String Index_NORMAL = "NORMAL";
        /// <summary>
        /// "NONUNIQUE" contains "UNIQUE", so only an exact comparison tells these two texts apart.
        /// </summary>
        public const String Index_UNIQUE = "UNIQUE";
        public const String Index_NONUNIQUE = "NONUNIQUE";
        public const String UNIQUENESS = "UNIQUENESS";
        public const String INDEX_TYPE = "INDEX_TYPE";
        public const String TABLE_NAME = "TABLE_NAME";
        /// <summary>
        /// DESC begins with a space, so "COL1" + DESC gives "COL1 DESC". ASC has no leading space
        /// and needs one added when it follows a name.
        /// </summary>
        public const String DESC = " DESC";
        public const String ASC = "ASC";
        public const String DESCEND = "DESCEND";
        public const String COLUMN_EXPRESSION = "COLUMN_EXPRESSION";
        public const String COLUMN_POSITION = "COLUMN_POSITION";
        public const String SYS_ = "SYS_";
        public const String COLUMN_NAME = "COLUMN_NAME";
        public const String INDEX_NAME = "INDEX_NAME";
        public const String INDEX_OWNER = "INDEX_OWNER";
        public const String OWNER = "OWNER";

        public const String EdtIndexInformation = "edtIndexInformation";

        public const String SQLKeyList = "SQLKeyList";
        public const String SQLInfoList = "SQLInfoList";
        public const String ActualStatList = "ActualStatList";
    }
    
    /// <summary>
    /// Eight file names for cost-only statement grids and eight for summary grids. Both sets follow
    /// the four-family Multiversion and Layout pattern of the collect grids.
    /// </summary>
    public static class AIMImpDtlListOfsQLMidUIConsts {
        public const String AIMResultCostOnlySQLGrid_Manual_MultiversionXml = "AIMResultCostOnlySQLGrid_Manual_Multiversion.xml";
        public const String AIMResultCostOnlySQLGrid_Manual_LayoutXml = "AIMResultCostOnlySQLGrid_Manual_Layout.xml";
        public const String AIMResultCostOnlySQLGrid_SQLArea_MultiversionXml = "AIMResultCostOnlySQLGrid_SQLArea_Multiversion.xml";
        public const String AIMResultCostOnlySQLGrid_SQLArea_LayoutXml = "AIMResultCostOnlySQLGrid_SQLArea_Layout.xml";
        public const String AIMResultCostOnlySQLGrid_AWR_MultiversionXml = "AIMResultCostOnlySQLGrid_AWR_Multiversion.xml";
        public const String AIMResultCostOnlySQLGrid_AWR_LayoutXml = "AIMResultCostOnlySQLGrid_AWR_Layout.xml";
        public const String AIMResultCostOnlySQLGrid_PA_MultiversionXml = "AIMResultCostOnlySQLGrid_PA_Multiversion.xml";
        public const String AIMResultCostOnlySQLGrid_PA_LayoutXml = "AIMResultCostOnlySQLGrid_PA_Layout.xml";
        public const String AIMResultSummarySQLGrid_Manual_MultiversionXml = "AIMResultSummarySQLGrid_Manual_Multiversion.xml";
        public const String AIMResultSummarySQLGrid_Manual_LayoutXml = "AIMResultSummarySQLGrid_Manual_Layout.xml";
        public const String AIMResultSummarySQLGrid_SQLArea_MultiversionXml = "AIMResultSummarySQLGrid_SQLArea_Multiversion.xml";
        public const String AIMResultSummarySQLGrid_SQLArea_LayoutXml = "AIMResultSummarySQLGrid_SQLArea_Layout.xml";
        public const String AIMResultSummarySQLGrid_AWR_MultiversionXml = "AIMResultSummarySQLGrid_AWR_Multiversion.xml";
        public const String AIMResultSummarySQLGrid_AWR_LayoutXml = "AIMResultSummarySQLGrid_AWR_Layout.xml";
        public const String AIMResultSummarySQLGrid_PA_MultiversionXml = "AIMResultSummarySQLGrid_PA_Multiversion.xml";
        public const String AIMResultSummarySQLGrid_PA_LayoutXml = "AIMResultSummarySQLGrid_PA_Layout.xml";
        
        public const String SQLKeyList = "SQLKeyList";
        public const String SQLInfoList = "SQLInfoList";
        public const String ActualStatList = "ActualStatList";
    }

    public static class AIMHomeMidUIConsts {
        /// <summary>
        /// CurrID_1 and SetID_1 both hold "-1", the same text as ID_Default1 in AIMCommonConsts,
        /// but each is a separate constant.
        /// </summary>
        public const String CurrID_1 = "-1";
        public const String SetID_1 = "-1";
        public const String AIMViewOpenedSessionPopupEditLayout = "AIMViewOpenedSessionPopupEditLayout";
        public const String Link_Learn_more = "Link_Learn_more";
    }


    /// <summary>
    /// Display labels for numeric ranges. The buffer-gets, elapsed-time, cost and CPU groups each
    /// have the same 14 labels: twelve bands from "90% ~ 100% of total" down to "&lt; 1%", then "No
    /// change" and "Degraded". The members here hold only text and compute no range.
    /// </summary>
    public static class AIMCustomUsageStatConsts {
        public const String BufferGetsPercentageImprovement_90100OfTotal = "90% ~ 100% of total";
        public const String BufferGetsPercentageImprovement_8089OfTotal = "80% ~ 89% of total";
        public const String BufferGetsPercentageImprovement_7079OfTotal = "70% ~ 79% of total";
        public const String BufferGetsPercentageImprovement_6069OfTotal = "60% ~ 69% of total";
        public const String BufferGetsPercentageImprovement_5059OfTotal = "50% ~ 59% of total";
        public const String BufferGetsPercentageImprovement_4049OfTotal = "40% ~ 49% of total";
        public const String BufferGetsPercentageImprovement_3039OfTotal = "30% ~ 39% of total";
        public const String BufferGetsPercentageImprovement_2029OfTotal = "20% ~ 29% of total";
        /// <summary>
        /// The bands are not equally wide. 90–100 spans 11 whole points, each tens band spans 10,
        /// 11–19 spans nine, and 6–10 and 1–5 span five each. So a whole percentage of 12 fits "11%
        /// ~ 19%", and 10 fits "6% ~ 10%".
        /// </summary>
        public const String BufferGetsPercentageImprovement_1119OfTotal = "11% ~ 19% of total";
        public const String BufferGetsPercentageImprovement_610OfTotal = "6% ~ 10% of total";
        public const String BufferGetsPercentageImprovement_15OfTotal = "1% ~ 5% of total";
        /// <summary>
        /// The "&lt; 1%" text has no "of total" suffix, unlike the bands above it.
        /// </summary>
        public const String BufferGetsPercentageImprovement_1 = "< 1%";
        public const String BufferGetsPercentageImprovement_NoChange = "No change";
        public const String BufferGetsPercentageImprovement_Degraded = "Degraded";

        public const String ElapsedTimePercentageImp_90100OfTotal = "90% ~ 100% of total";
        public const String ElapsedTimePercentageImp_8089OfTotal = "80% ~ 89% of total";
        public const String ElapsedTimePercentageImp_7079OfTotal = "70% ~ 79% of total";
        public const String ElapsedTimePercentageImp_6069OfTotal = "60% ~ 69% of total";
        public const String ElapsedTimePercentageImp_5059OfTotal = "50% ~ 59% of total";
        public const String ElapsedTimePercentageImp_4049OfTotal = "40% ~ 49% of total";
        public const String ElapsedTimePercentageImp_3039OfTotal = "30% ~ 39% of total";
        public const String ElapsedTimePercentageImp_2029OfTotal = "20% ~ 29% of total";
        public const String ElapsedTimePercentageImp_1119OfTotal = "11% ~ 19% of total";
        public const String ElapsedTimePercentageImp_610OfTotal = "6% ~ 10% of total";
        public const String ElapsedTimePercentageImp_15OfTotal = "1% ~ 5% of total";
        public const String ElapsedTimePercentageImp_1 = "< 1%";
        public const String ElapsedTimePercentageImp_NoChange = "No change";
        public const String ElapsedTimePercentageImp_Degraded = "Degraded";

        public const String CostPercentageImp_90100OfTotal = "90% ~ 100% of total";
        public const String CostPercentageImp_8089OfTotal = "80% ~ 89% of total";
        public const String CostPercentageImp_7079OfTotal = "70% ~ 79% of total";
        public const String CostPercentageImp_6069OfTotal = "60% ~ 69% of total";
        public const String CostPercentageImp_5059OfTotal = "50% ~ 59% of total";
        public const String CostPercentageImp_4049OfTotal = "40% ~ 49% of total";
        public const String CostPercentageImp_3039OfTotal = "30% ~ 39% of total";
        public const String CostPercentageImp_2029OfTotal = "20% ~ 29% of total";
        public const String CostPercentageImp_1119OfTotal = "11% ~ 19% of total";
        public const String CostPercentageImp_610OfTotal = "6% ~ 10% of total";
        public const String CostPercentageImp_15OfTotal = "1% ~ 5% of total";
        public const String CostPercentageImp_1 = "< 1%";
        public const String CostPercentageImp_NoChange = "No change";
        public const String CostPercentageImp_Degraded = "Degraded";

        public const String CPU_PercentageImprovement_90100OfTotal = "90% ~ 100% of total";
        public const String CPU_PercentageImprovement_8089OfTotal = "80% ~ 89% of total";
        public const String CPU_PercentageImprovement_7079OfTotal = "70% ~ 79% of total";
        public const String CPU_PercentageImprovement_6069OfTotal = "60% ~ 69% of total";
        public const String CPU_PercentageImprovement_5059OfTotal = "50% ~ 59% of total";
        public const String CPU_PercentageImprovement_4049OfTotal = "40% ~ 49% of total";
        public const String CPU_PercentageImprovement_3039OfTotal = "30% ~ 39% of total";
        public const String CPU_PercentageImprovement_2029OfTotal = "20% ~ 29% of total";
        public const String CPU_PercentageImprovement_1119OfTotal = "11% ~ 19% of total";
        public const String CPU_PercentageImprovement_610OfTotal = "6% ~ 10% of total";
        public const String CPU_PercentageImprovement_15OfTotal = "1% ~ 5% of total";
        public const String CPU_PercentageImprovement_1 = "< 1%";
        public const String CPU_PercentageImprovement_NoChange = "No change";
        public const String CPU_PercentageImprovement_Degraded = "Degraded";

        /// <summary>
        /// Labels for a count of databases. "&gt; 80" starts where "61 ~ 80" ends, so 81 is the
        /// smallest count it describes, and single-number labels cover 0 through 5.
        /// </summary>
        public const String NumOfDifferentDatabase_80More = "> 80";
        public const String NumOfDifferentDatabase_61To80 = "61 ~ 80";
        public const String NumOfDifferentDatabase_41To60 = "41 ~ 60";
        public const String NumOfDifferentDatabase_31To40 = "31 ~ 40";
        public const String NumOfDifferentDatabase_21To30 = "21 ~ 30";
        public const String NumOfDifferentDatabase_11To20 = "11 ~ 20";
        public const String NumOfDifferentDatabase_6To10 = "6 ~ 10";
        public const String NumOfDifferentDatabase_5 = "5";
        public const String NumOfDifferentDatabase_4 = "4";
        public const String NumOfDifferentDatabase_3 = "3";
        public const String NumOfDifferentDatabase_2 = "2";
        public const String NumOfDifferentDatabase_1 = "1";
        public const String NumOfDifferentDatabase_0 = "0";

        public const String PercentageofCreatedIndexUsed__90100 = "90% ~ 100%";
        public const String PercentageofCreatedIndexUsed__8089 = "80% ~ 89%"; 
        public const String PercentageofCreatedIndexUsed__7079 = "70% ~ 79%";
        public const String PercentageofCreatedIndexUsed__6069 = "60% ~ 69%";
        public const String PercentageofCreatedIndexUsed__5059 = "50% ~ 59%";
        public const String PercentageofCreatedIndexUsed__4049 = "40% ~ 49%";
        public const String PercentageofCreatedIndexUsed__3039 = "30% ~ 39%";
        public const String PercentageofCreatedIndexUsed__2029 = "20% ~ 29%";
        public const String PercentageofCreatedIndexUsed__1119 = "11% ~ 19%";
        public const String PercentageofCreatedIndexUsed__610 = "6% ~ 10%";
        public const String PercentageofCreatedIndexUsed__15 = "1% ~ 5%";
        public const String PercentageofCreatedIndexUsed__1 = "< 1%";
        /// <summary>
        /// The label for the case where no created index is used. The bands above it carry no "of
        /// total" suffix.
        /// </summary>
        public const String PercentageofCreatedIndexUsed_NoCreatedIndexEsUsedOnTheImpactAnalysis = "No created index(es) used on the Impact Analysis";

        public const String PercentageofAffectedSQL__90100OfTotal = "90% ~ 100% of total";
        public const String PercentageofAffectedSQL__8089OfTotal = "80% ~ 89% of total";
        public const String PercentageofAffectedSQL__7079OfTotal = "70% ~ 79% of total";
        public const String PercentageofAffectedSQL__6069OfTotal = "60% ~ 69% of total";
        public const String PercentageofAffectedSQL__5059OfTotal = "50% ~ 59% of total";
        public const String PercentageofAffectedSQL__4049OfTotal = "40% ~ 49% of total";
        public const String PercentageofAffectedSQL__3039OfTotal = "30% ~ 39% of total";
        public const String PercentageofAffectedSQL__2029OfTotal = "20% ~ 29% of total";
        public const String PercentageofAffectedSQL__1119OfTotal = "11% ~ 19% of total";
        public const String PercentageofAffectedSQL__610OfTotal = "6% ~ 10% of total";
        public const String PercentageofAffectedSQL__15OfTotal = "1% ~ 5% of total";
        /// <summary>
        /// This group keeps "of total" on its smallest band, "&lt; 1% of total", where the four
        /// improvement groups use a bare "&lt; 1%".
        /// </summary>
        public const String PercentageofAffectedSQL__1OfTotal = "< 1% of total";
        public const String PercentageofAffectedSQL_NoImpactedSQLFound = "No Impacted SQL found";

        /// <summary>
        /// Index-count labels start at 1, and there is no label for zero indexes, unlike the
        /// database-count group.
        /// </summary>
        public const String NumOfIndexes_50 = "> 50";
        public const String NumOfIndexes_31To50 = "31 ~ 50";
        public const String NumOfIndexes_21To30 = "21 ~ 30";
        public const String NumOfIndexes_11To20 = "11 ~ 20";
        public const String NumOfIndexes_6To10 = "6 ~ 10"; 
        public const String NumOfIndexes_5 = "5"; 
        public const String NumOfIndexes_4 = "4"; 
        public const String NumOfIndexes_3 = "3"; 
        public const String NumOfIndexes_2 = "2";
        public const String NumOfIndexes_1 = "1";

        /// <summary>
        /// Same band edges as the database-count labels, but without a label for 0.
        /// </summary>
        public const String Range_NumOfParameters_80More = "> 80";
        public const String Range_NumOfParameters_61To80 = "61 ~ 80";
        public const String Range_NumOfParameters_41To60 = "41 ~ 60";
        public const String Range_NumOfParameters_31To40 = "31 ~ 40";
        public const String Range_NumOfParameters_21To30 = "21 ~ 30";
        public const String Range_NumOfParameters_11To20 = "11 ~ 20";
        public const String Range_NumOfParameters_6To10 = "6 ~ 10";
        public const String Range_NumOfParameters_5 = "5";
        public const String Range_NumOfParameters_4 = "4";
        public const String Range_NumOfParameters_3 = "3";
        public const String Range_NumOfParameters_2 = "2";
        public const String Range_NumOfParameters_1 = "1";

        /// <summary>
        /// Share-of-SELECT labels use quarter bands, with "All" above 75–99 and "No" below 1–24, so
        /// 100% and 0% each have their own text.
        /// </summary>
        public const String Percentage_Range_AllSELECTStatements = "All SELECT statements";
        public const String Percentage_Range_75To99 = "75% ~ 99%";
        public const String Percentage_Range_50To74 = "50% ~ 74%";
        public const String Percentage_Range_25To49 = "25% ~ 49%";
        public const String Percentage_Range_1To24 = "1% ~ 24%";
        public const String Percentage_Range_NoSELECTStatements = "No SELECT statements";

        /// <summary>
        /// The top label uses "&gt;=", so 10,000 itself belongs to it, while 9,999 belongs to
        /// "7,000 ~ 9,999". "&lt; 10" covers every size below the "10 ~ 49" band. The thousands
        /// commas are literal characters, not culture formatting.
        /// </summary>
        public const String SQLWorkloadSize_10000More = ">= 10,000";
        public const String SQLWorkloadSize_7000To9999 = "7,000 ~ 9,999";
        public const String SQLWorkloadSize_5000To6999 = "5,000 ~ 6,999";
        public const String SQLWorkloadSize_4000To4999 = "4,000 ~ 4,999";
        public const String SQLWorkloadSize_3000To3999 = "3,000 ~ 3,999";
        public const String SQLWorkloadSize_2000To2999 = "2,000 ~ 2,999";
        public const String SQLWorkloadSize_1000To1999 = "1,000 ~ 1,999";
        public const String SQLWorkloadSize_500To999 = "500 ~ 999";
        public const String SQLWorkloadSize_100To499 = "100 ~ 499";
        public const String SQLWorkloadSize_50To99 = "50 ~ 99";
        public const String SQLWorkloadSize_10To49 = "10 ~ 49";
        public const String SQLWorkloadSize_Least_10 = "< 10";
    }
}

#endregion
