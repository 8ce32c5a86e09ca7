// Written for the build: no copy came with the source. Shows a DBMS_XPLAN plan (its XML holds
// one element per report section, e.g. <Raw>, <Typical>) as HTML in a WebBrowser, as
// ucHtmlDBMSXPlanInfo calls it: ShowHTML writes the page to a file and navigates there.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace ZenmeMex.Common
{
    internal static class XPlanHTML
    {
        public enum XPlanXMLDataNodeName { Raw, Basic, Serial, Advanced, Typical, All }

        public class XPlanXMLData
        {
            public XPlanXMLDataNodeName Type;
            public string Value;
        }

        public static class XPlanXMLLoader
        {
            /// <summary>The root's child elements whose names are section names; nothing for empty or unreadable XML.</summary>
            public static IEnumerable<XPlanXMLData> LoadXML(string aXml)
            {
                List<XPlanXMLData> result = new List<XPlanXMLData>();
                if (string.IsNullOrWhiteSpace(aXml)) return result;
                XmlDocument doc = new XmlDocument();
                try { doc.LoadXml(aXml); } catch (XmlException) { return result; }
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    XPlanXMLDataNodeName name;
                    if (node.NodeType == XmlNodeType.Element && Enum.TryParse(node.Name, true, out name))
                        result.Add(new XPlanXMLData { Type = name, Value = node.InnerText });
                }
                return result;
            }
        }

        public delegate void BrowserEventHandler(WebBrowser wb);
        public delegate void ExpandCollapseStateChangedHandler(WebBrowser wb, bool isAllExpanded, bool isAllCollapsed);
        public static event BrowserEventHandler OnShowPopup;
        public static event BrowserEventHandler OnHelpRequested;
        public static event ExpandCollapseStateChangedHandler OnExpandCollapseStateChanged;

        public static void Init(WebBrowser wb, string aTempPath)
        {
            wb.IsWebBrowserContextMenuEnabled = false;
            wb.PreviewKeyDown += (s, e) => { if (e.KeyCode == Keys.F1 && OnHelpRequested != null) OnHelpRequested(wb); };
            wb.DocumentCompleted += (s, e) =>
            {
                if (wb.Document != null)
                    wb.Document.ContextMenuShowing += (s2, e2) => { if (OnShowPopup != null) OnShowPopup(wb); };
            };
        }

        /// <summary>Shows the section of the chosen style (the raw text when the plan has no such section).</summary>
        public static void ShowHTML(string aXml, DBMSXPlanFormattedViewStyle aStyle, Font aFontVar, Font aFontFix, Color aBackColor, WebBrowser wb, string aFilePath)
        {
            string text = string.Empty, wanted = aStyle.ToString().Substring(2);
            foreach (XPlanXMLData item in XPlanXMLLoader.LoadXML(aXml))
            {
                if (item.Type.ToString() == wanted) { text = item.Value; break; }
                if (item.Type == XPlanXMLDataNodeName.Raw) text = item.Value;
            }
            Font fix = aFontFix ?? new Font("Courier New", 10);
            string html = string.Format("<html><body style=\"background-color:{0};font-family:'{1}'\"><pre style=\"font-family:'{2}';font-size:{3}pt\">{4}</pre></body></html>",
                ColorTranslator.ToHtml(aBackColor), aFontVar != null ? aFontVar.Name : fix.Name, fix.Name, fix.SizeInPoints, WebUtility.HtmlEncode(text));
            File.WriteAllText(aFilePath, html);
            wb.Navigate(aFilePath);
            if (OnExpandCollapseStateChanged != null) OnExpandCollapseStateChanged(wb, true, false);
        }

        public static string GetText(WebBrowser wb)
        {
            return wb.Document != null && wb.Document.Body != null ? wb.Document.Body.InnerText : string.Empty;
        }

        /// <summary>The page as the browser draws it.</summary>
        public static Image GetImage(WebBrowser wb)
        {
            Bitmap bmp = new Bitmap(Math.Max(wb.Width, 1), Math.Max(wb.Height, 1));
            wb.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
            return bmp;
        }

        /// <summary>The page shows every section in full, so it is always all expanded.</summary>
        public static void ExpandAll(WebBrowser wb)
        {
            if (OnExpandCollapseStateChanged != null) OnExpandCollapseStateChanged(wb, true, false);
        }

        public static void CollapseAll(WebBrowser wb)
        {
            if (OnExpandCollapseStateChanged != null) OnExpandCollapseStateChanged(wb, true, false);
        }
    }
}
