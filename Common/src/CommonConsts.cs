/*
 * Central table of string constants shared across the program: composite-format templates for log
 * and exception messages, file and resource names, XML element and attribute names for saved
 * layouts, help keywords, and fixed display text. No member has behavior; callers read the values
 * directly, passing templates to string.Format or prefixes to concatenation. Because every member
 * is const, its value is copied into each referencing assembly at compile time, so an edited value
 * only reaches callers after they are rebuilt.
 */
using System;
using System.Collections.Generic;


namespace ZenmeMex.Common
{
    /// <summary>
    /// Only const members and the implicit parameterless constructor exist, so an instance carries
    /// no state and access goes through the type name.
    /// </summary>
    public class CommonConsts
    {
       
        /// <summary>
        /// Formatting with this template yields only the argument's string form; a null argument
        /// formats as an empty string.
        /// </summary>
        public const string FirstStut = "{0}";
        /// <summary>
        /// Takes two arguments, placed inside square brackets and separated by " | "; passing fewer
        /// makes string.Format throw a FormatException.
        /// </summary>
        public const string TCommandWithCallerID = "TCommandWithCallerID: [{0} | {1}]";
        public const string PopupEditDefaultXML = "ViewSessionPopupEdit.xml";

        public const string SampleItem = "Sample Item";
        public const string ItemName = "ItemName";
        public const string ucWizardMenuItem = "ucWizardMenuItem";

        public const string BMFEncrypt_SQO_DESC = "SQO_DESC";

        /// <summary>
        /// One placeholder, filled with the exception text after the colon and space.
        /// </summary>
        public const string SimpleLine_ExceptionLog = "ExternalException caught @ DrawLine() of SimpleLine: {0}";
        /// <summary>
        /// Name of property DesignMode
        /// </summary>
        public const string ParentDesignMode_Name = "DesignMode";


        /// <summary>
        /// In Windows Forms text a single "&amp;" marks the next character as an access key while
        /// "&amp;&amp;" displays one literal ampersand, so this pair lets text be converted between
        /// the doubled and the single form.
        /// </summary>
        public const string SpecailCharForRepl = "&&";
        public const string SpecailCharToRepl = "&";

        /// <summary>
        /// Shares the value "." with FileExtensionMark but is a separate constant, so either can
        /// change alone; the fibar_ templates below join a name and a suffix with the same dot.
        /// </summary>
        public const string ComposeUIKeySeparator = ".";

        //Tahoma, Courier New
        public const string Tahoma = "Tahoma";
        /// <summary>
        /// Font family names are matched as exact strings, so the space inside this value must
        /// stay.
        /// </summary>
        public const string CourierNew = "Courier New";

        //TFontTest
        public const string SimSun = "SimSun";

        public const string Test = "Test";

        /// <summary>
        /// Three separate period characters, so the value has length 3 rather than being the single
        /// ellipsis character.
        /// </summary>
        public const string EllipsisChars = "...";

        public const string HttpWwwQuestComLegalPrivacyAspx = "https://www.vendor.example/legal/privacy.aspx";

        #region Help Keywords
        public const string QSOTaskList = "QSOTaskList";
        /// <summary>
        /// SQLServer Task List Glyph name
        /// </summary>
        public const string ZenmeMexSQLSvrMainQSOSSTaskListXML = "ZenmeMex.SQLSvr.Main.QSOSSTaskListXML";
        /// <summary>
        /// Oracle Task List Glyph name
        /// </summary>
        public const string ZenmeMexOracleMainQSOOTaskListXML = "ZenmeMex.Oracle.Main.QSOOTaskListXML";
        public const string SQLOptimizerLogoIco = "SQLOptimizerLogo.ico";

