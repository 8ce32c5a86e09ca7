/*
 * Reads instance, server, OS user, program, row count, statistic and descending values from an XML
 * fragment and keeps the original XML string for later retrieval. Element names are matched
 * against the private constants, and unknown elements are ignored.
 */
using System.Xml;
using System.IO;

namespace ZenmeMex.SQLSvr.Common
{
  public class TPARepositoryInfo
  {
    /// <summary>
    /// Element names looked up by FillDataFromXML; matching is exact and case-sensitive.
    /// </summary>
    private const string C_PAInstance = "InstanceName";
    private const string C_PAServer = "ServerName";
    private const string C_PAOSUser = "OSUserName";
    private const string C_PAProgram = "ProgramName";
    private const string C_PARowCount = "RowCount";
    private const string C_PAStatistic = "Statistic";
    private const string C_PADescending = "Descending";

    /// <summary>
    /// The unparsed XML passed to the constructor; it stays null when the parameterless constructor
    /// is used.
    /// </summary>
    private string FOrgXML;
    private string FInstance;
    private string FServer;
    private string FOSUser;
    private string FProgram;
    private int FRowCount;
    private string FStatistic;
    private string FDescending;

    /// <summary>
    /// this() runs first so the defaults are in place before FillDataFromXML overwrites the values
    /// it finds.
    /// </summary>
    public TPARepositoryInfo(string aXML) : this()
    {
      FOrgXML = aXML;
      FillDataFromXML(aXML);
    }

    public TPARepositoryInfo()
    {
      FInstance = string.Empty;
      FServer = string.Empty;
      FOSUser = string.Empty;
      FProgram = string.Empty;
      // -1 marks a row count that the XML did not supply.
      FRowCount = -1;
      FStatistic = string.Empty;
      FDescending = string.Empty;
    }

    public string InstanceName
    {
      get { return FInstance; }
    }
    public string ServerName
    {
      get { return FServer; }
    }
    public string OSUserName
    {
      get { return FOSUser; }
    }
    public string ProgramName
    {
      get { return FProgram; }
    }
    public string XML
    {
      get { return FOrgXML; }
    }

    public int RowCount
    {
      get { return FRowCount; }
    }
    public string Statistic
    {
      get { return FStatistic; }
    }
    public string Descending
    {
      get { return FDescending; }
    }
    /// <summary>
    /// fill in the class properties
    /// </summary>
    /// <param name="aXML">xml string for Performance Advisor Repository Inforation</param>
    public void FillDataFromXML(string aXML)
    {
      XmlReader reader;
      reader = XmlReader.Create(new StringReader(aXML));
      reader.MoveToContent();
      // There is no end-tag check, so the whole input is read and a repeated element overwrites
      // earlier values with the last one read.
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.Name == C_PAInstance)
          {
            FInstance = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_PAServer)
          {
            FServer = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_PAOSUser)
          {
            FOSUser = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_PAProgram)
          {
            FProgram = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_PARowCount)
          {
            // A non-numeric RowCount makes int.TryParse store 0 in place of the -1 default, while
            // "25" gives 25.
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FRowCount);
          }
          else if (reader.Name == C_PAStatistic)
          {
            FStatistic = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_PADescending)
          {
            FDescending = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
        }

      } while (reader.Read());
    }
  }
}
