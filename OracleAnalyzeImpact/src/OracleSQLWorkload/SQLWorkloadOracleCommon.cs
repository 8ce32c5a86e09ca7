// Written for the build: the Oracle workload's XML of the collect criteria, which has no copy in the SQL Server
// workload's SQLWorkloadSQLServerCommon (016; Analyze Impact uses that class for everything else). The scalar criteria
// are elements named after their fields; the scan options, scanned SQL and picked snapshots use 016's and 004's forms.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.SQLWorkload
{
    /// <summary>
    /// Write and Read must stay symmetric: Read dispatches on the element names Write emits and
    /// skips any element it does not recognise.
    /// </summary>
    public static class SQLWorkloadOracleCommon
    {
        private const string Z_CollectCriteria = "CollectCriteria", Z_From = "from", Z_ScannedSQLs = "ScannedSQLs", Z_ScanOption = "ScanOption";

        /// <summary>
        /// String fields of CollectCriteria, each written as an element of the same name; both
        /// directions reach them by reflection, so every name must match a public field exactly, or
        /// Field returns null and Write throws.
        /// </summary>
        private static readonly string[] FTexts = { "SQLSchema", "SQLDatabase", "Action", "Module", "Host", "InstanceKey", "InstanceValue",
            "ProgramKey", "ProgramValue", "PADBKey", "PADBValue", "DBUserKey", "DBUserValue", "PAClientInfoKey", "PAClientInfoValue", "PAModuleKey", "PAModuleValue",
            "PAActionKey", "PAActionValue", "AWRTopNSQL", "AWRRetention" };

        private static FieldInfo Field(string aName)
        {
            // Only public fields are found; a property of the same name is not.
            return typeof(CollectCriteria).GetField(aName);
        }

        /// <summary>A recommended index in 016's form, held as the Oracle workload's own.</summary>
        public static void Read(XmlReader aReader, out RecommendedIndex aIndex)
        {
            ZenmeMex.SQLSvr.SQLWorkload.RecommendedIndex read;
            SQLWorkloadSQLServerCommon.Read(aReader, out read);
            // A null read stays null; otherwise it is wrapped in this namespace's own
            // RecommendedIndex type.
            aIndex = read == null ? null : new RecommendedIndex(read);
        }

        public static void Write(XmlWriter aWriter, CollectCriteria aCriteria)
        {
            aWriter.WriteStartElement(Z_CollectCriteria);
            // Written as the enum name, which Read parses back.
            aWriter.WriteAttributeString(Z_From, aCriteria.Source.ToString());
            // A default date is not written, so it reads back as default; otherwise the sortable
            // invariant "s" form is used.
            if (aCriteria.Date != default(DateTime))
                TXMLOperator.WriteNode(aWriter, "Date", aCriteria.Date.ToString("s", CultureInfo.InvariantCulture), false);
            foreach (string name in FTexts)
            {
                string value = (string)Field(name).GetValue(aCriteria);
                // Null fields are left out and so read back as null.
                if (value != null)
                    TXMLOperator.WriteNode(aWriter, name, value, true);
            }
            if (aCriteria.ScanOptions != null)
                SQLWorkloadSQLServerCommon.Write(aWriter, aCriteria.ScanOptions);
            if (aCriteria.ScannedSQLs != null)
                SQLWorkloadSQLServerCommon.Write(aWriter, aCriteria.ScannedSQLs);
            SQLWorkloadXML.WriteSnap(aWriter, aCriteria.SnapIDs, "SnapIds");
            if (aCriteria.SQLAreaStats != null)
                TXMLOperator.WriteNode(aWriter, "SGAValue", aCriteria.SQLAreaStats.SGAValue.ToString(), false);
            SQLWorkloadXML.WriteSnap(aWriter, aCriteria.SQLAreaStats, "SQLAreaStats");
            aWriter.WriteEndElement();
        }

        /// <summary>Reads the CollectCriteria element at or after the reader's position; null when there is none.</summary>
        public static void Read(XmlReader aReader, out CollectCriteria aCriteria)
        {
            aCriteria = null;
            if (!TXMLOperator.gotoNode(aReader, Z_CollectCriteria))
                return;
            CollectCriteria criteria = aCriteria = new CollectCriteria();
            // Read before ReadSubtree while the reader sits on the element; a missing or unknown
            // value leaves Source at its default.
            Enum.TryParse(aReader.GetAttribute(Z_From) ?? "", out criteria.Source);
            // The subtree reader stops at this element's end tag, so the loop cannot run into
            // following siblings.
            using (XmlReader inner = aReader.ReadSubtree())
            {
                // The first Read lands on CollectCriteria itself; the loop then walks its
                // descendants.
                inner.Read();
                while (inner.Read())
                {
                    // Only start tags are dispatched; text, whitespace and end tags are passed
                    // over.
                    if (inner.NodeType != XmlNodeType.Element)
                        continue;
                    if (inner.Name == "Date")
                        criteria.Date = DateTime.Parse(TXMLOperator.readNodeValue(inner), CultureInfo.InvariantCulture);
                    else if (inner.Name == Z_ScanOption)
                        SQLWorkloadSQLServerCommon.Read(inner, out criteria.ScanOptions);
                    else if (inner.Name == Z_ScannedSQLs)
                    {
                        // The element always replaces the list, even when it has no children.
                        criteria.ScannedSQLs = new ScannedSQLs();
                        using (XmlReader list = inner.ReadSubtree())
                        {
                            list.Read();
                            ScannedSQL sql;
                            while (list.Read())
                                if (list.NodeType == XmlNodeType.Element)
                                {
                                    SQLWorkloadSQLServerCommon.Read(list, out sql);
                                    // Children that yield no entry are dropped.
                                    if (sql != null)
                                        criteria.ScannedSQLs.Add(sql);
                                }
                        }
                    }
                    else if (inner.Name == "SnapIds")
                        SQLWorkloadXML.Read(inner, out criteria.SnapIDs, "SnapIds");
                    else if (inner.Name == "SGAValue")
                    {
                        criteria.SQLAreaStats = new SQLAreaStats();
                        // An unparsable value leaves SGAValue at its default.
                        Enum.TryParse(TXMLOperator.readNodeValue(inner), out criteria.SQLAreaStats.SGAValue);
                    }
                    else if (inner.Name == "SQLAreaStats")
                    {
                        List<SnapshotStat> stats;
                        SQLWorkloadXML.Read(inner, out stats, "SQLAreaStats");
                        criteria.SQLAreaStats.AddRange(stats);
                    }
                    else if (Array.IndexOf(FTexts, inner.Name) >= 0)
                        Field(inner.Name).SetValue(criteria, TXMLOperator.readNodeValue(inner));
                }
            }
        }
    }
}
