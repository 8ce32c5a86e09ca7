using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ZenmeMex.Common;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// The SQL information panel of the Oracle pages (written from Analyze Impact's callers; the SQL Server one renders
    /// HTML in a browser, which Mono lacks): shows the information documents HTMLInfo builds as text.
    /// </summary>
    public class ucHtmlSQLInfo : BaseXtraUserControl
    {
        private readonly TextBox FText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };

        public ucHtmlSQLInfo()
        {
            Controls.Add(FText);
        }

        public bool ForSQLWorkload { get; set; }

        public string DisplayedText
        {
            get { return FText.Text; }
        }

        public void UpdateAndGenerateHtml(string aPrefix, List<string> aXMLs)
        {
            FText.Text = string.Join("\r\n\r\n", aXMLs.Select(x => string.Join("\r\n", XElement.Parse(x).Elements().Select(e => e.Name.LocalName + ": " + e.Value))));
        }
    }
}
