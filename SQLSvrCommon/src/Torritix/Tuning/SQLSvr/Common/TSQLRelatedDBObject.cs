/*
 * Keeps the links between database objects and the scenario IDs and temp-table IDs that refer to
 * them, and stores those links as XML. TSQLRelatedDBObjectType pairs one TSQLRelatedDBObject with
 * two ID lists and reads or writes one SQLRelatedDBObj element. TSQLRelatedDBObjManger holds one
 * entry per object, as judged by Equals, and adds or drops IDs across all entries. It removes an
 * entry once both of its lists are empty, and it reads or writes a SQLRelatedDBObjs document by
 * delegating each child element to the entry class. TSQLRelatedDBObjectList is a bindable list of
 * objects that feeds a DevExpress virtual tree, using each object's Dependence as its child nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// One database object together with the IDs of the owners that reference it; equality and
    /// hashing depend only on the object, not on the ID lists.
    /// </summary>
    public class TSQLRelatedDBObjectType
    {
        /// <summary>
        /// Set to a new empty object by the parameterless constructor, so DBObject is non-null
        /// unless a caller assigns null.
        /// </summary>
        private TSQLRelatedDBObject FDBObject = null;

        /// <summary>
        /// Owner IDs of kind ScenarioID; AddID keeps it free of duplicates, but FillfromXML does
        /// not check.
        /// </summary>
        private List<string> FScenarioIDList = null;

        /// <summary>
        /// Owner IDs of every kind other than ScenarioID, since RemoveID, AddID and ContainOwnerID
        /// send all other kinds here.
        /// </summary>
        private List<string> FTempTableIDList = null;

        /// <summary>
        /// 数据库对象
        /// </summary>
        public TSQLRelatedDBObject DBObject
        {
            get { return FDBObject; }
            set { FDBObject = value; }
        }

        public List<string> ScenarioIDList
        {
            get { return FScenarioIDList; }
            set { FScenarioIDList = value; }
        }

        public List<string> TempTableIDList
        {
            get { return FTempTableIDList; }
            set { FTempTableIDList = value; }
        }

        public TSQLRelatedDBObjectType()
        {
            FDBObject = new TSQLRelatedDBObject();
            FScenarioIDList = new List<string>();
            FTempTableIDList = new List<string>();
        }

        /// <summary>
        /// The object is stored by reference, replacing the empty one made by this(), so later
        /// changes to aObj show through DBObject.
        /// </summary>
        public TSQLRelatedDBObjectType(TSQLRelatedDBObject aObj) : this()
        {
            FDBObject = aObj;
        }

        /// <summary>
        /// Parses one SQLRelatedDBObj element into a fresh instance; the manager uses this for each
        /// element it reads.
        /// </summary>
        public TSQLRelatedDBObjectType(string aXML) : this()
        {
            FillfromXML(aXML);
        }

        /// <summary>
        /// Appends to the current lists rather than replacing them, so calling this on a filled
        /// instance adds IDs a second time.
        /// </summary>
        public void FillfromXML(string aXML)
        {
            using (StringReader sr = new StringReader(aXML))
            {
                using (XmlReader xr = XmlReader.Create(sr))
                {
                    if ((TXMLOperator.gotoNode(xr, "SQLRelatedDBObj")))
                    {
                        // Walks every later node in the reader and dispatches on element name, so
                        // child elements may come in any order.
                        do
                        {
                            xr.MoveToContent();
                            if (xr.NodeType == XmlNodeType.Element)
                            {
                                if (xr.Name.Equals("SQLRelatedDBObj"))
                                {
                                    while (xr.MoveToNextAttribute())
                                    {
                                        if (xr.Name == "type")
                                        {
                                            DBObject.Object_Type = xr.Value;
                                        }
                                    }
                                }
                                else if (xr.Name.Equals("Name"))
                                {
                                    DBObject.Name = TXMLOperator.readNodeValue(xr);
                                }
                                else if (xr.Name.Equals("Server"))
                                {
                                    DBObject.Server = TXMLOperator.readNodeValue(xr);
                                }
                                else if (xr.Name.Equals("Database"))
                                {
                                    DBObject.Database = TXMLOperator.readNodeValue(xr);
                                }
                                else if (xr.Name.Equals("Schema"))
                                {
                                    // The Schema element maps to the User property, the reverse of
                                    // what ToXML writes.
                                    DBObject.User = TXMLOperator.readNodeValue(xr);
                                }
                                else if (xr.Name.Equals("ScenarioIDs"))
                                {
                                    String SenarioIDs = TXMLOperator.readNodeValue(xr);
                                    // Empty pieces are skipped, so "A||B|" yields the two IDs A
                                    // and B; an empty element adds nothing.
                                    String[] ScenarioArrry = SenarioIDs.Split(new string[] { "|" }, StringSplitOptions.None);
                                    foreach (String SenarioID in ScenarioArrry)
                                    {
                                        if (!string.IsNullOrEmpty(SenarioID))
                                        {
                                            FScenarioIDList.Add(SenarioID);
                                        }

                                    }
                                }
                                else if (xr.Name.Equals("TempTableIDs"))
                                {
                                    String TempTableIDList = TXMLOperator.readNodeValue(xr);
                                    String[] TempTableArrry = TempTableIDList.Split(new string[] { "|" }, StringSplitOptions.None);
                                    foreach (String TempTableID in TempTableArrry)
                                    {
                                        if (!string.IsNullOrEmpty(TempTableID))
                                        {
                                            FTempTableIDList.Add(TempTableID);
                                        }

                                    }
                                }
                            }
                        } while (xr.Read());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the same element names that FillfromXML reads, with each value wrapped in a CDATA
        /// section after TXMLOperator.HtmlEncode.
        /// </summary>
        public String ToXML()
        {
            // Throws when neither list holds an ID; the manager's ToXML calls this for each entry,
            // so one empty entry makes the whole document fail.
            if (FScenarioIDList.Count == 0 && FTempTableIDList.Count==0)
            {
                throw new Exception("Invalid data for toXML. Scenario IDs count is 0.");
            }
            StringBuilder sb = new StringBuilder();

            using (XmlWriter xw = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings))
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("SQLRelatedDBObj");
                // Server is written as its own element, so it is kept after a round trip through
                // ToXML and FillfromXML.
                xw.WriteAttributeString("type", FDBObject.Object_Type);

                xw.WriteStartElement("Name");
                xw.WriteCData(TXMLOperator.HtmlEncode(FDBObject.Name));
                xw.WriteEndElement();

                xw.WriteStartElement("Server");
                xw.WriteCData(TXMLOperator.HtmlEncode(FDBObject.Server));
                xw.WriteEndElement();

                xw.WriteStartElement("Database");
                xw.WriteCData(TXMLOperator.HtmlEncode(FDBObject.Database));
                xw.WriteEndElement();

                xw.WriteStartElement("Schema");
                xw.WriteCData(TXMLOperator.HtmlEncode(FDBObject.User));
                xw.WriteEndElement();

                xw.WriteStartElement("ScenarioIDs");
                // The lists are joined with "|", the separator that FillfromXML splits on, so a
                // list of A and B becomes "A|B".
                xw.WriteCData(TXMLOperator.HtmlEncode(JoinSpeparateScenarioIDs("|", FScenarioIDList)));
                xw.WriteEndElement();

                xw.WriteStartElement("TempTableIDs");
                xw.WriteCData(TXMLOperator.HtmlEncode(JoinSpeparateScenarioIDs("|", FTempTableIDList)));
                xw.WriteEndElement();

                xw.WriteEndElement();
                xw.WriteEndDocument();
                xw.Close();
            }

            return sb.ToString();
        }

        /// <summary>
        /// List.Remove deletes only the first match and returns false when the ID is absent; the
        /// manager relies on that result to know which entries changed.
        /// </summary>
        public bool RemoveID(string aID, BindVarOwnerIDType aIDType)
        {
            if(aIDType == BindVarOwnerIDType.ScenarioID)
            {
                return FScenarioIDList.Remove(aID);
            }
            return FTempTableIDList.Remove(aID);
        }
        public void RemoveID(List<String> aIDList,BindVarOwnerIDType aIDType)
        {
            foreach (String aID in aIDList)
            {
                RemoveID(aID,aIDType);
            }
        }
        /// <summary>
        /// Returns false and leaves the list unchanged when the ID is already present, which keeps
        /// repeated AddOrUpdate calls from adding duplicates.
        /// </summary>
        public bool AddID(string aID, BindVarOwnerIDType aIDType)
        {
            bool bRet = false;
            if (ContainOwnerID(aID, aIDType))
            {
                bRet = false;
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
                bRet = true;
            }
            return bRet;
        }

        public bool ContainOwnerID(string aID, BindVarOwnerIDType aIDType)
        {
            if(aIDType == BindVarOwnerIDType.ScenarioID)
            {
                return FScenarioIDList.Contains(aID);
            }
            return FTempTableIDList.Contains(aID);
        }

        /// <summary>
        /// 复制一个对象
        /// </summary>
        public TSQLRelatedDBObjectType Clone()
        {
            // Copies the object through its own Clone and puts the ID strings into new lists, so
            // changing the clone's lists leaves this instance unchanged.
            TSQLRelatedDBObjectType clone = new TSQLRelatedDBObjectType();
            clone.DBObject = DBObject.Clone();
            clone.FScenarioIDList.AddRange(this.FScenarioIDList);
            clone.FTempTableIDList.AddRange(this.FTempTableIDList);
            return clone;
        }

        /// <summary>
        /// 重写对象比较
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only the database objects are compared, so List.IndexOf and Remove in the manager
            // find an entry whatever IDs it holds.
            TSQLRelatedDBObjectType tObj = (TSQLRelatedDBObjectType)obj;
            return FDBObject.Equals(tObj.FDBObject);
        }

        public override int GetHashCode()
        {
            // The hash comes from the database object that Equals compares.
            return FDBObject == null ? 0 : FDBObject.GetHashCode();
        }

        /// <summary>
        /// Builds the string by repeated concatenation; an entry that is an empty string leaves str
        /// empty, so the next ID is written without a leading separator.
        /// </summary>
        private static String JoinSpeparateScenarioIDs(string aSpeparate, List<string> aScenarioIDList)
        {
            if (aScenarioIDList == null || aScenarioIDList.Count == 0) return "";
            String str = "";
            foreach (String id in aScenarioIDList)
            {
                if (string.IsNullOrEmpty(str))
                {
                    str = id.ToString();
                }
                else
                {
                    str = str + aSpeparate + id.ToString();
                }
            }
            return str;
        }
    }

    /// <summary>
    /// A list of entries in which each database object is meant to appear once, with AddOrUpdate
    /// merging by Equals.
    /// </summary>
    public class TSQLRelatedDBObjManger : List<TSQLRelatedDBObjectType>
    {
        public TSQLRelatedDBObjManger() : base()
        {

        }

        public TSQLRelatedDBObjManger(String aXML) : this()
        {
            FillfromXML(aXML);
        }

        /// <summary>
        /// Applies the single-ID overload once per ID, so every ID ends up linked to exactly the
        /// objects in aSQLRelatedObjs.
        /// </summary>
        public void AddOrUpdate(TSQLRelatedDBObjectList aSQLRelatedObjs, List<string> aScenarioIDList, BindVarOwnerIDType aIDType)
        {
            foreach (string aScenarioID in aScenarioIDList)
            {
                AddOrUpdate(aSQLRelatedObjs, aScenarioID, aIDType);
            }
        }

        /// <summary>
        /// Replaces the links for one ID: the ID is first removed everywhere and entries left empty
        /// are dropped, then it is added to the matching entry of each object, or to a new entry.
        /// For example, if ID S was on objects X and Y and the list passed holds only Y and Z, S
        /// then sits on Y and Z, and X is dropped if S was its last ID.
        /// </summary>
        public void AddOrUpdate(TSQLRelatedDBObjectList aSQLRelatedObjs, string aID, BindVarOwnerIDType aIDType)
        {
            RemoveID(aID, aIDType);
            //添加
            foreach (TSQLRelatedDBObject sqlObj in aSQLRelatedObjs)
            {
                TSQLRelatedDBObjectType obj = new TSQLRelatedDBObjectType(sqlObj);
                // IndexOf uses the overridden Equals, so it finds an existing entry for the same
                // database object even though obj is a new wrapper.
                int id = this.IndexOf(obj);
                if (id != -1)
                {
                    this[id].AddID(aID, aIDType);
                }
                else
                {
                    obj.AddID(aID, aIDType);
                    this.Add(obj);
                }
            }
        }

        /// <summary>
        /// The loop runs backwards so that RemoveAt does not shift entries that have not been
        /// visited yet.
        /// </summary>
        public void RemoveID(List<String> aIDs, BindVarOwnerIDType aIDType)
        {
            for (int i = this.Count - 1; i >= 0; --i)
            {
                this[i].RemoveID(aIDs, aIDType);
                if (this[i].ScenarioIDList.Count == 0 && this[i].TempTableIDList.Count == 0)
                {
                    this.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Entries that lost the ID are gathered first and removed afterwards, because removing
        /// from the list inside the foreach would make the enumerator throw.
        /// </summary>
        public void RemoveID(String aID, BindVarOwnerIDType aIDType)
        {
            List<TSQLRelatedDBObjectType> lstObj = new List<TSQLRelatedDBObjectType>();
            foreach (TSQLRelatedDBObjectType obj in this)
            {
                if (obj.RemoveID(aID, aIDType))
                {
                    lstObj.Add(obj);
                }
            }
            foreach (TSQLRelatedDBObjectType obj in lstObj)
            {
                if (obj.ScenarioIDList.Count == 0 && obj.TempTableIDList.Count == 0)
                {
                    // Remove uses Equals, so it deletes the first entry for the same database
                    // object.
                    this.Remove(obj);
                }
            }
        }

        /// <summary>
        /// Returns the stored object instances, not copies, so edits made through the result change
        /// the manager's entries.
        /// </summary>
        public TSQLRelatedDBObjectList GetSQLRelatedObjectsByScenarioID(String aID, BindVarOwnerIDType aIDType)
        {
            TSQLRelatedDBObjectList objLst = new TSQLRelatedDBObjectList();
            foreach (TSQLRelatedDBObjectType obj in this)
            {
                if (obj.ContainOwnerID(aID, aIDType))
                {
                    objLst.Add(obj.DBObject);
                }
            }
            return objLst;
        }

        /// <summary>
        /// Each entry's XML is inserted with WriteRaw, so it is written as produced and not escaped
        /// again.
        /// </summary>
        public String ToXML()
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter xw = XmlWriter.Create(sb, TXMLOperator.InterWriteSettings))
            {
                xw.WriteStartDocument();
                xw.WriteStartElement("SQLRelatedDBObjs");
                foreach (TSQLRelatedDBObjectType item in this)
                {
                    xw.WriteRaw(item.ToXML());
                }
                xw.WriteEndElement();
                xw.WriteEndDocument();
                xw.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Every SQLRelatedDBObj element found is passed to the entry constructor as its own XML
        /// string. Entries are added with Add, not AddOrUpdate, so repeated objects in the input
        /// give separate entries.
        /// </summary>
        public void FillfromXML(string aXML)
        {
            using (StringReader sr = new StringReader(aXML))
            {
                using (XmlReader xr = XmlReader.Create(sr))
                {
                    do
                    {
                        xr.MoveToContent();                  
                        if (xr.Name.Equals("SQLRelatedDBObj"))
                        {
                           this.Add(new TSQLRelatedDBObjectType(TXMLOperator.readNodeTreeString(xr)));
                        }
                    } while (xr.Read());
                }
            }
        }

        /// <summary>
        /// Each entry is cloned as well, so the copy shares no ID lists with this manager.
        /// </summary>
        public TSQLRelatedDBObjManger Clone()
        {
            TSQLRelatedDBObjManger clone = new TSQLRelatedDBObjManger();
            foreach(TSQLRelatedDBObjectType item in this)
            {
                clone.Add(item.Clone());
            }
            return clone;
        }

    }

    /// <summary>
    /// Supplies the DevExpress virtual tree: each node is a TSQLRelatedDBObject, and cell values
    /// are read and written through the public property whose name matches the column's FieldName.
    /// </summary>
    public class TSQLRelatedDBObjectList : System.ComponentModel.BindingList<TSQLRelatedDBObject>,
        DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
    {
        #region IVirtualTreeListData 成员

        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo info)
        {
            TSQLRelatedDBObject sqlObj = info.Node as TSQLRelatedDBObject;
            // The object's Dependence collection becomes the node's children, so the tree is as
            // deep as these dependence chains.
            info.Children = sqlObj.Dependence;
        }

        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            TSQLRelatedDBObject sqlObj = info.Node as TSQLRelatedDBObject;
            // Found by reflection; when the object has no property of that name the cell data is
            // left unset.
            System.Reflection.PropertyInfo pi = sqlObj.GetType().GetProperty(info.Column.FieldName);
            if (pi != null)
                info.CellData = pi.GetValue(sqlObj, null);
        }

        void DevExpress.XtraTreeList.TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            TSQLRelatedDBObject sqlObj = info.Node as TSQLRelatedDBObject;
            System.Reflection.PropertyInfo pi = sqlObj.GetType().GetProperty(info.Column.FieldName);
            // The new value is cast to string before it is set, so this only works for columns
            // bound to properties that accept a string.
            if (pi != null)
                pi.SetValue(sqlObj, (string)info.NewCellData, null);
        }

        #endregion

        /// <summary>
        /// Each object is copied through its own Clone, so the copy holds separate objects and not
        /// shared references.
        /// </summary>
        public TSQLRelatedDBObjectList Clone()
        {
            TSQLRelatedDBObjectList clone = new TSQLRelatedDBObjectList();
            foreach(TSQLRelatedDBObject item in this)
            {
                clone.Add(item.Clone());
            }
            return clone;
        }
    }
}