        /// <summary>
        /// The numeric strings in this region sit beside keyword names, but adjacency alone does
        /// not tie a number to a name: _1139 and _1168 stand together before one name, while
        /// Support_Bundle_ID_1045 and About_SQL_Optimization_ID_1007 follow their names and repeat
        /// the value in the identifier. The values are text, so compare them as strings, not
        /// numbers.
        /// </summary>
        public const string _1139 = "1139";
        public const string _1168 = "1168";
        public const string Start_finding_SQL_from_SQL_Trace = "Start_finding_SQL_from_SQL_Trace";
        public const string _1159 = "1159";
        public const string Select_Connection_Find_SQL_SQLTrace = "Select_Connection_Find_SQL_SQLTrace";
        public const string _1158 = "1158";
        public const string Database_Object_Details_Page_SQLTrace = "Database_Object_Details_Page_SQLTrace";
        public const string _1157 = "1157";
        public const string Batch_Details_Page_SQLTrace = "Batch_Details_Page_SQLTrace";
        public const string _1161 = "1161";
        public const string SQL_Details_Page_SQLTrace = "SQL_Details_Page_SQLTrace";
        public const string _1163 = "1163";
        public const string Top_Database_Objects_Page_SQLTrace = "Top_Database_Objects_Page_SQLTrace";
        public const string _1162 = "1162";
        public const string Top_Batches_Page_SQLTrace = "Top_Batches_Page_SQLTrace";
        public const string _1164 = "1164";
        public const string Top_SQL_Statements_Page_SQLTrace = "Top_SQL_Statements_Page_SQLTrace";

        public const string _1092 = "1092";
        public const string Connect_to_SQL_Server = "Connect_to_SQL_Server";
        public const string _1149 = "1149";
        public const string Find_SQL_About_Execution_Plan = "Find_SQL_About_Execution_Plan";
        public const string _1148 = "1148";
        public const string Top_SQL_Statements_Page = "Top_SQL_Statements_Page";
        public const string _1147 = "1147";
        public const string Top_Database_Objects_Page = "Top_Database_Objects_Page";
        public const string _1146 = "1146";
        public const string Top_Batches_Page = "Top_Batches_Page";
        public const string _1145 = "1145";
        public const string SQL_Details_Page = "SQL_Details_Page";
        public const string _1144 = "1144";
        public const string Select_Connection_Find_SQL = "Select_Connection_Find_SQL";
        public const string _1143 = "1143";
        public const string Find_SQL_Homepage = "Find_SQL_Homepage";
        public const string _1142 = "1142";
        public const string Database_Object_Details_Page = "Database_Object_Details_Page";
        public const string _1141 = "1141";
        public const string Create_Find_SQL_Session = "Create_Find_SQL_Session";
 
        public const string _1140 = "1140";
        public const string About_Managing_Plan_Guides = "About_Managing_Plan_Guides";
        public const string _1057 = "1057";
        public const string Manage_Plan_Guides = "Manage_Plan_Guides";
        public const string _1056 = "1056";
        public const string Manage_Plan_Guides_QueryText = "Manage_Plan_Guides_QueryText";
        public const string _1046 = "1046";
        public const string Manage_Plan_Guides_ViewDetail_Info = "Manage_Plan_Guides_ViewDetail_Info";
        public const string _1091 = "1091";
        public const string Manage_Plan_Guides_CreateSession = "Manage_Plan_Guides_CreateSession";
        public const string _1080 = "1080";
        public const string Support_Bundle = "Support_Bundle";
        public const string Support_Bundle_ID_1045 = "1045";
        public const string About_SQL_Optimization = "About_SQL_Optimization";
        public const string About_SQL_Optimization_ID_1007 = "1007";
        public const string FindSQL_Search_Results = "FindSQL_Search_Results";
        public const string _1176 = "1176";
        public const string FindSQL_Search_Results_SQL_Trace = "FindSQL_Search_Results_SQL_Trace";
        public const string _1179 = "1179";
        public const string Batch_Details_Page = "Batch_Details_Page";
        public const string About_Finding_SQL = "About_Finding_SQL";

        /// <summary>
        /// Compiled HTML Help (.chm) file names; QSOzOS_HelpChm holds a value spelled differently
        /// from its identifier, so search by the value when tracing where that file is opened.
        /// </summary>
        public const string QSOSS_HelpChm = "QSOSS_Help.chm";
        public const string QSOO_HelpChm = "QSOO_Help.chm";
        public const string QSOzOS_HelpChm = "QSODB2ZOS_Help.chm";
        #endregion


        /// <summary>
        /// The trailing dot is part of the value, so any text compared with or joined to it must
        /// account for that extra character.
        /// </summary>
        public const string GetDepth_Quest = "Quest.";

        /// <summary>
        /// Each of these four takes one argument; the Save and SaveAs pairs differ only in the
        /// method name inside the text.
        /// </summary>
        public const string ExceptionInCommonActionsSaveAsOriginalMessage = "Exception in Common.Actions.SaveAs - Original message: {0}";
        public const string UnhandleObjectInTFileActionsSaveAs = "Unhandle object in TFileActions.SaveAs - {0}";

