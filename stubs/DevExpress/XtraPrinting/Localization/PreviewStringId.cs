// Stand-in for DevExpress.XtraPrinting.Localization.PreviewStringId (DevExpress, not served): the print preview's
// string ids.
namespace DevExpress.XtraPrinting.Localization
{
    /// <summary>
    /// Only a part of the ids that DevExpress defines exist here, so code that uses any other id
    /// will not compile against this stub.
    /// </summary>
    public enum PreviewStringId
    {
        ExportFileFilter_Native, ExportFileFilter_XLSX, ExportFileFilter_XPS, ExportOption_CommaPanel_QuoteString,
        ExportOption_CommaPanel_TabButton, ExportOption_CommaPanel_TextSeparator,
        ExportOption_DocxExportMode_DifferentFiles, ExportOption_DocxExportMode_SingleFile,
        ExportOption_DocxExportMode_SingleFilePageByPage, ExportOption_ExportMode,
        ExportOption_HtmlExportMode_DifferentFiles, ExportOption_ImageExportMode_SingleFile,
        ExportOption_ImageExportMode_SingleFilePageByPage, ExportOption_PreserveFormatting,
        ExportOption_TitleCSVOptions, ExportOption_TitleHTMLOptions, ExportOption_TitleImageOptions,
        ExportOption_TitleMHTOptions, ExportOption_TitlePDFOptions, ExportOption_TitleRTFOptions,
        ExportOption_TitleTextOptions, ExportOption_TitleXLSOptions, ExportOption_XlsExportMode_DifferentFiles,
        ExportOption_XlsExportMode_SingleFile, ExportOption_XlsxExportMode_DifferentFiles,
        ExportOption_XlsxExportMode_SingleFile, ExportOption_XlsxExportMode_SingleFilePageByPage,
        ExportOptions_Certificate, ExportOptions_CharacterSet, ExportOptions_ConfirmDocumentOpenPassword,
        ExportOptions_ConfirmPermissionsPassword, ExportOptions_ContactInfo, ExportOptions_DigitalSignature,
        ExportOptions_DisplayIssuerComboBoxItemNone, ExportOptions_DocumentOpenPassword,
        ExportOptions_DocumentOpenPasswordMismatch, ExportOptions_HighQuality, ExportOptions_Issuer,
        ExportOptions_JpegQuality, ExportOptions_Location, ExportOptions_LowQuality, ExportOptions_NullText,
        ExportOptions_PasswordSecurityOptions, ExportOptions_PermissionsPassword,
        ExportOptions_Permissions_ContentCopying, ExportOptions_Permissions_DocumentAssembly,
        ExportOptions_Permissions_FillForm, ExportOptions_Permissions_Printing,
        ExportOptions_PleaseConfirmTheDocumentOpenPassword, ExportOptions_PleaseConfirmThePermissionsPassword,
        ExportOptions_RawDataMode, ExportOptions_Reason, ExportOptions_ShowPrintDialogOnOpen,
        ExportOptions_SignatureDetails, Export_DialogButton, FileBrowser_ChooseDirectoryDescription,
        MenuItem_BackgrColor, MenuItem_Background, MenuItem_CsvDocument, MenuItem_Exit, MenuItem_Export, MenuItem_File,
        MenuItem_GraphicDocument, MenuItem_HtmDocument, MenuItem_MhtDocument, MenuItem_PageLayout, MenuItem_PageSetup,
        MenuItem_PdfDocument, MenuItem_Print, MenuItem_PrintDirect, MenuItem_RtfDocument, MenuItem_Send,
        MenuItem_TxtDocument, MenuItem_View, MenuItem_ViewContinuous, MenuItem_ViewFacing, MenuItem_ViewStatusbar,
        MenuItem_ViewToolbar, MenuItem_Watermark, MenuItem_XlsDocument, MenuItem_XlsxDocument, MenuItem_ZoomPageWidth,
        MenuItem_ZoomTextWidth, MenuItem_ZoomTwoPages, MenuItem_ZoomWholePage, Msg_CreatingDocument,
        PrinterStatus_Ready, SB_CurrentPageNo, SB_PageNone, SB_PageOfPages, SB_TotalPageNo, SB_ZoomFactor,
        TB_TTip_Backgr, TB_TTip_Close, TB_TTip_Customize, TB_TTip_EditPageHF, TB_TTip_Export, TB_TTip_FirstPage,
        TB_TTip_HandTool, TB_TTip_LastPage, TB_TTip_Magnifier, TB_TTip_Map, TB_TTip_MultiplePages, TB_TTip_NextPage,
        TB_TTip_Open, TB_TTip_PageSetup, TB_TTip_Parameters, TB_TTip_PreviousPage, TB_TTip_Print, TB_TTip_PrintDirect,
        TB_TTip_Save, TB_TTip_Scale, TB_TTip_Search, TB_TTip_Send, TB_TTip_Watermark, TB_TTip_Zoom, TB_TTip_ZoomIn,
        TB_TTip_ZoomOut, WMForm_PageRangeRBtn_Pages, WMForm_Watermark_Confidential, WMForm_Watermark_Copy,
        WMForm_Watermark_DoNotCopy, WMForm_Watermark_Draft, WMForm_Watermark_Evaluation, WMForm_Watermark_Original,
        WMForm_Watermark_Personal, WMForm_Watermark_TopSecret, WMForm_Watermark_Urgent, WMForm_ZOrderRgrItem_Behind,
        WMForm_ZOrderRgrItem_InFront, WaitForm_Caption
    }
}
