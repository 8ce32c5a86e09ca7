/*
 * Builds a small XML document describing a report error, a PageError element with Title,
 * Description and Content children. BaseHtmlPage loads it in place of page data that fails to
 * parse, so the stylesheet can show the error.
 */
using System.Text;
using System.Xml;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// used in report to indicate an error
    /// </summary>
    public class HtmlPageError
    {
        private const string NODE_PAGEERROR = "PageError";
        private const string NODE_TITLE = "Title";
        private const string NODE_DESC = "Description";
        private const string NODE_CONTENT = "Content";

        private string FTitle = "";
        private string FDescription = "";
        private string FContent = "";

        public string Title
        {
            get { return FTitle; }
            set { FTitle = value; }
        }

        public string Description
        {
            get { return FDescription; }
            set { FDescription = value; }
        }

        public string Content
        {
            get { return FContent; }
            set { FContent = value; }
        }

        public HtmlPageError() { }

        public string ToXml()
        {
            // The document is written into this in-memory buffer and returned as a string; nothing
            // is written to disk.
            StringBuilder strBuiler = new StringBuilder();

            using (XmlWriter xwXml = XmlWriter.Create(strBuiler, TBaseXMLOperator.InterWriteSettings))
            {
                xwXml.WriteStartDocument();
                xwXml.WriteStartElement(NODE_PAGEERROR);

                // Each field is written as its own child element through
                // TBaseXMLOperator.WriteNode, using the writer settings from
                // TBaseXMLOperator.InterWriteSettings.
                TBaseXMLOperator.WriteNode(xwXml, NODE_TITLE, this.Title, true);
                TBaseXMLOperator.WriteNode(xwXml, NODE_DESC, this.Description, true);
                TBaseXMLOperator.WriteNode(xwXml, NODE_CONTENT, this.Content, true);

                xwXml.WriteEndElement();
                xwXml.WriteEndDocument();
                // Closing the writer flushes its buffered output into the StringBuilder before
                // ToString reads it.
                xwXml.Close();
            }

            return strBuiler.ToString();
        }
    }
}
