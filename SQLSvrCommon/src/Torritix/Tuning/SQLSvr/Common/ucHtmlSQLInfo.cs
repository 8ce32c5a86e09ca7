/*
 * A WinForms control that builds five HTML pages, then refreshes them with new XML and has the
 * base class regenerate the output. Each page id is the caller's prefix followed by the text of an
 * HtmlPageID value. UpdateSQLInformation first makes sure SetHtmlSQLInfo has registered the pages
 * with the base class. It then adds four icon resources to the XML of the classification page, if
 * that page is present and holds data. Finally it hands the whole list to UpdateHtmlSQLXML and
 * calls GenerateHtmlSQLInfo, in that order.
 */
namespace Torritix.Tuning.SQLSvr.Common
{
    using Torritix.Tuning.Common;
    using Torritix.Tuning.Common.Business;
    using Torritix.Tuning.SQLSvr.Domain.Common;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public class ucHtmlSQLInfo : ucBaseHtmlSQLInfo
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filled only by SetHtmlSQLInfo, in the order Classification, Conversion, Temp Table, PA
        /// Repository, Bind Variables.
        /// </summary>
        protected List<THtmlPage> FHtmlPageList = new List<THtmlPage>();

        public ucHtmlSQLInfo()
        {
            this.InitializeComponent();
        }

        public void UpdateSQLInformation(string pageFilenamePrefix, List<THtmlPage> aUpdateXMLPages)
        {
            this.SetHtmlSQLInfo(pageFilenamePrefix);
            List<THtmlPageIcon> aIconArray = new List<THtmlPageIcon>();
            // FindIndex returns -1 when no page id equals the prefix plus the Classification text.
            // In that case no icons are added, but the pages are still passed on below.
            int index = aUpdateXMLPages.FindIndex(page => page.PageId == (pageFilenamePrefix + HtmlPageID.Classification.ToString()));
            if (index != -1)
            {
                string xmlDoc = (aUpdateXMLPages[index] as BaseHtmlPage).XmlDoc;
                // The exact string "<NO_DATA />" marks an empty page, and such a page gets no
                // icons.
                if (xmlDoc != "<NO_DATA />")
                {
                    THtmlPageIcon item = null;
                    item = new THtmlPageIcon {
                        IconFile = rcCommon.Simple_SQL,
                        IconFileName = "Simple"
                    };
                    aIconArray.Add(item);
                    item = new THtmlPageIcon {
                        IconFile = rcCommon.Complex_SQL,
                        IconFileName = "Complex"
                    };
                    aIconArray.Add(item);
                    item = new THtmlPageIcon {
                        IconFile = rcCommon.Problematic__SQL,
                        IconFileName = "Problematic"
                    };
                    aIconArray.Add(item);
                    item = new THtmlPageIcon {
                        IconFile = rcCommon.Invalid_SQL,
                        IconFileName = "Invalid"
                    };
                    aIconArray.Add(item);
                    // The four icons, Simple, Complex, Problematic and Invalid, become XML nodes.
                    // AppendResources rewrites xmlDoc through ref, and the result is stored back
                    // on the page.
                    XmlNodeList xmlNodeArray = this.SetIconXMLNode(aIconArray);
                    this.AppendResources(xmlNodeArray, ref xmlDoc);
                    (aUpdateXMLPages[index] as BaseHtmlPage).XmlDoc = xmlDoc;
                }
            }
            this.UpdateHtmlSQLXML(aUpdateXMLPages);
            base.GenerateHtmlSQLInfo();
        }

        /// <summary>
        /// The result is plain concatenation with no separator added, so "Temp" is a subfolder only
        /// if the registry path ends in one.
        /// </summary>
        protected virtual string GetSourceLocation()
        {
            return (TCommon.GetApplicationPathFromRegedit() + @"Temp");
        }

        protected virtual void SetHtmlSQLInfo(string pageFilenamePrefix)
        {
            // When the base class already reports loaded data, this whole block is skipped. A
            // different prefix on a later call then leaves the earlier page ids in place.
            if (!base.IsLoadedSQLInfo)
            {
                string xslSheet = rsSqlCommon.TransformTemplate;
                THtmlPage item = null;
                item = new THtmlPage(pageFilenamePrefix + HtmlPageID.Classification.ToString()) {
                    PageTile = "Classification"
                };
                this.FHtmlPageList.Add(item);
                item = new THtmlPage(pageFilenamePrefix + HtmlPageID.Conversion.ToString()) {
                    PageTile = "Conversion"
                };
                this.FHtmlPageList.Add(item);
                item = new THtmlPage(pageFilenamePrefix + HtmlPageID.TempTable.ToString()) {
                    PageTile = "Temp Table"
                };
                this.FHtmlPageList.Add(item);
                item = new THtmlPage(pageFilenamePrefix + HtmlPageID.PARepository.ToString()) {
                    PageTile = "PA Repository"
                };
                this.FHtmlPageList.Add(item);
                item = new THtmlPage(pageFilenamePrefix + HtmlPageID.BindVariables.ToString()) {
                    PageTile = "Bind Variables"
                };
                this.FHtmlPageList.Add(item);
                base.LoadHtmlSQLInfo(xslSheet, "", this.FHtmlPageList, 0);
                // SourceLocation is set only after the page list has been loaded into the base
                // class.
                base.SourceLocation = this.GetSourceLocation();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the control's name to "ucBaseHtmlSQLInfo" and its size to 360 by 279 pixels, with
        /// font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "ucBaseHtmlSQLInfo";
            base.Size = new Size(360, 0x117);
            base.ResumeLayout(false);
        }
    }
}
