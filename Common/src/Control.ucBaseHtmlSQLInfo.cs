using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.XtraEditors;
using ZenmeMex.Common.Business;

using ZenmeMex.Common.Foundation;
namespace ZenmeMex.Common
{
    /// <summary>
    /// Base HTML SQL Info component
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ucBaseHtmlSQLInfo : BaseXtraUserControl
    {
        private bool FIsLoadedSQLInfo = false;
        /// <summary>
        /// The current generate mode
        /// </summary>
        protected ucHtmlPanel.HtmlGenerateMode FCurrentGenerateMode;
        /// <summary>
        /// Sql type : Simple
        /// </summary>
        public const String TYPE_SIMPLE = "Simple";
        /// <summary>
        /// Sql type : Complex
        /// </summary>
        public const String TYPE_COMPLEX = "Complex";
        /// <summary>
        /// Sql type : Problematic
        /// </summary>
        public const String TYPE_PROBLEMATIC = "Problematic";
        /// <summary>
        /// Sql type : Invalid
        /// </summary>
        public const String TYPE_INVALID = "Invalid";

        /// <summary>
        /// Extention of image file
        /// </summary>
        protected const String IMG_EXT = ".png";
        /// <summary>
        /// Icons XML node name
        /// </summary>
        protected const String NODE_ICONS = "Icons";
        /// <summary>
        /// Resources XML node name
        /// </summary>
        protected const String NODE_RESOURCES = "Resources";

        /// <summary>
        /// Default generate mode
        /// </summary>
        public const ucHtmlPanel.HtmlGenerateMode C_DefaultGenerateMode = ucHtmlPanel.HtmlGenerateMode.File;

        /// <summary>
        /// The inner html panel instance
        /// </summary>
        public ucHtmlPanel InnerHtmlPanel
        {
            get { return hpHtmlPanel; }
        }

        /// <summary>
        /// Specifies whether LoadHtmlSQLInfo method had been invoked
        /// </summary>
        public bool IsLoadedSQLInfo
        {
            get { return FIsLoadedSQLInfo; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ucBaseHtmlSQLInfo()
        {
            InitializeComponent();

            this.VisibleChanged += new EventHandler(ucBaseHtmlSQLInfo_VisibleChanged);
            // The subscription is removed in Dispose, so font changes stop calling UseCustomFont
            // after the control is disposed.
            CustomFontUtil.Subscribe(CustomFontUserType.SQLInfo, this);
        }


        /// <summary>
        /// Source location of all the temp files, especially the html files.
        /// </summary>
        protected String SourceLocation
        {
            set
            {
                if (value != "") hpHtmlPanel.SourceLocation = value; //set to common location
                else
                {
                    string tempDir = string.Empty;

                    // An application path from the registry takes priority; the application data
                    // folder is used only when the registry value is null or empty.
                    if (!string.IsNullOrEmpty(TCommon.GetApplicationPathFromRegedit()))
                        tempDir = TCommon.GetApplicationPathFromRegedit();
                    else
                        tempDir = TCommon.GetApplicationData();

                    // For example, a base path of C:\App\ gives C:\App\Temp\ as the folder for the
                    // HTML files.
                    hpHtmlPanel.SourceLocation = tempDir + @"Temp\"; //set location to user local settings
                }
            }
        }

        #region Configuration

        /// <summary>
        /// Convert the icon list to XML node list.
        /// </summary>
        /// <param name="aHtmlPageIcons">The icon list</param>
        /// <returns>XML node list</returns>
        protected virtual XmlNodeList SetIconXMLNode(List<THtmlPageIcon> aHtmlPageIcons)
        {
            String lCurrentIconPath = hpHtmlPanel.SourceLocation; ;

            StringBuilder sb = new StringBuilder();
            SecurityXmlDocument lOriginalXML = new SecurityXmlDocument();

            //create directory if not exist
            if (!Directory.Exists(lCurrentIconPath)) Directory.CreateDirectory(lCurrentIconPath);

            //Load html icons into chm folder
            using (XmlWriter LResultWriter = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings))
            {
                LResultWriter.WriteStartDocument();
                LResultWriter.WriteStartElement(NODE_ICONS);

                foreach (THtmlPageIcon lHtmlPageIcon in aHtmlPageIcons)
                {
                    // SourceLocation is expected to end with a path separator, as the fallback in
                    // the SourceLocation setter does, because the name is joined by plain
                    // concatenation.
                    String lIconPath = lCurrentIconPath + lHtmlPageIcon.IconFileName + IMG_EXT;

                    // The icon file name becomes an element name, so it must be a valid XML name
                    // or the writer throws.
                    LResultWriter.WriteStartElement(lHtmlPageIcon.IconFileName);
                    LResultWriter.WriteCData(lIconPath);
                    LResultWriter.WriteEndElement();

                    // An existing icon file is never overwritten, so a changed image under the
                    // same file name keeps the old file on disk.
                    if (!File.Exists(lIconPath))
                        lHtmlPageIcon.IconFile.Save(lIconPath, ImageFormat.Png);
                }
                LResultWriter.WriteEndElement();
                LResultWriter.WriteEndDocument();
                LResultWriter.Close();
            }

            lOriginalXML.LoadXml(sb.ToString());

            // The caller receives the document's child nodes, from which the Icons element can be
            // imported as a resource.
            return lOriginalXML.ChildNodes;
        }

        /// <summary>
        /// Append some resources into a XML document.
        /// </summary>
        /// <param name="alstResources">Resource XML node list</param>
        /// <param name="aXmlDoc">XML document</param>
        protected virtual void AppendResources(XmlNodeList alstResources, ref String aXmlDoc)
        {
            SecurityXmlDocument lXmlDocument = new SecurityXmlDocument();

            try
            {
                lXmlDocument.LoadXml(aXmlDoc);
            }
            catch (Exception e)
            {
                // On malformed input the document is replaced by an error page that carries the
                // parser message, so the resources are not appended and no exception reaches the
                // caller.
                THtmlPageError lHtmlPageNoData = new THtmlPageError();
                lHtmlPageNoData.Title = rcCommon.OriginalXMLError;
                lHtmlPageNoData.Description = rcCommon.ErrorHappensWhenLoadingXMLFromString;
                lHtmlPageNoData.Content = e.Message;
                aXmlDoc = lHtmlPageNoData.ToXml();

                return;
            }

            XmlElement lResourceNode = lXmlDocument.CreateElement(NODE_RESOURCES);
            foreach (XmlNode lResource in alstResources)
            {
                lResourceNode.AppendChild(lXmlDocument.ImportNode(lResource, true));
            }

            // The Resources element is appended as the last child of the existing root, after the
            // page's own data.
            lXmlDocument.DocumentElement.AppendChild(lResourceNode);
            aXmlDoc = lXmlDocument.OuterXml;
        }
        #endregion

        /// <summary>
        /// Update the HTML XML
        /// </summary>
        /// <param name="aUpdateXMLPages">The pages which need to be updated</param>
        protected virtual void UpdateHtmlSQLXML(List<THtmlPage> aUpdateXMLPages)
        {
            foreach (THtmlPage lHtmlPage in aUpdateXMLPages)
            {
                // Pages that are not already in the panel are ignored rather than added; only
                // LoadHtmlSQLInfo adds pages.
                Int32 lHtmlPageIndex = hpHtmlPanel.Pages.IndexOf(lHtmlPage);
                if (lHtmlPageIndex != -1)
                {
                    hpHtmlPanel.Pages[lHtmlPageIndex].XmlDoc = lHtmlPage.XmlDoc;

                    // A page whose XML is exactly the "<NO_DATA />" marker written by Clear is
                    // disabled; any other content, even an empty root with another name,
                    // re-enables it, so the comparison must match the marker character for
                    // character.
                    if (lHtmlPage.XmlDoc == "<NO_DATA />")
                        hpHtmlPanel.DisablePage(lHtmlPage.PageId);
                    else
                        hpHtmlPanel.EnablePage(lHtmlPage.PageId);
                }
            }
        }

        /// <summary>
        /// Load the HTML info
        /// </summary>
        /// <param name="aXsltFilePath">XSLT file path</param>
        /// <param name="aCssFilePath">CSS file path</param>
        /// <param name="aHtmlPages">HTML pages</param>
        /// <param name="aDefaultPageIndex">Default page index</param>
        public virtual void LoadHtmlSQLInfo(string aXsltFilePath, string aCssFilePath, List<THtmlPage> aHtmlPages, int aDefaultPageIndex)
        {
            // Reloading replaces all pages rather than merging them with the previous set.
            hpHtmlPanel.Pages.Clear();

            if (!String.IsNullOrEmpty(aXsltFilePath))
                hpHtmlPanel.LoadXslt(aXsltFilePath);

            if (!String.IsNullOrEmpty(aCssFilePath))
                hpHtmlPanel.LoadCss(aCssFilePath);

            foreach (THtmlPage lPage in aHtmlPages)
                hpHtmlPanel.AddPage(lPage);

            if (hpHtmlPanel.Pages.Count > 0)
            {
                // An out-of-range index, including a negative one, falls back to the first page
                // instead of throwing.
                if (aDefaultPageIndex >= 0 && aDefaultPageIndex < hpHtmlPanel.Pages.Count)
                {
                    hpHtmlPanel.DefaultPage = hpHtmlPanel.Pages[aDefaultPageIndex];
                }
                else
                    hpHtmlPanel.DefaultPage = hpHtmlPanel.Pages[0];
            }

            // The flag is set even when the list of pages is empty.
            FIsLoadedSQLInfo = true;
        }

        /// <summary>
        /// Generate Html SQL info
        /// </summary>
        public virtual void GenerateHtmlSQLInfo()
        {
            // The parameterless overload does nothing while the control is hidden; the
            // VisibleChanged handler generates the pages once it is shown.
            if (this.Visible)
            {
                GenerateHtmlSQLInfo(ucHtmlPanel.HtmlGenerateMode.File);
            }
        }

        /// <summary>
        /// Visible property changed event
        /// </summary>
        private void ucBaseHtmlSQLInfo_VisibleChanged(object sender, EventArgs e)
        {
            // The source location check stops generation before the folder for the HTML files is
            // known.
            if (this.Visible && !String.IsNullOrEmpty(hpHtmlPanel.SourceLocation))
                GenerateHtmlSQLInfo(ucHtmlPanel.HtmlGenerateMode.File);
        }

        /// <summary>
        /// Generate Html SQL info
        /// </summary>
        /// <param name="aGenerateMode">Generate mode</param>
        public virtual void GenerateHtmlSQLInfo(ucHtmlPanel.HtmlGenerateMode aGenerateMode)
        {
            FCurrentGenerateMode = aGenerateMode;
            hpHtmlPanel.WriteHtmlSource(aGenerateMode);

            // The page the user is on is kept after regeneration; the default page is used only
            // when none is selected.
            if (hpHtmlPanel.SelectedPage != null)
            {
                hpHtmlPanel.GoToPage(hpHtmlPanel.SelectedPage.PageId);
            }
            else if (hpHtmlPanel.DefaultPage != null)
            {
                hpHtmlPanel.GoToPage(hpHtmlPanel.DefaultPage.PageId);
            }
        }

        /// <summary>
        /// Update HTML SQL info pages when SQL changed 
        /// </summary>
        /// <param name="pageFilenamePrefix">Page file name</param>
        /// <param name="aPages">all HTML pages</param>
        public virtual void UpdateAndGenerateHtml(string pageFilenamePrefix, List<THtmlPage> aPages)
        {
            UpdateHtmlSQLXML(aPages);
            GenerateHtmlSQLInfo();
        }

        /// <summary>
        /// clear all pages and generate the html again
        /// </summary>
        /// <param name="pageFilenamePrefix">Page file name</param>
        public virtual void Clear(string pageFilenamePrefix)
        {
            foreach (THtmlPage lPage in hpHtmlPanel.Pages)
            {
                // Every page is reset to the same marker that UpdateHtmlSQLXML checks, so after
                // this call every page is disabled.
                lPage.LoadXml("<NO_DATA />");
            }

            // The panel's own page list is passed, so each page is found by IndexOf and its XML is
            // copied onto itself before the enable or disable step.
            UpdateAndGenerateHtml(pageFilenamePrefix, hpHtmlPanel.Pages);
            this.Refresh();
        }

        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            // Cached compiled transforms are dropped so the next generation rebuilds them and the
            // new font is applied; without this the old output would be reused.
            BaseHtmlPage.DictXslCompiledTransform.Clear();
            // Regeneration is skipped until a source location is set, because the HTML files are
            // written under that folder.
            if (!String.IsNullOrEmpty(hpHtmlPanel.SourceLocation))
                this.GenerateHtmlSQLInfo();
        }
    }
}
