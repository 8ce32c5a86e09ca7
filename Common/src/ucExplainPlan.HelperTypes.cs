/*
 * Declares the explain-plan control's message kinds, callback delegate types and highlight-rule
 * enums, plus the helpers around that control and an HTML panel. PlanImageArrayHelper keeps one
 * hidden ucExplainPlan that is created on first use, re-localized on later calls, loaded with plan
 * XML and read back as images, text or notes. It also maps TPlanImageMode values to localized
 * display texts and back. ucHtmlPanel hosts a WebBrowser and renders a list of THtmlPage objects
 * in one of two ways: as source files that the browser navigates to, or as HTML text written into
 * the browser document. THtmlPageTab is shared by both paths: it records which tab is selected,
 * visible and enabled, and serializes that state to XML that is passed to each page as it is
 * rendered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using QExplain4Lib;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace ZenmeMex.Common
{
    public partial class ucExplainPlan : BaseXtraUserControl
    {
        #region Message Type

        /// <summary>
        /// The members after None have no explicit values, so each takes the previous value plus
        /// one. Inserting a member in the middle renumbers every member that follows it.
        /// </summary>
        public enum PlanPanelMsgType
        {
            None = 0,
            Rewrite_NoVirtualPlanMsg ,
            Rewrite_NoActualPlanMsg ,
            Rewrite_SQLDetail_NoSQLTextInputMsg,
            Rewrite_Other_NoSQLTextInputMsg,
            PlanExplorer_SQLDetail_NoSQLTextInputMsg,
            PlanExplorer_Other_NoSQLTextInputMsg,
            PlanExplorer_NoActualPlanMsg,
            PlanControl_NoActualPlanMsg,
            PlanControl_SQLDetail_NoSQLTextInputMsg,
            PlanControl_Other_NoSQLTextInputMsg,
            Plan, 
            DBMS_XPlan,
            Rewrite_NoSGAPlanMsg,
            Rewrite_NoActExecutionPlan,
            NoVirtualDBMSXPlanMsg, 
            NoActualDBMSXPlanMsg, 
            NoSGADBMSXPlanMsg,
            OracleSQLTranslation_WithFurtherAction, 
            OracleSQLTranslation_NoFurtherAction, 
            CustomDBMSXPlanMsg, 
            Custom,
            CustomTestRun_ParentLevel_NoPlanMsg_NoFurtherAction,
            // The SQL Server edition's messages (014 ucExplainPlanSS).
            NoVirtualPlan, GetPlanInfo, InvalidPlanXMLFormat, NewInvalidPlanXMLFormat, HasPlanXML, NewHasPlanXML, NewActualPlan, ClassInitialize,
        }

        #endregion

        public delegate void voidTWarningPanelType(TWarningPanelType warnType);

        public delegate void ShowPlanHelpHandler(int TopicId);
        public delegate void ShowPlanStepHandler(int TopicId);

        public delegate void delegate_OnGetPlanDifferencePercentage();
        public delegate void delegate_OnPlanRowClick(int aIntPlanRow);
        public delegate void delegate_OnShowAllPlanData(bool abolShowPlanData);

        public delegate string stringTPlanType(TPlanType planType);
        /// <summary>
        /// Besides returning text for the plan type, a handler reports warning text and a flag
        /// through the two out parameters.
        /// </summary>
        public delegate string stringTPlanTypeWarning(TPlanType planType, out string WarningText, out bool IsWarningText);

        public delegate void voidOnSelectedPageChanging();
        public delegate void voidOnSelectedPageChanged();

        protected enum PlanMenuItemLocation
        {
            AfterNormal,
            BeforePlanOption,
            FirstPart,
            
        }

        protected enum HighlightText_Sytle
        { 
            Background,
            Foreground
        }

        protected enum HighlightText_DataType
        {
            String,
            DateTime,
            Number
        }

        /// <summary>
        /// Each comparison has its opposite listed next to it. Between and NotBetween test against
        /// two bounds, while AnyOf and NoneOf test against a set of values.
        /// </summary>
        protected enum HighlightText_Expression
        { 
            Equal,
            NotEqual,
            GreaterThan,
            GreaterThanOrEqual,
            LessThan,
            LessThanOrEqual,
            Between,
            NotBetween,
            AnyOf,
            NoneOf,
            Contain,
            NotContain,
            BeginWith,
            EndWith
        }

        /// <summary>
        /// This is an enum, not a bool, and True comes first. Casting gives (int)True == 0 and
        /// (int)False == 1, so the numbers must not be read as bool values.
        /// </summary>
        protected enum HighlightText_CaseSensitive
        { 
            True,
            False
        }
    }


    /// <summary>
    /// Every public method here starts by calling CreateAndInitializePlanControl and then works on
    /// the one shared FPlanControl. Most of them overwrite the control's Xml, so each call's result
    /// must be taken before the next call loads a different plan.
    /// </summary>
    public static class PlanImageArrayHelper
    {
        /// <summary>
        /// The control is created once, on first use, and reused by every later call. Nothing in
        /// this class releases it.
        /// </summary>
        private static ucExplainPlan FPlanControl;

        /// <summary>
        /// The first call constructs the control, runs CreateControl and then runs Init with the
        /// current database type and the requested language. Later calls only switch the
        /// localization. A change of language also empties Xml, so the plan loaded under the old
        /// language is dropped. FPreLanguageName starts empty, so the very first call with "en-US"
        /// clears Xml as well. A second "en-US" call leaves Xml alone, and a following "de-DE" call
        /// clears it again.
        /// </summary>
        private static void CreateAndInitializePlanControl(string aLanguageName)
        {
            if (FPlanControl == null)
            {
                FPlanControl = new ucExplainPlan();
                FPlanControl.CreateControl();
                FPlanControl.Init(TCommon.DatabaseType, aLanguageName);
            }
            else
            {
                FPlanControl.SetLocalization(aLanguageName);
            }
            if (FPreLanguageName != aLanguageName)
            {
                FPreLanguageName = aLanguageName;
                FPlanControl.Xml = string.Empty;
            }
        }

        /// <summary>
        /// These overloads all chain into the four-argument form. A missing language becomes
        /// "en-US" and a missing colour choice becomes full colour (aIsGrey false).
        /// </summary>
        public static System.Drawing.Image[] GetPlanImageArray(int aWidth, string aPlanXML)
        {
            return GetPlanImageArray(aWidth, aPlanXML, "en-US");
        }
        public static System.Drawing.Image[] GetPlanImageArray(int aWidth, string aPlanXML, string aLanguageName)
        {
            return GetPlanImageArray(aWidth, aPlanXML, false, aLanguageName);
        }
        public static System.Drawing.Image[] GetPlanImageArray(int aWidth, string aPlanXML, bool aIsGrey)
        {
            return GetPlanImageArray(aWidth, aPlanXML, aIsGrey, "en-US");
        }
        /// <summary>
        /// The bitmaps are rendered 30 pixels narrower than the requested width; for example,
        /// aWidth 800 is passed on as 770. A width under 30 is passed on as zero or a negative
        /// number.
        /// </summary>
        public static System.Drawing.Image[] GetPlanImageArray(int aWidth, string aPlanXML, bool aIsGrey, string aLanguageName)
        {
            CreateAndInitializePlanControl(aLanguageName);
            FPlanControl.Xml = aPlanXML;
            return FPlanControl.BitmapArray(aWidth - 30, aIsGrey);
        }

        public static string GetPlanNotes(string aPlanXML)
        {
            return GetPlanNotes(aPlanXML, "en-US");
        }

        /// <summary>
        /// This method never assigns Xml. The plan XML goes straight to GetPlanInformation, so
        /// whatever plan the shared control currently holds stays loaded. A non-empty result gets
        /// the localized "plan information" label in front of it, and an empty result comes back
        /// empty with no label.
        /// </summary>
        public static string GetPlanNotes(string aPlanXML, string aLanguageName)
        {
            string lNotes = string.Empty;
            CreateAndInitializePlanControl(aLanguageName);
            lNotes = FPlanControl.GetPlanInformation(aPlanXML);

            if (lNotes != string.Empty)
            {
                lNotes = rcCommon_TempForReport.PlanControl_Notes_PlanInformation_Colon + lNotes;
            }

            return lNotes;
        }

        public static string GetTextPlan(string aPlanXML,Font font,int indent)
        {
            return GetTextPlan(aPlanXML, font, indent, "en-US");
        }
        public static string GetTextPlan(string aPlanXML, Font font, int indent,string aLanguageName)
        {
            CreateAndInitializePlanControl(aLanguageName);
            FPlanControl.Xml = aPlanXML;
            return FPlanControl.GetTextPlan(font, indent);
        }

        public static string GetDBMSXPlanText(TPlanImageMode aPlanImageMode, string aPlanXML, Font font, string aLanguageName)
        {
            // Initialization runs before the empty-input check, so the language state is updated
            // even when the method returns an empty string.
            CreateAndInitializePlanControl(aLanguageName);
            if (string.IsNullOrEmpty(aPlanXML))
            {
                return string.Empty;
            }
            return FPlanControl.GetDBMSXPlanText(aPlanImageMode, aPlanXML, font);            
        }
       
        /// <summary>
        /// These are static field initializers, so each one holds whatever rcPlan returned the
        /// first time this class was used. None of them is read again afterwards.
        /// </summary>
        private static string C_IMAGE_GREY_MODE = rcPlan.GraphicModeGreyscale;
        private static string C_IMAGE_TWENTYFOURBITCOLOR_MODE = rcPlan.GraphicModeFullRangeColor;
        private static string C_IMAGE_TEXTUAL = rcPlan.TextOnlyMode;
        
        private static string C_IMAGE_DBMS_BASIC = rcPlan.DBMS_XPlan_Basic;
        private static string C_IMAGE_DBMS_SERIAL = rcPlan.DBMS_XPlan_Serial;
        private static string C_IMAGE_DBMS_TYPICAL = rcPlan.DBMS_XPlan_Typical;
        private static string C_IMAGE_DBMS_ALL = rcPlan.DBMS_XPlan_All;
        private static string C_IMAGE_DBMS_ADVANCED = rcPlan.DBMS_XPlan_Advanced;
        private static string C_IMAGE_DBMS_RAW = rcPlan.DBMS_XPlan_Raw;

        /// <summary>
        /// Grey, Color_24Bit, Textual and the six DBMS modes each map to one display text. Default,
        /// and any other value, maps to an empty string.
        /// </summary>
        public static string SetImageModeDisplayText(Common.TPlanImageMode mode)
        {
            if (mode == TPlanImageMode.Grey)
            {
                return C_IMAGE_GREY_MODE;
            }
            else if (mode == TPlanImageMode.Color_24Bit)
            {
                return C_IMAGE_TWENTYFOURBITCOLOR_MODE;
            }
            else if (mode == TPlanImageMode.Textual)
            {
                return C_IMAGE_TEXTUAL;
            }
            else if (mode == TPlanImageMode.DBMS_Basic)
            {
                return C_IMAGE_DBMS_BASIC;
            }
            else if (mode == TPlanImageMode.DBMS_Serial)
            {
                return C_IMAGE_DBMS_SERIAL;
            }
            else if (mode == TPlanImageMode.DBMS_Typical)
            {
                return C_IMAGE_DBMS_TYPICAL;
            }
            else if (mode == TPlanImageMode.DBMS_All)
            {
                return C_IMAGE_DBMS_ALL;
            }
            else if (mode == TPlanImageMode.DBMS_Advanced)
            {
                return C_IMAGE_DBMS_ADVANCED;
            }
            else if (mode == TPlanImageMode.DBMS_Raw)
            {
                return C_IMAGE_DBMS_RAW;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// This inverts SetImageModeDisplayText using case-sensitive string equality. Null or
        /// unmatched text gives Default. If two resource texts were ever equal, the first match in
        /// this chain would win.
        /// </summary>
        public static TPlanImageMode GetImageMode(string text)
        {
            if (C_IMAGE_GREY_MODE.Equals(text))
            {
                return TPlanImageMode.Grey;
            }
            else if (C_IMAGE_TWENTYFOURBITCOLOR_MODE.Equals(text))
            {
                return TPlanImageMode.Color_24Bit;
            }
            else if (C_IMAGE_TEXTUAL.Equals(text))
            {
                return TPlanImageMode.Textual;
            }
            else if (C_IMAGE_DBMS_BASIC.Equals(text))
            {
                return TPlanImageMode.DBMS_Basic;
            }
            else if (C_IMAGE_DBMS_SERIAL.Equals(text))
            {
                return TPlanImageMode.DBMS_Serial;
            }
            else if (C_IMAGE_DBMS_TYPICAL.Equals(text))
            {
                return TPlanImageMode.DBMS_Typical;
            }
            else if (C_IMAGE_DBMS_ALL.Equals(text))
            {
                return TPlanImageMode.DBMS_All;
            }
            else if (C_IMAGE_DBMS_ADVANCED.Equals(text))
            {
                return TPlanImageMode.DBMS_Advanced;
            }
            else if (C_IMAGE_DBMS_RAW.Equals(text))
            {
                return TPlanImageMode.DBMS_Raw;
            }
            else
            {
                return TPlanImageMode.Default;
            }
        }

        /// <summary>
        /// Items are added in a different order from the mapping chain: Textual first, then Grey,
        /// 24-bit colour and the six DBMS modes. Each item is just the display text, so the
        /// selection has to be turned back into a mode with GetImageMode.
        /// </summary>
        public static void FillImageModes(DevExpress.XtraEditors.ComboBoxEdit cmb)
        {
            cmb.Properties.Items.Clear();
            cmb.Properties.Items.Add(C_IMAGE_TEXTUAL);
            cmb.Properties.Items.Add(C_IMAGE_GREY_MODE);
            cmb.Properties.Items.Add(C_IMAGE_TWENTYFOURBITCOLOR_MODE);
            cmb.Properties.Items.Add(C_IMAGE_DBMS_BASIC);
            cmb.Properties.Items.Add(C_IMAGE_DBMS_SERIAL);
            cmb.Properties.Items.Add(C_IMAGE_DBMS_TYPICAL);
            cmb.Properties.Items.Add(C_IMAGE_DBMS_ALL);
            cmb.Properties.Items.Add(C_IMAGE_DBMS_ADVANCED);
            cmb.Properties.Items.Add(C_IMAGE_DBMS_RAW);
        }

        /// <summary>
        /// Each item uses the same display text as both its description and its value, so EditValue
        /// can be passed straight to GetImageMode.
        /// </summary>
        public static void FillImageModes(DevExpress.XtraEditors.ImageComboBoxEdit cmb)
        {
            cmb.Properties.Items.Clear();
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_TEXTUAL, C_IMAGE_TEXTUAL));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_GREY_MODE, C_IMAGE_GREY_MODE));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_TWENTYFOURBITCOLOR_MODE, C_IMAGE_TWENTYFOURBITCOLOR_MODE));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_DBMS_BASIC, C_IMAGE_DBMS_BASIC));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_DBMS_SERIAL, C_IMAGE_DBMS_SERIAL));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_DBMS_TYPICAL, C_IMAGE_DBMS_TYPICAL));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_DBMS_ALL, C_IMAGE_DBMS_ALL));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_DBMS_ADVANCED, C_IMAGE_DBMS_ADVANCED));
            cmb.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(C_IMAGE_DBMS_RAW, C_IMAGE_DBMS_RAW));
        }

        /// <summary>
        /// Holds the language of the previous initialization call and starts empty.
        /// CreateAndInitializePlanControl compares against it to decide when to empty the shared
        /// control's Xml.
        /// </summary>
        private static string FPreLanguageName = string.Empty;

        /// <summary>
        /// This returns true only when TXMLOperator.gotoNode finds an ExplainPlan node and either
        /// that node is an empty element or its inner XML is an empty string. Input without that
        /// node returns false. Null input or malformed XML lets the exception from StringReader or
        /// XmlReader propagate to the caller.
        /// </summary>
        public static bool IsEmptyPlanXml(string aXml)
        {
            using (var lStringReader = new StringReader(aXml))
            {
                using (XmlReader reader = XmlReader.Create(lStringReader))
                {
                    reader.MoveToContent();
                    if (TXMLOperator.gotoNode(reader, "ExplainPlan"))
                    {
                        string lPlanXml = reader.ReadInnerXml();
                        if (reader.IsEmptyElement || lPlanXml == "")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }


    /// <summary>
    /// The class has to be COM-visible because the constructor sets it as the browser's
    /// ObjectForScripting. That lets script in the loaded pages call its public members, such as
    /// OnHelp, through window.external.
    /// </summary>
    [ComVisible(true)]
    public class ucHtmlPanel : BaseXtraUserControl
    {
        /// <summary>
        /// In File mode each page writes a source file, and switching tabs is done by navigating to
        /// those files. In Text mode each page keeps its HTML as text, which WriteHtmlTextToUI
        /// writes into the browser document.
        /// </summary>
        public enum HtmlGenerateMode
        {
            File,
            Text
        }
        private THtmlPageTab FTab;
        private List<THtmlPage> FPages;
        
        private string FCssFile = string.Empty;
        private string FXsltFileObject = string.Empty;
        /// <summary>
        /// The browser navigates here first when it has no document yet, so that WriteHtmlTextToUI
        /// has a document to clear and write into.
        /// </summary>
        private const string EMPTY_HTML = "about:blank";
        /// <summary>
        /// This is the prefix FormatUrlToPageID removes from page ids when the browser's major
        /// version is 6 or lower.
        /// </summary>
        private const string EMPTY_HTML_BLANK = "blank";
        private string FDefaultPageId = string.Empty;
        private string FSourceLocation = string.Empty;
        /// <summary>
        /// Set by WriteHtmlSource(HtmlGenerateMode). The navigation handlers read it to decide
        /// whether a tab change only records the new selection or also rewrites the document.
        /// </summary>
        private HtmlGenerateMode FGenerateMode;

        private System.ComponentModel.IContainer components = null;
        private WebBrowser webbrws;

        public event EventHandler OnHelpClick;

        #region public properties
        public List<THtmlPage> Pages
        {
            get
            {
                return FPages;
            }
        }
        /// <summary>
        /// The getter searches for the page whose id matches FDefaultPageId and returns null when
        /// there is none. The setter only takes effect if a page with the same id has already been
        /// added, so pages must be added before the default is set. The setter also selects that
        /// page, but only if no page is selected yet. A null value throws when the list has pages.
        /// </summary>
        public THtmlPage DefaultPage
        {
            get
            {
                foreach (THtmlPage lPage in FPages)
                {
                    if (lPage.PageId == FDefaultPageId)
                    {
                        return lPage;
                    }
                }
                return null;
            }
            set
            {
                foreach (THtmlPage lPage in FPages)
                {
                    if (lPage.PageId == value.PageId)
                    {
                        FDefaultPageId = value.PageId;
                        if (FTab.SelectedPage == string.Empty)
                        {
                            FTab.SelectedPage = value.PageId;
                        }
                        break;
                    }
                }

            }
        }

        public string SelectedPageId
        {
            get
            {
                if (FTab != null)
                {
                    return FTab.SelectedPage;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public THtmlPage SelectedPage
        {
            get
            {
                THtmlPage lPage = null;
                if (FTab != null)
                {
                    lPage = GetPageByID(FTab.SelectedPage);
                }
                return lPage;
            }
        }

        /// <summary>
        /// A non-empty path gets a trailing backslash appended if it lacks one, so "out" becomes
        /// "out\". The path is then given to every page that has no source file name yet; pages
        /// that already have one keep it.
        /// </summary>
        public string SourceLocation
        {
            get
            {
                return FSourceLocation;
            }
            set
            {
                FSourceLocation = value;
                if (!String.IsNullOrEmpty(FSourceLocation) && !FSourceLocation.EndsWith(@"\"))
                {
                    FSourceLocation = FSourceLocation + @"\";
                }
                foreach (THtmlPage lPage in FPages)
                {
                    if (lPage.SourceFileName == string.Empty)
                    {
                        lPage.SetSourcePath(FSourceLocation);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The event is raised with this panel as sender. It has no subscribers to reach until
        /// someone handles OnHelpClick.
        /// </summary>
        public void OnHelp()
        {
            if (OnHelpClick != null)
            {
                OnHelpClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// InitializeComponent has to run first, because it creates webbrws before that control is
        /// given this object for scripting. The error page is given the id "ErrorPage", and File
        /// mode is the starting mode.
        /// </summary>
        public ucHtmlPanel()
        {
            InitializeComponent();
            FTab = new THtmlPageTab();
            FPages = new List<THtmlPage>();
            FErrorPage = new THtmlPage("ErrorPage");
            FGenerateMode = HtmlGenerateMode.File;          
            webbrws.ObjectForScripting = this;
 
       }

        private void NavigateTo(string aPath)
        {
            webbrws.Navigate(aPath);
        }

        /// <summary>
        /// This is a linear search that returns the first page with a matching id. If duplicate ids
        /// were added, the later pages are never found here; an unknown id returns null.
        /// </summary>
        private THtmlPage GetPageByID(string aPageID)
        {
            THtmlPage lPage = null;
            foreach (THtmlPage lTempPage in Pages)
            {
                if (lTempPage.PageId == aPageID)
                {
                    lPage = lTempPage;
                    break;
                }
            }
            return lPage;
        }

        /// <summary>
        /// The method is posted through BeginInvoke, so it runs later on the browser's UI thread.
        /// OpenNew(true) clears the current document. The requested page's HTML is written if that
        /// page exists; otherwise the default page's HTML is written and the tab selection moves to
        /// the default page. If neither page exists, the document is left empty.
        /// </summary>
        private void WriteHtmlTextToUI(string aSelectedPageID)
        {
            FTab.SelectedPage = aSelectedPageID;
            if (webbrws.Document == null)
            {
                webbrws.Navigate(EMPTY_HTML);
            }

            THtmlPage lSelectedPage = GetPageByID(FTab.SelectedPage);
            webbrws.Document.OpenNew(true);
            if (lSelectedPage != null)
            {
                FTab.SelectedPage = lSelectedPage.PageId;
                webbrws.Document.Write(lSelectedPage.HtmlText);
            }
            else if (DefaultPage != null)
            {
                FTab.SelectedPage = DefaultPage.PageId;
                webbrws.Document.Write(DefaultPage.HtmlText);
            }
        }

        /// <summary>
        /// The page id is the URL's file name without its extension, so ".../Summary.htm" gives
        /// "Summary". On a browser with major version 6 or lower, a leading "blank" is also
        /// removed, so "blankSummary" gives "Summary". That means any id that really starts with
        /// "blank" is shortened too.
        /// </summary>
        private string FormatUrlToPageID(string aUrlPath)
        {
            string lStrPageID = string.Empty;

            lStrPageID = Path.GetFileNameWithoutExtension(aUrlPath);
            if (webbrws.Version.Major <= 6 && lStrPageID.StartsWith(EMPTY_HTML_BLANK))
            {
                lStrPageID = lStrPageID.Remove(0, EMPTY_HTML_BLANK.Length);
            }
            return lStrPageID;
        }



        /// <summary>
        /// The panel's XSLT, CSS and source path defaults fill only the page values that are still
        /// empty, and only when the panel has a default set. LoadXslt, LoadCss and SourceLocation
        /// apply the same rule to pages already in the list, so defaults can be set before or after
        /// pages are added. Every new tab starts visible and enabled. Ids are not checked for
        /// duplicates.
        /// </summary>
        public void AddPage(THtmlPage aPage)
        {
            if (aPage.XsltFileObject == string.Empty && FXsltFileObject != string.Empty)
            {
                aPage.SetXslt(this.FXsltFileObject);
            }
            if (aPage.CssFile == string.Empty && FCssFile != string.Empty)
            {
                aPage.SetCss(this.FCssFile);
            }
            if (aPage.SourceFileName == string.Empty && FSourceLocation != string.Empty)
            {
                aPage.SetSourcePath(FSourceLocation);
            }
            FPages.Add(aPage);
            FTab.AddPage(aPage.PageId, aPage.PageTile);
        }

        /// <summary>
        /// The page ShowErrorPage writes and navigates to. webbrws_Navigated ignores navigation to
        /// its id, so showing it never changes the tab selection.
        /// </summary>
        private THtmlPage FErrorPage;

        public void SetErrorPage(THtmlPage aErrPage)
        {
            FErrorPage = aErrPage;
        }

        /// <summary>
        /// Pages that already have an XSLT value keep it. The first call therefore fills every
        /// empty page, and a second call with a different file only reaches pages added in between
        /// with no value of their own. LoadCss follows the same rule for the stylesheet.
        /// </summary>
        public void LoadXslt(string aXsltFileObject)
        {
            this.FXsltFileObject = aXsltFileObject;
            foreach (THtmlPage lPage in FPages)
            {
                if (lPage.XsltFileObject == string.Empty)
                {
                    lPage.SetXslt(aXsltFileObject);
                }
            }
        }
        public void LoadCss(string aCssFile)
        {
            this.FCssFile = aCssFile;
            foreach (THtmlPage lPage in FPages)
            {
                if (lPage.CssFile == string.Empty)
                {
                    lPage.SetCss(aCssFile);
                }
            }
        }

        /// <summary>
        /// The page is removed from FPages with List.Remove, so whether it matches depends on the
        /// page type's Equals. The tab entry is removed by id either way.
        /// </summary>
        public void RemovePage(string aPageId)
        {
            this.RemovePage(new THtmlPage(aPageId));
        }
        public void RemovePage(THtmlPage aPage)
        {
            FPages.Remove(aPage);
            FTab.RemovePage(aPage.PageId);
        }


        /// <summary>
        /// For each page in turn, the tab model's selection is moved to that page, so the tab XML
        /// handed to the page marks that page's tab as Selected. If rendering throws, the page's
        /// content is replaced with an error description and rendered once more; an exception in
        /// that second attempt propagates. At the end the selection that was current before the
        /// loop is restored, or the default page if that tab is now disabled.
        /// </summary>
        private void WriteHtmlSource(string aLocation)
        {
            string lSelectedPageId = FTab.SelectedPage;
            foreach (THtmlPage lPage in Pages)
            {
                try
                {
                    if (FTab != null)
                    {
                        FTab.SelectedPage = lPage.PageId;
                        lPage.WriteHtmlSource(FTab.ToXmlNode());
                    }
                    else
                    {
                        lPage.WriteHtmlSource(null);
                    }
                }
                catch (Exception e)
                {
                    THtmlPageError lError = new THtmlPageError();
                    lError.Title = rcCommon.UnknowError;
                    lError.Description = rcCommon.ErrorHappensWhenDisplayingPage + lPage.PageTile;
                    lError.Content = e.Message;
                    lPage.LoadXml(lError.ToXml());
                    FTab.SelectedPage = lPage.PageId;
                    lPage.WriteHtmlSource(FTab.ToXmlNode());
                }
            }
            if (!FTab.IsEnablePage(lSelectedPageId))
            {
                lSelectedPageId = FDefaultPageId;
            }
            FTab.SelectedPage = lSelectedPageId;
        }

        public void WriteHtmlSource()
        {
            this.WriteHtmlSource(HtmlGenerateMode.File);
        }
        /// <summary>
        /// The mode is stored before anything is generated, so the navigation handlers follow it
        /// from then on. File mode needs SourceLocation to be set and throws without it.
        /// </summary>
        public void WriteHtmlSource(HtmlGenerateMode aGenerateType)
        {
            FGenerateMode = aGenerateType;
            switch (aGenerateType)
            {
                case HtmlGenerateMode.File:
                    if (!String.IsNullOrEmpty(SourceLocation))
                    {
                        this.WriteHtmlSource(SourceLocation);
                    }
                    else
                    {
                        throw new Exception(rcCommon.SourceLocationHasNotBeenSet);
                    }
                    break;
                case HtmlGenerateMode.Text:
                    this.WriteHtmlText();
                    break;
            }
        }
        /// <summary>
        /// This works like the file path but renders text. Instead of restoring the selection
        /// directly, it posts WriteHtmlTextToUI with the page to show. If the browser has no handle
        /// yet, nothing is posted and the tab model stays on whichever page was processed last.
        /// </summary>
        private void WriteHtmlText()
        {
            string lSelectedPageId = FTab.SelectedPage;

            foreach (THtmlPage lPage in Pages)
            {
                try
                {
                    if (FTab != null)
                    {
                        FTab.SelectedPage = lPage.PageId;
                        lPage.WriteHtmlText(FTab.ToXmlNode());
                    }
                    else
                    {
                        lPage.WriteHtmlText(null);
                    }
                }
                catch (Exception e)
                {
                    THtmlPageError lError = new THtmlPageError();
                    lError.Title = rcCommon.UnknowError;
                    lError.Description = rcCommon.ErrorHappensWhenDisplayingPage + lPage.PageTile;
                    lError.Content = e.Message;
                    lPage.LoadXml(lError.ToXml());
                    FTab.SelectedPage = lPage.PageId;
                    lPage.WriteHtmlText(FTab.ToXmlNode());
                }
            }
            if (!FTab.IsEnablePage(lSelectedPageId))
            {
                lSelectedPageId = FDefaultPageId;
            }
            if (webbrws.IsHandleCreated)
            {
                webbrws.BeginInvoke(new delegate_PassString(WriteHtmlTextToUI), lSelectedPageId);
            }
        }

        /// <summary>
        /// The error page is written with no tab XML, so its output includes no tab bar data.
        /// </summary>
        public void ShowErrorPage()
        {
            FErrorPage.WriteHtmlSource(null);
            this.NavigateTo(FErrorPage.SourceFileName);
        }

        /// <summary>
        /// This navigates to the first page with a matching id and does nothing for an unknown id.
        /// In File mode, webbrws_Navigated then records the new selection.
        /// </summary>
        public void GoToPage(string aPageId)
        {
            foreach (THtmlPage lPage in this.Pages)
            {
                if (lPage.PageId == aPageId)
                {
                    this.NavigateTo(lPage.SourceFileName);
                    return;
                }
            }
        }

        /// <summary>
        /// Hidden tabs are left out of the tab XML only. The page itself is still rendered by
        /// WriteHtmlSource and WriteHtmlText.
        /// </summary>
        public void HidePage(string aPageId)
        {
            this.FTab.HidePage(aPageId);
        }

        public void ShowPage(string aPageId)
        {
            this.FTab.ShowPage(aPageId);
        }

        public void DisablePage(string aPageId)
        {
            this.FTab.DisablePage(aPageId);
        }

        public void EnablePage(string aPageId)
        {
            this.FTab.EnablePage(aPageId);
        }

        public void SetTabWidth(int aIntWidth)
        {
            this.FTab.SetTabWidth(aIntWidth);
        }

        public void RefreshPages()
        {
            this.webbrws.Refresh();
        }

        public bool IsBrowserFocused()
        {
            return webbrws.Focused;
        }
        public WebBrowser WebBrowser
        {
            get
            {
                return webbrws;
            }
        }

        /// <summary>
        /// The URL is mapped back to a page id, and navigation to the error page or to an empty id
        /// is ignored. When the id differs from the current selection, File mode only records it as
        /// selected. Text mode posts WriteHtmlTextToUI so the page's HTML is written after this
        /// handler returns.
        /// </summary>
        private void webbrws_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            string lStrPageID = FormatUrlToPageID(e.Url.LocalPath);
            if (lStrPageID == FErrorPage.PageId || lStrPageID.Equals(string.Empty))
            {
                return;
            }
            if (FTab != null && SelectedPageId != lStrPageID)
            {
                switch (FGenerateMode)
                {
                    case HtmlGenerateMode.File:
                        FTab.SelectedPage = lStrPageID;
                        break;
                    case HtmlGenerateMode.Text:
                        if (webbrws.IsHandleCreated)
                        {
                            webbrws.BeginInvoke(new delegate_PassString(WriteHtmlTextToUI), lStrPageID);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// In Text mode, navigating to the page that is already selected is cancelled. In both
        /// modes, navigation to a disabled tab is cancelled. Ids with no tab count as enabled, so
        /// navigation to them goes ahead.
        /// </summary>
        private void webbrws_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            string lStrPageID = FormatUrlToPageID(e.Url.LocalPath);
            if (FGenerateMode == HtmlGenerateMode.Text)
            {
                if (SelectedPageId == lStrPageID)
                {
                    e.Cancel = true;
                }
            }
            if (FTab != null && !FTab.IsEnablePage(lStrPageID))
            {
                e.Cancel = true;
            }
           

        }


        /// <summary>
        /// The page's handleBlur script only runs when a document is loaded.
        /// </summary>
        private void ucHtmlPanel_Leave(object sender, EventArgs e)
        {
            if (webbrws.Document != null)
            {
                // "Script Error" happens sometimes when access win elements in webbrowser through *.InvokeScript
                // "Script Error" will be neglected by setting webbrws.ScriptErrorsSuppressed = true
                // When webbrws.ScriptErrorsSuppressed is set as true, ScriptError can not be triggered, used to catch the script error happened to the hosted web form. 
                // restore webbrws.ScriptErrorsSuppressed sections so that scripterror can be tracked in javascript(optional), otherwise scripterror in js will be neglected. 
                webbrws.ScriptErrorsSuppressed = true;
                webbrws.Document.InvokeScript("handleBlur");
                webbrws.ScriptErrorsSuppressed = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills the panel, with drag-and-drop, its context menu and its keyboard
        /// shortcuts turned off. The navigation handlers and the Leave handler are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.webbrws = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webbrws
            // 
            this.webbrws.AllowWebBrowserDrop = false;
            this.webbrws.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webbrws.IsWebBrowserContextMenuEnabled = false;
            this.webbrws.Location = new System.Drawing.Point(0, 0);
            this.webbrws.MinimumSize = new System.Drawing.Size(20, 20);
            this.webbrws.Name = "webbrws";
            this.webbrws.Size = new System.Drawing.Size(647, 515);
            this.webbrws.TabIndex = 0;
            this.webbrws.WebBrowserShortcutsEnabled = false;
            this.webbrws.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webbrws_Navigated);
            this.webbrws.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webbrws_Navigating);
            // 
            // ucHtmlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webbrws);
            this.Name = "ucHtmlPanel";
            this.Size = new System.Drawing.Size(647, 515);
            this.Leave += new System.EventHandler(this.ucHtmlPanel_Leave);
            this.ResumeLayout(false);
        }

    }
    /// <summary>
    /// Tabs are kept in insertion order as TTab structs. Because a struct read from the list is a
    /// copy, each change copies the entry, edits the copy and swaps it back in at the same index.
    /// Each lookup by id acts only on the first matching tab.
    /// </summary>
    public class THtmlPageTab
    {
        private struct TTab
        {
            public string PageId;
            public string PageTitle;
            public bool Visible;
            public bool Enabled;
        }

        private List<TTab> FPageItems;
        private string FCurrentPageId = string.Empty;
        /// <summary>
        /// -1 means no width has been set, and ToXmlNode then leaves out the TabWidth attribute.
        /// </summary>
        private int FTabWidth = -1;

        public THtmlPageTab()
        {
            FPageItems = new List<TTab>();
        }

        public string SelectedPage
        {
            get
            {
                return FCurrentPageId;
            }
            set
            {
                FCurrentPageId = value;
            }
        }

        public void AddPage(string aPageId, string aPageTitle)
        {
            TTab lTab = new TTab();
            lTab.PageId = aPageId;
            lTab.PageTitle = aPageTitle;
            lTab.Visible = true;
            lTab.Enabled = true;
            FPageItems.Add(lTab);
        }
        /// <summary>
        /// The method returns as soon as it has removed a tab, so the enumeration is never resumed
        /// over the changed list, which would throw InvalidOperationException.
        /// </summary>
        public void RemovePage(string aPageId)
        {
            foreach (TTab lTab in FPageItems)
            {
                if (lTab.PageId == aPageId)
                {
                    FPageItems.Remove(lTab);
                    return;
                }
            }
        }
        public void HidePage(string aPageId)
        {
            foreach (TTab lTab in FPageItems)
            {
                if (lTab.PageId == aPageId)
                {
                    TTab lTempTab = CopyTab(lTab);
                    lTempTab.Visible = false;
                    ReplaceTab(lTempTab, lTab);
                    return;
                }
            }
        }
        public void ShowPage(string aPageId)
        {
            foreach (TTab lTab in FPageItems)
            {
                if (lTab.PageId == aPageId)
                {
                    TTab lTempTab = CopyTab(lTab);
                    lTempTab.Visible = true;
                    ReplaceTab(lTempTab, lTab);
                    return;
                }
            }
        }

        public void DisablePage(string aPageId)
        {
            foreach (TTab lTab in FPageItems)
            {
                if (lTab.PageId == aPageId)
                {
                    TTab lTempTab = CopyTab(lTab);
                    lTempTab.Enabled = false;
                    ReplaceTab(lTempTab, lTab);
                    return;
                }
            }
        }

        public void EnablePage(string aPageId)
        {
            foreach (TTab lTab in FPageItems)
            {
                if (lTab.PageId == aPageId)
                {
                    TTab lTempTab = CopyTab(lTab);
                    lTempTab.Enabled = true;
                    ReplaceTab(lTempTab, lTab);
                    return;
                }
            }
        }

        /// <summary>
        /// An id with no tab, including an empty id, counts as enabled.
        /// </summary>
        public bool IsEnablePage(string aPageId)
        {
            bool lIsEnable = true;
            foreach (TTab lTab in FPageItems)
            {
                if (lTab.PageId == aPageId)
                {
                    lIsEnable = lTab.Enabled;
                    break;
                }
            }
            return lIsEnable;
        }

        private TTab CopyTab(TTab aTab)
        {
            TTab lNewTab = new TTab();
            lNewTab.PageId = aTab.PageId;
            lNewTab.PageTitle = aTab.PageTitle;
            lNewTab.Enabled = aTab.Enabled;
            lNewTab.Visible = aTab.Visible;
            return lNewTab;
        }
        /// <summary>
        /// IndexOf compares the structs field by field, so it finds the first tab equal to the old
        /// value. Removing and then inserting at that index keeps the order: hiding B in [A, B, C]
        /// gives [A, B(hidden), C].
        /// </summary>
        private void ReplaceTab(TTab aNewTab, TTab aOldTab)
        {
            int lIndex = FPageItems.IndexOf(aOldTab);
            FPageItems.Remove(aOldTab);
            FPageItems.Insert(lIndex, aNewTab);
        }

        public void SetTabWidth(int aIntWidth)
        {
            FTabWidth = aIntWidth;
        }

        /// <summary>
        /// The XML is a PageTabs root, with TabWidth when a width is set, and one Tab element for
        /// each visible tab. Each Tab carries PageId, Selected and Enabled as "True" or "False",
        /// plus the title in a CDATA PageTitle child. For example, with A selected and B disabled,
        /// the output is Tab A Selected="True" Enabled="True" and Tab B Selected="False"
        /// Enabled="False". The text is then loaded into a SecurityXmlDocument, and its root
        /// element is returned.
        /// </summary>
        public XmlNode ToXmlNode()
        {
            StringBuilder lBuilder = new StringBuilder();
            using (System.Xml.XmlWriter lWriter = System.Xml.XmlWriter.Create(lBuilder, TXMLOperator.InterWriteSettings))
            {
                lWriter.WriteStartDocument();
                lWriter.WriteStartElement("PageTabs");
                if (FTabWidth != -1)
                {
                    lWriter.WriteAttributeString("TabWidth", FTabWidth.ToString());
                }
                foreach (TTab lTab in FPageItems)
                {
                    if (lTab.Visible)
                    {
                        lWriter.WriteStartElement("Tab");
                        lWriter.WriteAttributeString("PageId", lTab.PageId);

                        string lSelected = (lTab.PageId == this.SelectedPage) ? "True" : "False";
                        lWriter.WriteAttributeString("Selected", lSelected);

                        // The same variable is reused here to hold the Enabled flag text.
                        lSelected = (lTab.Enabled) ? "True" : "False";
                        lWriter.WriteAttributeString("Enabled", lSelected);
                        lWriter.WriteStartElement("PageTitle");
                        lWriter.WriteCData(lTab.PageTitle);
                        lWriter.WriteEndElement();
                        lWriter.WriteEndElement();
                    }
                }
                lWriter.WriteEndElement();
                lWriter.WriteEndDocument();
                lWriter.Close();
            }
            XmlDocument lDoc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
            lDoc.LoadXml(lBuilder.ToString());

            return lDoc.DocumentElement;
        }
    }
    public class THtmlPage : BaseHtmlPage
    {
        #region constructor and override methods

        public THtmlPage()
            : base()
        {
        }
        public THtmlPage(string aId)
            : base(aId)
        {
        }

        /// <summary>
        /// When a custom HTML-page font is configured, every "Tahoma" and every "8.25pt" in the
        /// XSLT text is replaced. The name becomes the font's name, and the size becomes its size
        /// formatted by TCommon.DoubleToStrWithConversion with "pt" added. These are plain
        /// substring replacements, so they apply anywhere in the stylesheet. With no custom font,
        /// the XSLT is returned unchanged.
        /// </summary>
        protected override string OverrideFont(string aXslt)
        {
            System.Drawing.Font lFont = CustomFontUtil.GetFont(Common.Business.CustomFontUserType.HtmlPage);
            if (lFont != null)
            {
                aXslt = aXslt.Replace("Tahoma", lFont.Name);
                aXslt = aXslt.Replace("8.25pt", TCommon.DoubleToStrWithConversion(lFont.Size) + "pt");
            }
            return aXslt;
        }

        #endregion
    }
    /// <summary>
    /// This adds nothing to HtmlPageError. ucHtmlPanel fills its Title, Description and Content
    /// when rendering a page fails, then loads its ToXml output into that page.
    /// </summary>
    public class THtmlPageError :HtmlPageError
    {
        public THtmlPageError()
            : base()
        {

        }
    }
    /// <summary>
    /// Holds an icon's file name and its bitmap as two separate properties. Setting one does not
    /// load or change the other.
    /// </summary>
    public class THtmlPageIcon
    {
        private string FIconFileName;

        public string IconFileName
        {
            get { return FIconFileName; }
            set { FIconFileName = value; }
        }
        private Bitmap FIconFile;

        public Bitmap IconFile
        {
            get { return FIconFile; }
            set { FIconFile = value; }
        }
        public THtmlPageIcon()
        {

        }
    }

    /// <summary>
    /// These static fields are read from rcCommon once, when the class is first used. They are
    /// public and not readonly, so any code can reassign them.
    /// </summary>
    public static class C_HtmlCommon
    {
        public static string C_NotAvailable = rcCommon.NotAvailable;
        public static string C_Custom = rcCommon.Custom;
    }


}
