/*
 * Declares only compile-time string constants: registry value names and path parts, log and
 * exception message text, XML element names, XML fragments and composite format templates. Because
 * they are const, their values are copied into each assembly that uses them when it is compiled,
 * so changing a value means rebuilding those assemblies too.
 */
using System;

namespace ZenmeMex.Preferences
{
    public static class BasePreferenceConsts
    {
        /// <summary>
        /// The registry handle type is named by its full name as plain text, next to the field name
        /// "hkey", so the compiler cannot catch a misspelling.
        /// </summary>
        public const string MicrosoftWin32SafeHandlesSafeRegistryHandle = "Microsoft.Win32.SafeHandles.SafeRegistryHandle";
        public const string Hkey = "hkey";

        /// <summary>
        /// Registry flags are the single letters "T" and "F". The XML values further down use
        /// "true" and "false", and a value written in one form never equals the other.
        /// </summary>
        public const string Value_False = "F";
        public const string InitRegFRegUserExperience = "InitReg: FRegUserExperience";
        public const string Value_True = "T";
        public const string Value = "Value";
        public const string KeyName = "Key name";
        public const string BaseKey = "Base key";
        public const string ErrorInWritingRegistry = "Error in writing registry.";
        /// <summary>
        /// This composite format takes three arguments, and String.Format throws FormatException if
        /// fewer are given. Its output keeps a space after the backslash: for example, 5, A and B
        /// give "Loading default value 5 to Registry path A\ B".
        /// </summary>
        public const string LoadingDefaultValue0ToRegistryPath12 = "Loading default value {0} to Registry path {1}\\ {2}";

        /// <summary>
        /// Each exception message names the typed getter or setter it belongs to, one constant per
        /// accessor.
        /// </summary>
        public const string ExceptionInTParaBaseFunctionGetKeyDecimalValue = "Exception in TParaBase function GetKeyDecimalValue";
        public const string ExceptionInTParaBaseFunctionGetKeyDoubleValue = "Exception in TParaBase function GetKeyDoubleValue";
        public const string ExceptionInTParaBaseFunctionGetKeyIntValue = "Exception in TParaBase function GetKeyIntValue";
        /// <summary>
        /// The trailing space lets text be appended directly after this prefix.
        /// </summary>
        public const string LoadingDefaultValueTo = "Loading default value to ";
        public const string ExceptionInTParaBaseFunctionGetKeyBoolValue = "Exception in TParaBase function GetKeyBoolValue";
        public const string ExceptionInTParaBaseFunctionGetKeyStringValue = "Exception in TParaBase function GetKeyStringValue";
        public const string KeyStringValue_X = "_x";
        public const string ExceptionInTParaBaseFunctionSetKeyValue = "Exception in TParaBase function SetKeyValue";
        public const string ExceptionInTParaBaseFunctionSetKey = "Exception in TParaBase function SetKey";
        /// <summary>
        /// There is one initialisation message per registry root and view.
        /// </summary>
        public const string InitRegRegHKCUQuest = "InitReg: regHKCUQuest";
        public const string InitRegRegHKLMQuest = "InitReg: regHKLMQuest";
        public const string InitRegRegHKLMQuest_64BitView = "InitReg: regHKLMQuest_64BitView";
        public const string InitRegRegHKLMQuest_32BitView = "InitReg: regHKLMQuest_32BitView";
        public const string InitRegRegHKCUParameter = "InitReg: regHKCUParameter";


        /// <summary>
        /// These value names contain spaces and mixed case. Registry names are case-insensitive, so
        /// only the spelling and spacing matter.
        /// </summary>
        public const string ApplicationStartedCount = "Application Started Count";
        public const string UserExperienceFeedback = "User Experience Feedback";
        public const string ShowUserExperienceFeedbackOnNextStartup = "Show User Experience Feedback on next startup";
        public const string ShowNotifyOptInWindow ="Show Notify Opt-In Window";
        public const string Preferences = "Preferences";
        /// <summary>
        /// On 64-bit Windows, this key holds the 32-bit view of the machine-wide Software branch.
        /// </summary>
        public const string Wow6432Node = "Wow6432Node";
        public const string Quest = "Quest Software";
        public const string Software = "Software";
        /// <summary>
        /// Each suffix starts with " - ", so appending one to a name reads as "Name - Max".
        /// Suffix_Open and Suffix_Close wrap text as "Name (text)".
        /// </summary>
        public const string Predefine = " - Predefine";
        public const string Suffix_Close = ")";
        public const string Suffix_Open = " (";
        public const string Inc = " - Inc";
        public const string Max = " - Max";
        public const string Min = " - Min";
        public const string VersionSeparator = ".";
        public const string Version = "version";

