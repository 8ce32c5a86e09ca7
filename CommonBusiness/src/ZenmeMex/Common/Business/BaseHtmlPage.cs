using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Text;

using ZenmeMex.Common.Foundation;


namespace  ZenmeMex.Common.Business
{

    /// <summary>
    /// This the base class of rule detail, alert detail report page and some other report details page
    /// </summary>
    public class BaseHtmlPage
    {
        #region XML Define
        private const string NODE_CSS = "CSS";
        private const string NODE_ROOT = "DataWithTabHeader";
        private const string NODE_PAGEDETAILS = "PageDetails";
        
        #endregion

        /// <summary>
        /// Extension of the generated HTML files.
        /// </summary>
        public const string HTM_EXT = ".html";
        /// <summary>
        /// represent the case there is no contents in new detail page
        /// </summary>
        public const string EMPTY_XML = "<NO_DATA />";

        // all compiled XslCompiledTransform will add into this Dictionary

        // PUBLIC! so the Rule editor can access/clean it...
        public static Dictionary<string, XslCompiledTransform> DictXslCompiledTransform
            = new Dictionary<string, XslCompiledTransform>();

        #region property
        /// <summary>
        /// Page Id, distingush each printed HTML file in the same WorkingDir.
        /// </summary>
        /// <returns>Page Id</returns>
        private string FPageId = "";

        /// <summary>
        /// Page Title, will be shown in Title2
        /// </summary>
        /// <returns>Page ltitle</returns>
        private string FPageTitle = "";

        /// <summary>
        /// Source file name.
        /// </summary>
        /// <returns>Soruce File Name.</returns>
        private string FSourceFileName = "";

        /// <summary>
        /// Xslt content
        /// </summary>
        /// <returns>Xslt content</returns>
        private string FXsltFileObject = "";

        /// <summary>
        /// CSS (for print styles)
        /// </summary>
        /// <returns>String</returns>
        private string FCssFile = "";

        /// <summary>
        /// Xml File
        /// </summary>
        /// <returns>String</returns>
        private string FXmlDoc = "";


        /// <summary>
        /// String, containing the text of the section ala '<body>...</body>of the page,
        /// is derived in the WriteHtmlText function to allow the calling module to insert into secure HTML Documents
        /// 
        /// </summary>
        /// <returns>String</returns>
        private string FHtmlText = "";

        /// <summary>
        /// String, containing the text of the section ala '<body>...</body>of the page,
        /// is derived in the WriteHtmlText function to allow the calling module to insert into secure HTML Documents
        /// 
        /// </summary>
        /// <returns>String</returns>
        public string HtmlText
        {
            get
            {
                return FHtmlText;
            }
            set
            {
                FHtmlText = value;
            }
        }
        #endregion
        
        #region Construction and destruction
        public BaseHtmlPage()
        {
        }

        public BaseHtmlPage(string aId)
            : this()
        {
            FPageId = aId;
        }

        #endregion

        // -----------------PROPERTY---------------

        #region property

        /// <summary>
        /// Page Id, distingush each printed HTML file in the same WorkingDir.
        /// </summary>
        /// <returns>Page Id</returns>
        public string PageId
        {
            get { return FPageId; }
            set { FPageId = value; }
        }

        /// <summary>
        /// Page Title, will be shown in Title2
        /// </summary>
        /// <returns>Page ltitle</returns>
        public string PageTile
        {
            get { return FPageTitle; }
            set { FPageTitle = value; }
        }

        /// <summary>
        /// Source file name.
        /// </summary>
        /// <returns>Soruce File Name.</returns>
        public string SourceFileName
        {
            get { return FSourceFileName; }
            set
            {
                // The value is stored as given, so assigning "C:\\out\\page.html" stores
                // "C:\\out\\page.html".
                FSourceFileName = value;
            }
        }

        /// <summary>
        /// Xslt content
        /// </summary>
        /// <returns>Xslt content</returns>
        public string XsltFileObject
        {
            get { return FXsltFileObject; }
            set { FXsltFileObject = value; }
        }

        /// <summary>
        /// CSS (for print styles)
        /// </summary>
        /// <returns>String</returns>
        public string CssFile
        {
            get { return FCssFile; }
            set { FCssFile = value; }
        }

        /// <summary>
        /// Xml File
        /// </summary>
        /// <returns>String</returns>
        public string XmlDoc
        {
            get { return FXmlDoc; }
            set { FXmlDoc = value; }
        }
        #endregion

        // -----------------PUBLIC---------------

        #region public method

        /// <summary>
        /// Set the Source Xml File Path
        /// </summary>
        public void SetSourcePath(string aLocation)
        {
            if (!aLocation.EndsWith("\\"))
            {
                aLocation += "\\";
            }
            
            // For example, "C:\\rep" with PageId "R1" gives "C:\\rep\\R1.html"; pages sharing a
            // PageId in one folder overwrite each other.
            FSourceFileName = aLocation + PageId + HTM_EXT;
        }