        public const string ExceptionInCommonActionsSaveOriginalMessage = "Exception in Common.Actions.Save - Original message: {0}";
        public const string UnhandleObjectInTFileActionsSave = "Unhandle object in TFileActions.Save - {0}";

        /// <summary>
        /// Holds only the period itself, with no extension letters after it.
        /// </summary>
        public const string FileExtensionMark = ".";

        /// <summary>
        /// Ends with a space and has no placeholder: concatenating a name after it keeps one space
        /// between the two, while string.Format would append nothing.
        /// </summary>
        public const string LoadingDefaultLayout = "Loading default layout ";
        
        public const string CanTGetTheExplainPlanXMLPathInRegeditUseDefaultPath = "Can't get the ExplainPlanXMLPath in regedit. Use default path";

        /// <summary>
        /// The single argument comes first, before the colon.
        /// </summary>
        public const string NotHandleInLoadLayoutFromResource = "{0} : not handle in LoadLayoutFromResource";

        /// <summary>
        /// These log prefixes end in ": " with no placeholder, so the path or file name is appended
        /// by concatenation; appending "a.xml" to LoadVGridFileName gives "LoadVGrid() fileName:
        /// a.xml".
        /// </summary>
        public const string LoadBandGridViewStrPath = "LoadBandGridView() strPath: ";

        public const string LoadBandGridViewFileName = "LoadBandGridView() fileName: ";

        public const string LoadVGridStrPath = "LoadVGrid() strPath: ";
        public const string LoadVGridFileName = "LoadVGrid() fileName: ";

        /// <summary>
        /// Same concatenation pattern, telling the multiversion layout file apart from the grid
        /// view file in the log.
        /// </summary>
        public const string LoadGridViewAndClassificationLayoutMultiversionLayoutFileName = "LoadGridViewAndClassificationLayout() - MultiversionLayout File Name: ";
        public const string LoadGridViewAndClassificationLayoutGridViewFileName = "LoadGridViewAndClassificationLayout() - GridView File Name: ";

        public const string LoadGridViewStrPath = "LoadGridView() strPath: ";
        public const string LoadGridViewFileName = "LoadGridView() fileName: ";
        
        /// <summary>
        /// The "\r\n" puts the error text from the one argument on its own line.
        /// </summary>
        public const string SaveMultiversionLayoutFileError = "Save MultiversionLayoutFile error: \r\n{0}";

        /// <summary>
        /// One argument, the file name, placed last.
        /// </summary>
        public const string UnableWriteToLoadToolwindowLayoutFile= "Unable write to load toolwindow layout file {0}";
        #region Plan ExplainPlan     
        /// <summary>
        /// Element and attribute names for XML layout and plan preference documents; a reader
        /// looking for one name will not match an element written under another, so values must
        /// stay identical on the writing and reading sides.
        /// </summary>
        public const string XML_Node_Text = "Text";
        public const string XML_Node_ToolWindow = "ToolWindow";
        public const string XML_Node_ToolWindowLayout = "ToolWindowLayout";
        public const string XML_Node_Name = "Name";

        public const string XML_Node_ExplainPlan = "ExplainPlan";
        public const string XML_Node_ExplainPlans = "ExplainPlans";
        public const string XML_Node_DBMSXPlan = "DBMSXPlan";
        public const string XML_Node_DBMSXPlanValue = "Value";
        public const string XML_Node_DBMSXPlanLastView = "View";

        public const string XML_Node_mode = "mode";
        public const string XML_Node_epuser = "epuser";

        /// <summary>
        /// Single upper-case letters used as flag strings.
        /// </summary>
        public const string DBMSXPlan_T = "T";
        public const string DBMSXPlan_F = "F";

        public const string XML_Node_Children = "Children";
        /// <summary>
        /// Lowercase, like "width" below, unlike XML_Node_Width "Width"; XML names are
        /// case-sensitive, so these are distinct names.
        /// </summary>
        public const string XML_Node_Height = "height";

        public const string XML_Node_ContainerWidth = "width";
        public const string XML_Node_Container = "Container";

        public const string XML_Node_Popup = "Popup";

        public const string XML_Node_SplitterLocation = "SplitterLocation";

