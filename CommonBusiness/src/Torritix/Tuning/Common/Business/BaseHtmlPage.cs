/*
 * Turns one page's XML data into HTML by running a stylesheet held as text. Callers set the page
 * id, XML, XSLT text and optional CSS, then call WriteHtmlSource to write a file or WriteHtmlText
 * to get a string. Both go through LoadHtml, which compiles the stylesheet once per distinct XSLT
 * text into a static cache. LoadHtml can wrap the data with a tab header node, swap malformed XML
 * for an error document, and embed the CSS. It then hands back a reader over the result, and
 * FXmlDoc is overwritten with the rewritten XML, so later calls start from that form.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace Torritix.Tuning.Common.Business
{
    public class BaseHtmlPage
    {
        private string FPageId = "";
        private string FPageTitle = "";

        private string FSourceFileName = "";
        private string FXsltFileObject = "";
        private string FCssFile = "";

        private string FXmlDoc = "";
        private string FHtmlText = "";
        /// <summary>
        /// Compiled stylesheets are shared by every page and keyed by the raw XSLT text, so pages
        /// with identical stylesheet text reuse one compiled transform.
        /// </summary>
        public static Dictionary<string, XslCompiledTransform> DictXslCompiledTransform = new Dictionary<string, XslCompiledTransform>();

        private const string NODE_CSS = "CSS";
        private const string NODE_ROOT = "DataWithTabHeader";
        private const string NODE_PAGEDETAILS = "PageDetails";
        public const string HTM_EXT = ".html";
        /// <summary>
        /// Marker for pages with no data; LoadHtml treats this value and an empty string the same
        /// way.
        /// </summary>
        public const string EMPTY_XML = "<NO_DATA />";

        public BaseHtmlPage() { }

        public BaseHtmlPage(string aId)
            : this()
        {
            this.FPageId = aId;
        }

        public string PageId
        {
            get { return FPageId; }
            set { FPageId = value; }
        }

        public string PageTile
        {
            get { return FPageTitle; }
            set { FPageTitle = value; }
        }

        /// <summary>
        /// The full path of the page's file, stored as given.
        /// </summary>
        public string SourceFileName
        {
            get { return FSourceFileName; }
            set
            {
                FSourceFileName = value;
            }
        }

        public string XsltFileObject
        {
            get { return FXsltFileObject; }
            set { FXsltFileObject = value; }
        }

        public string CssFile
        {
            get { return FCssFile; }
            set { FCssFile = value; }
        }

        public string XmlDoc
        {
            get { return FXmlDoc; }
            set { FXmlDoc = value; }
        }

        public string HtmlText
        {
            get { return FHtmlText; }
            set { FHtmlText = value; }
        }

        public void SetSourcePath(string aLocation)
        {
            // Adds a trailing backslash only when it is missing, so a location that already ends
            // in one does not get a doubled separator.
            if (!aLocation.EndsWith("\\"))
            {
                aLocation += "\\";
            }

            // Gives a file path such as "C:\out\" + "Page1" + ".html".
            FSourceFileName = aLocation + PageId + HTM_EXT;
        }

        public void LoadXml(string aXmlString)
        {
            FXmlDoc = aXmlString;
        }

        public void SetXslt(string aXsltString)
        {
            FXsltFileObject = aXsltString;
        }

        public void SetCss(string aCssFile)
        {
            FCssFile = aCssFile;
        }

        /// <summary>
        /// transforms XML into HTML.
        /// </summary>
        public void WriteHtmlSource(XmlNode aXmlTabHeader)
        {
            XslCompiledTransform xslt;
            XmlReader xrXml;

            // LoadHtml always sets both out values; its result is not checked here, so a page
            // without data still transforms the empty-data placeholder and writes a file.
            LoadHtml(aXmlTabHeader, out xslt, out xrXml);

            using (xrXml)
            {
                using (MemoryStream msIO = new MemoryStream())
                {
                    xslt.Transform(xrXml, null, msIO);
                    // Rewinds the stream after the transform has written to it, so WriteTo copies
                    // the whole output.
                    msIO.Position = 0;

                    // SourceFileName must include a directory part, such as the one SetSourcePath
                    // builds, because the folder is created from it before the file is written.
                    var DirName = Path.GetDirectoryName(SourceFileName);
                    if (!Directory.Exists(DirName))
                    {
                        Directory.CreateDirectory(DirName);
                    }

                    // FileMode.Create replaces any existing file of that name.
                    using (FileStream msIOFile = new FileStream(SourceFileName, FileMode.Create))
                    {
                        msIO.WriteTo(msIOFile);
                    }
                    msIO.Close();
                }
            }
        }

        public string WriteHtmlText(XmlNode aXmlTabHeader)
        {
            string str = string.Empty;

            XslCompiledTransform xslt;
            XmlReader xrXml;

            // Transforms only when LoadHtml reports real data; for an empty page the result is an
            // empty string.
            if (LoadHtml(aXmlTabHeader, out xslt, out xrXml))
            {
                using (xrXml)
                {
                    using (MemoryStream msIO = new MemoryStream())
                    {
                        xslt.Transform(xrXml, null, msIO);
                        msIO.Position = 0;

                        using (StreamReader sr = new StreamReader(msIO))
                        {
                            str = sr.ReadToEnd();
                            sr.Close();
                        }

                        msIO.Close();
                    }
                }
            }

            // HtmlText is updated even when the result is empty, so it always shows the last
            // output of this method.
            this.HtmlText = str;

            return str;
        }

        /// <summary>
        /// Lets subclasses rewrite the XSLT text before it is compiled; it runs only when that text
        /// is not already in the cache, so later pages with the same stylesheet reuse the first
        /// result.
        /// </summary>
        protected virtual string OverrideFont(string aXslt)
        {
            return aXslt;
        }

        /// <summary>
        /// sets the HTML style used to display data on grids.
        /// </summary>
        private bool LoadHtml(XmlNode aXmlTabHeader, out XslCompiledTransform aXsl, out XmlReader aXrXml)
        {
            bool exist = false;

            // Uses the raw stylesheet text as the cache key, before OverrideFont, so lookups match
            // however the text was rewritten.
            if (DictXslCompiledTransform.ContainsKey(FXsltFileObject))
            {
                aXsl = DictXslCompiledTransform[FXsltFileObject];
            }
            else
            {
                aXsl = new XslCompiledTransform();
                using (StringReader sr = new StringReader(OverrideFont(FXsltFileObject)))
                {
                    using (XmlTextReader xsltReader = new XmlTextReader(sr))
                    {
                        // With no resolver, the stylesheet reader does not resolve external
                        // resources while the stylesheet is loaded.
                        xsltReader.XmlResolver = null;
                        aXsl.Load(xsltReader);
                        DictXslCompiledTransform[FXsltFileObject] = aXsl;
                    }
                }
            }

            /// if no XML data is available, to prevent errors on an XML parse, we will
            /// just send our customized empty data XML
            if ((FXmlDoc == BaseHtmlPage.EMPTY_XML) || (string.IsNullOrEmpty(FXmlDoc)))
            {
                aXrXml = XmlReader.Create(new StringReader(BaseHtmlPage.EMPTY_XML));
            }
            else
            {
                // With a tab header, the output takes the form DataWithTabHeader containing a deep
                // copy of the header followed by a PageDetails element holding the page content.
                if (aXmlTabHeader != null)
                {
                    XmlDocument root = new XmlDocument();

                    //for each tab, multiple nodes can exist, to make the code generic
                    //we need to embed the tab nodes into one element node.
                    XmlElement xeRootNode = root.CreateElement(NODE_ROOT);
                    xeRootNode.AppendChild(root.ImportNode(aXmlTabHeader, true));

                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;

                    try
                    {
                        // If the stored text is not well-formed XML, a PageError document is
                        // loaded instead, carrying the parser's message, so the page shows the
                        // error rather than throwing.
                        xd.LoadXml(FXmlDoc);
                    }
                    catch (System.Exception ex)
                    {
                        var xhpe = new HtmlPageError();
                        xhpe.Title = Business.rcCommonBusiness.OriginalXMLError;
                        xhpe.Description = Business.rcCommonBusiness.ErrorHappensWhenLoadingXMLFromString;
                        xhpe.Content = ex.Message;
                        xd.LoadXml(xhpe.ToXml());
                    }

                    XmlNode xnPageContent;
                    // When FXmlDoc already has the wrapper root, as after an earlier call here
                    // rewrote it, the second child of that root is taken as the content and the
                    // first is left behind, so only the new header appears.
                    if (xd.DocumentElement.Name == xeRootNode.Name)
                    {
                        xnPageContent = xd.DocumentElement.ChildNodes[1].Clone();
                    }
                    else
                    {
                        xnPageContent = xd.DocumentElement;
                    }

                    /// we skip the emtpy page contents
                    if (EMPTY_XML != xnPageContent.OuterXml)
                    {
                        XmlElement xeReportNode = root.CreateElement(NODE_PAGEDETAILS);
                        xeReportNode.AppendChild(root.ImportNode(xnPageContent, true));
                        xeRootNode.AppendChild(root.ImportNode(xeReportNode, true));
                    }
                    root.AppendChild(xeRootNode);

                    // Stores the wrapped document back into FXmlDoc, so the CSS step below and any
                    // later call work on the wrapped form.
                    FXmlDoc = root.OuterXml;
                }

                /// Starting 6.2, we added the CSS information inside of the XML document
                if (CssFile != "")
                {
                    XmlDocument root = new XmlDocument();
                    root.XmlResolver = null;
                    root.LoadXml(FXmlDoc);

                    XmlElement xeCssNode = root.CreateElement(NODE_CSS);
                    // The CSS goes into a CDATA section so characters such as < or & in it are
                    // kept as text.
                    XmlNode cdata = root.CreateNode(XmlNodeType.CDATA, "", "");

                    cdata.Value = CssFile;
                    xeCssNode.AppendChild(cdata);

                    // Looks only for a direct CSS child of the root and replaces it if found, so
                    // repeated calls keep a single CSS node.
                    XmlNode xnCss = root.DocumentElement.SelectSingleNode(NODE_CSS);
                    if (xnCss != null)
                    {
                        root.DocumentElement.ReplaceChild(xeCssNode, xnCss);
                    }
                    else
                    {
                        root.DocumentElement.AppendChild(xeCssNode);
                    }

                    FXmlDoc = root.OuterXml;
                }

                // The reader is returned to the caller, which disposes it in its using block.
                StringReader srIO = new StringReader(this.FXmlDoc);
                aXrXml = XmlReader.Create(srIO);
                exist = true;
            }

            // True only when real data was prepared; empty or placeholder data leaves it false.
            return exist;
        }

        /// <summary>
        /// Pages are equal when their PageId matches, and GetHashCode is based on PageId, so
        /// equal pages hash alike in dictionaries and sets.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool eq = false;

            if (obj is BaseHtmlPage)
            {
                BaseHtmlPage page = obj as BaseHtmlPage;
                if (page != null && page.PageId == this.PageId)
                {
                    eq = true;
                }
            }

            return eq;
        }

        public override int GetHashCode()
        {
            // A null PageId hashes to 0, matching Equals, where two null ids compare equal.
            return this.PageId == null ? 0 : this.PageId.GetHashCode();
        }
    }
}
