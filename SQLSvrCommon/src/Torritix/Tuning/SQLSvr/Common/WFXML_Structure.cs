/*
 * Carries requests as XML. WFSSQLToIndexImpact reads profile, schema and pointer text out of a
 * Status document, and WFSSQLToBMF writes a Status request document. WFSIndexToIndexImpact only
 * holds values set by its caller.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
public struct WFSSQLToIndexImpact
{
    public string ConnectionProfile;
    public string SetSchema;
    public string PointerXML;

    public WFSSQLToIndexImpact(string aXML)
    {
        // A struct constructor must assign every field before calling an instance method, so all
        // three start empty. Any element missing from the XML leaves its field empty.
        ConnectionProfile = SetSchema = PointerXML = "";
        LoadFromXML(aXML);
    }

    public void LoadFromXML(string aXML)
    {
        using (StringReader sr = new StringReader(aXML))
        using (XmlReader xr = XmlReader.Create(sr))
        {
            // The first pass runs before any Read, when the reader is on no node, so matching
            // starts on the next pass. A later element with the same name overwrites the earlier
            // value.
            do
            {
                if (xr.NodeType == XmlNodeType.Element)
                {
                    if (xr.Name == "SQLPointer")
                    {
                        PointerXML = TXMLOperator.readNodeValue(xr);
                    }
                    else if (xr.Name == "ParsingUser")
                    {
                        SetSchema = TXMLOperator.readNodeValue(xr);
                    }
                    else if (xr.Name == "ProfileString")
                    {
                        ConnectionProfile = TXMLOperator.readNodeValue(xr);
                    }
                }
            }
            while (xr.Read() && (xr.Name != "Status" || xr.NodeType != XmlNodeType.EndElement));
        }
    }
}

public class WFSIndexToIndexImpact
{
    public string ConnectionProfile;
    public string SetDatabase;
    public string SetSchema;
    /// <summary>
    /// Stays null until a caller assigns a list.
    /// </summary>
    public List<TIndexObject> Indexes;

    public WFSIndexToIndexImpact()
    {
    }
}

public struct WFSSQLToBMF
{
    public string ConnectionProfile;
    public string ContextXML;

    public string ToXML()
    {
        StringBuilder sb = new StringBuilder();
        XmlWriter xw = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings);

        xw.WriteStartDocument();
        xw.WriteStartElement("Status");
        xw.WriteAttributeString("id", "-1");

        TXMLOperator.WriteNode(xw, "RequestAction", "ExeSQLScalability", false);

        // Null values are left out entirely, but empty strings still produce their elements.
        if (ConnectionProfile != null)
            TXMLOperator.WriteNode(xw, "ProfileString", ConnectionProfile, true);
        if (ContextXML != null)
            TXMLOperator.WriteNode(xw, "ContextXML", ContextXML, true);

        xw.WriteEndElement();
        xw.WriteEndDocument();
        xw.Close();

        return sb.ToString();
    }
}
}