        /// <summary>
        /// Load diagnostic xml document to a string
        /// </summary>
        public void LoadXml(string aXmlString)
        {
            FXmlDoc = aXmlString;
        }

        /// <summary>
        /// set Xslt content in this report.
        /// </summary>
        /// <returns>Void</returns>
        public void SetXslt(string aXsltString)
        {
            FXsltFileObject = aXsltString;
        }

        /// <summary>
        /// Set CSS Content File.
        /// </summary>
        /// <returns></returns>
        public void SetCss(string aCssFile)
        {
            FCssFile = aCssFile;
        }

        /// <summary>
        /// Write the page out to the local HTML file System
        /// </summary>
        public void WriteHtmlSource(XmlNode aXmlTabHeader)
        {
            // moved from RuleDetailsPage.
            XslCompiledTransform xsl;
            XmlReader xrXml;

            LoadHtml(aXmlTabHeader, out xsl, out xrXml);
            
            using (xrXml)
            {                
                using (MemoryStream aOutputStream = new MemoryStream())
                {
                    xsl.Transform(xrXml, null, aOutputStream);
                    // The stream is rewound after the transform so WriteTo and the reader start
                    // from the first byte rather than the end.
                    aOutputStream.Position = 0;
                    //create the directory if it doesn't exist.
                    string aDir = Path.GetDirectoryName(this.SourceFileName);
                    // The target folder is created on demand; the file is then opened with
                    // FileMode.Create, so an existing page with the same name is overwritten.
                    if (!Directory.Exists(aDir))
                    {
                        Directory.CreateDirectory(aDir);
                    }

                    // SourceFileName must already hold a full file path, as SetSourcePath builds
                    // it or the property setter stores it.
                    using (FileStream fs = new FileStream(this.SourceFileName, FileMode.Create))
                    {
                        aOutputStream.WriteTo(fs);
                    }
                    aOutputStream.Close();
                }
            }
        }

        /// <summary>
        /// Write the page out to the HTML Text
        /// </summary>
        public string WriteHtmlText(XmlNode aXmlTabHeader)
        {
            // moved from RuleDetailsPage.
            string sResult = string.Empty;
            XslCompiledTransform xsl;
            XmlReader xrXml;

            if (LoadHtml(aXmlTabHeader, out xsl, out xrXml))
            {
                using (xrXml)
                {                    
                    using (MemoryStream aOutputStream = new MemoryStream())
                    {
                        xsl.Transform(xrXml, null, aOutputStream);
                        aOutputStream.Position = 0;
                        using (StreamReader aReader = new StreamReader(aOutputStream))
                        {
                            sResult = aReader.ReadToEnd();
                            aReader.Close();
                        }
                        aOutputStream.Close();
                    }
                }
            }
            // ALSO save the html text, we can override
            this.HtmlText = sResult;

            return sResult;
        }

        #endregion

        #region Protected Funtion
        /// <summary>
        /// Subclasses may rewrite the XSLT before compiling; it runs only when the XSLT text is not
        /// yet cached.
        /// </summary>
        protected virtual string OverrideFont(string aXslt)
        {
            return aXslt;
        }
        #endregion

