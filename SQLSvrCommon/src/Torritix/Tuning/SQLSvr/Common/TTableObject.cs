/*
 * Represents a table by database, schema and name plus an ordered list of TIndexColumn entries,
 * with copy, comparison, XML round-trip and display helpers. Every constructor starts from empty
 * strings and an empty column list. The XML constructor and the name-based constructor then fill
 * fields from their input. ToXML writes a TableObj element that FromXML reads back, and each
 * column's markup is handled by TIndexColumn. The display properties render the column list as
 * text, with a DESC marker on descending columns.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// The debugger shows the name, schema and column count.
    /// </summary>
    [DebuggerDisplay("TTableObject: {Name} {Schema} {Columns.Count}")]
    public class TTableObject
    {
        private string FSchema;
        private string FName;
        private string FDatabase;
        private List<TIndexColumn> FColumns;

        /// <summary>
        /// Schema
        /// </summary>
        public string Schema
        {
            set 
            {
                FSchema = value; 
            }
            get
            {
                return FSchema;
            }
        }
        /// <summary>
        /// Table Name
        /// </summary>
        public string Name
        {
            set 
            {
                FName = value; 
            }
            get
            {
                return FName;
            }
        }
        /// <summary>
        /// Database Name
        /// </summary>
        public string Database
        {
            set 
            {
                FDatabase = value; 
            }
            get
            {
                return FDatabase;
            }
        }
        /// <summary>
        /// Table Columns
        /// </summary>
        public List<TIndexColumn> Columns
        {
            set 
            {
                FColumns = value; 
            }
            get
            {
                return FColumns;
            }
        }
        /// <summary>
        /// Default Conlstructor
        /// </summary>
        public TTableObject()
        {
            Schema = string.Empty;
            Name = string.Empty;
            Database = string.Empty;
            // Starting with an empty list keeps Columns non-null, which Copy, Assign, the XML
            // methods and the display properties rely on.
            Columns = new List<TIndexColumn>(0);
        }
        /// <summary>
        /// Conlstructor with string
        /// </summary>
        public TTableObject(string aXML)
            : this()
        {
            FromXML(aXML);
        }
        /// <summary>
        /// Conlstructor with Name, Database, Schema
        /// </summary>
        public TTableObject(string aName, string aDatabase, string aSchema)
            : this()
        {
            Name = aName;
            Schema = aSchema;
            Database = aDatabase;
        }

        #region Functions
        /// <summary>
        /// Deep Copy the members of table object
        /// </summary>
        /// <param name="from">source</param>
        /// <param name="to">dest</param>
        public static void Copy(TTableObject from, TTableObject to)
        {
            // Identity fields are overwritten even when the source's are empty, unlike Assign.
            // Copying an object onto itself empties its columns, because the shared list is
            // cleared before the loop reads it.
            to.Schema = from.Schema;
            to.Name = from.Name;
            to.Database = from.Database;
            to.Columns.Clear();
            foreach (TIndexColumn column in from.Columns)
            {
                to.Columns.Add(column.Clone());
            }
        }
        /// <summary>
        /// Assign
        /// </summary>
        public void Assign(TTableObject from)
        {
            // Only non-empty identity fields are taken, so assigning from an object with an empty
            // Schema keeps this object's schema. The columns, however, are always replaced, even
            // by an empty list.
            if (!string.IsNullOrEmpty(from.Schema))
            {
                Schema = from.Schema;
            }
            if (!string.IsNullOrEmpty(from.Name))
            {
                Name = from.Name;
            }
            if (!string.IsNullOrEmpty(from.Database))
            {
                Database = from.Database;
            }
            Columns.Clear();
            foreach (TIndexColumn column in from.Columns)
            {
                Columns.Add(column.Clone());
            }
        }
        /// <summary>
        /// Clone
        /// </summary>
        public TTableObject Clone()
        {
            TTableObject result = new TTableObject();
            Copy(this, result);
            return result;
        }
        /// <summary>
        /// Compare Column
        /// </summary>
        public static bool HasSameColumnOrder(TTableObject A, TTableObject B)
        {
            // Identity and column names are compared with case-sensitive string equality, and sort
            // order is ignored. [A ASC, B] and [A DESC, B] count as the same order, while [B, A]
            // does not.
            if (A.Schema == B.Schema && A.Database == B.Database && A.Name == B.Name &&
                A.Columns.Count == B.Columns.Count)
            {
                for (int i = 0; i < A.Columns.Count; i++)
                {
                    if (A.Columns[i].Name != B.Columns[i].Name)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// ToXML
        /// </summary>
        public string ToXML()
        {
            StringBuilder stringBuilder = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(stringBuilder, ZenmeMex.Common.TXMLOperator.InterWriteSettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("TableObj");
                // These are written in the order Database, Schema, Name; FromXML accepts them in
                // any order.
                TIndexCommon.WriteAsCDataWithHTMLEncodeInElementIfExist(writer, "Database", Database);
                TIndexCommon.WriteAsCDataWithHTMLEncodeInElementIfExist(writer, "Schema", Schema);
                TIndexCommon.WriteAsCDataWithHTMLEncodeInElementIfExist(writer, "Name", Name);
                // Columns
                writer.WriteStartElement("Columns");
                foreach (TIndexColumn column in Columns)
                {
                    // WriteRaw inserts each column's XML without escaping, so TIndexColumn.ToXML
                    // must return a well-formed fragment whose element is named Column for FromXML
                    // to read it back.
                    writer.WriteRaw(column.ToXML());
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// FromXML
        /// </summary>
        public void FromXML(string aXML)
        {
            XmlReader reader = XmlReader.Create(new StringReader(aXML));
            // After locating TableObj the loop visits every following node. Element names are
            // matched case-sensitively, and unknown elements are skipped.
            if (ZenmeMex.Common.TXMLOperator.gotoNode(reader, "TableObj"))
            {
                do
                {
                    reader.MoveToContent();
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name.Equals("Schema"))
                        {
                            Schema = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.Name.Equals("Database"))
                        {
                            Database = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.Name.Equals("Name"))
                        {
                            Name = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.Name.Equals("Column"))
                        {
                            // Columns are appended, so calling FromXML on an object that already
                            // has columns adds to them rather than replacing them.
                            Columns.Add(new TIndexColumn(reader.ReadSubtree()));
                        }
                    }
                } while (reader.Read());
            }
            reader = null;
        }
        #endregion

        #region proeprty of display
        public string DisplayedTableName
        {
            get 
            {
                return Name;
            }
        }
        public string DisplayedColumns
        {
            get 
            {
                StringBuilder resultString = new StringBuilder();
                bool lyFirstCloumn = true;
                foreach (TIndexColumn column in Columns)
                {
                    // The ", \n" separator puts each column on its own line: [A, B DESC] becomes
                    // "A, \nB DESC". Ascending columns get no suffix.
                    if (!lyFirstCloumn) resultString.Append(", \n");
                    resultString.Append(column.Name);
                    if(column.Order == TColumnOrder.Desc) resultString.Append(" DESC");
                    lyFirstCloumn = false;
                }
                return resultString.ToString();
            }
        }
        public string DisplayedColumnsStandard
        {
            get 
            {
                StringBuilder resultString = new StringBuilder();
                bool lyFirstCloumn = true;
                foreach (TIndexColumn column in Columns)
                {
                    // Works like DisplayedColumns but stays on one line: [A, B DESC] becomes "A, B
                    // DESC".
                    if (!lyFirstCloumn) resultString.Append(", ");
                    resultString.Append(column.Name);
                    if (column.Order == TColumnOrder.Desc) resultString.Append(" DESC");
                    lyFirstCloumn = false;
                }
                return resultString.ToString();
            }
        }
        /// <summary>
        /// Returns only the table name, without schema or database.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
