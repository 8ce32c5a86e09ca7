using System;
using System.Collections.Generic;
using System.Text;
using ZenmeMex.Common;
using System.Xml;
using System.IO;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Most state is read-only after construction. Only BindVariablesList has a setter; everything
    /// else changes only through the constructors, ReadXML or Clone.
    /// </summary>
    public struct TTempTable
    {
        public const string NODE_TEMPTABLE = "TempTable";
        public const string NODE_TABLENAME = "TableName";
        public const string NODE_TSQLRef = "TSQLRef";
        public const string NODE_StepOrder = "StepOrder";
        public const string NODE_DDL = "DDL";
        public const string NODE_ORIGINALSQL = "OriginalSQL";
        public const string NODE_FORMARTEDSQL = "FormartedSQL";
        public const string NODE_TABLESOURCELIST = "TableSoucreList";
        public const string NODE_DEPENDENCY = "Dependency";
        public const string NODE_BINDS = "Binds";
        
        public const string ATTR_STATUS = "Status";
        public const string ATTR_ID = "ID";
        public const string ATTR_STATEMENTTYPE = "StatementType";
        
        public const string NODE_TABLESOURC = "TableSoucre";

        public const string NeedFillData = "FillValuesToBindVars";
       

        #region Private variables
        /// <summary>
        /// The list fields stay null until ReadXML finds the matching element; consumers check
        /// DependencyList, TableSourceList and BindVariablesList for null before use.
        /// </summary>
        private string TableName;
        private Int32 TableID;
        private Int32 FStepOrder;       
        private string FSQLScripts;
        private string FTSQLRef;
        private List<string> FDependencyList;
        private List<TSQLRelatedDBObject> FTableSourceList;
        private string FStatus;
        private string FSQLOriginal;
        private string FFormartedSQL;                
        private TSQLStatementType FStatementType;    
        private const string RemarkStart = "/*";
        private const string RemarkEnd = "*/";
        private const string ValueConcat = "=";
        private const string BreakLine = "\n";
        private const string Quote = "'";
        List<BindVariables> FBindVariablesList;
        #endregion

        /// <summary>
        /// Maps a statement type to a display label with spaces, e.g. SelectInto gives "Select
        /// Into". Unknown and any value not listed give an empty string.
        /// </summary>
        public static string ConvertStatementTypeToString(TSQLStatementType aType)
        {
            string result = string.Empty;
            switch (aType)
            {
                case TSQLStatementType.CreateIndex:
                    result = "Create Index";    
                    break;
                case TSQLStatementType.CreateTable:
                    result = "Create Table";    
                    break;
                case TSQLStatementType.Delete:
                    result = "Delete";    
                    break;
                case TSQLStatementType.DropIndex:
                    result = "Drop Index";    
                    break;
                case TSQLStatementType.DropTable:
                    result = "Drop Table";    
                    break;
                case TSQLStatementType.Insert:
                    result = "Insert";    
                    break;
                case TSQLStatementType.Merge:
                    result = "Merge";    
                    break;
                case TSQLStatementType.Select:
                    result = "Select";    
                    break;
                case TSQLStatementType.SelectInto:
                    result = "Select Into";    
                    break;
                case TSQLStatementType.Update:
                    result = "Update";    
                    break;
            }
            return result;
        }
        /// <summary>
        /// Sets every field explicitly, as a struct constructor must. StepOrder starts at -1, the
        /// lists start null and the statement type starts as Unknown.
        /// </summary>
        public TTempTable(Int32 id, string name, string scripts)
        {
            TableID = id;
            TableName = name;
            FSQLScripts = scripts;
            FSQLOriginal = string.Empty;
            FDependencyList = null;
            FTableSourceList = null;        
            FStatus = string.Empty;
            FTSQLRef = string.Empty;
            FStepOrder = -1;
            FFormartedSQL = string.Empty;
            FBindVariablesList = null;
            FStatementType = TSQLStatementType.Unknown;           
        }

        /// <summary>
        /// Sets every field to an empty or sentinel value first, because a struct constructor must
        /// assign all fields before calling an instance method such as ReadXML.
        /// </summary>
        public TTempTable(string aXml)
        {
            TableName = string.Empty;
            FSQLScripts = string.Empty;
            FSQLOriginal = string.Empty;
            TableID = -1;
            FTSQLRef = string.Empty;
            this.FStepOrder = -1;
            this.FDependencyList = null;            
            this.FTableSourceList = null;            
            this.FStatus = string.Empty;
            this.FFormartedSQL = string.Empty;
            FStatementType = TSQLStatementType.Unknown;           
            FBindVariablesList = null;
            ReadXML(aXml);
        }
        #region FORXML
        /// <summary>
        /// Walks the whole document and dispatches on element names. The TempTable element supplies
        /// attributes, simple children replace string fields, and the three list elements each get
        /// a fresh list and hand their whole subtree to a helper parser.
        /// </summary>
        private void ReadXML(string aXml)
        {   
            string values = string.Empty;
            
            using (StringReader stread = new StringReader(aXml))
            {
                using(XmlReader reader = XmlReader.Create(stread))                
                {
                    reader.MoveToContent();
                    while (true)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name == NODE_TEMPTABLE)
                            {
                                // Attributes that are missing or empty leave the defaults set by
                                // the constructor in place.
                                values = reader.GetAttribute(ATTR_STATUS);
                                if (!string.IsNullOrEmpty(values))
                                {
                                    FStatus = values;
                                }

                                values = reader.GetAttribute(NODE_StepOrder);
                                if(!string.IsNullOrEmpty(values))
                                {
                                    // Convert.ToInt32 throws FormatException for non-numeric text,
                                    // so a malformed StepOrder attribute aborts the whole parse.
                                    FStepOrder = Convert.ToInt32(values);
                                }
                                values = reader.GetAttribute(ATTR_STATEMENTTYPE);
                                if(!string.IsNullOrEmpty(values))
                                {
                                    // Enum.Parse accepts the member name that ToXML writes, e.g.
                                    // "SelectInto", and throws ArgumentException for a name that
                                    // matches no TSQLStatementType member.
                                    FStatementType = (TSQLStatementType)Enum.Parse(typeof(TSQLStatementType),values);
                                }
                            }
                            else if (reader.Name == NODE_TSQLRef)
                            {
                                FTSQLRef = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name == NODE_TABLENAME)
                            {
                                TableName = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name == NODE_DDL)
                            {
                                FSQLScripts = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name == NODE_ORIGINALSQL)
                            {
                                FSQLOriginal = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name == NODE_FORMARTEDSQL)
                            {
                                FFormartedSQL = TXMLOperator.readNodeValue(reader);
                            }                            
                            else if (reader.Name == NODE_TABLESOURCELIST)
                            {
                                // The list must exist before GetTableSourceNameList runs, because
                                // that helper appends directly to TableSourceList.
                                FTableSourceList = new List<TSQLRelatedDBObject>();
                                GetTableSourceNameList(TXMLOperator.readNodeTreeString(reader));
                            }
                            else if (reader.Name == NODE_DEPENDENCY)
                            {
                                FDependencyList = new List<string>();
                                FDependencyList = GetDependencyTableNameList(TXMLOperator.readNodeTreeString(reader));
                            }
                            else if (reader.Name == NODE_BINDS)
                            {
                                // Allocated before LoadBindVariables, which adds into
                                // FBindVariablesList. Because each bind's Owner is taken from
                                // TableName at load time, TableName must appear earlier in the XML
                                // than Binds, as ToXML writes it.
                                FBindVariablesList = new List<BindVariables>();
                                LoadBindVariables(TXMLOperator.readNodeTreeString(reader));
                            }
                        }
                        // Read returns false at the end of the input, which is the only exit from
                        // this loop.
                        if (!reader.Read())
                        {
                            break;
                        }                       
                    }
                }
            }
        }

        /// <summary>
        /// Writes the TempTable element with ID, StepOrder and StatementType attributes, then
        /// TableName, DDL, TSQLRef and FormartedSQL as HtmlEncode'd CDATA. The Dependency,
        /// TableSoucreList and Binds sections are written only when there is data for them.
        /// </summary>
        public string ToXML()
        {
            StringBuilder builder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(builder, TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement(NODE_TEMPTABLE);
                writer.WriteAttributeString(ATTR_ID, TableID.ToString());
                writer.WriteAttributeString(NODE_StepOrder, FStepOrder.ToString());
                // The enum's ToString gives the member name, which is the form ReadXML passes to
                // Enum.Parse.
                writer.WriteAttributeString(ATTR_STATEMENTTYPE, StatementType.ToString());

                writer.WriteStartElement(NODE_TABLENAME);
                writer.WriteCData(TXMLOperator.HtmlEncode(TableName));
                writer.WriteEndElement();
                writer.WriteStartElement(NODE_DDL);
                writer.WriteCData(TXMLOperator.HtmlEncode(FSQLScripts));
                writer.WriteEndElement();
                writer.WriteStartElement(NODE_TSQLRef);
                writer.WriteCData(TXMLOperator.HtmlEncode(FTSQLRef));
                writer.WriteEndElement();
                writer.WriteStartElement(NODE_FORMARTEDSQL);
                writer.WriteCData(TXMLOperator.HtmlEncode(this.FormartedSQL));
                writer.WriteEndElement();
                
                // A non-null but empty dependency list still produces an empty Dependency element,
                // and null entries inside it are skipped.
                if (FDependencyList!= null)
                {
                    writer.WriteStartElement(NODE_DEPENDENCY);
                    foreach (string s in this.FDependencyList)
                    {
                        if (s != null)
                        {
                            writer.WriteStartElement(NODE_TABLENAME);
                            writer.WriteCData(TXMLOperator.HtmlEncode(s));
                            writer.WriteEndElement();
                        }
                    }
                    writer.WriteEndElement();
                }

                // Each source uses the same type attribute and Name/Database/Schema children that
                // GetTableSourceNameList reads back, with User stored under Schema.
                if (TableSourceList != null)
                {
                    writer.WriteStartElement(NODE_TABLESOURCELIST);
                    foreach (TSQLRelatedDBObject dbobject in this.TableSourceList)
                    {
                        writer.WriteStartElement(NODE_TABLESOURC);
                        writer.WriteAttributeString("type", dbobject.Object_Type);
                        writer.WriteStartElement("Name");
                        writer.WriteCData(TXMLOperator.HtmlEncode(dbobject.Name));
                        writer.WriteEndElement();
                        writer.WriteStartElement("Database");
                        writer.WriteCData(TXMLOperator.HtmlEncode(dbobject.Database));
                        writer.WriteEndElement();
                        writer.WriteStartElement("Schema");
                        writer.WriteCData(TXMLOperator.HtmlEncode(dbobject.User));
                        writer.WriteEndElement();

                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                // Binds is written only when the list has at least one entry, unlike Dependency,
                // which is written whenever its list is non-null.
                if (this.BindVariablesList != null && this.BindVariablesList.Count > 0)
                {
                    writer.WriteStartElement(NODE_BINDS);
                    foreach (BindVariables var in BindVariablesList)
                    {
                        // WriteRaw inserts each bind's own XML text unchanged, so its
                        // well-formedness depends on BindVariables.ToXML.
                        writer.WriteRaw(var.ToXML());
                    }
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Collects the text of every TableName element in the subtree, at any depth, in document
        /// order.
        /// </summary>
        private static List<string> GetDependencyTableNameList(string aXml)
        {
            List<string> result = new List<string>();
            
            using (StringReader stread = new StringReader(aXml))
            {
                using (XmlReader reader = XmlReader.Create(stread))                
                {
                    reader.MoveToContent();
                    while(true)
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == NODE_TABLENAME)
                        {
                            result.Add(TXMLOperator.readNodeValue(reader));
                        }
                        if (!reader.Read())
                        {
                            break;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Each TableSoucre element starts a new object that is appended at once. Later Name,
        /// Database and Schema elements fill the most recently started object, so they must sit
        /// inside or after their TableSoucre.
        /// </summary>
        private void GetTableSourceNameList(string aXml)
        {
            using (StringReader stread = new StringReader(aXml))
            {
                using (XmlReader reader = XmlReader.Create(stread))                
                {
                    TSQLRelatedDBObject dbobject = null;
                    while (true)
                    {
                        reader.MoveToContent();
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name.Equals(NODE_TABLESOURC))
                            {
                                dbobject = new TSQLRelatedDBObject();
                                TableSourceList.Add(dbobject);
                                while (reader.MoveToNextAttribute())
                                {
                                    if (reader.Name == "type")
                                    {
                                        // Goes through the Object_Type setter, so the stored type
                                        // is upper-cased.
                                        dbobject.Object_Type = reader.Value;
                                    }
                                }
                            }
                            else if (reader.Name.Equals("Name"))
                            {
                                dbobject.Name = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name.Equals("Database"))
                            {
                                dbobject.Database = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name.Equals("Schema"))
                            {
                                dbobject.User = TXMLOperator.readNodeValue(reader);
                            }
                        }
                        if (!reader.Read())
                        {
                            break;
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Builds one BindVariables from each Bind element's subtree and appends it to
        /// FBindVariablesList, which the caller has already allocated.
        /// </summary>
        private void LoadBindVariables(string aXml)
        {
            using (StringReader stread = new StringReader(aXml))
            {
                using (XmlReader reader = XmlReader.Create(stread))                
                {
                    while (true)
                    {
                        reader.MoveToContent();
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "Bind")
                        {
                            BindVariables var = new BindVariables(TXMLOperator.readNodeTreeString(reader));
                            // Stamps each bind with the table name known at this point, so the
                            // owner is empty if TableName has not yet been read.
                            var.Owner = TableName;
                            FBindVariablesList.Add(var);
                        }
                        if (!reader.Read())
                        {
                            break;
                        }
                    }
                }        
            }
        }

        #endregion


        public string Name
        {
            get
            {
                return TableName;
            }
           
        }     

        public string SQL
        {
            get
            {
                StringBuilder sBuilder = new StringBuilder();
                if (BindVariablesList != null && BindVariablesList.Count > 0)
                {   
                    int i = 0;
                    foreach (BindVariables var in BindVariablesList)
                    {
                        // A comma follows every entry but the last, so the header has no trailing
                        // separator.
                        if (i < BindVariablesList.Count - 1)
                        {
                            sBuilder.Append(var.Name +
                                ValueConcat + Quote + var.Value + Quote + ",");
                        }
                        else
                        {
                            sBuilder.Append(var.Name +
                                ValueConcat + Quote + var.Value + Quote);
                        }
                        ++i;
                    }
                    return RemarkStart + " " +
                                    sBuilder.ToString() + " " +                                   
                                    RemarkEnd + BreakLine + FSQLScripts;
                }

                return FSQLScripts;
            }            
        }
        /// <summary>
        /// Works like SQL, but uses the caller's bind list instead of the stored one and
        /// FormartedSQL instead of the DDL script. A null or empty list returns FormartedSQL alone.
        /// </summary>
        public string GetSQL(List<BindVariables> aVars)
        {
            StringBuilder sBuilder = new StringBuilder();
            if (aVars != null && aVars.Count > 0)
            {
                int i = 0;
                foreach (BindVariables var in aVars)
                {
                    if(i < aVars.Count - 1)
                    {
                        sBuilder.Append(var.Name + 
                            ValueConcat + Quote + var.Value + Quote + ",");
                    }
                    else
                    {
                        sBuilder.Append(var.Name +
                           ValueConcat + Quote + var.Value + Quote);
                    }
                    ++i;
                }
                return RemarkStart + " " +
                        sBuilder.ToString() + " " +                        
                        RemarkEnd + BreakLine + FormartedSQL;
            }

            return FormartedSQL;
        }
        public Int32 StepOrder
        {
            get
            {
                return FStepOrder;
            }
            
        }

        public string SQLScript
        {
            get
            {
                return FSQLScripts;
            }
        }

        public string SQLOriginal
        {
            get
            {
                return FSQLOriginal;
            }
        }

        public string FormartedSQL
        {
            get
            {
                return FFormartedSQL;
            }
        }   

        public string Status
        {
            get
            {
                return FStatus;
            }
        }

        public string TSQLRef
        {
            get
            {
                return FTSQLRef;
            }
         }

        public TSQLStatementType StatementType
        {
            get
            {
                return FStatementType;
            }
        }
        public List<string> DependencyList
        {
            get
            {
                return FDependencyList;
            }
        }

        public List<TSQLRelatedDBObject> TableSourceList
        {
            get
            {
                return FTableSourceList;
            }
        }
        /// <summary>
        /// The only settable member; assigning replaces the list reference without copying, so the
        /// struct and the caller then share one list.
        /// </summary>
        public List<BindVariables> BindVariablesList
        {
            get
            {
                return FBindVariablesList;
            }
            set
            {
                FBindVariablesList = value;
            }
        }
       

        /// <summary>
        /// Builds a copy in which scalar fields and the dependency list reference are taken over as
        /// they are, while bind variables and table sources get new lists of per-item clones.
        /// </summary>
        public static TTempTable Clone(TTempTable aTemp)
        {
            // The parameterless struct constructor zeroes every field. Fields not assigned below,
            // such as the two lists when the source has none, stay null.
            TTempTable result = new TTempTable();
            
            // not deep copy
            result.TableName = aTemp.Name;
            result.TableID = aTemp.TableID;
            result.FStepOrder = aTemp.FStepOrder;
            result.FTSQLRef = aTemp.FTSQLRef;
            result.FSQLScripts = aTemp.FSQLScripts;
            // The dependency list is shared with the source, so adding a name through either
            // copy's DependencyList shows up in both.
            result.FDependencyList = aTemp.DependencyList;            
            result.FStatus = aTemp.Status;
            result.FSQLOriginal = aTemp.SQLOriginal;
            result.FFormartedSQL = aTemp.FFormartedSQL;
            result.FStatementType = aTemp.FStatementType;

            //deep copy
            if (aTemp.BindVariablesList != null)
            {
                result.BindVariablesList = new List<BindVariables>();
                for(int i = 0; i < aTemp.BindVariablesList.Count; ++i)
                {
                    // Each bind is copied with BindVariables.Clone, so edits to the clone's binds
                    // do not reach the source's list.
                    result.BindVariablesList.Add(BindVariables.Clone(aTemp.BindVariablesList[i]));
                }
            }
            if (aTemp.TableSourceList != null)
            {
                result.FTableSourceList = new List<TSQLRelatedDBObject>();
                foreach (TSQLRelatedDBObject dbobj in aTemp.TableSourceList)
                {
                    // TSQLRelatedDBObject.Clone copies only name, type, database, schema user and
                    // error message, so the cloned sources carry no cached metadata.
                    result.TableSourceList.Add(dbobj.Clone());
                }   
            }
            return result;
        }
    }
}
