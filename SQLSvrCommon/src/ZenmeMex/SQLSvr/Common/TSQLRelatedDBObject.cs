/*
 * Describes a database object by name, type, database and schema, and caches metadata tables about
 * it, each paired with a flag that its setter raises. The object can be filled from an
 * SQLRelatedDBObj XML element: the type attribute sets the type, and the Name, Database and Schema
 * children set the other fields, with Schema going to User. TSQLRelatedDBObjectType wraps one such
 * object and adds two ID lists, scenario IDs and temp-table IDs. It reads the same element plus
 * pipe-separated ScenarioIDs and TempTableIDs children, and ToXML writes that shape back. The two
 * Update methods merge values from TableHelpInfo into tables the caller supplies and then store
 * copies of them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ZenmeMex.Common;
using System.Xml;
using ZenmeMex.SQLSvr.Business.Common;
using System.Data;

namespace ZenmeMex.SQLSvr.Common
{   
    
    /// <summary>
    /// Holds identity fields plus cached metadata tables; the Is... flags record which caches have
    /// been assigned, and the setters of TabColumns, TabIndexes, TabTableStatistic, TableStats,
    /// TableHelpInfo and Dependence raise them.
    /// </summary>
    public class TSQLRelatedDBObject
    {
        public TSQLRelatedDBObject()
        {            
            // Every other constructor chains to this one, so Dependence starts as an empty list
            // rather than null whatever construction path is used.
            FDependence = new TSQLRelatedDBObjectList();
        }
        public TSQLRelatedDBObject(string aName, string aDatabase, string aUser): this()
        {            
            FDatabase = aDatabase;
            FUser = aUser;
            Name = aName;            
        }
        /// <summary>
        /// Assigns FObject_Type directly instead of through the Object_Type property, so the type
        /// keeps the caller's casing and may be null or empty here, unlike values set through the
        /// property.
        /// </summary>
        public TSQLRelatedDBObject(string aName,string aType,  string aDatabase, string aUser): this()
        {            
            FDatabase = aDatabase;
            FUser = aUser;
            Name = aName;
            FObject_Type = aType;
        }
        /// <summary>
        /// Starts from the empty state and then overlays whatever fields FillDatafromXML finds;
        /// fields missing from the XML keep their defaults (null strings).
        /// </summary>
        public TSQLRelatedDBObject(string aXML) : this()
        {            
            FillDatafromXML(aXML);        
        }

        #region Constants
        public const string C_Index_Participation = "INDEX_PARTICIPATION";
        public const string C_Column_Names = "COLUMN_NAMES";
        private const string C_VIEW = "VIEW";
        private const string C_TABLE = "TABLE";
        public const string C_XMLTAG_SQLRelatedDbObjects = "SQLRelatedDBObjs";
        public const string C_XMLTAG_SQLRelatedDbObject = "SQLRelatedDBObj";
        public const string C_XMLTAG_type = "type";
        public const string C_XMLTAG_Name = "Name";
        public const string C_XMLTAG_Database = "Database";
        public const string C_XMLTAG_Schema = "Schema";
        /// <summary>
        /// Element names the wrapper type uses for its ID lists, and the separator used to join and
        /// split them, e.g. IDs 3, 7 and 9 are written as "3|7|9".
        /// </summary>
        public const string C_XML_Bind_ScenarioIDs = "ScenarioIDs";
        public const string C_XML_Bind_TempTableIDs = "TempTableIDs";
        public const string C_XML_IDs_SEPARATE = "|";
        #endregion

        #region Private variables
        private string FDatabase;       
        private string FUser;
        private string FName;
        private string FObject_Type;
        private string FScript;
        private string FErrorMsg;
        private TSQLRelatedDBObjectList FDependence;

        private DataTable FTabTableStatistic;
        private DataSet FTableHelpInfo;

        private DataTable FTabColumns;
        private DataTable FTabIndexes;
        private DataTable FTableStats;

        /// <summary>
        /// These flags start false and are raised by the matching setters and Update methods;
        /// nothing in this class sets them back to false, so clearing them is up to callers through
        /// the public setters.
        /// </summary>
        private bool FIsUpdatedIndexes;
        private bool FIsUpdatedColumns;
        private bool FIsUpdateDependence;
        private bool FIsRefreshStats;
        private bool FIsUpdateTableHelpInfo;
        private bool FIsUpdateTableStatisticInfo;
        private bool FNoTextForViewObj = false;
        #endregion

        #region Public Properties
        public string Name
        {
            get
            {
                return FName;
            }
            set
            {
                FName = value;
            }
        }

        public string User
        {
            get
            {
                return FUser;
            }
            set
            {
                FUser = value;
            }
        }
       
        public string Object_Type
        {
            get
            {
                return FObject_Type;
            }
            // Null or empty input is ignored and the previous type is kept; any other value is
            // upper-cased, e.g. "view" becomes "VIEW", so comparisons against upper-case type
            // names work regardless of the source casing.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    FObject_Type = value.ToUpper();
                }
            }
        }
                
        public string Database
        {
            get
            {
                return FDatabase;
            }
            set
            {
                FDatabase = value;
            }
        }

        public bool NoTextForViewObjError
        {
            get
            {
                return FNoTextForViewObj;       
            }
            set
            {
                FNoTextForViewObj = value;
            }
        }
        public string Script
        {
            get
            {
                return FScript;
            }
            set
            {
                FScript = value;
            }
        }
      
        public string ErrorMsg
        {
            get
            {
                return FErrorMsg;
            }
            set
            {
                FErrorMsg = value;
            }
        }

        public bool IsUpdateDependence
        {
            get
            {
                return FIsUpdateDependence;
            }
            set
            {
                FIsUpdateDependence = value;
            }
        }
        public bool IsUpdatedColumns
        {
            get
            {
                return FIsUpdatedColumns;
            }
            set
            {
                FIsUpdatedColumns = value;
            }
        }
        public bool IsUpdatedIndexes
        {
            get
            {
                return FIsUpdatedIndexes;
            }
            set
            {
                FIsUpdatedIndexes = value;
            }
        }

        public bool IsRefreshStats
        {
            get
            {
                return FIsRefreshStats;
            }
            set
            {
                FIsRefreshStats = value;
            }
        }

        public bool IsUpdateTableHelpInfo
        {
            get
            {
                return FIsUpdateTableHelpInfo;
            }
            set
            {
                FIsUpdateTableHelpInfo = value;
            }
        }
        public bool IsUpdateTableStatisticInfo
        {
            get
            {
                return FIsUpdateTableStatisticInfo;
            }
            set
            {
                FIsUpdateTableStatisticInfo = value;
            }
        }

        public TSQLRelatedDBObjectList Dependence
        {
            get
            {
                return FDependence;
            }
            // Replacing the dependence list counts as an update, so IsUpdateDependence becomes
            // true even when the new list is null or the same list.
            set
            {
                FDependence = value;
                FIsUpdateDependence = true;
            }
        }

        public DataTable TabColumns
        {
            get
            {
                return FTabColumns;
            }
            // Goes through the IsUpdatedColumns property instead of the field; the effect is the
            // same, raising the columns flag on every assignment.
            set
            {
                FTabColumns = value;
                IsUpdatedColumns = true;
            }
        }
        public DataTable TabIndexes
        {
            get
            {
                return FTabIndexes;
            }
            set
            {
                FTabIndexes = value;
                IsUpdatedIndexes = true;
            }
        }

        public DataTable TabTableStatistic
        {
            get
            {
                return FTabTableStatistic;
            }
            set
            {
                FTabTableStatistic = value;
                FIsUpdateTableStatisticInfo = true;
            }
        }
        public DataTable TableStats
        {
            get
            {
                return FTableStats;
            }
            set
            {
                FTableStats = value;
                IsRefreshStats = true;
            }
        }

        public DataSet TableHelpInfo
        {
            get
            {
                return FTableHelpInfo;
            }
            set
            {
                FTableHelpInfo = value;
                FIsUpdateTableHelpInfo = true;
            }
        }                
        #endregion
        #region Public methods

      
        /// <summary>
        /// Streams the XML with XmlReader and dispatches on element names. The type attribute goes
        /// through the Object_Type setter, so it is upper-cased, and Schema is stored in User.
        /// Fields are only overwritten, never cleared, so calling this twice merges the two
        /// documents, with the later one winning per field.
        /// </summary>
        public void FillDatafromXML(string aXML)
        {
            using (StringReader stread = new StringReader(aXML))
            {                
                using( XmlReader reader = XmlReader.Create(stread))
                {
                    // Nothing is read unless TXMLOperator.gotoNode returns true for the
                    // SQLRelatedDBObj tag; otherwise the object is left as it was.
                    if (TXMLOperator.gotoNode(reader, C_XMLTAG_SQLRelatedDbObject))
                    {
                        do
                        {
                            // MoveToContent skips whitespace, comments and declarations so that
                            // the element checks below see the next real node; the do/while then
                            // advances with Read until the end of the input.
                            reader.MoveToContent();
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                if (reader.Name.Equals(C_XMLTAG_SQLRelatedDbObject))
                                {
                                    // Walks the attributes of the root element and picks out only
                                    // "type"; other attributes are ignored.
                                    while (reader.MoveToNextAttribute())
                                    {
                                        if (reader.Name == C_XMLTAG_type)
                                        {
                                            Object_Type = reader.Value;
                                        }
                                    }
                                }
                                else if (reader.Name.Equals(C_XMLTAG_Name))
                                {
                                    Name = TXMLOperator.readNodeValue(reader);
                                }
                                else if (reader.Name.Equals(C_XMLTAG_Database))
                                {
                                    Database = TXMLOperator.readNodeValue(reader);
                                }
                                else if (reader.Name.Equals(C_XMLTAG_Schema))
                                {
                                    User = TXMLOperator.readNodeValue(reader);
                                }
                            }
                        }
                        while (reader.Read());
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies index_keys and index_description from the sixth table of TableHelpInfo into
        /// aIndexStat and stores a copy as TabIndexes. FIsUpdatedIndexes is set even when
        /// TableHelpInfo is missing or has fewer than six tables; in that case aIndexStat is
        /// neither merged nor stored. aIndexStat is changed in place before it is copied, so the
        /// caller sees the merged values too, and it must have INDEX_NAME, index_keys and
        /// index_description columns.
        /// </summary>
        public void UpdateIndexesStatistic(DataTable aIndexStat)
        {
            FIsUpdatedIndexes = true;
            if(TableHelpInfo != null && TableHelpInfo.Tables.Count >= 6)
            {
                if (TableHelpInfo.Tables[5].Columns.Contains("index_name"))
                {
                    // Sorts the help rows by index_name ascending so that they can be paired by
                    // position with aIndexStat, which the pairing below assumes is in the same
                    // order.
                    DataRow[] rows = TableHelpInfo.Tables[5].Select("", string.Format("{0} {1}", "index_name", "ASC"));
                    for (int i = 0; i < rows.Length; ++i)
                    {
                        // Pairs rows by position and copies only when the names at that position
                        // match. For example, help rows [IX_A, IX_B] against stat rows [IX_A,
                        // IX_C] fill stat row 0 and leave row 1 untouched; extra help rows beyond
                        // aIndexStat's row count are skipped.
                        if (aIndexStat.Rows.Count > i && rows[i]["index_name"].Equals(aIndexStat.Rows[i]["INDEX_NAME"]))
                        {
                            aIndexStat.Rows[i]["index_keys"] = rows[i]["index_keys"];
                            aIndexStat.Rows[i]["index_description"] = rows[i]["index_description"];
                        }
                    }
                }
                // The copy goes through the TabIndexes setter, which raises IsUpdatedIndexes
                // again. Later edits to aIndexStat do not reach the stored table.
                TabIndexes = aIndexStat.Copy();
            }
                        
        }
        /// <summary>
        /// Copies Created_datetime and Type from the first row of TableHelpInfo's first table into
        /// the first row of adtTableStat, which must have those columns, then stores a copy as
        /// TabTableStatistic. The table statistic flag is set even when nothing is merged or
        /// stored.
        /// </summary>
        public void UpdateTableStatistic(DataTable adtTableStat)
        {
            FIsUpdateTableStatisticInfo = true;
            // Requires at least two tables in TableHelpInfo, although only table 0 is read below;
            // with zero or one table, TabTableStatistic is left unchanged.
            if (TableHelpInfo != null && TableHelpInfo.Tables.Count > 1)
            {
                // The copy happens only when both tables have a first row; either being empty
                // still lets the unmerged table be stored below.
                if (TableHelpInfo.Tables[0].Rows.Count > 0 && adtTableStat.Rows.Count > 0)
               {
                    adtTableStat.Rows[0]["Created_datetime"] = TableHelpInfo.Tables[0].Rows[0]["Created_datetime"];
                    adtTableStat.Rows[0]["Type"] = TableHelpInfo.Tables[0].Rows[0]["Type"];
                }
                TabTableStatistic = adtTableStat.Copy();
            }
        }
        /// <summary>
        /// Copies only name, type, database, schema user and error message into a new instance with
        /// a fresh empty Dependence. Script, the cached tables and all flags start from defaults in
        /// the clone.
        /// </summary>
        public TSQLRelatedDBObject Clone()
        {
            TSQLRelatedDBObject result = new TSQLRelatedDBObject(this.Name,this.Object_Type,this.Database,this.User);
            result.FErrorMsg = this.FErrorMsg;
            return result;
        }
        #endregion
    }
    /// <summary>
    /// Pairs a database object with scenario and temp-table owner ID lists; AddID and RemoveID pick
    /// the list by BindVarOwnerIDType, where ScenarioID selects the scenario list and any other
    /// value selects the temp-table list.
    /// </summary>
    public class TSQLRelatedDBObjectType
    {
        private TSQLRelatedDBObject FDBObject;
        private List<string> FScenarioIDList;
        private List<string> FTempTableIDList;
        public TSQLRelatedDBObject DBObject
        {
            get
            {
                return FDBObject;
            }
            set
            {
                FDBObject = value;
            }
        }
        public List<string> ScenarioIDList
        {
            get
            {
                return FScenarioIDList;
            }
            set
            {
                FScenarioIDList = value;
            }
        }

        public List<string> TempTableIDList
        {
            get
            {
                return FTempTableIDList;
            }
            set
            {
                FTempTableIDList = value;
            }
        }
        /// <summary>
        /// Every constructor chains here, so DBObject and both ID lists are non-null after
        /// construction; the constructor taking an object then replaces the placeholder DBObject.
        /// </summary>
        public TSQLRelatedDBObjectType()
        {
            FDBObject = new TSQLRelatedDBObject();
            FScenarioIDList = new List<string>();
            FTempTableIDList = new List<string>();
        }
        public TSQLRelatedDBObjectType(TSQLRelatedDBObject aObj):this()
        {
            FDBObject = aObj;
        }

        public TSQLRelatedDBObjectType(string aXML)
            : this()
        {
            FillfromXML(aXML);
        }

        /// <summary>
        /// Reads the same SQLRelatedDBObj fields as TSQLRelatedDBObject.FillDatafromXML into
        /// DBObject, and also splits ScenarioIDs and TempTableIDs into the two lists. IDs are
        /// appended to whatever the lists already hold, and duplicates are kept, because no AddID
        /// check is made here.
        /// </summary>
        public void FillfromXML(string aXML)
        {
            using (StringReader reader = new StringReader(aXML))
            {
                using (XmlReader xmlReader = XmlReader.Create(reader))
                {
                    if (TXMLOperator.gotoNode(xmlReader, TSQLRelatedDBObject.C_XMLTAG_SQLRelatedDbObject))
                    {
                        do
                        {
                            xmlReader.MoveToContent();
                            if (xmlReader.NodeType == XmlNodeType.Element)
                            {
                                if (xmlReader.Name.Equals(TSQLRelatedDBObject.C_XMLTAG_SQLRelatedDbObject))
                                {
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        if (xmlReader.Name == TSQLRelatedDBObject.C_XMLTAG_type)
                                        {
                                            DBObject.Object_Type = xmlReader.Value;
                                        }
                                    }
                                }
                                else if (xmlReader.Name.Equals(TSQLRelatedDBObject.C_XMLTAG_Name))
                                {
                                    DBObject.Name = TXMLOperator.readNodeValue(xmlReader);
                                }
                                else if (xmlReader.Name.Equals(TSQLRelatedDBObject.C_XMLTAG_Database))
                                {
                                    DBObject.Database = TXMLOperator.readNodeValue(xmlReader);
                                }
                                else if (xmlReader.Name.Equals(TSQLRelatedDBObject.C_XMLTAG_Schema))
                                {
                                    DBObject.User = TXMLOperator.readNodeValue(xmlReader);
                                }
                                else if (xmlReader.Name.Equals(TSQLRelatedDBObject.C_XML_Bind_ScenarioIDs))
                                {
                                    string idlist = TXMLOperator.readNodeValue(xmlReader);
                                    // Splitting with StringSplitOptions.None yields empty pieces
                                    // for doubled or trailing separators; the check below drops
                                    // them, e.g. "4||9|" adds "4" and "9".
                                    string[] ids = idlist.Split(new string[] { TSQLRelatedDBObject.C_XML_IDs_SEPARATE }, StringSplitOptions.None);
                                    foreach(string id in ids)
                                    {
                                        if(!string.IsNullOrEmpty(id))
                                        {
                                            this.FScenarioIDList.Add(id);
                                        }
                                    }
                                }
                                else if(xmlReader.Name.Equals(TSQLRelatedDBObject.C_XML_Bind_TempTableIDs))
                                {
                                    string idlist = TXMLOperator.readNodeValue(xmlReader);
                                    string[] ids = idlist.Split(new string[] { TSQLRelatedDBObject.C_XML_IDs_SEPARATE }, StringSplitOptions.None);
                                    foreach(string id in ids)
                                    {
                                        if(!string.IsNullOrEmpty(id))
                                        {
                                            this.FTempTableIDList.Add(id);
                                        }
                                    }
                                }
                            }
                        }
                        while (xmlReader.Read());
                    }
                }
            }
        }
                
        #region ToXML
        /// <summary>
        /// Writes one SQLRelatedDBObj element holding the type attribute and Name, Database,
        /// Schema, ScenarioIDs and TempTableIDs children, in the order FillfromXML reads them. Each
        /// text value goes through TXMLOperator.HtmlEncode and is written as CDATA.
        /// </summary>
        public string ToXML()
        {
            // Throws when both ID lists are empty; an object with IDs in only one list is written,
            // and the other list comes out as an empty element.
            if (this.FScenarioIDList.Count == 0 && this.FTempTableIDList.Count == 0)
            {
                throw new Exception("Invalid data for toXML. Scenario IDs count is 0.");
            }
            StringBuilder builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(TSQLRelatedDBObject.C_XMLTAG_SQLRelatedDbObject);
                writer.WriteAttributeString(TSQLRelatedDBObject.C_XMLTAG_type, FDBObject.Object_Type);

                writer.WriteStartElement(TSQLRelatedDBObject.C_XMLTAG_Name);
                writer.WriteCData(TXMLOperator.HtmlEncode(this.FDBObject.Name));
                writer.WriteEndElement();

                writer.WriteStartElement(TSQLRelatedDBObject.C_XMLTAG_Database);
                writer.WriteCData(TXMLOperator.HtmlEncode(this.FDBObject.Database));
                writer.WriteEndElement();

                writer.WriteStartElement(TSQLRelatedDBObject.C_XMLTAG_Schema);
                writer.WriteCData(TXMLOperator.HtmlEncode(this.FDBObject.User));
                writer.WriteEndElement();

                writer.WriteStartElement(TSQLRelatedDBObject.C_XML_Bind_ScenarioIDs);
                // The list is flattened with the "|" separator, e.g. ["12", "15"] becomes "12|15",
                // which FillfromXML splits back into two entries.
                writer.WriteCData(TXMLOperator.HtmlEncode(JoinSpeparateScenarioIDs(TSQLRelatedDBObject.C_XML_IDs_SEPARATE, this.FScenarioIDList)));
                writer.WriteEndElement();

                writer.WriteStartElement(TSQLRelatedDBObject.C_XML_Bind_TempTableIDs);
                writer.WriteCData(TXMLOperator.HtmlEncode(JoinSpeparateScenarioIDs(TSQLRelatedDBObject.C_XML_IDs_SEPARATE, this.FTempTableIDList)));
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// Removes only the first matching entry from the selected list and returns false when the
        /// ID is absent. Duplicates loaded by FillfromXML need repeated calls to remove fully.
        /// </summary>
        public bool RemoveID(string aID, BindVarOwnerIDType aIDType)
        {
            if(aIDType == BindVarOwnerIDType.ScenarioID)
            {
                return FScenarioIDList.Remove(aID);
            }
            else
            {
                return FTempTableIDList.Remove(aID);
            }
        }

        /// <summary>
        /// Removes each ID in turn from the one list chosen by aIDType; per-ID results are
        /// discarded, so IDs that are absent are passed over without notice.
        /// </summary>
        public void RemoveID(List<string> aIDList, BindVarOwnerIDType aIDType)
        {
            foreach(string strid in aIDList)
            {
                RemoveID(strid, aIDType);
            }
        }
        /// <summary>
        /// Adds the ID only when the selected list does not already contain it, so lists built
        /// through AddID hold no duplicates. Returns true when added and false when already
        /// present.
        /// </summary>
        public bool AddID(string aID, BindVarOwnerIDType aIDType)
        {
            bool result = false;
            if (ContainOwnerID(aID, aIDType))
            {
                result = false;
            }
            else
            {
                if(aIDType == BindVarOwnerIDType.ScenarioID)
                {
                    FScenarioIDList.Add(aID);
                }
                else
                {
                    FTempTableIDList.Add(aID);
                }
                result = true;
            }
            return result;            
        }

        /// <summary>
        /// Uses List.Contains, which compares with string equality, so the match is case-sensitive.
        /// </summary>
        public bool ContainOwnerID(string aID, BindVarOwnerIDType aIDType)
        {
            if(aIDType == BindVarOwnerIDType.ScenarioID)
            {
                return FScenarioIDList.Contains(aID);
            }
            else
            {
                return FTempTableIDList.Contains(aID);
            }
        }
        /// <summary>
        /// The new instance gets a DBObject built by TSQLRelatedDBObject.Clone and its own list
        /// instances filled with the same ID strings. Adding or removing IDs on the clone does not
        /// affect the original.
        /// </summary>
        public TSQLRelatedDBObjectType Clone()
        {
            TSQLRelatedDBObjectType result = new TSQLRelatedDBObjectType();
            result.DBObject = this.DBObject.Clone();
            result.FScenarioIDList.AddRange(this.FScenarioIDList);
            result.FTempTableIDList.AddRange(this.FTempTableIDList);
            return result;
        }
        /// <summary>
        /// Equality is delegated to DBObject.Equals and ignores both ID lists; the
        /// TSQLRelatedDBObject class shown does not override Equals, so this is reference equality
        /// on the wrapped object.
        /// </summary>
        public override bool Equals(object obj)
        {
            TSQLRelatedDBObjectType other = (TSQLRelatedDBObjectType)obj;

            return this.DBObject.Equals(other.FDBObject);
        }

        /// <summary>
        /// The hash is derived from the object that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns 0 when no wrapped object is held.
            return FDBObject == null ? 0 : FDBObject.GetHashCode();
        }

        /// <summary>
        /// Returns an empty string for a null or empty list; otherwise it concatenates the entries
        /// with aSpeparate between them.
        /// </summary>
        private static string JoinSpeparateScenarioIDs(string aSpeparate, List<string> aScenarioIDList)
        {
            if (aScenarioIDList == null || aScenarioIDList.Count == 0)
            {
                return "";
            }
            string result = "";                                        
            foreach (string s in aScenarioIDList)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = s.ToString();
                }
                else
                {
                    result = result + aSpeparate + s.ToString();
                }
            }
            return result;
        }
    }
}
