/*
 * Reads one Object XML element into a database name, schema, object name and size. The strings
 * default to empty and the size to -1 until the matching child element is read, and parsing stops
 * at the closing Object tag.
 */
using System;
using System.Xml;
using System.IO;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
  /// <summary>
  /// Database object
  /// </summary>
  public class TDatabaseObject
  {
    private string FDatabase;
    private string FSchema;
    private string FName;
    private int FSize;

    public TDatabaseObject()
    {
      FDatabase = "";
      FSchema = "";
      FName = "";
      FSize = -1;
    }

    /// <summary>
    /// Chains to the default constructor so fields missing from the XML keep their defaults.
    /// </summary>
    public TDatabaseObject(string aXML) : this()
    {
      FillDataFromXML(aXML);
    }
    /// <summary>
    /// Database
    /// </summary>
    public string Database
    {
      get { return FDatabase; }
    }
    /// <summary>
    /// Schema
    /// </summary>
    public string Schema
    {
      get { return FSchema; }
    }
    /// <summary>
    /// Name
    /// </summary>
    public string Name
    {
      get { return FName; }
    }
    /// <summary>
    /// Size
    /// </summary>
    public int Size
    {
      get { return FSize; }
    }

    /// <summary>
    /// Fill database object using xml string 
    /// </summary>
    /// <param name="aXML">xml string</param>
    public void FillDataFromXML(string aXML)
    {
      XmlReader reader;
      reader = XmlReader.Create(new StringReader(aXML));
      reader.MoveToContent();
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.Name == C_Classification.ObjectDatabase)
          {
            // A repeated element overwrites the earlier value, so the last one read wins.
            FDatabase = TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_Classification.ObjectSchema)
          {
            FSchema = TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_Classification.ObjectName)
          {
            FName = TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_Classification.ObjectSize)
          {
            // int.TryParse stores 0 for text that is not an integer, so a size of "big" yields 0
            // rather than -1.
            int.TryParse(TXMLOperator.readNodeValue(reader), out FSize);
          }
        }
        else if (reader.NodeType == XmlNodeType.EndElement)
        {
          // Without a closing Object tag the loop reads to the end of the input.
          if (reader.Name == C_Classification.Object)
            return;
        }

      } while (reader.Read());
    }
  }
}
