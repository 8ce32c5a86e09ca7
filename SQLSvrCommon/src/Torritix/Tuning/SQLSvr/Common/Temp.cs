/*
 * Holds one SQL step that builds or uses a temporary table, and the database objects it
 * references, each with an XML round trip. TTempTable is filled either by its field constructor or
 * by parsing a TempTable document; ToXML writes the same layout back out, and SQL/GetSQL render
 * the script with its bind values. The TableSoucreList, Dependency and Binds subtrees are cut out
 * as strings and re-parsed by private helpers that append to the struct's lists.
 * TSQLRelatedDBObject carries an object's name, server, database and schema, plus metadata tables
 * whose setters raise update flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public struct TTempTable
    {
        #region Constants

        public const String NeedFillData = "FillValuesToBindVars";

        public const String NODE_TEMPTABLE = "TempTable";
        public const String NODE_TABLENAME = "TableName";
        public const String NODE_TSQLRef = "TSQLRef";
        public const String NODE_StepOrder = "StepOrder";
        public const String NODE_DDL = "DDL";
        public const String NODE_ORIGINALSQL = "OriginalSQL";
        public const string NODE_FORMARTEDSQL = "FormartedSQL";
        public const String NODE_TABLESOURCELIST = "TableSoucreList";
        public const String NODE_DEPENDENCY = "Dependency";
        public const String NODE_BINDS = "Binds";

        public const String ATTR_STATUS = "Status";
        public const String ATTR_ID = "ID";
        public const String ATTR_STATEMENTTYPE = "StatementType";
        public const String NODE_TABLESOURC = "TableSoucre";
        #endregion

        #region Common Functions

        /// <summary>
        /// Maps each listed statement type to a display label such as "Select Into"; Unknow and any
        /// other value fall through to default and yield the empty string, so callers get "" rather
        /// than an exception.
        /// </summary>
        public static string ConvertStatementTypeToString(TSQLStatementType aType)
        {
            String vType = string.Empty;

            switch (aType)
            {
                case TSQLStatementType.CreateIndex:
                    vType = "Create Index";
                    break;
                case TSQLStatementType.CreateTable:
                    vType = "Create Table";
                    break;
                case TSQLStatementType.Delete:
                    vType = "Delete";
                    break;
                case TSQLStatementType.DropIndex:
                    vType = "Drop Index";
                    break;
                case TSQLStatementType.DropTable:
                    vType = "Drop Table";
                    break;
                case TSQLStatementType.Insert:
                    vType = "Insert";
                    break;
                case TSQLStatementType.Merge:
                    vType = "Merge";
                    break;
                case TSQLStatementType.Select:
                    vType = "Select";
                    break;
                case TSQLStatementType.SelectInto:
                    vType = "Select Into";
                    break;
                case TSQLStatementType.Update:
                    vType = "Update";
                    break;
                default:
                    break;
            }
            return vType;
        }
        #endregion

        #region constructor

        /// <summary>
        /// Leaves the dependency, table source and bind lists null, so ToXML omits their elements
        /// until they are filled; StepOrder -1 and Unknow mark the step order and statement type as
        /// not yet known.
        /// </summary>
        public TTempTable(Int32 id, String name, String scripts)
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
            FStatementType = TSQLStatementType.Unknow;
        }

        /// <summary>
        /// Every field is assigned before ReadXML runs because a struct constructor may not call an
        /// instance method until all fields are definitely assigned. ReadXML reads no ID attribute,
        /// so a value built from XML keeps TableID -1, and any element missing from the document
        /// keeps the default set here.
        /// </summary>
        public TTempTable(String aXml)
        {
            TableName = string.Empty;
            FSQLScripts = string.Empty;
            FSQLOriginal = string.Empty;
            TableID = -1;
            FTSQLRef = string.Empty;
            FStepOrder = -1;
            FDependencyList = null;
            FTableSourceList = null;
            FStatus = string.Empty;
            FFormartedSQL = string.Empty;
            FStatementType = TSQLStatementType.Unknow;
            FBindVariablesList = null;
            ReadXML(aXml);
        }

        /// <summary>
        /// Walks every node of the document with one reader and dispatches on element name, so
        /// element order does not matter except that Binds takes its Owner from TableName, which
        /// must already have been read. Convert.ToInt32 throws FormatException on a non-numeric
        /// StepOrder, and Enum.Parse throws ArgumentException on a StatementType that names no enum
        /// member.
        /// </summary>
        private void ReadXML(String aXml)
        {
            String vValue = String.Empty;
            using (StringReader vStringR = new StringReader(aXml))
            {
                using (XmlReader vReader = XmlReader.Create(vStringR))
                {
                    vReader.MoveToContent();
                    do
                    {
                        if (vReader.NodeType == XmlNodeType.Element)
                        {
                            if (vReader.Name == NODE_TEMPTABLE)
                            {
                                vValue = vReader.GetAttribute(ATTR_STATUS);
                                if (!String.IsNullOrEmpty(vValue))
                                {
                                    FStatus = vValue;
                                }

                                // StepOrder is an attribute on the TempTable element even though
                                // its constant carries the NODE_ prefix; ToXML writes it in the
                                // same place.
                                vValue = vReader.GetAttribute(NODE_StepOrder);
                                if (!String.IsNullOrEmpty(vValue))
                                {
                                    FStepOrder = Convert.ToInt32(vValue);
                                }

                                vValue = vReader.GetAttribute(ATTR_STATEMENTTYPE);
                                if (!String.IsNullOrEmpty(vValue))
                                {
                                    FStatementType = (TSQLStatementType)Enum.Parse(typeof(TSQLStatementType), vValue);
                                }
                            }
                            else if (vReader.Name == NODE_TSQLRef)
                            {
                                FTSQLRef = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                            else if (vReader.Name == NODE_TABLENAME)
                            {
                                TableName = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);

                            }
                            else if (vReader.Name == NODE_DDL)
                            {
                                FSQLScripts = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                            else if (vReader.Name == NODE_ORIGINALSQL)
                            {
                                FSQLOriginal = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                            else if (vReader.Name == NODE_FORMARTEDSQL)
                            {
                                FFormartedSQL = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                            else if (vReader.Name == NODE_TABLESOURCELIST)
                            {
                                // The list must exist before GetTableSourceNameList runs, because
                                // that helper appends through this.TableSourceList rather than
                                // returning a list.
                                FTableSourceList = new List<TSQLRelatedDBObject>();
                                // readNodeTreeString hands the whole TableSoucreList subtree to a
                                // second reader, which GetTableSourceNameList parses on its own.
                                GetTableSourceNameList(ZenmeMex.Common.TXMLOperator.readNodeTreeString(vReader));
                            }
                            else if (vReader.Name == NODE_DEPENDENCY)
                            {
                                FDependencyList = new List<String>();
                                FDependencyList = GetDependencyTableNameList(ZenmeMex.Common.TXMLOperator.readNodeTreeString(vReader));
                            }
                            else if (vReader.Name == NODE_BINDS)
                            {
                                // Created empty here because LoadBindVariables adds into
                                // FBindVariablesList directly; each Bind gets the TableName known
                                // at this point as its Owner.
                                FBindVariablesList = new List<BindVariables>();
                                LoadBindVariables(ZenmeMex.Common.TXMLOperator.readNodeTreeString(vReader));
                            }
                        }

                    } while (vReader.Read());
                }
            }
        }
        /// <summary>
        /// Produces a TempTable element with ID, StepOrder and StatementType attributes, then
        /// TableName, DDL, TSQLRef and FormartedSQL as CDATA of HtmlEncode output, then the
        /// optional lists. Status and OriginalSQL are read by ReadXML but are not written here, so
        /// they come back empty after a round trip through this method.
        /// </summary>
        public String ToXML()
        {
            StringBuilder vXml = new StringBuilder();
            using (XmlWriter vWriter = XmlWriter.Create(vXml, ZenmeMex.Common.TXMLOperator.InterWriteSettings))
            {
                vWriter.WriteStartDocument();
                vWriter.WriteStartElement(NODE_TEMPTABLE);

                vWriter.WriteAttributeString(ATTR_ID, TableID.ToString());
                vWriter.WriteAttributeString(NODE_StepOrder, FStepOrder.ToString());
                vWriter.WriteAttributeString(ATTR_STATEMENTTYPE, FStatementType.ToString());

                vWriter.WriteStartElement(NODE_TABLENAME);
                vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(TableName));
                vWriter.WriteEndElement();

                vWriter.WriteStartElement(NODE_DDL);
                vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(FSQLScripts));
                vWriter.WriteEndElement();

                vWriter.WriteStartElement(NODE_TSQLRef);
                vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(FTSQLRef));
                vWriter.WriteEndElement();

                vWriter.WriteStartElement(NODE_FORMARTEDSQL);
                vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(FormartedSQL));
                vWriter.WriteEndElement();

                // A null list writes no Dependency element at all, while an empty list writes an
                // empty one; after reading back, either case leaves DependencyList non-null only
                // in the second.
                if (FDependencyList != null)
                {
                    vWriter.WriteStartElement(NODE_DEPENDENCY);
                    foreach (String vValue in FDependencyList)
                    {
                        // Null names are skipped, so a list of three with one null writes two
                        // TableName children and reads back as two entries.
                        if (vValue != null)
                        {
                            vWriter.WriteStartElement(NODE_TABLENAME);
                            vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(vValue));
                            vWriter.WriteEndElement();
                        }
                    }
                    vWriter.WriteEndElement();
                }

                // Each source becomes TableSoucre with an upper-cased type attribute and Name,
                // Database and Schema children; Schema carries the User property, which
                // GetTableSourceNameList maps back to User. Server is not written.
                if (TableSourceList != null)
                {
                    vWriter.WriteStartElement(NODE_TABLESOURCELIST);
                    foreach (TSQLRelatedDBObject vDBObj in TableSourceList)
                    {
                        vWriter.WriteStartElement(NODE_TABLESOURC);
                        vWriter.WriteAttributeString("type", vDBObj.Object_Type);

                        vWriter.WriteStartElement("Name");
                        vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(vDBObj.Name));
                        vWriter.WriteEndElement();

                        vWriter.WriteStartElement("Database");
                        vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(vDBObj.Database));
                        vWriter.WriteEndElement();

                        vWriter.WriteStartElement("Schema");
                        vWriter.WriteCData(ZenmeMex.Common.TXMLOperator.HtmlEncode(vDBObj.User));
                        vWriter.WriteEndElement();

                        vWriter.WriteEndElement();
                    }
                    vWriter.WriteEndElement();
                }

                // Binds is written only when the list has items, so an empty list reads back as
                // null rather than as an empty list.
                if (BindVariablesList != null && BindVariablesList.Count > 0)
                {
                    vWriter.WriteStartElement(NODE_BINDS);
                    foreach (BindVariables vVar in BindVariablesList)
                    {
                        // WriteRaw inserts each bind's own XML text unescaped; LoadBindVariables
                        // later picks the Bind elements out of this block.
                        vWriter.WriteRaw(vVar.ToXML());
                    }
                    vWriter.WriteEndElement();
                }

                vWriter.WriteEndElement();
                vWriter.WriteEndDocument();
                vWriter.Close();
            }

            return vXml.ToString();
        }
        #endregion

        /// <summary>
        /// Collects the text of every TableName element in the Dependency subtree, in document
        /// order and including duplicates; a subtree with no TableName yields an empty list, never
        /// null.
        /// </summary>
        private static List<String> GetDependencyTableNameList(String aXml)
        {
            List<String> vTableNames = new List<string>();

            using (StringReader vStringR = new StringReader(aXml))
            {
                using (XmlReader vReader = XmlReader.Create(vStringR))
                {
                    vReader.MoveToContent();
                    do
                    {
                        if (vReader.NodeType == XmlNodeType.Element)
                        {
                            if (vReader.Name == NODE_TABLENAME)
                            {
                                vTableNames.Add(ZenmeMex.Common.TXMLOperator.readNodeValue(vReader));
                            }
                        }
                    } while (vReader.Read());
                }
            }
            return vTableNames;
        }

        /// <summary>
        /// Each TableSoucre element starts a new object that is appended at once, and the Name,
        /// Database and Schema elements that follow fill the most recent one. Because the object is
        /// a class instance, filling it after the Add still updates the entry in the list.
        /// </summary>
        private void GetTableSourceNameList(String aXml)
        {
            using (StringReader vStringR = new StringReader(aXml))
            {
                using (XmlReader vReader = XmlReader.Create(vStringR))
                {
                    TSQLRelatedDBObject vItem = null;
                    do
                    {
                        vReader.MoveToContent();
                        if (vReader.NodeType == XmlNodeType.Element)
                        {
                            if (vReader.Name.Equals(NODE_TABLESOURC))
                            {
                                vItem = new TSQLRelatedDBObject();
                                this.TableSourceList.Add(vItem);

                                // Only the type attribute is used; setting it through Object_Type
                                // upper-cases it, and an empty type leaves the property null.
                                while (vReader.MoveToNextAttribute())
                                {
                                    if (vReader.Name == "type")
                                    {
                                        vItem.Object_Type = vReader.Value;
                                    }
                                }
                            }
                            else if (vReader.Name.Equals("Name"))
                            {
                                vItem.Name = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                            else if (vReader.Name.Equals("Database"))
                            {
                                vItem.Database = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                            else if (vReader.Name.Equals("Schema"))
                            {
                                vItem.User = ZenmeMex.Common.TXMLOperator.readNodeValue(vReader);
                            }
                        }
                    } while (vReader.Read());
                }
            }
        }

        /// <summary>
        /// Each Bind element's subtree is handed whole to the BindVariables constructor; elements
        /// with other names are ignored, so a Binds block without Bind children leaves the list
        /// empty.
        /// </summary>
        private void LoadBindVariables(String aXml)
        {
            using (StringReader vStringR = new StringReader(aXml))
            {
                using (XmlReader vReader = XmlReader.Create(vStringR))
                { 
                    do
                    {
                        vReader.MoveToContent();
                        if (vReader.NodeType == XmlNodeType.Element)
                        {
                            if (vReader.Name == "Bind")
                            {
                                BindVariables vBind = new BindVariables(ZenmeMex.Common.TXMLOperator.readNodeTreeString(vReader));
                                vBind.Owner = TableName;
                                FBindVariablesList.Add(vBind);
                            }
                        }

                    } while (vReader.Read());
                }
            }

        }

        #region Property

        /// <summary>
        /// Read-only view of the private TableName field; the struct exposes no setter for the
        /// name.
        /// </summary>
        public String Name
        {
            get { return TableName; }
        }

        public String SQL
        {
            get
            {
                StringBuilder vParaValues = new StringBuilder();
                if (BindVariablesList != null && BindVariablesList.Count > 0)
                {
                    for (int i = 0; i < BindVariablesList.Count; i++)
                    {
                        BindVariables vPara = (BindVariables)BindVariablesList[i];
                        if (i < BindVariablesList.Count - 1)
                        {
                            vParaValues.Append(vPara.Name + "='" + vPara.Value + "',");
                        }
                        else
                        {
                            vParaValues.Append(vPara.Name + "='" + vPara.Value + "'");
                        }
                    }
                    return RemarkStart + " " + vParaValues.ToString() + " " + RemarkEnd + BreakLine + FSQLScripts;
                }
                return FSQLScripts;
            }
        }

        private const String RemarkStart = "/*";
        private const String RemarkEnd = "*/";
        private const String ValueConcat = "=";
        private const String BreakLine = "\n";
        private const String Quote = "'";

        /// <summary>
        /// Builds the same comment header as SQL, but from the caller's list and in front of
        /// FormartedSQL instead of the DDL script; a null or empty list returns FormartedSQL alone.
        /// </summary>
        public String GetSQL(List<BindVariables> aVars)
        {
            StringBuilder vParaValues = new StringBuilder();
            if (aVars != null && aVars.Count > 0)
            {
                for (int i = 0; i < aVars.Count; i++)
                {
                    BindVariables vPara = (BindVariables)aVars[i];
                    if (i < aVars.Count - 1)
                    {
                        vParaValues.Append(vPara.Name + "='" + vPara.Value + "',");
                    }
                    else
                    {
                        vParaValues.Append(vPara.Name + "='" + vPara.Value + "'");
                    }
                }

                return RemarkStart + " " + vParaValues.ToString() + " " + RemarkEnd + BreakLine + FormartedSQL;
            }

            return FormartedSQL;
        }

        /// <summary>
        /// -1 unless a constructor argument or the StepOrder attribute set it.
        /// </summary>
        public Int32 StepOrder
        {
            get
            {
                return FStepOrder;
            }
        }

        public String SQLScript
        {
            get
            {
                return FSQLScripts;
            }
        }

        public String SQLOriginal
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

        public String Status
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
            get { return FStatementType; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it show in ToXML output and
        /// in any Clone made from this value.
        /// </summary>
        public List<String> DependencyList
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
        /// The setter replaces the list reference; because TTempTable is a struct, assigning it to
        /// a copy of the value does not reach the original.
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
        #endregion

        #region Private Fields

        /// <summary>
        /// Backs Name and is copied as Owner onto each bind variable loaded from XML.
        /// </summary>
        private String TableName;
        private Int32 TableID;
        //sql的执行次序
        private Int32 FStepOrder;
        //sql的内容(包括create statement)
        private String FSQLScripts;
        //temp statement的sql_id
        private String FTSQLRef;
        //依赖的表
        private List<String> FDependencyList;
        //引用到的表,视图
        private List<TSQLRelatedDBObject> FTableSourceList;

        //temp table的处理状态
        private String FStatus;
        //temp定义的原始sql
        private String FSQLOriginal;

        //格式化后的原始sql语句
        private string FFormartedSQL;

        /// <summary>
        /// Unknow until a constructor or the StatementType attribute sets it; ToXML writes the enum
        /// member name, which ReadXML parses back.
        /// </summary>
        private TSQLStatementType FStatementType;

        /// <summary>
        /// Null until a Binds element is read or the property setter assigns it.
        /// </summary>
        List<BindVariables> FBindVariablesList;

        #endregion

        #region clone
        /// <summary>
        /// Starts from the zero-initialised default struct and copies the scalar fields. Bind
        /// variables and table sources are cloned item by item into new lists, but the dependency
        /// list reference is shared, so adding a name through one value's DependencyList shows in
        /// the other.
        /// </summary>
        public static TTempTable Clone(TTempTable aTemp)
        {
            TTempTable vNewTemp = new TTempTable();

            vNewTemp.TableName = aTemp.Name;
            vNewTemp.TableID = aTemp.TableID;
            vNewTemp.FStepOrder = aTemp.FStepOrder;
            vNewTemp.FTSQLRef = aTemp.FTSQLRef;
            vNewTemp.FSQLScripts = aTemp.FSQLScripts;
            vNewTemp.FDependencyList = aTemp.DependencyList;
            vNewTemp.FStatus = aTemp.Status;
            vNewTemp.FSQLOriginal = aTemp.SQLOriginal;
            vNewTemp.FFormartedSQL = aTemp.FormartedSQL;
            vNewTemp.FStatementType = aTemp.FStatementType;

            if (aTemp.BindVariablesList != null)
            {
                vNewTemp.BindVariablesList = new List<BindVariables>();
                for (int i = 0; i < aTemp.BindVariablesList.Count; i++)
                {
                    vNewTemp.BindVariablesList.Add(BindVariables.Clone(aTemp.BindVariablesList[i]));
                }
            }

            if (aTemp.TableSourceList != null)
            {
                vNewTemp.FTableSourceList = new List<TSQLRelatedDBObject>();
                foreach (TSQLRelatedDBObject vSource in aTemp.TableSourceList)
                {
                    vNewTemp.TableSourceList.Add(vSource.Clone());
                }
            }

            return vNewTemp;
        }
        #endregion
    }

    /// <summary>
    /// Describes one table or view that a statement refers to, identified by name, server, database
    /// and schema. It also holds metadata DataTables and a DataSet, plus a set of flags; each
    /// metadata setter raises its flag.
    /// </summary>
    public class TSQLRelatedDBObject
    {
        #region 常量属性
        public const String C_Index_Participation = "INDEX_PARTICIPATION";
        public const String C_Column_Names = "COLUMN_NAMES";
        private const String C_VIEW = "VIEW";
        private const String C_TABLE = "TABLE";
        #endregion

        #region XML_TAG_Definition
        public const String C_XMLTAG_SQLRelatedDbObjects = "SQLRelatedDBObjs";
        public const String C_XMLTAG_SQLRelatedDbObject = "SQLRelatedDBObj";
        public const String C_XMLTAG_type = "type";
        public const String C_XMLTAG_Name = "Name";
        public const String C_XMLTAG_Server = "Server";
        public const String C_XMLTAG_Database = "Database";
        public const String C_XMLTAG_Schema = "Schema";

        public const String C_XML_Bind_ScenarioIDs = "ScenarioIDs";
        public const String C_XML_Bind_TempTableIDs = "TempTableIDs";

        public const String C_XML_IDs_SEPARATE = "|";
        #endregion

        #region constructors

        /// <summary>
        /// Every constructor chains here, so Dependence is never null on a new object and
        /// IsUpdateDependence stays false, because the field is set directly instead of through the
        /// property.
        /// </summary>
        public TSQLRelatedDBObject()
        {
            FDependence = new TSQLRelatedDBObjectList();
        }

        /// <summary>
        /// Leaves Object_Type null; use the overload with aType to set it.
        /// </summary>
        public TSQLRelatedDBObject(
            String aName,
            String aServer,
            String aDatabase,
            String aUser
            )
            : this()
        {
            this.FServer = aServer;
            this.FDatabase = aDatabase;
            this.FUser = aUser;
            this.Name = aName;
        }

        /// <summary>
        /// Stores aType straight into the field, bypassing the Object_Type setter, so the value is
        /// not upper-cased here.
        /// </summary>
        public TSQLRelatedDBObject(
            String aName,
            String aType,
            String aServer,
            String aDatabase,
            String aUser
            )
            : this()
        {
            this.FServer = aServer;
            this.FDatabase = aDatabase;
            this.FUser = aUser;
            this.Name = aName;
            this.FObject_Type = aType;
        }

        public TSQLRelatedDBObject(String aXML)
            : this()
        {
            FillDatafromXML(aXML);
        }
        #endregion

        #region Properties

        public String Name
        {
            get { return FName; }
            set { FName = value; }
        }

        public String User
        {
            get { return FUser; }
            set
            {
                FUser = value;
            }
        }

        /// <summary>
        /// Upper-cases on write, so "view" is stored as "VIEW"; a null or empty value is ignored
        /// and the previous type is kept.
        /// </summary>
        public String Object_Type
        {
            get { return FObject_Type; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    FObject_Type = value.ToUpper();
                }
            }
        }

        public String Server
        {
            get { return FServer; }
            set { FServer = value; }
        }

        public String Database
        {
            get { return FDatabase; }
            set { FDatabase = value; }
        }

        public bool NoTextForViewObjError
        {
            get
            {
                return this.FNoTextForViewObj;
            }
            set
            {
                FNoTextForViewObj = value;
            }
        }

        public bool IsLinkedServerObj
        {
            get { return FIsLinkedServerOjb; }
            set
            {
                FIsLinkedServerOjb = value;
            }
        }
        #endregion

        #region property Script
        public String Script
        {
            get { return FScript; }
            set { FScript = value; }
        }
        #endregion

        #region property ErrorMsg
        public String ErrorMsg
        {
            get { return FErrorMsg; }
            set { FErrorMsg = value; }
        }
        #endregion

        #region property GetIndexesErrorMsg
        public String GetIndexesErrorMsg
        {
            get { return FGetIndexesErrorMsg; }
            set { FGetIndexesErrorMsg = value; }
        }
        #endregion

        #region update flags
        /// <summary>
        /// Dependence 修改标识
        /// </summary>
        public bool IsUpdateDependence
        {
            get { return FIsUpdateDependence; }
            set { FIsUpdateDependence = value; }
        }
        /// <summary>
        /// 列信息修改标识
        /// </summary>
        public bool IsUpdatedColumns
        {
            get { return FIsUpdatedColumns; }
            set { FIsUpdatedColumns = value; }
        }
        /// <summary>
        /// 索引信息修改标识
        /// </summary>
        public bool IsUpdatedIndexes
        {
            get { return FIsUpdatedIndexes; }
            set { FIsUpdatedIndexes = value; }
        }
        /// <summary>
        /// 统计信息的修改标识
        /// </summary>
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
            get { return FIsUpdateTableHelpInfo; }
            set { FIsUpdateTableHelpInfo = value; }
        }

        public bool IsUpdateTableStatisticInfo
        {
            get { return FIsUpdateTableStatisticInfo; }
            set { FIsUpdateTableStatisticInfo = value; }
        }

        public bool IsUpdateTableLinkedServerInfo
        {
            get { return FIsUpdateTableLinkedServerInfo; }
            set { FIsUpdateTableLinkedServerInfo = value; }
        }
        #endregion

        #region data from access
        /// <summary>
        /// 依赖列表
        /// </summary>
        public TSQLRelatedDBObjectList Dependence
        {
            get { return FDependence; }
            // Replacing the list raises IsUpdateDependence, but editing the current list in place
            // does not.
            set { FDependence = value; FIsUpdateDependence = true; }
        }

        /// <summary>
        /// 列信息 table column infomation
        /// </summary>
        public DataTable TabColumns
        {
            get { return FTabColumns; }
            // Assigning any table, including null, raises IsUpdatedColumns; the flag is never
            // cleared by this class.
            set { FTabColumns = value; IsUpdatedColumns = true; }
        }

        /// <summary>
        /// 索引信息 table index infomation
        /// </summary>
        public DataTable TabIndexes
        {
            get { return FTabIndexes; }
            set { FTabIndexes = value; IsUpdatedIndexes = true; }
        }

        /// <summary>
        /// 表统计信息 table's statistic info.
        /// </summary>
        public System.Data.DataTable TabTableStatistic
        {
            get { return FTabTableStatistic; }
            set { FTabTableStatistic = value; FIsUpdateTableStatisticInfo = true; }
        }

        public System.Data.DataTable TableStats
        {
            get { return FTableStats; }
            set { FTableStats = value; IsRefreshStats = true; }
        }

        public System.Data.DataTable TabLinkedServer
        {
            get { return FTabLinkedServer; }
            set { FTabLinkedServer = value; FIsUpdateTableLinkedServerInfo = true; }
        }

        public DataSet TableHelpInfo
        {
            get { return FTableHelpInfo; }
            set { FTableHelpInfo = value; FIsUpdateTableHelpInfo = true; }
        }
        #endregion

        /// <summary>
        /// Reading starts only if gotoNode finds an SQLRelatedDBObj element; otherwise the object
        /// keeps its current values. From there Name, Server, Database and Schema elements fill the
        /// matching properties, and Schema goes into User.
        /// </summary>
        public void FillDatafromXML(String aXML)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(aXML)))
                if (ZenmeMex.Common.TXMLOperator.gotoNode(reader, C_XMLTAG_SQLRelatedDbObject))
                {
                    do
                    {
                        reader.MoveToContent();
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            if (reader.Name.Equals(C_XMLTAG_SQLRelatedDbObject))
                            {
                                // Moving through the attributes leaves the reader on the last one;
                                // the following Read still advances to the next node after the
                                // element.
                                while (reader.MoveToNextAttribute())
                                {
                                    if (reader.Name == C_XMLTAG_type)
                                    {
                                        this.Object_Type = reader.Value;
                                    }
                                }
                            }
                            else if (reader.Name.Equals(C_XMLTAG_Name))
                            {
                                this.Name = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name.Equals(C_XMLTAG_Server))
                            {
                                this.Server = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name.Equals(C_XMLTAG_Database))
                            {
                                this.Database = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.Name.Equals(C_XMLTAG_Schema))
                            {
                                this.User = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                            }
                        }
                    } while (reader.Read());
                }
        }

        /// <summary>
        /// Sets IsUpdatedIndexes even when no help info is present, in which case TabIndexes keeps
        /// its old value. Table 5 of TableHelpInfo is sorted by index_name, and its index_keys and
        /// index_description are copied into aIndexStat at the same row position only when the
        /// names at that position match. For example, help rows IX_A and IX_B with stat rows IX_A
        /// and PK_X fill row 0 only. The caller's table is changed in place before a copy is
        /// stored.
        /// </summary>
        public void UpdateIndexesStatistic(DataTable aIndexStat)
        {
            this.IsUpdatedIndexes = true;
            if (this.TableHelpInfo != null && TableHelpInfo.Tables.Count >= 6)
            {
                if (TableHelpInfo.Tables[5].Columns.Contains("index_name"))
                {
                    // An empty filter string selects every row, so this call only sorts table 5 by
                    // index_name, ascending.
                    DataRow[] vRows = TableHelpInfo.Tables[5].Select("", string.Format("{0} {1}", "index_name", "ASC"));
                    for (int i = 0; i < vRows.Length; i++)
                    {
                        // Positional matching means aIndexStat must list indexes in the same
                        // ascending name order for any description to be copied; the Count check
                        // stops at the shorter table.
                        if (aIndexStat.Rows.Count > i && vRows[i]["index_name"].Equals(aIndexStat.Rows[i]["INDEX_NAME"]))
                        {
                            aIndexStat.Rows[i]["index_keys"] = vRows[i]["index_keys"];
                            aIndexStat.Rows[i]["index_description"] = vRows[i]["index_description"];
                        }

                    }
                }
                // Goes through the TabIndexes setter, which sets IsUpdatedIndexes again and stores
                // a copy independent of the caller's table.
                this.TabIndexes = aIndexStat.Copy();
            }
        }

        /// <summary>
        /// Needs at least two tables in TableHelpInfo but reads only table 0. When both first rows
        /// exist, Created_datetime and Type are copied into row 0 of the caller's table before a
        /// copy is stored in TabTableStatistic. The statistic flag is set first, so it is raised
        /// even when nothing is stored.
        /// </summary>
        public void UpdateTableStatistic(DataTable adtTableStat)
        {
            this.FIsUpdateTableStatisticInfo = true;
            if (this.TableHelpInfo != null && TableHelpInfo.Tables.Count > 1)
            {
                if (this.TableHelpInfo.Tables[0].Rows.Count > 0 && adtTableStat.Rows.Count > 0)
                {
                    adtTableStat.Rows[0]["Created_datetime"] = this.TableHelpInfo.Tables[0].Rows[0]["Created_datetime"];
                    adtTableStat.Rows[0]["Type"] = this.TableHelpInfo.Tables[0].Rows[0]["Type"];
                }
                this.TabTableStatistic = adtTableStat.Copy();
            }
        }

        #region private members
        /// <summary>
        /// 服务器名
        /// </summary>
        private String FServer;
        /// <summary>
        /// 数据库名
        /// </summary>
        private String FDatabase;
        /// <summary>
        /// 所属用户
        /// </summary>
        private String FUser;
        /// <summary>
        /// 对象名
        /// </summary>
        private String FName;
        /// <summary>
        /// 对象类型
        /// </summary>
        private String FObject_Type;
        /// <summary>
        /// DDL脚本
        /// </summary>
        private String FScript;
        /// <summary>
        /// 错误信息
        /// </summary>
        private String FErrorMsg;
        /// <summary>
        /// 获取索引信息的错误信息
        /// </summary>
        private String FGetIndexesErrorMsg;

        //依赖列表
        private TSQLRelatedDBObjectList FDependence;
        /// <summary>
        /// DataTable of table's artificial statistic
        /// </summary>
        private System.Data.DataTable FTabTableStatistic;

        /// <summary>
        /// Filled by the caller; UpdateIndexesStatistic reads its table 5 and UpdateTableStatistic
        /// its table 0.
        /// </summary>
        private System.Data.DataSet FTableHelpInfo;

        DataTable FTabColumns;
        DataTable FTabIndexes;

        private System.Data.DataTable FTableStats;
        private System.Data.DataTable FTabLinkedServer;

        /// <summary>
        /// Each of these flags is raised by the matching setter or update method and is never reset
        /// in this class.
        /// </summary>
        private bool FIsUpdatedIndexes = false;//索引信息修改标识
        private bool FIsUpdatedColumns = false;//列信息修改标识
        private bool FIsUpdateDependence = false;//Dependence 修改标识
        private bool FIsRefreshStats = false;//refresh into database after analyze
        private bool FIsUpdateTableHelpInfo = false;
        private bool FIsUpdateTableStatisticInfo = false;
        private bool FIsUpdateTableLinkedServerInfo = false;

        private bool FNoTextForViewObj = false;

        private bool FIsLinkedServerOjb = false;
        #endregion

        #region clone
        /// <summary>
        /// Copies only the identity fields and ErrorMsg. Script, GetIndexesErrorMsg, every
        /// DataTable and DataSet, and all flags keep their defaults, and Dependence is a new empty
        /// list from the base constructor. The type is passed through the five-argument
        /// constructor, so it is copied exactly as stored.
        /// </summary>
        public TSQLRelatedDBObject Clone()
        {
            TSQLRelatedDBObject vObj = new TSQLRelatedDBObject(
                    this.FName,
                    this.FObject_Type,
                    this.FServer,
                    this.FDatabase,
                    this.FUser);

            vObj.FErrorMsg = this.FErrorMsg;

            return vObj;
        }
        #endregion
    }
}
