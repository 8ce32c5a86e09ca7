using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TConversion = ZenmeMex.SQLSvr.Common.TConversion;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>The file-name prefixes of the SQL information pages of the Oracle modules.</summary>
    public static class HTMLFilePrefix
    {
        public const string AIM = "HTMLFilenamePrefix_AIM";
    }

    /// <summary>
    /// The SQL information a ucHtmlSQLInfo shows, as XML documents (written from Analyze Impact's callers): the statement
    /// with its classification, the conversions made to it and its text before them.
    /// </summary>
    public static class HTMLInfo
    {
        public static List<string> SQLInfoToXMLs(string aPrefix, int aSQLID, object aClassification, IList aConversions, string aSQLTextBeforeConversion, string aSQLText)
        {
            XElement info = new XElement("SQLInformation", new XAttribute("prefix", aPrefix), new XAttribute("id", aSQLID));
            if (aClassification != null)
                info.Add(new XElement("Classification", aClassification.ToString()));
            if (aConversions != null)
                foreach (object conversion in aConversions)
                    info.Add(new XElement("Conversion", conversion is TConversion c ? string.Join(" ", new[] { c.Type.ToString(), c.Title }.Concat(c.Variables).Where(v => !string.IsNullOrEmpty(v))) : conversion));
            if (aSQLTextBeforeConversion != null)
                info.Add(new XElement("OriginalSQL", aSQLTextBeforeConversion));
            if (aSQLText != null)
                info.Add(new XElement("SQLText", aSQLText));
            return new List<string> { info.ToString() };
        }

        public static List<string> BlankSQLInformation(string aPrefix, string aSQLID)
        {
            return new List<string> { new XElement("SQLInformation", new XAttribute("prefix", aPrefix), new XAttribute("id", aSQLID ?? "")).ToString() };
        }
    }
}
