/*
 * Gathers the keys, separators, messages and RTF fragments shared by the DevExpress grid and label
 * code. The layout keys name column and view properties. The RTF pieces are escape pairs, style
 * heads and complete documents joined into rich text.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;

namespace ZenmeMex.Common
{
    public static class DevExpConsts
    {
        public const string SortOrder = "SortOrder";
        public const string SortIndex = "SortIndex";
        public const string GroupIndex = "GroupIndex";
        public const string FilterString = "FilterString";

        public const string Width = "Width";
        public const string VisibleIndex = "VisibleIndex";
        public const string Visible = "Visible";
        public const string ColumnName = "ColumnName";

        public const string Link_Sign = "#";

        public const string GroupInfo = "GroupInfo";
        public const string SortInfo = "SortInfo";
        public const string Sort = "Sort";
        public const string Group = "Group";
        public const string ClassificationKey = "ClassificationKey";

        public const string LayoutColumnOtherSetting = "LayoutColumnOtherSetting";

        /// <summary>
        /// Read as find/replace pairs (2 to 3, 4 to 5, 6 to 7, 8 to 9), these escape RTF's control
        /// characters and turn the $n$ token into an RTF paragraph mark, so a{b}$n$c becomes
        /// a\{b\}\par c. The backslash pair must run first; otherwise the backslash just added
        /// before a brace would be doubled into \\{.
        /// </summary>
        public const string FormatStringForRTF9 = @"\par ";
        public const string FormatStringForRTF8 = "$n$";
        public const string FormatStringForRTF7 = @"\}";
        public const string FormatStringForRTF6 = @"}";
        public const string FormatStringForRTF5 = @"\{";
        public const string FormatStringForRTF4 = @"{";
        public const string FormatStringForRTF3 = @"\\";
        public const string FormatStringForRTF2 = @"\";
        public const string FormatStringForRTF1 = "$n$";

        public const string RTFEnd = @"}";               
        /// <summary>
        /// Ends the current text with a paragraph mark and opens a new group, which RTFEnd later
        /// closes.
        /// </summary>
        public const string RTFNewline = @"\par{";        

        /// <summary>
        /// The \v and \v0 pair wraps text in RTF hidden formatting, so the text between them is
        /// kept in the document but not shown.
        /// </summary>
        public const string EnableLineStyle4 = @"\v0}";
        public const string EnableLineStyle3 = @"\v ";
        public const string EnableLineStyle2 = @"\ ";
        /// <summary>
        /// The string ends with \fs, so a font size in half-points must be appended; 17 gives 8.5
        /// pt Tahoma.
        /// </summary>
        public const string EnableLineStyle1 = @"{\rtf1{\fonttbl{\f0 Tahoma;}}\f0\fs";
        public const string DisableLineStyle4 = @"\v0}";
        public const string DisableLineStyle3 = @"\v ";
        public const string DisableLineStyle2 = @"\cf1\ul ";
        public const string DisableLineStyle1 = @"{\rtf1{\fonttbl{\f0 Tahoma;}}{\colortbl ;\red172\green168\blue153;}\f0\fs";

        public const string UnicodeChar2 = @"?";
        public const string UnicodeChar1 = @"\u";
        public const string InnerRichEidtForFormat_End = @"}";
        public const string InnerRichEidtForFormat_Star = @"{";

        public const string LayoutColumnOtherSettings = "LayoutColumnOtherSettings";
        public const string Column = "Column";
        public const string Columns = "Columns";
        public const string LastUpdatedLayoutColumnOtherSetting = "LastUpdatedLayoutColumnOtherSetting";
        public const string ViewSettings = "ViewSettings";

        public const string LayoutVersion = "LayoutVersion";
        public const string MultiversionLayout = "MultiversionLayout";
        public const string IDs_Separate = "|";

        public const string CreateButtonInfo = "CreateButtonInfo";

        /// <summary>
        /// A single ampersand in a WinForms label marks a mnemonic, and doubling it shows it
        /// literally, so "A &amp; B" becomes "A &amp;&amp; B".
        /// </summary>
        public const string SetLabelTextForRepl = @"&&";
        public const string SetLabelTextToRepl = @"&";

        public const string Rtf_End = "}";
        /// <summary>
        /// An RTF document begins with {\rtf and ends with }, the two texts held here.
        /// </summary>
        public const string Rtf_Star = "{\\rtf";

        public const string MeasureText_X = "X";

        public const string LblText = "lblText";
        public const string GetAInvalidRowHandleForTheFixedRowPleaseTakeLookItDevExpressGridViewUtilsReturnRowListWithFixedRows = "Get a invalid row handle for the fixed row. Please take look it. [DevExpressGridViewUtils.ReturnRowListWithFixedRows]";

        public const string LinkDisplayEllipsis = "...";

        public const string LinkDisplay_Disable = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033\\deflangfe1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Tahoma;}}{\\colortbl ;\\red172\\green168\\blue153;}\\viewkind4\\uc1\\pard\\f0\\fs17\\{0\\}\\cf1\\ul\\{1\\}\\cf0\\ulnone\\{2\\}}";
        public const string LinkDisplay_Enable = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1033\\deflangfe1033{\\fonttbl{\\f0\\fswiss\\fprq2\\fcharset0 Tahoma;}}{\\colortbl ;\\red0\\green0\\blue255;}\\viewkind4\\uc1\\pard\\f0\\fs17\\{0\\}\\cf1\\ul\\{1\\}\\cf0\\ulnone\\{2\\}}";

        public const string DevExpressAdvBandedGridView = "DevExpressAdvBandedGridView";
        public const string DevExpressGridView          = "DevExpressGridView";

        public const string RTF_RightBrace       = @"\}";        
        public const string RTF_LeftBrace        = @"\{";

        public const string QTabControlSkin  = "Q-TabControl-Skin";

        public const string FLine                = "FLine";

        public const string DevExpressPopupGridLookUpEditForm_WaringTextCtl = "DevExpressPopupGridLookUpEditForm_WaringTextCtl";

        public const string colorEditDefaultValue = "0";
        public const string ColorSeparator        = @",";
        public const string NoDataColor           = "NoDataColor";
        public const string SerNoData             = "SerNoData";
        public const string NOData                = "NO Data";
    }
}