        public const string XML_Node_SplitContainerControl = "SplitContainerControl";
        public const string XML_Node_LocationPosition = "LocationPosition";
        public const string XML_Node_Location = "Location";

        public const string XML_Node_Splitter = "Splitter";
        public const string XML_Node_Splitters = "Splitters";

        public const string XML_Node_DropDownRows = "DropDownRows";
        public const string XML_Node_SortType = "SortType";
        public const string XML_Node_Width = "Width";
        public const string XML_Node_SortIndex = "SortIndex";

        public const string XML_Node_Column = "Column";
        public const string XML_Node_Columns = "Columns";

        public const string XML_Node_Edit = "Edit";
        public const string XML_Node_Edits = "Edits";

        /// <summary>
        /// Hold only a file name, with no directory part.
        /// </summary>
        public const string CommonPlanUserPrefXml = "CommonPlanUserPref.xml";
        public const string LookUpEditLayoutXml = "LookUpEditLayout.xml";

        #endregion Plan ExplainPlan

        #region GridView Layout
        /// <summary>
        /// Several names here repeat values from the plan region, such as "Name", "SortIndex",
        /// "Column" and "Columns"; they are separate constants, so changing one leaves the other
        /// unchanged.
        /// </summary>
        public const string Name = "Name";
        public const string Value = "Value";
        public const string SortIndex = "SortIndex";
        public const string SortOrder = "SortOrder";
        public const string SortMode = "SortMode";
        public const string SortColumn = "SortColumn";
        public const string SortColumns = "SortColumns";
        public const string VisibleIndex = "VisibleIndex";
        public const string Visible = "Visible";
        public const string Column = "Column";
        public const string Columns = "Columns";
        public const string ColumnsLayout = "ColumnsLayout";

        #endregion
        #region String Value
        
        public const string QuestSQLOptimizerForSQLServer = "Quest SQL Optimizer for SQL Server";

        /// <summary>
        /// The SI prefix symbols from yotta down to kilo, in descending order, each a factor of
        /// 1000 below the one before: "K" is 10^3, "M" 10^6, and so on up to "Y" at 10^24.
        /// </summary>
        public const string ShortNumberPrefix_Y = "Y";
        public const string ShortNumberPrefix_Z = "Z";
        public const string ShortNumberPrefix_E = "E";
        public const string ShortNumberPrefix_P = "P";
        public const string ShortNumberPrefix_T = "T";
        public const string ShortNumberPrefix_G = "G";
        public const string ShortNumberPrefix_M = "M";
        public const string ShortNumberPrefix_K = "K";

        /// <summary>
        /// A .NET custom date-time pattern: two-digit day and month, four-digit year, a separator,
        /// then 24-hour hours, minutes and seconds, 15 characters in all; in a custom pattern the
        /// colon is the culture's time separator, which is ":" under the invariant culture.
        /// </summary>
        public const string DdMMyyyyHHmmss = "ddMMyyyy:HHmmss";

        /// <summary>
        /// Each constant holds the single digit its name ends with; they run from 0, then 9 down to
        /// 1.
        /// </summary>
        public const string ProductMinor2Versio_0 = "0";
        public const string ProductMinor2Versio_9 = "9";
        public const string ProductMinor2Versio_8 = "8";
        public const string ProductMinor2Versio_7 = "7";
        public const string ProductMinor2Versio_6 = "6";
        public const string ProductMinor2Versio_5 = "5";
        public const string ProductMinor2Versio_4 = "4";
        public const string ProductMinor2Versio_3 = "3";
        public const string ProductMinor2Versio_2 = "2";
        public const string ProductMinor2Versio_1 = "1";

        /// <summary>
        /// Matches the name of the Windows environment variable for the per-user roaming
        /// application-data folder.
        /// </summary>
        public const string APPDATA = "APPDATA";

        /// <summary>
        /// Each takes one argument, the input string that failed to parse.
        /// </summary>
        public const string TryParseFloatWithConversionLog = "TryParseFloatWithConversion: Input string is incorrect format ({0}).";
        public const string TryParseIntWithConversionLog = "TryParseIntWithConversion: Input string is incorrect format ({0}).";
        public const string TryParseLongWithConversionLog = "TryParseLongWithConversion: Input string is incorrect format ({0}).";