        /// <summary>
        /// Load the Transforms and XML
        /// </summary>
        /// <param name="aXmlTabHeader"></param>
        /// <param name="aXsl"></param>
        /// <param name="aXrXml"></param>
        /// <returns></returns>
        private bool LoadHtml(XmlNode aXmlTabHeader, out XslCompiledTransform aXsl,out XmlReader aXrXml)
        {
            bool result = false;
            // Reuse the compiled XSLT when it was loaded before.
            if (DictXslCompiledTransform.ContainsKey(FXsltFileObject))
            {
                aXsl = DictXslCompiledTransform[FXsltFileObject];
            }
            else
            {
                aXsl = new XslCompiledTransform();
                using (StringReader srXslt = new StringReader(this.OverrideFont(FXsltFileObject)))
                {
                    using (SecurityXmlTextReader xrXslt = new SecurityXmlTextReader(srXslt))
                    {
                        aXsl.Load(xrXslt);
                        // The shared static dictionary has no lock; two threads compiling the same
                        // XSLT at once each store a transform and the later one wins.
                        DictXslCompiledTransform[FXsltFileObject] = aXsl;
                    }
                }
            }
            // An empty document and the EMPTY_XML marker both transform the marker itself; this
            // path returns false, so WriteHtmlText leaves HtmlText empty while WriteHtmlSource
            // still writes the page.
            if ((FXmlDoc == BaseHtmlPage.EMPTY_XML) || string.IsNullOrEmpty(FXmlDoc))
            {
                aXrXml = XmlReader.Create(new StringReader(BaseHtmlPage.EMPTY_XML));
            }
            else
            {
                StringReader srXml;
                if (aXmlTabHeader != null)
                {
                    SecurityXmlDocument aXmlDocWithHeader = new SecurityXmlDocument();
                    XmlElement xeRoot = aXmlDocWithHeader.CreateElement(NODE_ROOT);
                    xeRoot.AppendChild(aXmlDocWithHeader.ImportNode(aXmlTabHeader, true));

                    SecurityXmlDocument xdXml = new SecurityXmlDocument();
                    // the following line can thrown an exception and as a result, we may miss loading
                    // CSV, xPat, and also oPatch logo's for the HTML of RC, if the XML doc has an unexpected format
                    try
                    {
                        // If the XML does not parse, a PageError document carrying the parser
                        // message is used instead, so the page still renders rather than the whole
                        // call failing.
                        xdXml.LoadXml(this.FXmlDoc);
                    }
                    catch (Exception exc)
                    {

                        HtmlPageError pageError = new HtmlPageError();
                        pageError.Title = rcCommonBusiness.OriginalXMLError;
                        pageError.Description = rcCommonBusiness.ErrorHappensWhenLoadingXMLFromString;
                        pageError.Content = exc.Message;
                        xdXml.LoadXml(pageError.ToXml());
                    }


                    XmlNode nodeDetails;
                    // A document whose root is already DataWithTabHeader was wrapped on an earlier
                    // call; ChildNodes[1] takes the child after the tab header, so an old root
                    // with fewer than two children throws here.
                    if (xdXml.DocumentElement.Name == xeRoot.Name)
                    {
                        // For the no detail compability
                        nodeDetails = xdXml.DocumentElement.ChildNodes[1].Clone();
                    }
                    else
                    {
                        nodeDetails = xdXml.DocumentElement;
                    }

                    // Inverted '==' signs
                    if (EMPTY_XML != nodeDetails.OuterXml)
                    {
                        XmlElement xeDetails = aXmlDocWithHeader.CreateElement(NODE_PAGEDETAILS);
                        xeDetails.AppendChild(aXmlDocWithHeader.ImportNode(nodeDetails, true));
                        xeRoot.AppendChild(aXmlDocWithHeader.ImportNode(xeDetails, true));
                    }
                    aXmlDocWithHeader.AppendChild(xeRoot);
                    // FXmlDoc is overwritten with the wrapped form, so a second call sees the
                    // DataWithTabHeader root and takes the unwrapping branch above instead of
                    // nesting headers.
                    this.FXmlDoc = aXmlDocWithHeader.OuterXml;
                }

                // CSS goes into a CDATA section so stylesheet characters such as '>' need no
                // escaping; it is added after the header step because it goes under whatever root
                // that step left.
                if (CssFile != "")
                {
                    SecurityXmlDocument aXmlDocWithCSS = new SecurityXmlDocument();
                    aXmlDocWithCSS.LoadXml(this.FXmlDoc);
                    XmlElement xeCss = aXmlDocWithCSS.CreateElement(NODE_CSS);
                    XmlNode aCda = aXmlDocWithCSS.CreateNode(XmlNodeType.CDATA, "", "");
                    aCda.Value = CssFile;
                    xeCss.AppendChild(aCda);

                    // Replacing an existing CSS node keeps repeated calls from piling up CSS
                    // elements in the stored FXmlDoc.
                    XmlNode aXmlNode = aXmlDocWithCSS.DocumentElement.SelectSingleNode(NODE_CSS);
                    if (aXmlNode != null)
                    {
                        aXmlDocWithCSS.DocumentElement.ReplaceChild(xeCss, aXmlNode);
                    }
                    else
                    {
                        aXmlDocWithCSS.DocumentElement.AppendChild(xeCss);
                    }
                    this.FXmlDoc = aXmlDocWithCSS.OuterXml;
                }
                
                // The reader is returned open; the calling method owns it and disposes it through
                // its using block.
                srXml = new StringReader(FXmlDoc);
                aXrXml = XmlReader.Create(srXml);
                result = true;
            }

            return result;
        }

        #region Equals & GetHashCode

        /// <summary>
        /// Two pages are equal when their PageId matches, and GetHashCode is based on PageId, so
        /// equal pages hash alike in hashed collections.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;
            if (obj is BaseHtmlPage)
            {
                BaseHtmlPage aBaseHtmlPage = obj as BaseHtmlPage;
                if (aBaseHtmlPage != null && aBaseHtmlPage.PageId == this.PageId)
                {
                    result = true;
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            return this.PageId == null ? 0 : this.PageId.GetHashCode();
        }

        #endregion
    }

