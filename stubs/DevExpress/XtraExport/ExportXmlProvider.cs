// Stand-in for DevExpress.XtraExport.ExportXmlProvider (DevExpress, not served): writes exported rows to an XML file
// (Row elements with one element per column).
using System.Collections.Generic;
using System.Xml;

namespace DevExpress.XtraExport
{
    public class ExportXmlProvider : IExportProvider
    {
        private readonly string FPath;

        public ExportXmlProvider(string fileName) { FPath = fileName; }

        public void Commit(IList<string> captions, IList<IList<string>> rows)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Rows");
            doc.AppendChild(root);
            foreach (IList<string> r in rows)
            {
                XmlElement row = doc.CreateElement("Row");
                for (int i = 0; i < captions.Count; i++) row.AppendChild(doc.CreateElement(XmlConvert.EncodeLocalName(captions[i]))).InnerText = r[i];
                root.AppendChild(row);
            }
            doc.Save(FPath);
        }
    }
}
