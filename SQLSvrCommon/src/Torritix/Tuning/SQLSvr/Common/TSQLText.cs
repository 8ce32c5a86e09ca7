/*
 * Extracts SQL text and a highlight list from XML, reading them only once a ConvertedSQL,
 * OriginalSQL or AlternativeSQL element has been seen.
 */
using System.Xml;
using System.IO;

namespace ZenmeMex.SQLSvr.Common
{
  public struct TSQLText
  {
    private const string C_SQLText = "SQLText";
    private const string C_HighlightList = "HighlightList";
    private const string C_ConvertedSQL = "ConvertedSQL";
    private const string C_OriginalSQL = "OriginalSQL";
    private const string C_AlternativeSQL = "AlternativeSQL";

    private string FSQLText;
    private string FHighlightListXML;
    
    /// <summary>
    /// this() zeroes the struct first, so both strings stay null when their elements are absent.
    /// </summary>
    public TSQLText(string aXML) : this()
    {
      FillDataFromXML(aXML);
    }

    public string SQLText
    {
      get { return FSQLText; }
      set { FSQLText = value; }
    }

    public string HighlightListXML
    {
      get { return FHighlightListXML; }
    }
    /// <summary>
    /// Fill the strut using xml string
    /// </summary>
    /// <param name="aXML">xml string</param>
    public void FillDataFromXML(string aXML)
    {
      XmlReader reader;

      reader = XmlReader.Create(new StringReader(aXML));
      reader.MoveToContent();

      // Once set, the flag is never cleared, so SQLText or HighlightList elements before the first
      // section element are ignored and any after it are read, with a later one overwriting an
      // earlier one.
      bool bParse = false;
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if ((reader.Name == C_ConvertedSQL) || (reader.Name == C_OriginalSQL) || (reader.Name == C_AlternativeSQL))
            bParse = true;

          if (bParse)
          {
            if (reader.Name == C_SQLText)
            {
              FSQLText = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
            }
            else if (reader.Name == C_HighlightList)
            {
              FHighlightListXML = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
            }
          }
        }
      } while (reader.Read());
    }
  }


}