    /// <summary>
    /// description of html error.
    /// </summary>
    public class HtmlPageError
    {
        /// <summary>
        /// Title.
        /// </summary>
        /// <returns></returns>
        public string Title
        {
            get { return FTitle; }
            set { FTitle = value; }
        }

        /// <summary>
        /// Description
        /// </summary>
        /// <returns></returns>
        public string Description
        {
            get { return FDescription; }
            set { FDescription = value; }
        }

        /// <summary>
        /// Content by loading from Xslt/Xml.
        /// </summary>
        /// <returns></returns>
        public string Content
        {
            get { return FContent; }
            set { FContent = value; }
        }


        #region XML DEFINE
        private const string NODE_PAGEERROR = "PageError";
        private const string NODE_TITLE = "Title";
        private const string NODE_DESC = "Description";
        private const string NODE_CONTENT = "Content";
        #endregion

        #region private variables
        private string FTitle = "";
        private string FDescription = "";
        private string FContent = "";
        #endregion

        #region ctor
        public HtmlPageError()
        {
        }
        #endregion

        /// <summary>
        /// This page error object into a xml string.
        /// </summary>
        public string ToXml()
        {
            // Title, description and content are written as child elements of a PageError root;
            // LoadHtml loads this output as the replacement document when the source XML fails to
            // parse.
            StringBuilder sb = new StringBuilder();
            using (XmlWriter xws = XmlWriter.Create(sb, TBaseXMLOperator.InterWriteSettings))
            {
                xws.WriteStartDocument();

                xws.WriteStartElement(NODE_PAGEERROR);
                TBaseXMLOperator.WriteNode(xws, NODE_TITLE, Title, true);
                TBaseXMLOperator.WriteNode(xws, NODE_DESC, Description, true);
                TBaseXMLOperator.WriteNode(xws, NODE_CONTENT, Content, true);
                xws.WriteEndElement();

                xws.WriteEndDocument();
                xws.Close();
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Describe an engine error, needed to allow for dispatcher messaging
    /// </summary>
    public class TCOMEngineError : System.Exception
    {
        #region All XML Define Available
        protected string C_Error = "Error";
        protected string C_Errtype = "type";
        protected string C_ErrorCode = "ErrorCode";
        protected string C_ErrModule = "Module";
        protected string C_ErrClass = "Class";
        protected string C_ErrMethod = "Method";
        protected string C_ErrMessage = "Message";
        #endregion

        #region Class Member

        private string FType;
        private string FErrorCode;
        private string FClass;
        private string FMethod;
        private string FModule;
        private string FMessage;

        #endregion

        #region CTOR
        public TCOMEngineError()
        {
        }
        #endregion


        #region Method available
        /// <summary>
        /// Get the Error type
        /// </summary>
        public string Type
        {
            get { return FType; }
        }

        /// <summary>
        /// Get the Error code
        /// </summary>
        public string ErrorCode
        {
            get { return FErrorCode; }
        }

        /// <summary>
        /// Get the Error message.
        /// </summary>
        public override string Message
        {
            // Message is null until loadXML reads a Message element.
            get { return FMessage; }
        }

        /// <summary>
        /// Load the Error from the C++ generated structure in engine.
        /// </summary>
        public bool loadXML(string aXML)
        {
            bool result = false;
            // Create an XmlReader
            using (StringReader stringReader = new StringReader(aXML))
            {
                using (XmlReader reader = XmlReader.Create(stringReader))
                {
                    // Scanning starts at the first content node; fields are read only after an
                    // Error element has been seen, so Class, Method, Module and Message before it
                    // are ignored.
                    reader.MoveToContent();
                    do
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == C_Error)
                            {
                                result = true;
                                FType = reader.GetAttribute(C_Errtype);
                                FErrorCode = reader.GetAttribute(C_ErrorCode);
                            }

                            if (result)
                            {
                                if (reader.Name == C_ErrClass)
                                {
                                    FClass = TBaseXMLOperator.readNodeValue(reader);
                                }
                                else if (reader.Name == C_ErrMethod)
                                {
                                    FMethod = TBaseXMLOperator.readNodeValue(reader);
                                }
                                else if (reader.Name == C_ErrModule)
                                {
                                    FModule = TBaseXMLOperator.readNodeValue(reader);
                                }
                                else if (reader.Name == C_ErrMessage)
                                {
                                    FMessage = TBaseXMLOperator.readNodeValue(reader);
                                }
                            }
                        }
                    } while (reader.Read());
                }
            }
            // Source is always set, with empty parts for missing fields, for example ".." when
            // none were found.
            Source = FClass + "." + FModule + "." + FMethod;
            return result;
        }

        #endregion

    }
}