        /// <summary>
        /// These templates need two arguments, a file path or XML text first and the caught
        /// exception's message second; calling string.Format with only one throws a
        /// FormatException. Several hold identical text yet remain separate constants.
        /// </summary>
        public const string LoadFromXmlXmlException = "Load Xml fail! cause is xml file not format well or other. check xml file -> {0} original Message is : {1}";
        public const string LoadFromXmlIOException = "can not load xml file -> {0} original Message : {1}";

        public const string LoadPopUpEditorException = "Load from xml text Error! xml text is : {0}. Message is : {1}";

        public const string LoadPopupEditorInCommonXmlException = "Load Xml fail! cause is xml file not format well or other. check xml file -> {0} original Message is : {1}";

        public const string LoadPopupEditorInCommonIOException = "can not load xml file -> {0} original Message : {1}";
        public const string LoadExplainPlanInCommonXmlException = "Load Xml fail! cause is xml file not format well or other. check xml file -> {0} original Message is : {1}";

        public const string LoadExplainPlanInCommonIOException = "can not load xml file -> {0} original Message : {1}";


        /// <summary>
        /// Three placeholders, with two spaces before "Deepest:" and four before the third value.
        /// </summary>
        public const string DepthNode_ToStr = "Depth: {0}  Deepest:{1}    {2}";
        public const string ProductVersion = "{0}.{1}.{2}.{3}";
        /// <summary>
        /// Both wrap their one value in pipes: 42 gives "|CaseID:42|" or "|SR Number:42|".
        /// </summary>
        public const string SuppBundleCaseID_CASE = "|CaseID:{0}|";
        public const string SuppBundleCaseID_SR = "|SR Number:{0}|";
        /// <summary>
        /// Appends the extension to the one argument: "bundle" gives "bundle.zip".
        /// </summary>
        public const string ZipFileName = "{0}.zip";

        /// <summary>
        /// Same text as StrBuilder_Fields; the CRLF ends the line after the error value.
        /// </summary>
        public const string GetFormattedDateError = "Error={0}\r\n";
        /// <summary>
        /// No placeholders; usable directly as exception or log text.
        /// </summary>
        public const string DataZeroLength = "Input with zero length.";
        public const string LengthNotMatch = "Lengths of labels and values are not match.";
        public const string StrBuilder_Fields = "Error={0}\r\n";

        /// <summary>
        /// {0}.CalibriEmbedded
        /// </summary>
        public const string CommonTabControlassemblyName = "{0}.CalibriEmbedded";
        /// <summary>
        /// CalibriEmbedded
        /// </summary>
        public const string CommonTabControlFontName = "CalibriEmbedded";
        /// <summary>
        /// Load Font Resources fail - {0}
        /// </summary>
        public const string CommonTabControlFontLoadException = "Load Font Resources fail - {0}";

        /// <summary>
        /// CustomGridLog
        /// </summary>
        public const string CustomGridLog = "CustomGridLog";

        /// <summary>
        /// {0}.Text
        /// </summary>
        public const string fibar_Text = "{0}.Text";

        /// <summary>
        /// {0}.Caption
        /// </summary>
        public const string fibar_Caption = "{0}.Caption";

        /// <summary>
        /// {0}.Hint
        /// </summary>
        public const string fibar_Hint = "{0}.Hint";
        /// <summary>
        /// Quest SQL Optimizer for IBM DB2 z/OS
        /// </summary>
        public const string FrameworkWarningTitle_ForDB2zOS = "Quest SQL Optimizer for IBM DB2 z/OS";

        /// <summary>
        /// SQL Optimizer
        /// </summary>
        public const string ProductName_Application = "SQL Optimizer";
        /// <summary>
        /// "Quest"
        /// </summary>
        public const string ProductName_Company = "Quest";
        /// <summary>
        /// for Oracle
        /// </summary>
        public const string ProductName_Platform_Oracle = "for Oracle";
        /// <summary>
        /// SupportInfo.txt
        /// </summary>
        public const string SupportInfoFileName = "SupportInfo.txt";

        public const string PM_BenchmarkFactory = "Benchmark Factory";
        public const string PM_PA = "Foglight Performance Investigator";
        public const string PM_QuestCentral = "Foglight Performance Investigator";
        public const string PM_Spotlight = "Spotlight";
        public const string PM_SpotlightRAC = "Spotlight RAC";
        public const string PM_TOAD = "Toad";
        public const string PM_SQLNav = "SQL Nav";
        #endregion
    }
}
