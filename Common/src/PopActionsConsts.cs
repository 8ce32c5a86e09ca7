/*
 * Names the popup menu items, save-as filters, messages and file extension patterns for the common
 * popup actions. Each export format has a Filter, Title and Bi name. The pipe separator and
 * extension patterns follow the WinForms file dialog filter syntax.
 */
using System;

namespace ZenmeMex.Common
{
    public static class PopActionsConsts
    {
        public const string BtnShowCaption   = "btnShowCaption";

        public const string BsiGridFunctions = "bsiGridFunctions";

        /// <summary>
        /// Xml, Xls, Txt, Html and Pdf each follow the same three-name pattern: a filter, a title
        /// and a menu item name.
        /// </summary>
        public const string FilterXml        = "filterXml";
        public const string TitleXml         = "titleXml";
        public const string BiXml            = "biXml";

        public const string FilterXls        = "filterXls";
        public const string TitleXls         = "titleXls";
        public const string BiXls            = "biXls";

        public const string FilterTxt        = "filterTxt";
        public const string TitleTxt         = "titleTxt";
        public const string BiTxt            = "biTxt";

        public const string FilterHtml       = "filterHtml";
        public const string TitleHtml        = "titleHtml";
        public const string BiHtml           = "biHtml";

        public const string FilterPdf        = "filterPdf";
        public const string TitlePdf         = "titlePdf";
        public const string BiPdf            = "biPdf";

        public const string BiShowAllColumns = "biShowAllColumns";
        public const string BiPrint          = "biPrint";

        public const string BsiSaveAs        = "bsiSaveAs";

        public const string FilterDocuments  = "filterDocuments";
        public const string TitleDocuments   = "titleDocuments";

        /// <summary>
        /// Each message begins with a space so it reads correctly after a name placed in front of
        /// it.
        /// </summary>
        public const string NotHandlerInEditControlCanPaste = " not handler in EditControlCanPaste";
        public const string NotHandlerInEditorReadOnly = " not handler in EditorReadOnly";
        public const string NotHandlerInEditorCanRedo = " not handler in EditorCanRedo";
        public const string NotHandlerInEditorCanUndo = " not handler in EditorCanUndo";
        public const string NotHandlerInEditorHasText = " not handler in EditorHasText";
        public const string NotHandlerInEditorCanCopy = " not handler in EditorCanCopy";

        /// <summary>
        /// Error texts that name the method or class they concern.
        /// </summary>
        public const string InvalidPopupControlInMenu_Popup  = "Invalid popupControl in Menu_Popup";
        public const string ActionNotHandleInTCommonPopupActions = "Action not handle in TCommonPopupActions";

        public const string PumSQLTextEditor   = "pumSQLTextEditor";

        /// <summary>
        /// Menu item names for the editor commands, from Save through Open.
        /// </summary>
        public const string BiSave             = "biSave";
        public const string BiSelectAll        = "biSelectAll";
        public const string BiDelete           = "biDelete";
        public const string BiPaste            = "biPaste";
        public const string BiCopy             = "biCopy";
        public const string BiCut              = "biCut";
        public const string BiRedo             = "biRedo";
        public const string BiUndo             = "biUndo";
        public const string BiOpen             = "biOpen";

        public const string StrOpenFile        = "strOpenFile";
        public const string StrSaveAs          = "strSaveAs";
        public const string MsgOpenFile        = "msgOpenFile";

        public const string Product_Name       = "Product_Name";

        /// <summary>
        /// A WinForms FileDialog.Filter consists of description and pattern pairs joined by pipes.
        /// "XML files" + "|" + FileFilter_Ext_Xml gives "XML files|*.xml", and further pairs are
        /// joined the same way.
        /// </summary>
        public const string Filter_Pipe        = @"|";

        /// <summary>
        /// Wildcard patterns for file dialog filters; *.* matches all files.
        /// </summary>
        public const string FileFilter_Ext_Xml = @"*.xml";
        public const string FileFilter_Ext_Xls = @"*.xls";
        public const string FileFilter_Ext_Txt = @"*.txt";
        public const string FileFilter_Ext_Sqlplan = @"*.sqlplan";
        public const string FileFilter_Ext_Sql = @"*.sql";
        public const string FileFilter_Ext_Pdf = @"*.pdf";
        public const string FileFilter_Ext_Jpg = @"*.jpg";
        public const string FileFilter_Ext_Html = @"*.html";
        public const string FileFilter_Ext_Csv = @"*.csv ";
        public const string FileFilter_Ext_All = @"*.*";
        public const string FileFilter_Ext_Dmp = @"*.dmp";
        public const string FileFilter_Ext_ProCobol = @"*.pco";
        public const string FileFilter_Ext_Cob = @"*.cob";
        public const string FileFilter_Ext_Cbl = @"*.cbl";
        public const string FileFilter_Ext_Zip = @"*.zip";
        public const string FileFilter_Ext_sts = @"*.sts";
    }
}
