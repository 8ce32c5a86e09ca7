/*
 * Converts SQL workload data to and from XML and display strings, and links the chart control's
 * color events to settings kept in TParaComm.Instance. The static constructor subscribes the color
 * handlers, so they are in place as soon as any member of the class is first used. The
 * XmlReader-based readers share one shape: TXMLOperator.gotoNode finds the opening element, the
 * out value is created only then and otherwise stays null, and a do/while over reader.Read()
 * dispatches each start element by name. Some readers stop at their own closing tag, while others
 * read to the end of the input. The two message writers build rootless fragments from format
 * templates, while the XmlWriter overloads emit nested elements through TXMLOperator.WriteNode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.TraceReader;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    /// <summary>
    /// Holds no per-call state; what it shares with the rest of the program are the static chart
    /// color events, TParaComm.Instance settings, connection passwords and the shared XML reader
    /// and writer settings.
    /// </summary>
    public static class SQLWorkloadSQLServerCommon
    {
        /// <summary>
        /// Runs once, before the first use of any member, so the chart color events are wired even
        /// if no caller invokes EnsureChartColorAccessable itself.
        /// </summary>
        static SQLWorkloadSQLServerCommon()
        {
            EnsureChartColorAccessable();
        }

        #region delta

        /// <summary>
        /// Allows up to eight decimal places with trailing zeros dropped, at least one integer
        /// digit and digit grouping. For example, 1234567.5 becomes 1,234,567.5 and 0.000000001
        /// becomes 0 under a culture using comma grouping and a point decimal.
        /// </summary>
        public const string Z_Format_Delta = "#,##0.########";
        /// <summary>
        /// No format provider is passed, so grouping and decimal symbols follow the current
        /// culture.
        /// </summary>
        public static string ToDeltaDisplayString(double aDelta)
        {
            return aDelta.ToString(Z_Format_Delta);
        }

        #endregion

        #region chart plot

        /// <summary>
        /// Wires the four chart color events of ucWorkloadChartBase to the handlers below, which
        /// store and fetch colors through TParaComm.Instance. It can be called any number of times,
        /// and any exception during wiring is swallowed, leaving whichever subscriptions had
        /// already succeeded.
        /// </summary>
        public static void EnsureChartColorAccessable()
        {
            try
            {
                // Each handler is removed before it is added; delegates over the same static
                // method compare equal, so an earlier subscription is dropped and exactly one
                // remains. Removing a handler that was never added does nothing.
                ucWorkloadChartBase.OnSaveColorToReg -= new SaveColorToRegHandler(ucWorkloadChartBase_OnSaveColorToReg);
                ucWorkloadChartBase.OnLoadColorFromReg -= new LoadColorFromRegHandler(ucWorkloadChartBase_OnLoadColorFromReg);
                ucWorkloadChartBase.OnSaveCustomColorToReg -= new SaveCustomColorToRegHandler(ucWorkloadChartBase_OnSaveCustomColorToReg);
                ucWorkloadChartBase.OnLoadCustomColorFromReg -= new LoadCustomColorFromRegHandler(ucWorkloadChartBase_OnLoadCustomColorFromReg);

                ucWorkloadChartBase.OnSaveColorToReg += new SaveColorToRegHandler(ucWorkloadChartBase_OnSaveColorToReg);
                ucWorkloadChartBase.OnLoadColorFromReg += new LoadColorFromRegHandler(ucWorkloadChartBase_OnLoadColorFromReg);
                ucWorkloadChartBase.OnSaveCustomColorToReg += new SaveCustomColorToRegHandler(ucWorkloadChartBase_OnSaveCustomColorToReg);
                ucWorkloadChartBase.OnLoadCustomColorFromReg += new LoadCustomColorFromRegHandler(ucWorkloadChartBase_OnLoadCustomColorFromReg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores a chart series color as its packed ARGB integer in the TParaComm setting for that
        /// chart type. A type outside the eight listed cases is ignored and nothing is stored.
        /// </summary>
        private static void ucWorkloadChartBase_OnSaveColorToReg(CriteriaChartColorType type, System.Drawing.Color color)
        {
            // ToArgb packs alpha, red, green and blue into one int; opaque white, for example,
            // gives -1 (0xFFFFFFFF), and that integer is what the setting holds.
            int iColor = color.ToArgb();

            switch (type)
            {
                case CriteriaChartColorType.StatisticsTotal:
                    TParaComm.Instance.ChartSeriesColorStatisticsTotal = iColor;
                    break;
                case CriteriaChartColorType.StatisticsScope:
                    TParaComm.Instance.ChartSeriesColorStatisticsScope = iColor;
                    break;
                case CriteriaChartColorType.SQLSummaryTotal:
                    TParaComm.Instance.ChartSeriesColorSQLSummaryTotal = iColor;
                    break;
                case CriteriaChartColorType.SQLSummaryScope:
                    TParaComm.Instance.ChartSeriesColorSQLSummaryScope = iColor;
                    break;
                case CriteriaChartColorType.ProjectionOriginal:
                    TParaComm.Instance.ChartSeriesColorProjectionOriginal = iColor;
                    break;
                case CriteriaChartColorType.ProjectionBetter:
                    TParaComm.Instance.ChartSeriesColorProjectionBetter = iColor;
                    break;
                case CriteriaChartColorType.ProjectionWorse:
                    TParaComm.Instance.ChartSeriesColorProjectionWorse = iColor;
                    break;
                case CriteriaChartColorType.ProjectionSame:
                    TParaComm.Instance.ChartSeriesColorProjectionSame = iColor;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Reverse of the save handler: picks the stored ARGB integer for the chart type and
        /// rebuilds a Color from it.
        /// </summary>
        private static Color ucWorkloadChartBase_OnLoadColorFromReg(CriteriaChartColorType type)
        {
            // Default for chart types with no setting, so an unmatched type yields opaque white.
            int color = Color.White.ToArgb();
            switch (type)
            {
                case CriteriaChartColorType.StatisticsTotal:
                    color = TParaComm.Instance.ChartSeriesColorStatisticsTotal;
                    break;
                case CriteriaChartColorType.StatisticsScope:
                    color = TParaComm.Instance.ChartSeriesColorStatisticsScope;
                    break;
                case CriteriaChartColorType.SQLSummaryTotal:
                    color = TParaComm.Instance.ChartSeriesColorSQLSummaryTotal;
                    break;
                case CriteriaChartColorType.SQLSummaryScope:
                    color = TParaComm.Instance.ChartSeriesColorSQLSummaryScope;
                    break;
                case CriteriaChartColorType.ProjectionOriginal:
                    color = TParaComm.Instance.ChartSeriesColorProjectionOriginal;
                    break;
                case CriteriaChartColorType.ProjectionBetter:
                    color = TParaComm.Instance.ChartSeriesColorProjectionBetter;
                    break;
                case CriteriaChartColorType.ProjectionWorse:
                    color = TParaComm.Instance.ChartSeriesColorProjectionWorse;
                    break;
                case CriteriaChartColorType.ProjectionSame:
                    color = TParaComm.Instance.ChartSeriesColorProjectionSame;
                    break;
                default:
                    break;
            }
            // FromArgb(int) unpacks the same layout ToArgb produced, so a saved color comes back
            // with its alpha intact.
            return System.Drawing.Color.FromArgb(color);
        }

        //custom color
        private const string Z_CustomColorSeparator = ",";

        /// <summary>
        /// Stores the custom color list exactly as the chart passes it, as one string; it is split
        /// on Z_CustomColorSeparator only when loaded back. Unlisted types are ignored.
        /// </summary>
        private static void ucWorkloadChartBase_OnSaveCustomColorToReg(CriteriaChartColorType type, string colors)
        {
            switch (type)
            {
                case CriteriaChartColorType.StatisticsTotal:
                    TParaComm.Instance.ChartSeriesCustomColorStatisticsTotal = colors;
                    break;
                case CriteriaChartColorType.StatisticsScope:
                    TParaComm.Instance.ChartSeriesCustomColorStatisticsScope = colors;
                    break;
                case CriteriaChartColorType.SQLSummaryTotal:
                    TParaComm.Instance.ChartSeriesCustomColorSQLSummaryTotal = colors;
                    break;
                case CriteriaChartColorType.SQLSummaryScope:
                    TParaComm.Instance.ChartSeriesCustomColorSQLSummaryScope = colors;
                    break;
                case CriteriaChartColorType.ProjectionOriginal:
                    TParaComm.Instance.ChartSeriesCustomColorProjectionOriginal = colors;
                    break;
                case CriteriaChartColorType.ProjectionBetter:
                    TParaComm.Instance.ChartSeriesCustomColorProjectionBetter = colors;
                    break;
                case CriteriaChartColorType.ProjectionWorse:
                    TParaComm.Instance.ChartSeriesCustomColorProjectionWorse = colors;
                    break;
                case CriteriaChartColorType.ProjectionSame:
                    TParaComm.Instance.ChartSeriesCustomColorProjectionSame = colors;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the stored custom colors for the chart type as an array split on commas with
        /// empty entries dropped. For example, "a,,b," gives two items, and an empty string or an
        /// unlisted type gives an empty array.
        /// </summary>
        private static string[] ucWorkloadChartBase_OnLoadCustomColorFromReg(CriteriaChartColorType type)
        {
            string result = string.Empty;
            switch (type)
            {
                case CriteriaChartColorType.StatisticsTotal:
                    result = TParaComm.Instance.ChartSeriesCustomColorStatisticsTotal;
                    break;
                case CriteriaChartColorType.StatisticsScope:
                    result = TParaComm.Instance.ChartSeriesCustomColorStatisticsScope;
                    break;
                case CriteriaChartColorType.SQLSummaryTotal:
                    result = TParaComm.Instance.ChartSeriesCustomColorSQLSummaryTotal;
                    break;
                case CriteriaChartColorType.SQLSummaryScope:
                    result = TParaComm.Instance.ChartSeriesCustomColorSQLSummaryScope;
                    break;
                case CriteriaChartColorType.ProjectionOriginal:
                    result = TParaComm.Instance.ChartSeriesCustomColorProjectionOriginal;
                    break;
                case CriteriaChartColorType.ProjectionBetter:
                    result = TParaComm.Instance.ChartSeriesCustomColorProjectionBetter;
                    break;
                case CriteriaChartColorType.ProjectionWorse:
                    result = TParaComm.Instance.ChartSeriesCustomColorProjectionWorse;
                    break;
                case CriteriaChartColorType.ProjectionSame:
                    result = TParaComm.Instance.ChartSeriesCustomColorProjectionSame;
                    break;
                default:
                    break;
            }
            return result.Split(new string[] { Z_CustomColorSeparator }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion

        #region IndexRecommendation in CAF format

        /// <summary>
        /// Element and attribute names of the recommended index XML. Z_Name, Z_Tablespace and
        /// Z_Schema, which Read also uses, are declared further down the class.
        /// </summary>
        private const string Z_type = "type";
        private const string Z_id = "id";
        private const string Z_Id = "Id";
        private const string Z_Index = "Index";
        private const string Z_NumOfTotalSQLPercent = "NumOfTotalSQLPercent";
        private const string Z_AffectedIndexStatus = "AffectedIndexStatus";
        private const string Z_NumSQL = "NumSQL";
        private const string Z_SQL = "SQL";
        private const string Z_SQLs = "SQLs";
        private const string Z_IndexObj = "IndexObj";

        /// <summary>
        /// Fills a RecommendedIndex from the Index element. The loop's first pass sees the Index
        /// start tag itself, which is how its attributes are read; later passes handle the children
        /// until the closing Index tag.
        /// </summary>
        public static void Read(XmlReader reader, out RecommendedIndex outIndex)
        {
            outIndex = null;
            // outIndex stays null when gotoNode finds no Index element.
            if (TXMLOperator.gotoNode(reader, Z_Index))
            {
                outIndex = new RecommendedIndex();
                do
                {
                    // This is checked before MoveToContent so the loop ends on this element's own
                    // closing tag and does not run on into sibling elements that follow it.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_Index) break;

                    reader.MoveToContent();
                    if (reader.IsStartElement(Z_Index))
                    {
                        // Walks every attribute of the Index start tag; attributes with other
                        // names are skipped.
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == Z_id)
                            {
                                outIndex.ID = reader.Value;
                            }
                            else if (reader.Name == Z_NumSQL)
                            {
                                // int.Parse throws FormatException on a non-integer NumSQL, and
                                // the exception propagates out of Read.
                                outIndex.NumSQL = int.Parse(reader.Value);
                            }
                            else if (reader.Name == Z_NumOfTotalSQLPercent)
                            {
                                outIndex.NumOfTotalSQLPercent = TCommon.TryParseDoubleWithConversion(reader.Value);
                            }
                            else if (reader.Name == Z_AffectedIndexStatus)
                            {
                                // The index object is created here on demand so that a later
                                // IndexObj element is merged into it through Assign instead of
                                // replacing it.
                                if (outIndex.IndexObject == null)
                                    outIndex.IndexObject = new TIndexObject();

                                // Only the values OK and Applied set IndexStatus; any other status
                                // text leaves IndexStatus untouched.
                                if (reader.Value == "OK")
                                {
                                    outIndex.IndexObject.IndexStatus = TIndexStatus.None;
                                }
                                else if (reader.Value == "Applied")
                                {
                                    outIndex.IndexObject.IndexStatus = TIndexStatus.None;
                                }
                            }
                        }
                    }
                    else if (reader.IsStartElement(Z_IndexObj))
                    {
                        // ReadSubtree hands TIndexObject a reader limited to this IndexObj
                        // element. When the attribute branch already created an object, the newly
                        // parsed one is passed to Assign on the existing object rather than
                        // replacing it.
                        if (outIndex.IndexObject == null)
                            outIndex.IndexObject = new TIndexObject(reader.ReadSubtree());
                        else
                        {
                            TIndexObject indexObj = new TIndexObject(reader.ReadSubtree());
                            outIndex.IndexObject.Assign(indexObj);
                        }
                    }
                    else if (reader.IsStartElement(Z_SQLs))
                    {
                        // The SQLs element must come before its SQL children, because the id list
                        // is created only here; each SQLs element starts a new, empty list.
                        outIndex.SQLIDs = new List<string>();
                    }
                    else if (reader.IsStartElement(Z_SQL))
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == Z_id)
                            {
                                // Each id attribute of an SQL element is appended in document
                                // order, and duplicates are kept.
                                outIndex.SQLIDs.Add(reader.Value);
                            }
                        }
                    }
                    else if (reader.IsStartElement(Z_Name))
                    {
                        // Name, Tablespace and Schema are read as element text, and Tablespace
                        // fills the FileGroup property.
                        outIndex.Name = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_Tablespace))
                    {
                        outIndex.FileGroup = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_Schema))
                    {
                        outIndex.Schema = TXMLOperator.readNodeValue(reader);
                    }
                } while (reader.Read());
            }
        }
        #endregion

        #region Read / Write Message
        /// <summary>
        /// Names of the pair elements read by ReadKeyValues.
        /// </summary>
        private const string Z_Key = "Key";
        private const string Z_KeyValues = "KeyValues";
        private const string Z_Value = "Value";

        /// <summary>
        /// Builds a fragment with no root element: ConnectionProfile, Database, Password and Values
        /// come first, then an optional Date and the optional instance elements, each text value
        /// HtmlEncode'd inside CDATA. Argument goes into Values as-is, so it must already be
        /// well-formed XML.
        /// </summary>
        public static string Write(CriteriaValueList aMessage)
        {
            const string optionDateDef = "<Date>{0}</Date>";
            string optionDate = "";
            // A Date equal to TSqlsvrCommon.DEFAULT_DATETIME means unset, and no Date element is
            // written.
            if (aMessage.Date != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                optionDate = String.Format(optionDateDef, SQLWorkloadXML.ToEngineDateTime(aMessage.Date));
            }

            const string optionInstanceDef = "<Instance><![CDATA[{0}]]></Instance>";
            string optionInstance = "";
            if (!string.IsNullOrEmpty(aMessage.Instance))
            {
                optionInstance = String.Format(optionInstanceDef, TXMLOperator.HtmlEncode(aMessage.Instance));
            }

            //SOSSE
            if (!string.IsNullOrEmpty(aMessage.SOSSEInstance))
            {
                // This is an assignment, not an append: when SOSSEInstance is set it replaces the
                // Instance element, so a message with both values emits only SOSSEInstance. The
                // elements below are appended after it.
                optionInstance = String.Format("<SOSSEInstance><![CDATA[{0}]]></SOSSEInstance>", TXMLOperator.HtmlEncode(aMessage.SOSSEInstance));
            }
            if (!string.IsNullOrEmpty(aMessage.PADB))
            {
                optionInstance += String.Format("<PADB><![CDATA[{0}]]></PADB>", TXMLOperator.HtmlEncode(aMessage.PADB));
            }
            if (!string.IsNullOrEmpty(aMessage.PAUser))
            {
                optionInstance += String.Format("<PAUser><![CDATA[{0}]]></PAUser>", TXMLOperator.HtmlEncode(aMessage.PAUser));
            }
            if (!string.IsNullOrEmpty(aMessage.PAProgramKey))
            {
                optionInstance += String.Format("<PAProgram><![CDATA[{0}]]></PAProgram>", TXMLOperator.HtmlEncode(aMessage.PAProgramKey));
            }
            if (!string.IsNullOrEmpty(aMessage.PAClientKey))
            {
                optionInstance += String.Format("<PAClientInfo><![CDATA[{0}]]></PAClientInfo>", TXMLOperator.HtmlEncode(aMessage.PAClientKey));
            }
            if (!string.IsNullOrEmpty(aMessage.SQLProUser))
            {
                optionInstance += String.Format("<SQLProUser><![CDATA[{0}]]></SQLProUser>", TXMLOperator.HtmlEncode(aMessage.SQLProUser));
            }
            if (!string.IsNullOrEmpty(aMessage.SQLProDB))
            {
                optionInstance += String.Format("<SQLProDB><![CDATA[{0}]]></SQLProDB>", TXMLOperator.HtmlEncode(aMessage.SQLProDB));
            }
            if (!string.IsNullOrEmpty(aMessage.SQLProAppName))
            {
                optionInstance += String.Format("<SQLProAppName><![CDATA[{0}]]></SQLProAppName>", TXMLOperator.HtmlEncode(aMessage.SQLProAppName));
            }
            if (!string.IsNullOrEmpty(aMessage.Schema))
            {
                optionInstance += String.Format("<Schema><![CDATA[{0}]]></Schema>", TXMLOperator.HtmlEncode(aMessage.Schema));
            }
            // The two SOSSE dates follow the same DEFAULT_DATETIME rule as Date and are written in
            // the form SQLWorkloadXML.ToEngineDateTime returns.
            if (aMessage.SOSSECollectedDate != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                optionInstance += String.Format("<CollectedDate><![CDATA[{0}]]></CollectedDate>", TXMLOperator.HtmlEncode(SQLWorkloadXML.ToEngineDateTime(aMessage.SOSSECollectedDate)));
            }
            if (aMessage.SOSSESnapshotTime != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                optionInstance += String.Format("<SnapshotTime><![CDATA[{0}]]></SnapshotTime>", TXMLOperator.HtmlEncode(SQLWorkloadXML.ToEngineDateTime(aMessage.SOSSESnapshotTime)));
            }
            if (!string.IsNullOrEmpty(aMessage.SOSSEDatabase))
            {
                optionInstance += String.Format("<SOSSEDatabase><![CDATA[{0}]]></SOSSEDatabase>", TXMLOperator.HtmlEncode(aMessage.SOSSEDatabase));
            }

            // Slots {4} and {5} receive the optional Date and instance strings; these are empty
            // when unset, so they drop out of the output.
            const string optionDBDef = "<ConnectionProfile><![CDATA[{0}]]></ConnectionProfile><Database><![CDATA[{1}]]></Database><Password><![CDATA[{2}]]></Password><Values>{3}</Values>{4}{5}";

            // The password comes from TConnectionManager by connection profile, not from the
            // message, and is encoded like the other text values.
            return String.Format(optionDBDef,
                TXMLOperator.HtmlEncode(aMessage.ConnectionProfile),
                TXMLOperator.HtmlEncode(aMessage.DataBase),
                TXMLOperator.HtmlEncode(TConnectionManager.GetPassword(aMessage.ConnectionProfile)),
                aMessage.Argument, optionDate, optionInstance);
        }
        /// <summary>
        /// Uses the same layout as the CriteriaValueList writer but without Date or instance data.
        /// Database and Schema are optional and follow Values, and Argument again goes in
        /// unencoded.
        /// </summary>
        public static string Write(SGAGraphArgument aMessage)
        {
            const string optionDBDef = "<ConnectionProfile><![CDATA[{0}]]></ConnectionProfile><Password><![CDATA[{1}]]></Password><Values>{2}</Values>{3}";

            // Inside this method only, this local template hides the class constant of the same
            // name.
            const string Z_Database = "<Database><![CDATA[{0}]]></Database>";
            string optionS = "";
            if (!string.IsNullOrEmpty(aMessage.Database))
            {
                optionS += String.Format(Z_Database, TXMLOperator.HtmlEncode(aMessage.Database));
            }
            if (!string.IsNullOrEmpty(aMessage.Schema))
            {
                optionS += String.Format("<Schema><![CDATA[{0}]]></Schema>", TXMLOperator.HtmlEncode(aMessage.Schema));
            }
            return String.Format(optionDBDef,
                TXMLOperator.HtmlEncode(aMessage.ConnectionProfile),
                TXMLOperator.HtmlEncode(TConnectionManager.GetPassword(aMessage.ConnectionProfile)),
                aMessage.Argument, 
                optionS
                );
        }

        /// <summary>
        /// Parses a KeyValues element into a CriteriaValueList whose KeyValues list pairs each
        /// Value with the nearest Key before it. cvl stays null when the input has no KeyValues
        /// element.
        /// </summary>
        public static void ReadKeyValues(string aXML, out CriteriaValueList cvl)
        {
            cvl = null;
            using (StringReader sr = new StringReader(aXML))
            using (XmlReader reader = XmlReader.Create(sr, SQLWorkloadXML.ReaderSettings))
            {
                if (TXMLOperator.gotoNode(reader, Z_KeyValues))
                {
                    cvl = new CriteriaValueList();
                    cvl.KeyValues = new List<KeyValueString>();

                    // Starts empty, so a Value that comes before any Key is stored under an empty
                    // key. A Key with no Value adds nothing, and
                    // <Key>a</Key><Value>1</Value><Value>2</Value> yields two entries, (a,1) and
                    // (a,2).
                    string aCurrentKey = "";
                    // There is no stop at the closing KeyValues tag, so Key and Value elements
                    // found later in the string are collected too.
                    do
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement(Z_Key))
                        {
                            aCurrentKey = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement(Z_Value))
                        {
                            KeyValueString msg = new KeyValueString(aCurrentKey, TXMLOperator.readNodeValue(reader));
                            cvl.KeyValues.Add(msg);
                        }
                    } while (reader.Read());
                }
            }
        }
        #endregion

        #region SQL Counters
        /// <summary>
        /// Element names of the SQL counters XML.
        /// </summary>
        private const string Z_SQLCounters = "SQLCounters";
        private const string Z_All = "All";
        private const string Z_UsedAll = "UsedAll";
        private const string Z_UsedSelect = "UsedSelect";
        private const string Z_UsedInsert = "UsedInsert";
        private const string Z_UsedUpdate = "UsedUpdate";
        private const string Z_UsedDelete = "UsedDelete";
        private const string Z_UsedMerge = "UsedMerge";
        private const string Z_Ignored = "Ignored";

        /// <summary>
        /// Fills a SQLCounters from the SQLCounters element, stopping at its closing tag. Each
        /// value is element text parsed with int.Parse, so a non-integer value throws and
        /// propagates out of the read.
        /// </summary>
        public static void Read(XmlReader reader, out ZenmeMex.SQLWorkload.SQLCounters outSQLCounters)
        {
            outSQLCounters = null;
            if (TXMLOperator.gotoNode(reader, Z_SQLCounters))
            {
                outSQLCounters = new ZenmeMex.SQLWorkload.SQLCounters();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_SQLCounters) break;

                    reader.MoveToContent();
                    // All maps to All, UsedAll to UsedSQL and Ignored to IgnoredSQL, while the
                    // per-type counts go through SetUsedSQL keyed by statement type.
                    if (reader.IsStartElement(Z_All))
                    {
                        outSQLCounters.All = int.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_UsedAll))
                    {
                        outSQLCounters.UsedSQL = int.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_Ignored))
                    {
                        outSQLCounters.IgnoredSQL = int.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_UsedSelect))
                    {
                        outSQLCounters.SetUsedSQL(TSQLStatementType.Select, int.Parse(TXMLOperator.readNodeValue(reader)));
                    }
                    else if (reader.IsStartElement(Z_UsedInsert))
                    {
                        outSQLCounters.SetUsedSQL(TSQLStatementType.Insert, int.Parse(TXMLOperator.readNodeValue(reader)));
                    }
                    else if (reader.IsStartElement(Z_UsedUpdate))
                    {
                        outSQLCounters.SetUsedSQL(TSQLStatementType.Update, int.Parse(TXMLOperator.readNodeValue(reader)));
                    }
                    else if (reader.IsStartElement(Z_UsedDelete))
                    {
                        outSQLCounters.SetUsedSQL(TSQLStatementType.Delete, int.Parse(TXMLOperator.readNodeValue(reader)));
                    }
                    else if (reader.IsStartElement(Z_UsedMerge))
                    {
                        outSQLCounters.SetUsedSQL(TSQLStatementType.Merge, int.Parse(TXMLOperator.readNodeValue(reader)));
                    }
                } while (reader.Read());
            }
        }
        #endregion

        #region SGAValue
        
        /// <summary>
        /// Writes the enum member name, which is the text ToSGAValue parses back.
        /// </summary>
        public static string From(SGAValue sGAValue)
        {
            return sGAValue.ToString();
        }

        /// <summary>
        /// Parses by member name, case-sensitively. Unknown, empty or null text yields
        /// SGAValue.None, since ArgumentNullException derives from the caught ArgumentException.
        /// Enum.Parse also accepts a numeric string such as "2", and a number too large for the
        /// enum throws OverflowException, which is not caught here.
        /// </summary>
        public static SGAValue ToSGAValue(string value)
        {
            try
            {
                return (SGAValue)Enum.Parse(typeof(SGAValue), value);
            }
            catch (ArgumentException)
            {
            }
            return SGAValue.None;
        }

        #endregion

        #region TraceType
        public static string TraceTypeToString(TraceType aTraceType)
        {
            return aTraceType.ToString();
        }
        /// <summary>
        /// Follows the same parsing rules as ToSGAValue, with TraceType.None as the fallback.
        /// </summary>
        public static TraceType StringToTraceType(string value)
        {
            try
            {
                return (TraceType)Enum.Parse(typeof(TraceType), value);
            }
            catch (ArgumentException)
            {
            }
            return TraceType.None;
        }
        #endregion

        #region DBStatistics
        /// <summary>
        /// Gives display captions for the five listed statistics; any other value returns an empty
        /// string.
        /// </summary>
        public static string DBStatisticDisplayName(DBStatistics aStatistaic)
        {
            switch (aStatistaic)
            {
                case DBStatistics.TotalWorkerTime:
                    return "TOTAL WORKER TIME";
                case DBStatistics.TotalLogicalReads:
                    return "TOTAL LOGICAL READS";
                case DBStatistics.TotalElapsedTime:
                    return "TOTAL ELAPSED TIME";
                case DBStatistics.TotalPhysicalRead:
                    return "TOTAL PHYSICAL READS";
                case DBStatistics.TotalLogicalWriters:
                    return "TOTAL LOGICAL WRITERS";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region AffectedSQLStatus
        /// <summary>
        /// Matches the status names exactly and case-sensitively; anything else, including null,
        /// gives AffectedSQLStatus.None.
        /// </summary>
        public static AffectedSQLStatus ToAffectedSQLStatus(string s)
        {
            switch (s)
            {
                case "OK":
                    return AffectedSQLStatus.OK;
                case "OKContaminated":
                    return AffectedSQLStatus.OKContaminated;
                case "NoIndex":
                    return AffectedSQLStatus.NoIndex;
                case "NoIndexContaminated":
                    return AffectedSQLStatus.NoIndexContaminated;
                case "CostChangeOnly":
                    return AffectedSQLStatus.CostChangeOnly;
                case "Invalid":
                    return AffectedSQLStatus.Invalid;
                case "NotAffected":
                    return AffectedSQLStatus.NotAffected;
                default:
                    return AffectedSQLStatus.None;
            }
        }
        #endregion

        #region Extended SQL Scanning

        private const string Z_Clipboard = "Clipboard";
        private const string Z_DBObject = "DBObject";
        private const string Z_File = "File";

        /// <summary>
        /// Maps a scan type to the type attribute written by Write(XmlWriter, ScanCriteria); a
        /// value outside the three cases gives an empty string.
        /// </summary>
        public static string From(ScanType mt)
        {
            switch (mt)
            {
                case ScanType.Clipboard:
                    return Z_Clipboard;
                case ScanType.File:
                    return Z_File;
                case ScanType.DBObject:
                    return Z_DBObject;
            }
            return "";
        }

        // <STATEMENTS>
        //   <STATEMENT ID="21" EXEC="0" CNT="0" MEM="56">
        //     <CALLID ID="0"/>
        //     <SQLTEXT_H>
        //       select m1.VolName volName, m1.ChangeStatus chgStat, m1.CreateDate createDate, m2.VolName, m2.DestroyDate destroyDate from vol_info m where m.CreateDate < (select min(CreateDate) from vol_info where VolName = m.VolName = 'IN_PROCESS')
        //     </SQLTEXT_H>
        //     <STAT name="Executions" value="0"/>
        //     <STAT name="TotalSQLMem" value="430"/>
        //     <STAT name="LastSqlPlanBuildTime" value="110966715500"/>
        //     <STAT name="LastExecutionTime" value="0"/>
        //     <STAT name="SQLCppClasses" value="42"/>
        //     <STATEMENTTYPE>SELECT</STATEMENTTYPE>
        //   </STATEMENT>
        //   ....
        // </STATEMENTS >

        private const string Z_STATEMENTS = "STATEMENTS";
        /// <summary>
        /// STATEMENTTYPE is matched in this uppercase form by ReadCIAXMLStatement for both the old
        /// and the new layouts.
        /// </summary>
        private const string Z_STATEMENT = "STATEMENT";
        private const string Z_STATEMENTTYPE = "STATEMENTTYPE";

        /// <summary>
        /// Tag names of the mixed-case layout; Z_SQLText and Z_Name are also used by the scanned
        /// SQL and recommended index code.
        /// </summary>
        private const string Z_Statements = "Statements";
        private const string Z_Statement = "Statement";
        private const string Z_SQLText = "SQLText";
        private const string Z_Name = "Name";

        /// <summary>
        /// Element names for scan criteria, scanned SQL sources and the data nested in a
        /// ScannedSQL.
        /// </summary>
        private const string Z_DBObjName = "DBObjName";
        private const string Z_DBObjDBName = "DBObjDBName";
        private const string Z_DBObjSchema = "DBObjSchema";
        private const string Z_DBObjType = "DBObjType";
        private const string Z_ScanCriterias = "ScanCriterias";
        private const string Z_ScanCriteria = "ScanCriteria";
        private const string Z_SQLSummary = "AWRSQLSummary";
        private const string Z_FileName = "FileName";
        private const string Z_TraceObjName = "TraceObjName";
        private const string Z_TraceType = "TraceType";
        private const string Z_Database = "Database";
        private const string Z_User = "Usr";
        private const string Z_Appliaction = "ApplicationName";
        private const string Z_TempTableList = "TempTableList";
        private const string Z_TempTable = "TempTable";
        private const string Z_Binds = "Binds";
        private const string Z_Bind = "Bind";

        /// <summary>
        /// Parses the uppercase layout shown above, where the execution count sits in a STAT
        /// element with name and value attributes.
        /// </summary>
        public static void ReadOldCIAXML(string aXML, out List<ScannedSQL> ssqls)
        {
            ReadCIAXML(aXML, out ssqls, Z_STATEMENTS, Z_STATEMENT, "SQLTEXT_H", "STAT", "name", "value");
        }

        /// <summary>
        /// Parses the same structure using the mixed-case names Statements, Statement, SQLText,
        /// Stat, Name and Value.
        /// </summary>
        public static void ReadNewCIAXML(string aXML, out List<ScannedSQL> ssqls)
        {
            ReadCIAXML(aXML, out ssqls, Z_Statements, Z_Statement, Z_SQLText, Z_Stat, Z_Name, "Value");
        }

        private const string Z_Stat = "Stat";

        /// <summary>
        /// Shared parser for both layouts. It finds the statements container, hands each statement
        /// element to ReadCIAXMLStatement through a subtree reader, and collects the non-null
        /// results in document order. ssqls stays null when the container is missing and is empty
        /// when the container holds no statements.
        /// </summary>
        private static void ReadCIAXML(string aXML, out List<ScannedSQL> ssqls, string StatementsTag, string StatementTag, string SQLTextTag, string StatTag, string NameTag, string ValueTag)
        {
            ssqls = null;
            using (StringReader sr = new StringReader(aXML))
            using (XmlReader reader = XmlReader.Create(sr, TSQLSvrCommonXml.ReaderSettings))
            {
                if (TXMLOperator.gotoNode(reader, StatementsTag))
                {
                    ssqls = new List<ScannedSQL>();
                    do
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement(StatementTag))
                        {
                            // The subtree reader cannot move past this statement's end tag, so the
                            // statement parser, which reads until its input runs out, stays within
                            // one statement.
                            XmlReader subtreeReader = reader.ReadSubtree();
                            // A new subtree reader starts before its first node; MoveToContent
                            // puts it on the statement start tag.
                            subtreeReader.MoveToContent();
                            ScannedSQL ssql;
                            ReadCIAXMLStatement(subtreeReader, out ssql, StatementTag, SQLTextTag, StatTag, NameTag, ValueTag);
                            if (ssql != null)
                            {
                                ssqls.Add(ssql);
                            }
                        }
                    } while (reader.Read());
                }
            }
        }
        /// <summary>
        /// Reads one statement's SQL text, execution count and statement type; other statistics are
        /// skipped.
        /// </summary>
        private static void ReadCIAXMLStatement(XmlReader reader, out ScannedSQL ssql, string StatementTag, string SQLTextTag, string StatTag, string NameTag, string ValueTag)
        {
            ssql = null;
            if (TXMLOperator.gotoNode(reader, StatementTag))
            {
                ssql = new ScannedSQL();
                do
                {
                    reader.MoveToContent();
                    if (reader.IsStartElement(SQLTextTag))
                    {
                        ssql.SQLText = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(StatTag))
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            // A stat counts only when its name attribute is exactly "Executions",
                            // and its count then comes from the value attribute. For example,
                            // name="Executions" value="0" sets REF to 0, while a missing or
                            // non-integer value throws.
                            if (reader.Name == NameTag && reader.Value == "Executions")
                            {
                                ssql.REF = int.Parse(reader.GetAttribute(ValueTag));
                                // Only this statistic's attributes are left; the elements after
                                // it, such as the STATEMENTTYPE of the example above, are read on.
                                break;
                            }
                        }
                    }
                    else if (reader.IsStartElement(Z_STATEMENTTYPE))
                    {
                        ssql.Type = TSQLSvrCommonString.StringToSQLStatementType(TXMLOperator.readNodeValue(reader));
                    }
                } while (reader.Read());
            }
        }
        /// <summary>
        /// Writes a ScanCriterias wrapper holding one ScanCriteria whose type attribute is
        /// From(scan.Type). File adds the file name, DBObject adds the object type, database,
        /// schema and name, and Clipboard adds no source fields; options, when present, are nested
        /// inside ScanCriteria.
        /// </summary>
        public static void Write(XmlWriter _Writer, ScanCriteria scan)
        {
            _Writer.WriteStartElement(Z_ScanCriterias);
            _Writer.WriteStartElement(Z_ScanCriteria);

            // XmlWriter accepts attributes only before any child content, so the type is written
            // right after the start tag.
            _Writer.WriteAttributeString(Z_type, From(scan.Type));
            switch (scan.Type)
            {
                case ScanType.File:
                    TXMLOperator.WriteNode(_Writer, Z_FileName, scan.FileName, true);
                    break;
                case ScanType.DBObject:
                    TXMLOperator.WriteNode(_Writer, Z_DBObjType, scan.DBObjType, true);
                    TXMLOperator.WriteNode(_Writer, Z_DBObjDBName, scan.DBName, true);
                    TXMLOperator.WriteNode(_Writer, Z_DBObjSchema, scan.DBObjSchema, true);
                    TXMLOperator.WriteNode(_Writer, Z_DBObjName, scan.DBObjName, true);
                    break;
            }

            if (scan.Options != null)
            {
                Write(_Writer, scan.Options);
            }

            // Closes ScanCriteria and then ScanCriterias, the reverse of the opening order.
            _Writer.WriteEndElement();
            _Writer.WriteEndElement();
        }
        public static string Z_ScanOption = "ScanOption";
        private const string Z_SkipComment = "SkipComment";
        private const string Z_SkipTables = "SkipTables";
        private const string Z_MatchKeyWord = "MatchKeyWord";
        private const string Z_NumOfSkipChar = "NumOfSkipChar";
        private const string Z_ContinChar = "ContinChar";

        /// <summary>
        /// Serializes the options as a complete XML document string. Locking the shared
        /// WriterSettings object serializes callers of this method, and the writer is disposed
        /// before sb.ToString so that all buffered output has reached the builder.
        /// </summary>
        public static string Write(ScanOptions aScanOption)
        {
            //ret xml
            string XML;
            lock (TSQLSvrCommonXml.WriterSettings)
            {
                StringBuilder sb = new StringBuilder();
                using (XmlWriter _Writer = XmlWriter.Create(sb, TSQLSvrCommonXml.WriterSettings))
                {
                    _Writer.WriteStartDocument();
                    Write(_Writer, aScanOption);
                    _Writer.WriteEndDocument();
                }
                XML = sb.ToString();
            }
            return XML;
        }
        /// <summary>
        /// Writes the ScanOption element that Read(XmlReader, out ScanOptions) reads back. The
        /// three flags are written as True or False and the skip count as an integer, forms that
        /// bool.Parse and int.Parse accept.
        /// </summary>
        public static void Write(XmlWriter _Writer, ScanOptions aScanOption)
        {
            _Writer.WriteStartElement(Z_ScanOption);
            TXMLOperator.WriteNode(_Writer, Z_SkipComment, aScanOption.SkipComment.ToString(), false);
            TXMLOperator.WriteNode(_Writer, Z_SkipTables, aScanOption.SkipTables.ToString(), false);
            TXMLOperator.WriteNode(_Writer, Z_MatchKeyWord, aScanOption.MatchKeyWord.ToString(), false);
            TXMLOperator.WriteNode(_Writer, Z_NumOfSkipChar, aScanOption.NumOfSkipChar.ToString(), false);
            TXMLOperator.WriteNode(_Writer, Z_ContinChar, aScanOption.ContinChar, true);
            _Writer.WriteEndElement();
        }
        private const string Z_ScannedSQLs = "ScannedSQLs";
        private const string Z_ScannedSQL = "ScannedSQL";
        private const string Z_ref = "ref";
        private const string Z_line = "line";
        private const string Z_column = "column";
        private const string Z_Source = "Source";
        private const string Z_SourceType = "SourceType";
        private const string Z_PathOrOwner = "PathOrOwner";
        private const string Z_FileOrObject = "FileOrObject";
        /// <summary>
        /// Writes one ScannedSQL element per item, with identity, count, position and type as
        /// attributes and the text fields as child elements; an empty sequence gives an empty
        /// ScannedSQLs element. The reader also accepts offset, length, temp table, bind and
        /// classification data, which this writer does not emit.
        /// </summary>
        public static void Write(XmlWriter _Writer, IEnumerable<ScannedSQL> aSSQLs)
        {
            _Writer.WriteStartElement(Z_ScannedSQLs);
            foreach (ScannedSQL ssql in aSSQLs)
            {
                _Writer.WriteStartElement(Z_ScannedSQL);
                _Writer.WriteAttributeString(Z_id, ssql.ID);
                _Writer.WriteAttributeString(Z_ref, ssql.REF.ToString());
                _Writer.WriteAttributeString(Z_line, ssql.Line.ToString());
                _Writer.WriteAttributeString(Z_column, ssql.Column.ToString());
                _Writer.WriteAttributeString(Z_type, TSQLSvrCommonString.SQLStatementTypeToString(ssql.Type));
                TXMLOperator.WriteNode(_Writer, Z_Source, ssql.Source, true);
                TXMLOperator.WriteNode(_Writer, Z_SQLText, ssql.SQLText, true);
                TXMLOperator.WriteNode(_Writer, Z_SourceType, ssql.SourceType, true);
                TXMLOperator.WriteNode(_Writer, Z_PathOrOwner, ssql.PathOrOwner, true);
                TXMLOperator.WriteNode(_Writer, Z_FileOrObject, ssql.FileOrObject, true);
                _Writer.WriteEndElement();
            }
            _Writer.WriteEndElement();
        }
        /// <summary>
        /// Element names used only in declarations here; the readers above never match them.
        /// </summary>
        private const string Z_Statistics = "Statistics";

        /// <summary>
        /// Attributes accepted by the ScannedSQL reader only.
        /// </summary>
        private const string Z_length = "length";
        private const string Z_offset = "offset";
        /// <summary>
        /// Fills a ScannedSQL from the ScannedSQL element, stopping at its closing tag. The first
        /// pass reads the start tag's attributes, where integer values go through int.Parse and
        /// throw on bad text; later passes fill the text fields, temp tables, bind variables and
        /// classification.
        /// </summary>
        public static void Read(XmlReader reader, out ScannedSQL outESQL)
        {
            outESQL = null;
            if (TXMLOperator.gotoNode(reader, Z_ScannedSQL))
            {
                outESQL = new ScannedSQL();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_ScannedSQL) break; 
                    reader.MoveToContent();
                    if (reader.IsStartElement(Z_ScannedSQL))
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name == Z_id)
                            {
                                outESQL.ID = reader.Value.ToString();
                            }
                            else if (reader.Name == Z_ref)
                            {
                                outESQL.REF = int.Parse(reader.Value);
                            }
                            else if (reader.Name == Z_column)
                            {
                                outESQL.Column = int.Parse(reader.Value);
                            }
                            else if (reader.Name == Z_line)
                            {
                                outESQL.Line = int.Parse(reader.Value);
                            }
                            else if (reader.Name == Z_type)
                            {
                                outESQL.Type = TSQLSvrCommonString.StringToSQLStatementType(reader.Value);
                            }
                            else if (reader.Name == Z_offset)
                            {
                                outESQL.Offset = int.Parse(reader.Value);
                            }
                            else if (reader.Name == Z_length)
                            {
                                outESQL.Length = int.Parse(reader.Value);
                            }
                        }
                    }
                    else if (reader.IsStartElement(Z_Source))
                    {
                        outESQL.Source = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_SQLText))
                    {
                        outESQL.SQLText = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_SourceType))
                    {
                        outESQL.SourceType = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_PathOrOwner))
                    {
                        outESQL.PathOrOwner = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_FileOrObject))
                    {
                        outESQL.FileOrObject = TXMLOperator.readNodeValue(reader);
                    }
                    else if (reader.IsStartElement(Z_TempTableList))
                    {
                        // TempTableList and Binds must come before their TempTable and Bind
                        // children, because each list is created only when its container element
                        // is seen, and a repeated container starts a new list.
                        outESQL.TempTableList = new List<TTempTable>();
                    }
                    else if (reader.IsStartElement(Z_TempTable))
                    {
                        // Each temp table is built from the string TXMLOperator.readNodeTreeString
                        // returns for this element.
                        outESQL.TempTableList.Add(new TTempTable(TXMLOperator.readNodeTreeString(reader)));
                    }
                    else if (reader.IsStartElement(Z_Binds))
                    {
                        outESQL.BindVarList = new List<BindVariables>();
                    }
                    else if (reader.IsStartElement(Z_Bind))
                    {
                        outESQL.BindVarList.Add(new BindVariables(TXMLOperator.readNodeTreeString(reader), true));
                    }
                    else if (reader.IsStartElement(ZenmeMex.SQLSvr.Common.C_Classification.SQLClassification))
                    {
                        //format--<Classification Type="PatternWithFilters">
                        if (outESQL.Classification == null)
                            outESQL.Classification = new TClassification();
                        // The Type attribute is read while the reader is still on the start tag,
                        // before the element body is read and passed to FillDataFromXML.
                        outESQL.Classification.ClassificationType = TClassification.ToClassificationType(reader.GetAttribute
                            (ZenmeMex.SQLSvr.Common.C_Classification.Type));
                        outESQL.Classification.FillDataFromXML(TXMLOperator.readNodeTreeString(reader));

                    }
                } while (reader.Read());
            }
        }
        /// <summary>
        /// Fills ScanOptions from the ScanOption element, stopping at its closing tag. bool.Parse
        /// accepts True or False in any letter case; it and int.Parse throw FormatException on
        /// other text, which ends the read with that exception.
        /// </summary>
        public static void Read(XmlReader reader, out ScanOptions outScanOptions)
        {
            outScanOptions = null;
            if (TXMLOperator.gotoNode(reader, Z_ScanOption))
            {
                outScanOptions = new ScanOptions();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == Z_ScanOption) break;

                    reader.MoveToContent();
                    if (reader.IsStartElement(Z_SkipComment))
                    {
                        outScanOptions.SkipComment = bool.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_SkipTables))
                    {
                        outScanOptions.SkipTables = bool.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_MatchKeyWord))
                    {
                        outScanOptions.MatchKeyWord = bool.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_NumOfSkipChar))
                    {
                        outScanOptions.NumOfSkipChar = int.Parse(TXMLOperator.readNodeValue(reader));
                    }
                    else if (reader.IsStartElement(Z_ContinChar))
                    {
                        outScanOptions.ContinChar = TXMLOperator.readNodeValue(reader);
                    }

                } while (reader.Read());
            }
        }

        /// <summary>
        /// Element names of the DDL and file group replies.
        /// </summary>
        private const string Z_DDL = "DDL";

        private const string Z_FileGroup = "FileGroup";
        private const string Z_FileGroups = "FileGroups";
        private const string Z_Tablespace = "Tablespace";
        private const string Z_Schema = "Schema";

        /// <summary>
        /// Returns the text of the first DDL element; ddl stays null when there is none.
        /// </summary>
        public static void ReadDDL(string aXML, out string ddl)
        {
            ddl = null;
            using (StringReader sr = new StringReader(aXML))
            using (XmlReader reader = XmlReader.Create(sr, TSQLSvrCommonXml.ReaderSettings))
            {
                if (TXMLOperator.gotoNode(reader, Z_DDL))
                {
                    ddl = TXMLOperator.readNodeValue(reader);
                }
            }
        }
        /// <summary>
        /// Collects the text of every FileGroup element after the FileGroups start tag, in document
        /// order, reading to the end of the input without stopping at the closing FileGroups tag.
        /// ls is null when FileGroups is absent and empty when it holds no FileGroup.
        /// </summary>
        public static void ReadTablespaces(string aXML, out List<string> ls)
        {
            ls = null;
            using (StringReader sr = new StringReader(aXML))
            using (XmlReader reader = XmlReader.Create(sr, TSQLSvrCommonXml.ReaderSettings))
            {
                if (TXMLOperator.gotoNode(reader, Z_FileGroups))
                {
                    ls = new List<string>();
                    do
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement(Z_FileGroup))
                        {
                            ls.Add(TXMLOperator.readNodeValue(reader));
                        }
                    } while (reader.Read());
                }
            }
        }
        #endregion
    }
    
}
