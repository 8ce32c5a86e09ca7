using System.Xml;

using System.Linq;
using System.Windows.Forms;


namespace ZenmeMex.Common
{
    /// <summary>
    /// Saves of Load gored form layout by enumerating of controls
    /// </summary>
    /// <remarks>
    /// Employs recursive enumeration of collection items until have child collection</remarks>
    public class SaveLayout
    {
        /// <summary>
        /// Create xmlFile of Layout of controls on control page 
        /// </summary>
        /// <param name="strFileName">xml file name output</param>
        /// <param name="aControl">pag contol to find controls to save</param>
        public void SaveFormLayout(string strFileName, System.Windows.Forms.Control aControl)
        {
            ZenmeMex.Common.Foundation.SecurityXmlDocument doc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = doc.CreateXmlDeclaration("1.0", null, null);
            doc.AppendChild(xmldecl);

            XmlElement parentElem = doc.CreateElement("Layout");
            doc.AppendChild(parentElem);

            FindLayout(doc, parentElem, aControl);

            // This creates or overwrites the file. A null encoding makes the writer default to
            // UTF-8.
            using (XmlTextWriter txtWriter = new XmlTextWriter(strFileName, null))
            {
                txtWriter.Formatting = Formatting.Indented;
                doc.WriteContentTo(txtWriter);
            }
        }



        /// <summary>
        /// Find collection of controls - recursive call
        /// </summary>
        /// <param name="aControl"></param> 
        private void FindLayout(XmlDocument doc, XmlElement aParentNode, System.Windows.Forms.Control aControl)
        {
            // A control with no children writes nothing, leaving an empty "Layout" element.
            foreach (Control ctl in aControl.Controls)
            {
                addNode(doc, aParentNode, ctl);
                if (ctl.HasChildren)
                    FindLayout(doc, aParentNode, ctl);
            }
        }

        /// <summary>
        /// Load former layout from xmlFile
        /// </summary>
        /// <param name="strFileName">xml file name input</param>
        /// <param name="aControl">pag contol to find controls to load</param>
        public void LoadLayout(string strFileName, System.Windows.Forms.Control aControl)
        {
            XmlDocument doc = new ZenmeMex.Common.Foundation.SecurityXmlDocument();
            doc.Load(strFileName);

            // Only "control" elements are read, so the "Layout" root and the declaration are
            // ignored.
            XmlNodeList controls = doc.GetElementsByTagName("control");
            foreach (XmlElement node in controls)
            {
                // The search covers all descendants. If two controls in different containers share
                // a name, only the first match is restored.
                Control[] found = aControl.Controls.Find(node.GetAttribute("name"), 
                    true); // search for control
                if (found.Length == 0)
                    continue;
                Control find = found[0];
                // A missing or non-numeric attribute makes int.Parse throw, and the controls after
                // it stay unchanged.
                find.Left = int.Parse(node.GetAttribute("left")); 
                find.Top = int.Parse(node.GetAttribute("top"));
                find.Height = int.Parse(node.GetAttribute("height"));
                find.Width = int.Parse(node.GetAttribute("width"));
            }
        }

        /// <summary>
        /// Add new node to Xml Document 
        /// </summary>  
        private void addNode(XmlDocument doc, XmlElement aParentNode, Control ctl1)
        {
            // Unnamed controls are skipped because loading can only find a control by its name.
            if (ctl1.Name != "")
            {
                XmlElement e = doc.CreateElement("control");
                e.SetAttribute("name", ctl1.Name);
                e.SetAttribute("left", ctl1.Left.ToString());
                e.SetAttribute("top", ctl1.Top.ToString());
                e.SetAttribute("width", ctl1.Width.ToString());
                e.SetAttribute("height", ctl1.Height.ToString());
                aParentNode.AppendChild(e);
            }
        }

    }
}