        //XML Element Names

        public const string ProfileParam = "ProfileParam";
        public const string TrackBar = "TrackBar";
        public const string TextEdit = "TextEdit";
        /// <summary>
        /// The pieces join as "&lt;" + tag + "&gt;{0}&lt;/" + tag + "&gt;". With CheckEdit they
        /// give "&lt;CheckEdit&gt;{0}&lt;/CheckEdit&gt;", a format string whose {0} takes the
        /// element text.
        /// </summary>
        public const string XMLNode_Close = ">";
        public const string XMLNode_Mid = ">{0}</";
        public const string XMLNode_Open = "<";
        public const string TimeEdit = "TimeEdit";
        public const string SpinEdit = "SpinEdit";
        public const string ComboBoxEdit = "ComboBoxEdit";
        public const string FontEdit = "FontEdit";
        public const string ColorEdit = "ColorEdit";
        public const string CheckEdit = "CheckEdit";

        //XML Element value.
        public const string XMLNodeValue_False = "false";
        public const string XMLNodeValue_True = "true";


        /// <summary>
        /// Each Enter and Exit marker spells the method name into its text, so renaming that method
        /// does not update the marker.
        /// </summary>
        public const string ExitMethodTrvNav_FocusedNodeChanged = "Exit method: trvNav_FocusedNodeChanged";
        public const string RadioGroup = "RadioGroup";
        public const string EnterMethodTrvNav_FocusedNodeChanged = "Enter method: trvNav_FocusedNodeChanged";
        public const string PrefUCIsNULLInLoadNodeTagControl = "prefUC is NULL in LoadNodeTagControl";
        public const string Caption = "Caption";
        public const string LoadUserControlOfNode0 = "Load user control of node: {0}";

        //Development Options.
        public const string Development = "Development";
        public const string DevelopmentOptions = "Development Options";
        /// <summary>
        /// DevelopOptions0 is "0", and DevelopOptionsTrue repeats the "T" letter of Value_True as a
        /// separate constant.
        /// </summary>
        public const string DevelopOptions0 = "0";
        public const string DevelopOptionsTrue = "T";
        public const string DevT = "DevT";

        public const string ExitMethodSaveNodes = "Exit method: SaveNodes";
        public const string EnterMethodSaveNodes = "Enter method: SaveNodes";
        public const string ExitMethodValidateNodes = "Exit method: ValidateNodes";
        public const string _1152 = "1152";
        public const string QSODB2ZOS_HelpChm = "QSODB2ZOS_Help.chm";

        public const string EnterMethodValidateNodes = "Enter method: ValidateNodes";
        public const string QSOSS_HelpChm = "QSOSS_Help.chm";
        public const string _450941 = "450941";
        public const string QSOO_HelpChm="QSOO_Help.chm";

        public const string ExitMethodNodeControlBringToFront = "Exit method: NodeControlBringToFront";
        public const string EnterMethodNodeControlBringToFront = "Enter method: NodeControlBringToFront";
        /// <summary>
        /// btn_True and btn_False repeat "T" and "F" independently, so editing Value_True or
        /// Value_False leaves them unchanged.
        /// </summary>
        public const string btn_True = "T";
        public const string btn_False = "F";

        //Set, Level user control.
        public const string SelectedLevelName = "SelectedLevelName";
        public const string Desc = "Desc";
        public const string Current = "Current";
        public const string Name = "Name";
        public const string Option = "Option";
        public const string Section = "Section";
        public const string TotalQuota = "TotalQuota";
        public const string Level = "Level";
        public const string DefaultLevelName = "DefaultLevelName";
        public const string Set = "Set";
        public const string AllSettings = "AllSettings";
        /// <summary>
        /// Start fills {0} and leaves the tag open, and End supplies "='{1}' /&gt;". With an
        /// attribute name such as Current placed between them, they form "&lt;Set Name='{0}'
        /// Current='{1}' /&gt;".
        /// </summary>
        public const string lectedLvXmlName_End = "='{1}' />";
        public const string SelectedLvXmlName_Start = "<Set Name='{0}' ";

        //ParaNode
        public const string Type = "Type";
        public const string Control = "Control";
        public const string Content = "Content";
        public const string Category = "Category";
        public const string ParentID = "ParentID";
        public const string ID = "ID";

        //For Exception.        
        public const string _CallStack = "----------Call Stack:";
        public const string CallStack = "\nCall stack: ";
    }
}
