/*
 * Stores a position in SQL text (offset, length, line, column) and converts it to and from a small
 * XML document with an SQLPos root and one child element per known value. Every value starts at
 * -1, meaning unknown. ToXML leaves out unknown values, and FillDataFromXML fills only the
 * elements it finds, so a value left out stays -1 when read back into a new instance. Locating the
 * root, writing nodes and reading node values are handled by TXMLOperator.
 */
using System.Text;
using System.Xml;
using System.IO;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
  public class TSQLPos
  {
    #region private data
    private const string cTagSQLPos = "SQLPos";
    private const string cTagOffset = "Offset";
    private const string cTagLength = "Length";
    private const string cTagLine = "Line";
    private const string cTagColumn = "Column";
    #endregion

    #region Constructor & Destructor
    /// <summary>
    /// Chaining to the parameterless constructor sets every value to -1 first, so any element
    /// missing from aXML stays unknown.
    /// </summary>
    public TSQLPos(string aXML)
      : this()
    {
      FOrgXML = aXML;
      FillDataFromXML(aXML);
    }
    public TSQLPos()
    {
      FOrgXML = null;
      FOffset = -1;
      FLength = -1;
      FLine = -1; 
      FColumn = -1;
    }
    #endregion

    #region properties
    public string TagSQLPos 
    {
      get { return cTagSQLPos; }
    }
    public string OrgXML
    {
      get { return FOrgXML; }
    }
    public int Offset { get {return FOffset;}}
    public int Length { get { return FLength;} }
    public int Line { get { return FLine;} }
    public int Column { get { return FColumn;} }
    #endregion
    #region public methods
    public string ToXML()
    {
      StringBuilder lOut = new StringBuilder();
      using (XmlWriter lWriter = XmlWriter.Create(lOut, TXMLOperator.InterWriteSettings))
      {
        lWriter.WriteStartDocument();
        lWriter.WriteStartElement(cTagSQLPos);

        // A -1 value is not written at all, rather than written as "-1".
        if (FOffset != -1)
          TXMLOperator.WriteNode(lWriter, cTagOffset, FOffset.ToString(), false);

        if (FLength != -1)
          TXMLOperator.WriteNode(lWriter, cTagLength, FLength.ToString(), false);

        if (FLine != -1)
          TXMLOperator.WriteNode(lWriter, cTagLine, FLine.ToString(), false);

        if (FColumn != -1)
          TXMLOperator.WriteNode(lWriter, cTagColumn, FColumn.ToString(), false);

        lWriter.WriteEndDocument();
        lWriter.Close();
      }
      return lOut.ToString();
    }

    public void FillDataFromXML(string aXML)
    {
      using (StringReader sr = new StringReader(aXML))
      {
        using (XmlReader lReader = XmlReader.Create(sr))
        {
          FOrgXML = aXML;
          // If no SQLPos node is found, the values keep whatever they held before; only OrgXML is
          // replaced.
          if (TXMLOperator.gotoNode(lReader, cTagSQLPos))
          {
            do
            {
              // Moves past whitespace and similar nodes, so only elements reach the name switch.
              lReader.MoveToContent();
              if (lReader.NodeType == XmlNodeType.Element)
                switch (lReader.Name)
                {
                  case cTagOffset:
                    // int.TryParse writes 0 when the text is not an integer, so an Offset of "abc"
                    // becomes 0, not -1.
                    int.TryParse(TXMLOperator.readNodeValue(lReader), out FOffset);
                    break;
                  case cTagLength:
                    int.TryParse(TXMLOperator.readNodeValue(lReader), out FLength);
                    break;
                  case cTagLine:
                    int.TryParse(TXMLOperator.readNodeValue(lReader), out FLine);
                    break;
                  case cTagColumn:
                    int.TryParse(TXMLOperator.readNodeValue(lReader), out FColumn);
                    break;
                }
            } while (lReader.Read());
          }
        }
      }      
    }
    #endregion

    #region private data
    private string FOrgXML;
    private int FOffset;
    private int FLength;
    private int FLine;
    private int FColumn;
    #endregion

  }
}
