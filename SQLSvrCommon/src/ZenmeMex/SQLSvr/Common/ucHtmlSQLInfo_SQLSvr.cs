/*
 * Builds and refreshes the SQL Server info pages shown by this user control. UpdateSQLInformation
 * first calls SetHtmlSQLInfo. While IsLoadedSQLInfo is false, that method registers five pages,
 * each with an id made of the prefix plus a page id. It then loads them through the transform
 * template and sets SourceLocation. Next, if the update list holds the classification page and
 * that page has data, four icon resources are appended to its XML. Finally the updated list goes
 * to UpdateHtmlSQLXML and then GenerateHtmlSQLInfo, so page setup always comes before the XML
 * update and rendering.
 */
using System.Collections.Generic;
using System.Xml;
using System.Data.SqlClient;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Business.Common;
using DevExpress.Utils;
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// SQLServer specific version of the ucHtmlSQLInfo user control.
    /// </summary>
    public partial class ucHtmlSQLInfo : ucBaseHtmlSQLInfo
    {
        /// <summary>
        /// Filled only by SetHtmlSQLInfo. Each call made while IsLoadedSQLInfo is still false
        /// appends five more pages.
        /// </summary>
        protected List<THtmlPage> FHtmlPageList = new List<THtmlPage>();

        public ucHtmlSQLInfo()
        {
            InitializeComponent();
        }

        public void UpdateSQLInformation(string pageFilenamePrefix, List<THtmlPage> aUpdateXMLPages)
        {
            SetHtmlSQLInfo(pageFilenamePrefix);

            // The following code is to change the icon of the classification page based on the classification result //
            List<THtmlPageIcon> listPageIcon = new List<THtmlPageIcon>();
            // The match needs the exact combined id, so a different prefix gives -1 and no icons
            // are added.
            int id = aUpdateXMLPages.FindIndex(delegate(THtmlPage page) { return page.PageId == pageFilenamePrefix + HtmlPageID.FeatureCategorization; });
            if (id != -1)
            {
                string xmlDoc = aUpdateXMLPages[id].XmlDoc;
                // This is an exact text comparison. A page whose XML is this marker keeps its text
                // unchanged.
                if (xmlDoc != "<NO_DATA />")
                {
                    THtmlPageIcon aIcon = null;
                    
                    aIcon = new THtmlPageIcon();
                    aIcon.IconFile = rcCommon.Simple_SQL;
                    aIcon.IconFileName = "Simple";
                    listPageIcon.Add(aIcon);

                    aIcon = new THtmlPageIcon();
                    aIcon.IconFile = rcCommon.Complex_SQL;
                    aIcon.IconFileName = "Complex";
                    listPageIcon.Add(aIcon);
                    
                    aIcon = new THtmlPageIcon();
                    aIcon.IconFile = rcCommon.Problematic__SQL;
                    aIcon.IconFileName = "Problematic";
                    listPageIcon.Add(aIcon);

                    aIcon = new THtmlPageIcon();
                    aIcon.IconFile = rcCommon.Invalid_SQL;
                    aIcon.IconFileName = "Invalid";
                    listPageIcon.Add(aIcon);
                    // AppendResources rewrites xmlDoc by reference. The result has to be stored
                    // back into the page, because the page still holds the old string otherwise.
                    XmlNodeList XMLNodeList = SetIconXMLNode(listPageIcon);
                    AppendResources(XMLNodeList, ref xmlDoc);
                    aUpdateXMLPages[id].XmlDoc = xmlDoc;
                }
            }
            
            // Runs whether or not icons were added, so every page in the list is updated and
            // regenerated.
            UpdateHtmlSQLXML(aUpdateXMLPages);
            GenerateHtmlSQLInfo();
        }

        protected virtual string GetSourceLocation()
        {
            // The method is virtual, so a derived control can supply a different folder.
            return TCommon.GetApplicationPathFromRegedit() + "Temp";
        }

        protected virtual void SetHtmlSQLInfo(string pageFilenamePrefix)
        {
            if (!IsLoadedSQLInfo)
            {
                string transformTemplate = rsSqlCommon.TransformTemplate;
                THtmlPage aHtmlPage = null;

                //Load the default status page 

                aHtmlPage = new THtmlPage(pageFilenamePrefix + HtmlPageID.FeatureCategorization);
                aHtmlPage.PageTile = "Classification";
                FHtmlPageList.Add(aHtmlPage);

                aHtmlPage = new THtmlPage(pageFilenamePrefix + HtmlPageID.ConversionTypes);
                aHtmlPage.PageTile = "Conversion";
                FHtmlPageList.Add(aHtmlPage);

                aHtmlPage = new THtmlPage(pageFilenamePrefix + HtmlPageID.TempTables);
                aHtmlPage.PageTile = "Temp Table";
                FHtmlPageList.Add(aHtmlPage);

                aHtmlPage = new THtmlPage(pageFilenamePrefix + HtmlPageID.Repository);
                aHtmlPage.PageTile = "PA Repository";
                FHtmlPageList.Add(aHtmlPage);

                aHtmlPage = new THtmlPage(pageFilenamePrefix + HtmlPageID.BindVariables);
                aHtmlPage.PageTile = "Bind Variables";
                FHtmlPageList.Add(aHtmlPage);

                // All five pages are loaded together with the template. SourceLocation is assigned
                // only after loading.
                LoadHtmlSQLInfo(transformTemplate, "", FHtmlPageList, 0);

                SourceLocation = GetSourceLocation();
            }
        }
    }
}
