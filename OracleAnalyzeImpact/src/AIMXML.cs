/*
 * Converts impact-analysis Set data to and from XML strings. The public Read methods wrap a string
 * in an XmlReader built with the shared SQLWorkloadXML.ReaderSettings and pass it to private
 * overloads chosen by the type of their out parameter. Each overload finds its root element with
 * TXMLOperator.gotoNode, then walks forward in a do/while Read loop, branching on element names
 * until the matching end tag. Nested elements such as Snapshot, SQL, Impact, RollbackProfile and
 * DBInfo go to their own overload, which consumes everything up to its own end tag. Coded messages
 * are rebuilt from rcAIMStatusError resources. The Write methods build request documents under a
 * lock on SQLWorkloadXML.WriterSettings, and write only identifiers for SQLs and Impacts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Holds no state of its own. The only shared objects are SQLWorkloadXML.ReaderSettings and
    /// SQLWorkloadXML.WriterSettings, and the latter is also the lock every public Write takes.
    /// Overloads are told apart only by parameter types, so a new overload with a matching
    /// signature would change which parser or writer a call reaches.
    /// </summary>
    class AIMXML
    {
        #region Read
        /// <summary>
        /// Parses a document whose Set element sits anywhere before the parser stops. The
        /// StringReader and XmlReader are disposed when parsing ends, even if a converter throws.
        /// outSet is null, not an empty Set, when no Set element is found.
        /// </summary>
        public static void Read(string aXML, out Set outSet)
        {
            // Wrapping the string in a StringReader lets XmlReader.Create apply the shared reader
            // settings to in-memory text.
            using (StringReader strreader = new StringReader(aXML))
            {
                using (XmlReader reader = XmlReader.Create(strreader, SQLWorkloadXML.ReaderSettings))
                {
                    Read(reader, out outSet);
                }
            }
        }

        /// <summary>
        /// Parses a Sets wrapper holding any number of Set elements. The result is null when there
        /// is no Sets element, and an empty list when Sets has no Set children. Callers must tell
        /// these two cases apart.
        /// </summary>
        public static void Read(string aXML, out List<Set> outSets)
        {
            using (StringReader strreader = new StringReader(aXML))
            {
                using (XmlReader reader = XmlReader.Create(strreader, SQLWorkloadXML.ReaderSettings))
                {
                    Read(reader, out outSets);
                }
            }
        }

        private static void Read(XmlReader reader, out List<Set> outSets)
        {
            // If gotoNode does not reach a Sets element, the else branch reports null, so a
            // missing wrapper is never mistaken for an empty one.
            if (TXMLOperator.gotoNode(reader, "Sets"))
            {
                outSets = new List<Set>();
                do
                {
                    // The loop ends at </Sets>. Each Set is read by the nested overload up to its
                    // own </Set>, so the only Sets end tag met here is the one that closes the
                    // wrapper.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Sets")
                    {
                        break;
                    }
                    else
                    {
                        // MoveToContent skips whitespace, comments and processing instructions, so
                        // the IsStartElement test below sees real element nodes and not the text
                        // between them.
                        reader.MoveToContent();
                        if (reader.IsStartElement("Set"))
                        {
                            Set set;
                            // Called while the reader sits on a Set start element. The nested call
                            // returns on that Set's end tag, and the while (reader.Read()) then
                            // steps past it to the next sibling.
                            Read(reader, out set);
                            outSets.Add(set);
                        }
                    }
                } while (reader.Read());
            }
            else
            {
                outSets = null;
            }
        }

        private static void Read(XmlReader reader, out Set outSet)
        {
            // When no Set element is reached, outSet becomes null in the else branch. Callers of
            // the list form then store that null as a list entry.
            if (TXMLOperator.gotoNode(reader, "Set"))
            {
                outSet = new Set();
                do
                {
                    // The first </Set> ends the object. Nested readers run to their own end tags,
                    // so descendants such as Impact, SQL or RollbackProfile never reach this check
                    // early.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Set")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        // The Set start element is the first node the loop visits, so its
                        // attributes are read on the first pass. Unknown attribute names fall
                        // through every branch and are ignored.
                        if (reader.IsStartElement("Set"))
                        {
                            // MoveToNextAttribute walks the attributes in document order, so their
                            // order in the XML does not matter. If a name appears twice, the last
                            // value read wins.
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    outSet.ID = reader.Value;
                                }
                                else if (reader.Name == "status")
                                {
                                    outSet.State = AIMString.ToState(reader.Value);
                                }
                                else if (reader.Name == "AnalyzeType")
                                {
                                    outSet.AnalyzeType = AIMString.ToAnalyzeType(reader.Value);
                                }
                                else if (reader.Name == "RunMode")
                                {
                                    outSet.RunMode = AIMString.ToRunMode(reader.Value);
                                }
                                else if (reader.Name == "ValidatePlanStatus")
                                {
                                    outSet.ValidatePlanStatus = AIMString.ToValidatePlanStatus(reader.Value);
                                }
                                else if (reader.Name == "AskRevalidate")
                                {
                                    bool result;
                                    // The return value of VagueParseBool becomes AskRevalidate.
                                    // The parsed value written to result is discarded.
                                    outSet.AskRevalidate = TOracleCommon.VagueParseBool(reader.Value, out result);
                                }
                            }
                        }
                        else if (reader.IsStartElement("CreateTime"))
                        {
                            // Info is created by whichever of the five time elements comes first,
                            // and the others reuse it. A Set with none of CreateTime,
                            // LastModified, RecentSorting, LastStart or LastEnd keeps Info null,
                            // so readers of Info must check for null.
                            outSet.Info = outSet.Info ?? new SetInfo();
                            // Time text is in the engine's own format and is converted by
                            // SQLWorkloadXML.EngineTimeToDateTime, the same converter used for log
                            // times and DBInfo times below.
                            outSet.Info.CreateTime = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("LastModified"))
                        {
                            outSet.Info = outSet.Info ?? new SetInfo();
                            outSet.Info.ModifiedTime = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("RecentSorting"))
                        {
                            outSet.Info = outSet.Info ?? new SetInfo();
                            outSet.Info.RecentSorting = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("LastStart"))
                        {
                            outSet.Info = outSet.Info ?? new SetInfo();
                            outSet.Info.LastStart = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("LastEnd"))
                        {
                            outSet.Info = outSet.Info ?? new SetInfo();
                            outSet.Info.LastEnd = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("Name"))
                        {
                            outSet.Name = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("ConnectionProfile"))
                        {
                            // An empty ConnectionProfile element is stored as null rather than as
                            // an empty string. This matches the writer, which leaves the element
                            // out when the profile is null or empty.
                            string strTemp = TXMLOperator.readNodeValue(reader);
                            outSet.ConnectionProfile = string.IsNullOrEmpty(strTemp) ? null : strTemp;
                        }
                        else if (reader.IsStartElement("Schema"))
                        {
                            // The Set-level Schema element holds ParsingUser. Schema elements
                            // inside SQL or RollbackProfile are consumed by those nested readers,
                            // so they never reach this branch.
                            outSet.ParsingUser = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("SourceConnectionProfile"))
                        {
                            // SourceConnectionProfile wraps a ConnectionProfile child. Reading
                            // that child inside this branch sends its text to
                            // SourceConnectionProfile instead of letting the loop reach it as a
                            // top-level ConnectionProfile. A Password sibling written beside it
                            // matches no branch and is passed over.
                            if (TXMLOperator.gotoNode(reader, "ConnectionProfile"))
                            {
                                string strTemp = TXMLOperator.readNodeValue(reader);
                                outSet.SourceConnectionProfile = string.IsNullOrEmpty(strTemp) ? null : strTemp;
                            }
                        }
                        else if (reader.IsStartElement("SourceSchema"))
                        {
                            // SourceSchema is a plain text element at Set level, unlike its
                            // profile, which is wrapped.
                            outSet.SourceParsingUser = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("OriginalConnectionProfile"))
                        {
                            // The Original* elements fill the ValidateSQL* properties. The writer
                            // uses the same mapping, so renaming either side breaks the round
                            // trip.
                            if (TXMLOperator.gotoNode(reader, "ConnectionProfile"))
                            {
                                string strTemp = TXMLOperator.readNodeValue(reader);
                                outSet.ValidateSQLConnProfile = string.IsNullOrEmpty(strTemp) ? null : strTemp;
                            }
                        }
                        else if (reader.IsStartElement("OriginalSchema"))
                        {
                            outSet.ValidateSQLParsingSchema = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("CollectCriteria"))
                        {
                            // The collect criteria are parsed by SQLWorkloadOracleCommon straight
                            // into the Set field.
                            SQLWorkloadOracleCommon.Read(reader, out outSet.CollectCriteria);
                        }
                        else if (reader.IsStartElement("Snapshot"))
                        {
                            // One call fills eight Set fields from the Snapshot subtree. The
                            // callee first sets all eight to null, so any of those fields the
                            // Snapshot does not mention becomes null even if an earlier element
                            // had set it.
                            Read(reader, out outSet.Snapshot, out outSet.ComparedConnProfile, out outSet.ComparedParsingSchema, out outSet.SessionParametersOriginal, out outSet.SessionParametersNew, out outSet.AvailableIndex, out outSet.PreScript, out outSet.PostScript);
                        }
                        else if (reader.IsStartElement("SQLs"))
                        {
                            // The SQLs start element only creates the collection. The SQL elements
                            // that follow are added to it by the next branch, so SQL elements are
                            // expected after an SQLs element.
                            outSet.SQLs = new WorkloadSQLs();
                        }
                        else if (reader.IsStartElement("SQL"))
                        {
                            WorkloadSQL sql;
                            // Each SQL element is parsed by its own overload up to </SQL>. Store
                            // receives Found.Replace and NotFound.Add to decide what happens when
                            // an entry is or is not already present.
                            Read(reader, out sql);
                            outSet.SQLs.Store(sql, Found.Replace, NotFound.Add);
                        }
                        else if (reader.IsStartElement("Progress"))
                        {
                            Progress progress;
                            // Progress parsing belongs to TOracleCommonXML; the result is assigned
                            // whole.
                            TOracleCommonXML.Read(reader, out progress);
                            outSet.Progress = progress;
                        }
                        else if (reader.IsStartElement("UIaction"))
                        {
                            // The element name is UIaction with a lowercase a. The SQL reader
                            // reads the same name as an attribute rather than as an element.
                            outSet.UIAction = TOracleCommonString.ToUIAction(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("ScannedSQLs"))
                        {
                            // Like SQLs, ScannedSQLs only creates the list that the following
                            // ScannedSQL elements are appended to.
                            outSet.ScannedSQLs = new ScannedSQLs();
                        }
                        else if (reader.IsStartElement("ScannedSQL"))
                        {
                            ScannedSQL scannedSQL;
                            // Each ScannedSQL is read by SQLWorkloadSQLServerCommon and added in
                            // document order, with no duplicate check.
                            SQLWorkloadSQLServerCommon.Read(reader, out scannedSQL);
                            outSet.ScannedSQLs.Add(scannedSQL);
                        }
                        else if (reader.IsStartElement("ErrorMessage"))
                        {
                            // Without err_code, the element text becomes the message as it is.
                            // With err_code, the message is rebuilt from a localized resource and
                            // ErrPara children. For example, err_code E1 with ErrPara T1 and ORA-1
                            // formats resource E1 with {0}=T1 and {1}=ORA-1.
                            string errorCode = reader.GetAttribute("err_code");
                            if (string.IsNullOrEmpty(errorCode))
                            {
                                outSet.ErrorMessage = TXMLOperator.readNodeValue(reader);
                            }
                            else
                            {
                                List<string> paras = new List<string>(0);
                                // ReadSubtree keeps the parameter scan inside this ErrorMessage
                                // element. Every ErrPara is collected in document order, which
                                // fixes its placeholder index.
                                XmlReader innerreader = reader.ReadSubtree();
                                innerreader.MoveToContent();
                                do
                                {
                                    if (innerreader.Name.Equals("ErrPara"))
                                    {
                                        paras.Add(TXMLOperator.readNodeValue(innerreader));
                                    }
                                } while (innerreader.Read());
                                // ResourceManager.GetString returns null when no resource has that
                                // name. The blank check then leaves ErrorMessage unassigned rather
                                // than formatting a null string.
                                string strCode = rcAIMStatusError.ResourceManager.GetString(errorCode);
                                if (!string.IsNullOrWhiteSpace(strCode))
                                {
                                    outSet.ErrorMessage = string.Format(strCode, paras.ToArray());
                                }
                            }
                        }
                        else if (reader.IsStartElement("SQLCounters"))
                        {
                            // SQLCounters are parsed by SQLWorkloadSQLServerCommon directly into
                            // the Set field.
                            SQLWorkloadSQLServerCommon.Read(reader, out outSet.SQLCounters);
                        }
                        else if (reader.IsStartElement("Impacts"))
                        {
                            // Impacts creates the collection the Impact branch stores into. Each
                            // Impact reader consumes its own SQLs, SQL and Indexes children, so
                            // those never reach the Set-level SQLs and SQL branches.
                            outSet.Impacts = new Impacts();
                        }
                        else if (reader.IsStartElement("Impact"))
                        {
                            Impact impact;
                            Read(reader, out impact);
                            // Impacts use the same Store options as SQLs: Found.Replace and
                            // NotFound.Add.
                            outSet.Impacts.Store(impact, Found.Replace, NotFound.Add);
                        }
                        else if (reader.IsStartElement("RollbackProfiles"))
                        {
                            // RollbackProfiles starts a new list, and each RollbackProfile below
                            // is appended without a duplicate check. The list stays null when the
                            // element is absent.
                            outSet.Rollbacks = new List<RollbackProfile>();
                        }
                        else if (reader.IsStartElement("RollbackProfile"))
                        {
                            RollbackProfile rb;
                            Read(reader, out rb);
                            outSet.Rollbacks.Add(rb);
                        }
                    }
                } while (reader.Read());
            }
            else
            {
                outSet = null;
            }
        }

        /// <summary>
        /// Parses one SQL element. outSQL stays null when no SQL element is reached. Attribute
        /// values become typed fields through converters, and child elements fill texts,
        /// statistics, plans and conversion data.
        /// </summary>
        private static void Read(XmlReader reader, out WorkloadSQL outSQL)
        {
            outSQL = null;
            if (TXMLOperator.gotoNode(reader, "SQL"))
            {
                outSQL = new WorkloadSQL();
                do
                {
                    // Parsing stops at the first </SQL>. Plan and statistics readers consume their
                    // own children, so inner elements do not end this loop early.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "SQL")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        // The SQL element's own attributes are read on the first pass, before any
                        // child element.
                        if (reader.IsStartElement("SQL"))
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id") { outSQL.ID = reader.Value.ToString(); }
                                if (reader.Name == "CollectedSQLID") { outSQL.CollectedSQLID = reader.Value.ToString(); }
                                else if (reader.Name == "orgsqlstatus") { outSQL.OriginalSQLStatus = AIMString.ToSQLStatus(reader.Value); }
                                else if (reader.Name == "type") { outSQL.SQLType = TOracleCommonString.StringToSQLStatementType(reader.Value); }
                                else if (reader.Name == "userignored")
                                {
                                    bool b;
                                    // A true return from VagueParseBool marks the SQL
                                    // IgnoreByUser; otherwise it is InUse. The out value b is not
                                    // used.
                                    outSQL.UserIgnore = TOracleCommon.VagueParseBool(reader.Value, out b) ? UserIgnore.IgnoreByUser : UserIgnore.InUse;
                                }
                                else if (reader.Name == "systemignoredtype") { outSQL.SystemIgnore = AIMString.ToSystemIgnore(reader.Value); }
                                else if (reader.Name == "PlanStatStatus") { outSQL.PlanStatStatus = AIMString.ToPlanStatStatus(reader.Value); }
                                else if (reader.Name == "CollectedSQLPlanStatStatus") { outSQL.CollectedSQLPlanStatStatus = AIMString.ToPlanStatStatus(reader.Value); }
                                else if (reader.Name == "UIaction") { outSQL.UIAction = TOracleCommonString.ToUIAction(reader.Value); }
                                else if (reader.Name == "NumIndex") { outSQL.NumIndex = int.Parse(reader.Value); }
                                else if (reader.Name == "AffectedSQLStatus") { outSQL.AffectedSQLStatus = SQLWorkloadSQLServerCommon.ToAffectedSQLStatus(reader.Value); }
                            }
                        }
                        else if (reader.IsStartElement("SQLTextShort")) { outSQL.SQLTextShort = TXMLOperator.readNodeValue(reader); }
                        else if (reader.IsStartElement("Schema")) { outSQL.Schema = TXMLOperator.readNodeValue(reader); }
                        else if (reader.IsStartElement("TimeBasedActualStat"))
                        {
                            // The timeslot statistics object reads the element itself, given the
                            // reader and the element name that bounds it.
                            outSQL.ActualStatList = new TimeslotedActualStat(reader, "TimeBasedActualStat");
                        }
                        else if (reader.IsStartElement("SQLInfo"))
                        {
                            // ReadSubtree limits ReadStatListStr to the SQLInfo element. Disposing
                            // the subtree reader leaves the outer reader on </SQLInfo>, so the
                            // outer loop continues with the next sibling.
                            using (XmlReader innerreader = reader.ReadSubtree())
                            {
                                innerreader.MoveToContent();
                                outSQL.SetSQLInfoList(SQLWorkloadXML.ReadStatListStr(innerreader));
                            }
                        }
                        else if (reader.IsStartElement("SQLKey"))
                        {
                            // SQLKey is read the same way as SQLInfo, into a separate list.
                            using (XmlReader innerreader = reader.ReadSubtree())
                            {
                                innerreader.MoveToContent();
                                outSQL.SetSQLKeyList(SQLWorkloadXML.ReadStatListStr(innerreader));
                            }
                        }
                        else if (reader.IsStartElement("PlanStat")) { outSQL.SetPlanStat(SQLWorkloadXML.ReadStat(reader)); }
                        else if (reader.IsStartElement("ImprovedPlanStat")) { outSQL.SetImprovedPlanStat(SQLWorkloadXML.ReadChartStat(reader)); }
                        else if (reader.IsStartElement("SQLText")) { outSQL.SQLText = TXMLOperator.readNodeValue(reader); }
                        else if (reader.IsStartElement("Plan")) { TXMLOperator.gotoNode(reader, "ExplainPlan"); outSQL.ParsedExplainPlan = TXMLOperator.readNodeTreeString(reader); }
                        else if (reader.IsStartElement("DBMSXPlan")) { TXMLOperator.gotoNode(reader, "Plan"); outSQL.ParsedDBMSXPlan = TXMLOperator.readNodeTreeString(reader); }
                        else if (reader.IsStartElement("ActualPlan")) { TXMLOperator.gotoNode(reader, "ExplainPlan"); outSQL.ActualExplainPlan = TXMLOperator.readNodeTreeString(reader); }
                        else if (reader.IsStartElement("ImprovedPlan")) { TXMLOperator.gotoNode(reader, "ExplainPlan"); outSQL.ImprovedExplainPlan = TXMLOperator.readNodeTreeString(reader); }
                        else if (reader.IsStartElement("ImprovedDBMSXPlan")) { TXMLOperator.gotoNode(reader, "Plan"); outSQL.ImprovedDBMSXPlan = TXMLOperator.readNodeTreeString(reader); }
                        else if (reader.IsStartElement("Indexes")) { outSQL.IndexIDs = new List<string>(); }
                        else if (reader.IsStartElement("Index")) { while (reader.MoveToNextAttribute()) { if (reader.Name == "id") { outSQL.IndexIDs.Add(reader.Value.ToString()); } } }
                        else if (reader.IsStartElement("TimeBasedProjection")) { outSQL.ProjectionStats = new TimeslotedProjections(reader, "TimeBasedProjection"); }
                        else if (reader.IsStartElement("ExecutionNo")) { outSQL.NumOfExecution = new TimeslotedExecutions(reader, "ExecutionNo"); }
                        else if (reader.IsStartElement("SQLError")) { outSQL.Error = TXMLOperator.readNodeValue(reader); }
                        else if (reader.IsStartElement("OriginalSQL"))
                        {
                            // The pre-conversion text is stored HTML-encoded and decoded here.
                            // SQLText above is kept as read.
                            reader.MoveToContent(); 
                            outSQL.SQLTextBeforeConversion = TXMLOperator.HtmlDecode(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.Name == C_Conversion.Conversion)
                        {
                            outSQL.Conversions = outSQL.Conversions ?? new List<TConversion>();
                            outSQL.Conversions.Add(new TConversion(TXMLOperator.readNodeTreeString(reader)));
                        }
                        else if (reader.Name == C_Classification.SQLClassification)
                        {
                            // The classification type comes from an attribute on the element the
                            // outer reader sits on. The rest is handed to FillDataFromXML as the
                            // outer XML from the subtree reader. Disposing the subtree reader
                            // moves the outer reader to the element's end.
                            using (System.Xml.XmlReader innerreader = reader.ReadSubtree())
                            {
                                innerreader.MoveToContent();
                                innerreader.ReadToDescendant(C_Classification.SQLClassification);
                                outSQL.Classification = new TClassification();
                                outSQL.Classification.ClassificationType = TClassification.ToClassificationType(reader.GetAttribute(C_Classification.Type));
                                outSQL.Classification.FillDataFromXML(innerreader.ReadOuterXml());
                            }
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Reads Parameter entries under the element named aRootNodeName into Name/Value pairs. The
        /// result is null when the root is not found and empty when it has no parameters. The
        /// caller passes a ReadSubtree reader, so the scan cannot run past the root.
        /// </summary>
        private static void Read(XmlReader reader, string aRootNodeName, out List<TSessionParameter> outSessionParameters)
        {
            outSessionParameters = null;
            if (TXMLOperator.gotoNode(reader, aRootNodeName))
            {
                outSessionParameters = new List<TSessionParameter>();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == aRootNodeName)
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        // Only a Name element starts a parameter. A Parameter with no Name child
                        // adds nothing, even if it has a Value.
                        if (reader.IsStartElement(("Name")))
                        {
                            TSessionParameter sp = new TSessionParameter();
                            do
                            {
                                // The inner loop starts on the Name element itself and runs to
                                // </Parameter>, pairing the Name and Value of one Parameter. For
                                // example, <Parameter><Name>a</Name><Value>1</Value></Parameter>
                                // gives Name=a, Value=1. The Quoted child the writer adds matches
                                // no branch and is passed over.
                                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Parameter")
                                {
                                    break;
                                }
                                else
                                {
                                    reader.MoveToContent();
                                    if (reader.IsStartElement(("Name")))
                                    {
                                        sp.Name = TXMLOperator.readNodeValue(reader);
                                    }
                                    else if (reader.IsStartElement("Value"))
                                    {
                                        sp.Value = TXMLOperator.readNodeValue(reader);
                                    }
                                }
                            } while (reader.Read());
                            // The parameter is added only after its </Parameter>, so its Name and
                            // Value are both set, or left null if missing.
                            outSessionParameters.Add(sp);
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Reads a PreScript or PostScript wrapper into ScriptData. Script fills Content and Remark
        /// fills Remark, matching the shape the script writer emits. The result stays null when the
        /// wrapper is absent.
        /// </summary>
        private static void Read(XmlReader reader, string aRootNodeName, out ScriptData outScript)
        {
            outScript = null;
            if (TXMLOperator.gotoNode(reader, aRootNodeName))
            {
                outScript = new ScriptData();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == aRootNodeName)
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement(("Script")))
                        {
                            outScript.Content = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("Remark"))
                        {
                            outScript.Remark = TXMLOperator.readNodeValue(reader);
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// The loop has no end-tag check, so it runs to the end of the document and collects every
        /// Value element after the Values start. cvl is null when no Values element exists, and its
        /// list is empty when there are no Value elements.
        /// </summary>
        public static void ReadValues(string aXML, out CriteriaValueList cvl)
        {
            cvl = null;
            using (StringReader strreader = new StringReader(aXML))
            {
                using (XmlReader reader = XmlReader.Create(strreader, SQLWorkloadXML.ReaderSettings))
                {
                    if (TXMLOperator.gotoNode(reader, "Values"))
                    {
                        cvl = new CriteriaValueList();
                        cvl.Values = new List<string>();
                        do
                        {
                            reader.MoveToContent();
                            if (reader.IsStartElement("Value"))
                            {
                                cvl.Values.Add(TXMLOperator.readNodeValue(reader));
                            }
                        } while (reader.Read());
                    }
                }
            }
        }

        /// <summary>
        /// Always returns a list, possibly empty, never null. Each Category element adds its
        /// HTML-decoded category attribute in document order. Category elements without that
        /// attribute still add an entry.
        /// </summary>
        public static List<string> ReadOutlinesCategory(string aCategoryXML)
        {
            List<string> categoryLst = new List<string>();
            using (StringReader strreader = new StringReader(aCategoryXML))
            {
                using (XmlReader reader = XmlReader.Create(strreader, SQLWorkloadXML.ReaderSettings))
                {
                    if (TXMLOperator.gotoNode(reader, "Outlines"))
                    {
                        do
                        {
                            reader.MoveToContent();
                            if (reader.NodeType == XmlNodeType.Element && reader.IsStartElement("Category"))
                            {
                                categoryLst.Add(TXMLOperator.HtmlDecode(reader.GetAttribute("category")));
                            }
                        } while (reader.Read());
                    }
                }
            }
            return categoryLst;
        }

        /// <summary>
        /// Reads one Log element. Attributes give id, time, category, type and status. Header and
        /// Detail children give the message text, either as plain text or as a localized message
        /// built from a resource code and parameters.
        /// </summary>
        private static void Read(XmlReader reader, out AnalyzeLog log)
        {
            log = null;
            if (TXMLOperator.gotoNode(reader, "Log"))
            {
                log = new AnalyzeLog();
                do
                {
                    // The outer Logs element is not handled here; the Snapshot reader creates the
                    // collection and calls this once per Log.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Log")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement("Log"))
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    log.ID = reader.Value;
                                }
                                else if (reader.Name == "time")
                                {
                                    log.Time = SQLWorkloadXML.EngineTimeToDateTime(reader.Value);
                                }
                                else if (reader.Name == "category")
                                {
                                    log.Category = AIMString.ToAnalyzeLogCategory(reader.Value);
                                }
                                else if (reader.Name == "type")
                                {
                                    log.Type = AIMString.ToAnalyzeLogType(reader.Value);
                                }
                                else if (reader.Name == "status")
                                {
                                    log.Status = AIMString.ToAnalyzeLogStatus(reader.Value);
                                }
                            }
                        }
                        else if (reader.IsStartElement("Header"))
                        {
                            // A header with a headercode attribute is localized: the resource
                            // named by the code is formatted with the HeaderPara values as {0},
                            // {1} and so on. The code must name a string in rcAIMStatusError,
                            // because the result goes to string.Format with no blank check, unlike
                            // the ErrorMessage branch.
                            string headerCode = reader.GetAttribute("headercode");
                            if (string.IsNullOrEmpty(headerCode))
                            {
                                log.MessageHeader = TXMLOperator.readNodeValue(reader);
                            }
                            else
                            {
                                // header code is provided, so get the message from r/c for localization
                                List<string> paras = new List<string>(0);
                                XmlReader innerreader = reader.ReadSubtree();
                                innerreader.MoveToContent();
                                do
                                {
                                    if (innerreader.Name.Equals("HeaderPara"))
                                    {
                                        string para = TXMLOperator.readNodeValue(innerreader);
                                        // Each header parameter passes through
                                        // DisplayFormat.ToTryParseDisplay before formatting.
                                        // Detail parameters do not.
                                        para = DisplayFormat.ToTryParseDisplay(para);
                                        paras.Add(para);
                                    }
                                } while (innerreader.Read());
                                log.MessageHeader = string.Format(rcAIMStatusError.ResourceManager.GetString(headerCode), paras.ToArray());
                            }
                        }
                        else if (reader.IsStartElement("Detail"))
                        {
                            // Detail follows the header scheme, using detailcode and DetailPara.
                            string detailCode = reader.GetAttribute("detailcode");
                            if (string.IsNullOrEmpty(detailCode))
                            {
                                log.MessageDetail = TXMLOperator.readNodeValue(reader);
                            }
                            else
                            {
                                // detail code is provided, so get the message from r/c for localization
                                List<string> paras = new List<string>(0);
                                XmlReader innerreader = reader.ReadSubtree();
                                innerreader.MoveToContent();
                                do
                                {
                                    if (innerreader.Name.Equals("DetailPara"))
                                    {
                                        string para = TXMLOperator.readNodeValue(innerreader);
                                        // A DetailPara holding exactly "Not available" is replaced
                                        // by the localized rcAIM.NoPrivilege text before
                                        // formatting. Any other spelling or casing is used as it
                                        // is.
                                        if (para == "Not available")
                                        {
                                            para = rcAIM.NoPrivilege;
                                        }
                                        paras.Add(para);
                                    }
                                } while (innerreader.Read());
                                log.MessageDetail = string.Format(rcAIMStatusError.ResourceManager.GetString(detailCode), paras.ToArray());
                            }
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Parses one Snapshot into the snapshot object plus seven side values, which the caller
        /// writes into Set fields. All eight are null until the matching element appears. Indexes,
        /// session parameters and scripts are read from the Snapshot subtree, whatever wrappers
        /// enclose them.
        /// </summary>
        private static void Read(XmlReader reader, out ImpactSnapshot snapshot, out string ConnProf, out string schema, out List<TSessionParameter> oldSP, out List<TSessionParameter> newSP, out List<TIndexObject> indexes, out ScriptData preScript, out ScriptData postScript)
        {
            snapshot = null;
            ConnProf = null;
            schema = null;
            oldSP = null;
            newSP = null;
            indexes = null;
            preScript = null;
            postScript = null;
            if (TXMLOperator.gotoNode(reader, "Snapshot"))
            {
                // Carries the UIaction of the most recent Indexes element, so every IndexObj that
                // follows is tagged with it. It stays None when Indexes has no UIaction attribute.
                TLabSessionAndScenarioUIAction currentIndexUIAction = TLabSessionAndScenarioUIAction.None;
                snapshot = new ImpactSnapshot();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Snapshot")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement("Snapshot"))
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    snapshot.ID = reader.Value;
                                }
                                else if (reader.Name == "SnapshotType")
                                {
                                    snapshot.SnapshotType = AIMString.ToAnalyzeType(reader.Value);
                                }
                            }
                        }
                        else if (reader.IsStartElement("Logs"))
                        {
                            // Logs creates the collection that each following Log is stored into,
                            // so Log elements are expected inside Logs.
                            snapshot.Logs = new AnalyzeLogs();
                        }
                        else if (reader.IsStartElement("Log"))
                        {
                            AnalyzeLog log;
                            Read(reader, out log);
                            // Store takes only the log here, with no Found/NotFound options,
                            // unlike SQLs and Impacts.
                            snapshot.Logs.Store(log);
                        }
                        else if (reader.IsStartElement("Indexes"))
                        {
                            // Each Indexes element starts a new list, so when there are two, only
                            // the second list survives.
                            indexes = new List<TIndexObject>();
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "UIaction")
                                {
                                    currentIndexUIAction = TVirtualIndexCommon.ToTLabSessionAndScenarioUIAction(reader.Value);
                                }
                            }
                        }
                        else if (reader.IsStartElement("IndexObj"))
                        {
                            // Each IndexObj is built from its own subtree and then tagged with the
                            // UIaction of the enclosing Indexes element.
                            indexes.Add(new TIndexObject(reader.ReadSubtree()));
                            indexes[indexes.Count - 1].UIAction = currentIndexUIAction;
                        }
                        else if (reader.IsStartElement("SnapshotConnectionProfile"))
                        {
                            // The snapshot's profile is wrapped like the source profile. Empty
                            // text becomes null, and any Password sibling is passed over.
                            if (TXMLOperator.gotoNode(reader, "ConnectionProfile"))
                            {
                                string strTemp = TXMLOperator.readNodeValue(reader);
                                ConnProf = string.IsNullOrEmpty(strTemp) ? null : strTemp;
                            }
                        }
                        else if (reader.IsStartElement("SnapshotSchema"))
                        {
                            schema = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("SessionParametersOriginal"))
                        {
                            // The arguments are evaluated left to right, and ReadSubtree does not
                            // move the outer reader, so reader.Name is still
                            // SessionParametersOriginal when passed as the root name. The subtree
                            // keeps the parameter scan inside this element.
                            Read(reader.ReadSubtree(), reader.Name, out oldSP);
                        }
                        else if (reader.IsStartElement("SessionParametersNew"))
                        {
                            Read(reader.ReadSubtree(), reader.Name, out newSP);
                        }
                        else if (reader.IsStartElement("PreScript"))
                        {
                            // Scripts are read with the main reader, not a subtree, so the script
                            // reader advances this loop's reader to the script's end tag.
                            Read(reader, reader.Name, out preScript);
                        }
                        else if (reader.IsStartElement("PostScript"))
                        {
                            Read(reader, reader.Name, out postScript);
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Parses one Impact: id, summary, SQL ids, recommended indexes, timeslot charts and
        /// references, and database difference data. outImpact is null when no Impact element is
        /// reached.
        /// </summary>
        private static void Read(XmlReader reader, out Impact outImpact)
        {
            outImpact = null;
            if (TXMLOperator.gotoNode(reader, "Impact"))
            {
                outImpact = new Impact();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Impact")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement("Impact"))
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    outImpact.ID = reader.Value;
                                }
                            }
                        }
                        else if (reader.IsStartElement("ImpactSummary"))
                        {
                            ImpactSummary summary;
                            // The summary reader runs to </ImpactSummary>, so its SQL and Index
                            // elements never reach the SQL and Index branches below.
                            Read(reader, out summary);
                            outImpact.Summary = summary;
                        }
                        else if (reader.IsStartElement("SQLs"))
                        {
                            outImpact.SQLs = new WorkloadSQLs();
                        }
                        else if (reader.IsStartElement("SQL"))
                        {
                            WorkloadSQL sql;
                            Read(reader, out sql);
                            // SQLs and SQL work as at Set level, but they fill the Impact's own
                            // collection.
                            outImpact.SQLs.Store(sql, Found.Replace, NotFound.Add);
                        }
                        else if (reader.IsStartElement("Indexes"))
                        {
                            outImpact.Indexes = new RecommendedIndexes();
                        }
                        else if (reader.IsStartElement("Index"))
                        {
                            RecommendedIndex index;
                            // The recommended index is parsed by SQLWorkloadOracleCommon, and its
                            // IndexObject must be set for the drop check that follows.
                            SQLWorkloadOracleCommon.Read(reader, out index);
                            // An index the analysis drops is scripted as dropped.
                            index.DropScript = index.IndexObject.IndexStatus == ZenmeMex.SQLSvr.Common.TIndexStatus.Dropped;
                            outImpact.Indexes.Store(index, Found.Replace, NotFound.Add);
                        }
                        else if (reader.IsStartElement("StructureData"))
                        {
                            // StructureData is read in its own loop up to </StructureData>. Only
                            // TimeBasedCharts and TimeBasedProjection are used, and anything else
                            // inside is passed over.
                            do
                            {
                                if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "StructureData")
                                {
                                    break;
                                }
                                else
                                {
                                    reader.MoveToContent();
                                    if (reader.IsStartElement("TimeBasedCharts")) { outImpact.Stat = new TimeslotedStats(reader, "TimeBasedCharts"); }
                                    else if (reader.IsStartElement("TimeBasedProjection")) { outImpact.ProjectionStats = new TimeslotedProjections(reader, "TimeBasedProjection"); }
                                }
                            } while (reader.Read());
                        }
                        else if (reader.IsStartElement("TimeslotRefSQL")) { outImpact.TimeslotedSQLIDs = new TimeslotedRefIDs(reader, "TimeslotRefSQL"); }
                        else if (reader.IsStartElement("TimeslotRefIndex")) { outImpact.TimeslotedIndexIDs = new TimeslotedRefIDs(reader, "TimeslotRefIndex"); }
                        else if (reader.IsStartElement("DifferenceSummary"))
                        {
                            List<DBDifferenceCounter> diffs;
                            // The difference summary becomes a flat list in which subcategories
                            // point back to their category through ParentID. See the
                            // DifferenceSummary reader.
                            Read(reader, out diffs);
                            outImpact.DBDifferenceSummary = diffs;
                        }
                        else if (reader.IsStartElement("DBInfos"))
                        {
                            // DBInfos creates the details collection, and each DBInfo is parsed
                            // and stored with Found.Replace and NotFound.Add.
                            outImpact.DBDifferenceDetails = new DBDifferenceDetails();
                        }
                        else if (reader.IsStartElement("DBInfo"))
                        {
                            DBDifferenceDetail diff;
                            Read(reader, out diff);
                            outImpact.DBDifferenceDetails.Store(diff, Found.Replace, NotFound.Add);
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Builds a RollbackProfile whose Items are assembled one Rollback at a time. Rollback
        /// starts a new RollbackData, the Post* children fill it, and &lt;/Rollback&gt; appends it.
        /// The order matters: a Post* child before any Rollback start has no RollbackData to fill.
        /// </summary>
        private static void Read(XmlReader reader, out RollbackProfile outRoll)
        {
            outRoll = null;
            if (TXMLOperator.gotoNode(reader, "RollbackProfile"))
            {
                outRoll = new RollbackProfile();
                // rb carries the Rollback being filled across loop iterations and is reset to null
                // once it is added.
                RollbackData rb = null;
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "RollbackProfile")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        // The profile's start element has no attributes to read here, so it is
                        // skipped. Everything after it, including end tags, goes through the
                        // branches below.
                        if (!reader.IsStartElement("RollbackProfile"))
                        {
                            if (reader.IsStartElement("ConnectionProfile"))
                            {
                                outRoll.ConnectionProfile = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.IsStartElement("Schema"))
                            {
                                outRoll.Schema = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.IsStartElement("Rollbacks"))
                            {
                                // Items exists only after a Rollbacks element, and every completed
                                // Rollback is added to it.
                                outRoll.Items = new List<RollbackData>();
                            }
                            else if (reader.IsStartElement("Rollback"))
                            {
                                rb = new RollbackData();
                            }
                            else if (reader.IsStartElement("PostScript"))
                            {
                                rb.Script = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.IsStartElement("PostDescription"))
                            {
                                // A description with post_description_code is localized from
                                // rcAIMStatusError using the PostDescriptionPara values. Without
                                // the code, the text is used as it is. The code must name an
                                // existing resource.
                                string descCode = reader.GetAttribute("post_description_code");
                                if (string.IsNullOrEmpty(descCode))
                                {
                                    rb.Desc = TXMLOperator.readNodeValue(reader);
                                }
                                else
                                {
                                    // description code is provided, so get the message from r/c for localization
                                    List<string> paras = new List<string>(0);
                                    XmlReader innerreader = reader.ReadSubtree();
                                    innerreader.MoveToContent();
                                    do
                                    {
                                        if (innerreader.Name.Equals("PostDescriptionPara"))
                                        {
                                            paras.Add(TXMLOperator.readNodeValue(innerreader));
                                        }
                                    } while (innerreader.Read());
                                    rb.Desc = string.Format(rcAIMStatusError.ResourceManager.GetString(descCode), paras.ToArray());
                                }
                            }
                            else if (reader.IsStartElement("PostError"))
                            {
                                rb.Error = TXMLOperator.readNodeValue(reader);
                            }
                            else if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Rollback")
                            {
                                outRoll.Items.Add(rb);
                                rb = null;
                            }
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Flattens the Category/SubCategory tree into one list with sequential string IDs. For
        /// example, category A (count 3) with subcategories X and Y, then category B, gives A=0,
        /// X=1 with parent 0, Y=2 with parent 0, B=3.
        /// </summary>
        private static void Read(XmlReader reader, out List<DBDifferenceCounter> outDiffs)
        {
            int count = 0;
            outDiffs = null;
            if (TXMLOperator.gotoNode(reader, "DifferenceSummary"))
            {
                outDiffs = new List<DBDifferenceCounter>();
                DBDifferenceCounter catCounter = null;
                do
                {
                    // Break when we reach the end of DifferenceSummary
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "DifferenceSummary")
                    {
                        break;
                    }

                    // Clearing the current category at </Category> means a SubCategory outside any
                    // Category finds no parent.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Category")
                    {
                        catCounter = null;
                    }

                    reader.MoveToContent();
                    if (!reader.IsStartElement("DifferenceSummary"))
                    {
                        if (reader.IsStartElement("Category"))
                        {
                            DBDifferenceCounter category = new DBDifferenceCounter();

                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "type")
                                {
                                    category.Category = AIMString.ToDBDifferenceCategory(reader.Value);
                                }
                                else if (reader.Name == "count")
                                {
                                    // count is the attribute's total for this category. The IDs
                                    // come from the local count variable, which numbers list
                                    // entries.
                                    category.Counter = int.Parse(reader.Value);
                                }
                            }
                            category.ID = count.ToString();
                            count++;

                            catCounter = category;
                            outDiffs.Add(category);
                        }
                        else if (reader.IsStartElement("SubCategory"))
                        {
                            DBDifferenceCounter subCat = new DBDifferenceCounter();
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "type")
                                {
                                    subCat.SubCategory = AIMString.ToDBDifferenceSubCategory(reader.Value);
                                }
                                else if (reader.Name == "count")
                                {
                                    subCat.Counter = int.Parse(reader.Value);
                                }
                            }
                            if (subCat.SubCategory != DBDifferenceSubCategory.None) // Skip SubCategory of None being stored, as some items like Cost Decrease do not have one which leaves a SubCat of None
                            {
                                subCat.ID = count.ToString();
                                count++;
                                // Subcategories copy the category enum and take the parent's ID. A
                                // SubCategory must therefore follow its Category start inside the
                                // same Category.
                                subCat.Category = catCounter.Category;
                                subCat.ParentID = catCounter.ID;
                                outDiffs.Add(subCat);
                            }
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Reads one DBInfo difference record. Item names, their diff flags and per-column old and
        /// new values are written into dictionaries through Store. The state variables below carry
        /// context between sibling elements, so the element order must follow the writer's order.
        /// </summary>
        private static void Read(XmlReader reader, out DBDifferenceDetail outDiff)
        {
            outDiff = null;
            if (TXMLOperator.gotoNode(reader, "DBInfo"))
            {
                // count is the column position within the current ItemValues. currentStatus and
                // currentItem hold the last Item's diff flag and name, and currentValType holds
                // the last ItemValues type.
                int count = 0;
                bool currentStatus = false;
                string currentItem = "";
                DBDifferenceType currentValType = DBDifferenceType.None;
                outDiff = new DBDifferenceDetail();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "DBInfo")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        if (reader.IsStartElement("DBInfo"))
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    outDiff.ID = reader.Value;
                                }
                            }
                        }
                        else if (reader.IsStartElement("Category"))
                        {
                            outDiff.Category = AIMString.ToDBDifferenceCategory(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("SubCategory"))
                        {
                            outDiff.SubCategory = AIMString.ToDBDifferenceSubCategory(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("DateTimeOld"))
                        {
                            outDiff.DateTimeOld = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("DateTimeNew"))
                        {
                            outDiff.DateTimeNew = SQLWorkloadXML.EngineTimeToDateTime(TXMLOperator.readNodeValue(reader));
                        }
                        else if (reader.IsStartElement("DBErrorOld"))
                        {
                            outDiff.ErrorOld = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("DBErrorNew"))
                        {
                            outDiff.ErrorNew = TXMLOperator.readNodeValue(reader);
                        }
                        else if (reader.IsStartElement("FieldNameOld"))
                        {
                            // Column lists are comma-separated with empty entries removed, so
                            // "A,,B" gives A and B. Names are not trimmed, so "A, B" keeps a
                            // leading space on the second name.
                            string[] colList = TXMLOperator.readNodeValue(reader).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            outDiff.ColumnNamesOld = new List<string>(colList);
                        }
                        else if (reader.IsStartElement("FieldNameNew"))
                        {
                            string[] colList = TXMLOperator.readNodeValue(reader).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            outDiff.ColumnNamesNew = new List<string>(colList);
                        }
                        else if (reader.IsStartElement("Items"))
                        {
                            // Items resets all three dictionaries, discarding any values stored
                            // before it.
                            outDiff.ItemToDiff = new Dictionary<string, bool>();
                            outDiff.ColumnToItemToValueOld = new Dictionary<string, Dictionary<string, string>>();
                            outDiff.ColumnToItemToValueNew = new Dictionary<string, Dictionary<string, string>>();
                        }
                        else if (reader.IsStartElement("Item"))
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "id")
                                {
                                    // Nothing
                                }
                                else if (reader.Name == "diff")
                                {
                                    // Here the parsed out value is kept and the return value is
                                    // ignored. currentStatus persists, so an Item without a diff
                                    // attribute inherits the previous Item's flag.
                                    TOracleCommon.VagueParseBool(reader.Value, out currentStatus);
                                }
                            }
                        }
                        else if (reader.IsStartElement("ItemName"))
                        {
                            // The ItemName is stored together with the diff flag read from its
                            // Item element, which must come first.
                            currentItem = TXMLOperator.readNodeValue(reader);
                            outDiff.Store(currentItem, currentStatus);
                        }
                        else if (reader.IsStartElement("ItemValues"))
                        {
                            // Each ItemValues restarts the column index at 0, so values are
                            // matched to columns from the start for every old or new group.
                            count = 0;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.Name == "type")
                                {
                                    currentValType = AIMString.ToDBDifferenceType(reader.Value);
                                }
                            }
                        }
                        else if (reader.IsStartElement("ItemValue"))
                        {
                            // The k-th ItemValue goes to the k-th column of the list chosen by
                            // type. For example, with FieldNameOld "A,B", item x and values v1 and
                            // v2 under an old-typed ItemValues, the calls are Store(old, A, x, v1)
                            // then Store(old, B, x, v2). The FieldName element must come before
                            // the values.
                            outDiff.Store(currentValType, outDiff.GetColumns(currentValType)[count], currentItem, TXMLOperator.readNodeValue(reader));
                            count++;
                        }
                    }
                } while (reader.Read());
            }
        }

        /// <summary>
        /// Reads counts from ImpactSummary attributes. PlanChange gives plan-change totals, SQL
        /// gives totals and per-statement-type counts, and Index gives index counts. outSummary is
        /// null when no ImpactSummary element is reached.
        /// </summary>
        private static void Read(XmlReader reader, out ImpactSummary outSummary)
        {
            outSummary = null;
            if (TXMLOperator.gotoNode(reader, "ImpactSummary"))
            {
                outSummary = new ImpactSummary();
                do
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "ImpactSummary")
                    {
                        break;
                    }
                    else
                    {
                        reader.MoveToContent();
                        if (!reader.IsStartElement("ImpactSummary"))
                        {
                            // PlanChange has its own inner loop up to </PlanChange>, which handles
                            // either attribute-bearing PlanChange or All, HasCostToNoCost and
                            // NoCostToHasCost children.
                            if (reader.IsStartElement("PlanChange"))
                            {
                                do
                                {
                                    if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "PlanChange")
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        reader.MoveToContent();
                                        // When PlanChange itself carries attributes, they give
                                        // Structure and CostOnly, and the break leaves the inner
                                        // loop at once. The outer loop then walks any children,
                                        // which match none of its branches.
                                        if (reader.IsStartElement("PlanChange") && reader.HasAttributes)
                                        {
                                            while (reader.MoveToNextAttribute())
                                            {
                                                if (reader.Name == "Structure")
                                                {
                                                    outSummary.Structure = int.Parse(reader.Value);
                                                }
                                                else if (reader.Name == "CostOnly")
                                                {
                                                    outSummary.CostOnly = int.Parse(reader.Value);
                                                }
                                            }
                                            break;
                                        }
                                        else if (reader.IsStartElement("All"))
                                        {
                                            while (reader.MoveToNextAttribute())
                                            {
                                                if (reader.Name == "Structure")
                                                {
                                                    outSummary.Structure = int.Parse(reader.Value);
                                                }
                                                else if (reader.Name == "CostOnly")
                                                {
                                                    outSummary.CostOnly = int.Parse(reader.Value);
                                                }
                                            }
                                        }
                                        else if (reader.IsStartElement("HasCostToNoCost"))
                                        {
                                            while (reader.MoveToNextAttribute())
                                            {
                                                if (reader.Name == "Structure")
                                                {
                                                    outSummary.StructureBecomeNoCost = int.Parse(reader.Value);
                                                }
                                                else if (reader.Name == "CostOnly")
                                                {
                                                    outSummary.CostOnlyBecomeNoCost = int.Parse(reader.Value);
                                                }
                                            }
                                        }
                                        else if (reader.IsStartElement("NoCostToHasCost"))
                                        {
                                            while (reader.MoveToNextAttribute())
                                            {
                                                if (reader.Name == "Structure")
                                                {
                                                    outSummary.StructureBecomeHasCost = int.Parse(reader.Value);
                                                }
                                                else if (reader.Name == "CostOnly")
                                                {
                                                    outSummary.CostOnlyBecomeHasCost = int.Parse(reader.Value);
                                                }
                                            }
                                        }
                                    }
                                } while (reader.Read());
                            }
                            else if (reader.IsStartElement("SQL"))
                            {
                                // Fixed attribute names give the SQL totals. Any other attribute
                                // name is read as a statement type.
                                while (reader.MoveToNextAttribute())
                                {
                                    if (reader.Name == "AffectedAll")
                                    {
                                        outSummary.AffectedSQL = int.Parse(reader.Value);
                                    }
                                    else if (reader.Name == "AnalyzedAll")
                                    {
                                        outSummary.AnalyzedSQL = int.Parse(reader.Value);
                                    }
                                    else if (reader.Name == "NoChange")
                                    {
                                        outSummary.NoChange = int.Parse(reader.Value);
                                    }
                                    else if (reader.Name == "Invalid")
                                    {
                                        outSummary.Invalid = int.Parse(reader.Value);
                                    }
                                    else
                                    {
                                        // An attribute name that StringToSQLStatementType
                                        // recognizes has its value stored as that type's affected
                                        // count. Names it returns Unknow for are dropped.
                                        TSQLStatementType sqlType = TOracleCommonString.StringToSQLStatementType(reader.Name);
                                        if (sqlType != TSQLStatementType.Unknow)
                                        {
                                            outSummary.SetAffectedSQL(sqlType, int.Parse(reader.Value));
                                        }
                                    }
                                }
                            }
                            else if (reader.IsStartElement("Index"))
                            {
                                // AffectedAll is the number of affected indexes and All the number
                                // of defined indexes.
                                while (reader.MoveToNextAttribute())
                                {
                                    if (reader.Name == "AffectedAll")
                                    {
                                        outSummary.AffectedIndex = int.Parse(reader.Value);
                                    }
                                    else if (reader.Name == "All")
                                    {
                                        outSummary.DefinedIndex = int.Parse(reader.Value);
                                    }
                                }
                            }
                        }
                    }
                } while (reader.Read());
            }
        }
        #endregion

        #region Write
        /// <summary>
        /// Serializes one Set as a whole document. The writer is disposed before ToString, so all
        /// output has been flushed into the StringBuilder.
        /// </summary>
        public static string Write(Set aSet)
        {
            // Every public writer locks the shared WriterSettings object, so concurrent calls that
            // share it run one at a time.
            lock (SQLWorkloadXML.WriterSettings)
            {
                StringBuilder strBuilder = new StringBuilder();
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(strBuilder, SQLWorkloadXML.WriterSettings))
                {
                    writer.WriteStartDocument();
                    Write(writer, aSet);
                    writer.WriteEndDocument();
                }
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Writes a Sets wrapper with one Set per list item, in list order. An empty list gives an
        /// empty Sets element.
        /// </summary>
        public static string Write(List<Set> aSets)
        {
            lock (SQLWorkloadXML.WriterSettings)
            {
                StringBuilder strBuilder = new StringBuilder();
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(strBuilder, SQLWorkloadXML.WriterSettings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Sets");
                    foreach (Set set in aSets)
                    {
                        Write(writer, set);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Writes the Set fields a request needs: ids, connection data, snapshot definition,
        /// criteria, SQL ids, Datatypes, scan criteria and Impacts. Most parts are left out when
        /// null or empty. The element names mostly mirror those the Set reader recognizes.
        /// </summary>
        private static void Write(System.Xml.XmlWriter _Writer, Set aSet)
        {
            // Keeps the password fetched for the main ConnectionProfile, so later blocks naming
            // the same profile reuse it instead of calling GetPassword again. Only the main
            // profile is added. For example, a source profile equal to a compared profile, but
            // different from the main one, is fetched twice.
            Dictionary<string, string> profPassDict = new Dictionary<string, string>();

            _Writer.WriteStartElement("Set");
            // Attributes are written only when set: an empty ID, State None or AnalyzeType None
            // leaves the attribute out.
            if (!string.IsNullOrEmpty(aSet.ID)) { _Writer.WriteAttributeString("id", aSet.ID); }
            if (aSet.State != SetState.None) { _Writer.WriteAttributeString("status", AIMString.From(aSet.State)); }
            if (aSet.AnalyzeType != AnalyzeType.None) { _Writer.WriteAttributeString("AnalyzeType", AIMString.From(aSet.AnalyzeType)); }

            if (!string.IsNullOrEmpty(aSet.ConnectionProfile))
            {
                // Each connection profile written is followed by a Password node from
                // TConnectionManager.GetPassword.
                TXMLOperator.WriteNode(_Writer, "ConnectionProfile", aSet.ConnectionProfile);
                string pass = TConnectionManager.GetPassword(aSet.ConnectionProfile);
                TXMLOperator.WriteNode(_Writer, "Password", pass);
                profPassDict[aSet.ConnectionProfile] = pass;
            }
            if (!string.IsNullOrEmpty(aSet.ParsingUser)) { TXMLOperator.WriteNode(_Writer, "Schema", aSet.ParsingUser); }

            if (!string.IsNullOrEmpty(aSet.SourceConnectionProfile))
            {
                _Writer.WriteStartElement("SourceConnectionProfile");
                TXMLOperator.WriteNode(_Writer, "ConnectionProfile", aSet.SourceConnectionProfile);
                string pass;
                if (!profPassDict.TryGetValue(aSet.SourceConnectionProfile, out pass))
                {
                    pass = TConnectionManager.GetPassword(aSet.SourceConnectionProfile);
                }
                TXMLOperator.WriteNode(_Writer, "Password", pass);
                _Writer.WriteEndElement();
            }
            if (!string.IsNullOrEmpty(aSet.SourceParsingUser)) { TXMLOperator.WriteNode(_Writer, "SourceSchema", aSet.SourceParsingUser); }

            // The Original and Snapshot part is written when any one of its nine sources is set.
            // If only ValidateSQLParsingSchema is set, the output still contains an empty
            // Snapshots/Snapshot pair.
            if (!string.IsNullOrEmpty(aSet.ValidateSQLConnProfile) || !string.IsNullOrEmpty(aSet.ValidateSQLParsingSchema) || !string.IsNullOrEmpty(aSet.ComparedConnProfile) || !string.IsNullOrEmpty(aSet.ComparedParsingSchema) || aSet.SessionParametersOriginal != null || aSet.SessionParametersNew != null || aSet.AvailableIndex.HasElement() || aSet.PreScript != null || aSet.PostScript != null)
            {
                if (!string.IsNullOrEmpty(aSet.ValidateSQLConnProfile))
                {
                    _Writer.WriteStartElement("OriginalConnectionProfile");
                    TXMLOperator.WriteNode(_Writer, "ConnectionProfile", aSet.ValidateSQLConnProfile);
                    string pass;
                    if (!profPassDict.TryGetValue(aSet.ValidateSQLConnProfile, out pass))
                    {
                        pass = TConnectionManager.GetPassword(aSet.ValidateSQLConnProfile);
                    }
                    TXMLOperator.WriteNode(_Writer, "Password", pass);
                    _Writer.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(aSet.ValidateSQLParsingSchema)) { TXMLOperator.WriteNode(_Writer, "OriginalSchema", aSet.ValidateSQLParsingSchema); }

                // The Snapshots/Snapshot pair is always written inside this block. Its attributes
                // are added only when Snapshot is not null.
                _Writer.WriteStartElement("Snapshots");
                _Writer.WriteStartElement("Snapshot");
                if (aSet.Snapshot != null) { _Writer.WriteAttributeString("id", aSet.Snapshot.ID); _Writer.WriteAttributeString("SnapshotType", AIMString.From(aSet.Snapshot.SnapshotType)); }

                if (!string.IsNullOrEmpty(aSet.ComparedConnProfile))
                {
                    _Writer.WriteStartElement("SnapshotConnectionProfile");
                    TXMLOperator.WriteNode(_Writer, "ConnectionProfile", aSet.ComparedConnProfile);
                    string pass;
                    if (!profPassDict.TryGetValue(aSet.ComparedConnProfile, out pass))
                    {
                        pass = TConnectionManager.GetPassword(aSet.ComparedConnProfile);
                    }
                    TXMLOperator.WriteNode(_Writer, "Password", pass);
                    _Writer.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(aSet.ComparedParsingSchema)) { TXMLOperator.WriteNode(_Writer, "SnapshotSchema", aSet.ComparedParsingSchema); }
                // Session parameters share one SnapshotDef, and each list gets its own element
                // with Name, Value and Quoted per Parameter. An empty but non-null list still
                // writes its element.
                if (aSet.SessionParametersOriginal != null || aSet.SessionParametersNew != null)
                {
                    _Writer.WriteStartElement("SnapshotDef");
                    if (aSet.SessionParametersOriginal != null)
                    {
                        _Writer.WriteStartElement("SessionParametersOriginal");
                        foreach (TSessionParameter sp in aSet.SessionParametersOriginal)
                        {
                            _Writer.WriteStartElement("Parameter");
                            TXMLOperator.WriteNode(_Writer, "Name", sp.Name);
                            TXMLOperator.WriteNode(_Writer, "Value", sp.Value);
                            TXMLOperator.WriteNode(_Writer, "Quoted", SQLWorkloadString.From(sp.Quote), false);
                            _Writer.WriteEndElement(); //Parameter
                        }
                        _Writer.WriteEndElement(); //SessionParametersOriginal
                    }
                    if (aSet.SessionParametersNew != null)
                    {
                        _Writer.WriteStartElement("SessionParametersNew");
                        foreach (TSessionParameter sp in aSet.SessionParametersNew)
                        {
                            _Writer.WriteStartElement("Parameter");
                            TXMLOperator.WriteNode(_Writer, "Name", sp.Name);
                            TXMLOperator.WriteNode(_Writer, "Value", sp.Value);
                            TXMLOperator.WriteNode(_Writer, "Quoted", SQLWorkloadString.From(sp.Quote), false);
                            _Writer.WriteEndElement(); //Parameter
                        }
                        _Writer.WriteEndElement(); //SessionParametersNew
                    }
                    _Writer.WriteEndElement(); //SnapshotDef
                }
                // Available indexes are written as raw XML from each index's ToXML.
                if (aSet.AvailableIndex.HasElement())
                {
                    _Writer.WriteStartElement("Indexes");
                    foreach (TIndexObject index in aSet.AvailableIndex)
                    {
                        _Writer.WriteRaw(index.ToXML()); // Otherwise every bit of AIM XML in the DB would have an extra tag
                    }
                    _Writer.WriteEndElement(); //Indexes
                }
                // Scripts go in a second SnapshotDef, separate from the one holding session
                // parameters. Either script may be null and is then left out.
                if (aSet.PreScript != null || aSet.PostScript != null)
                {
                    _Writer.WriteStartElement("SnapshotDef");
                    Write(_Writer, "PreScript", aSet.PreScript);
                    Write(_Writer, "PostScript", aSet.PostScript);
                    _Writer.WriteEndElement(); //SnapshotDef
                }

                _Writer.WriteEndElement(); //Snapshot
                _Writer.WriteEndElement(); //Snapshots
            }
            // CollectCriteria is serialized by SQLWorkloadOracleCommon, the counterpart of the
            // reader branch for the same element.
            if (aSet.CollectCriteria != null) { SQLWorkloadOracleCommon.Write(_Writer, aSet.CollectCriteria); }
            // Only SQL ids are written, through the SQLs writer.
            if (aSet.SQLs != null) { Write(_Writer, aSet.SQLs); }
            if (aSet.Name != null) { TXMLOperator.WriteNode(_Writer, "Name", aSet.Name); }

            // Datatypes lists which parts are requested; see the Datatypes writer for the names
            // used.
            if (aSet.Datatypes != null) { Write(_Writer, aSet.Datatypes); }
            if (aSet.ScanCriteria != null)
            {
                SQLWorkloadSQLServerCommon.Write(_Writer, aSet.ScanCriteria);
                // The shared writer names a file but carries no text; the text to scan (clipboard or typed) goes beside it.
                if (!string.IsNullOrEmpty(aSet.ScanCriteria.Text))
                    TXMLOperator.WriteNode(_Writer, "ScanText", aSet.ScanCriteria.Text, true);
            }
            // Impacts are written only when the collection has elements, each with just its id and
            // SQL ids.
            if (aSet.Impacts.HasElement())
            {
                _Writer.WriteStartElement("Impacts");

                foreach (Impact imp in aSet.Impacts)
                {
                    Write(_Writer, imp);
                }
                _Writer.WriteEndElement(); //Impacts
            }

            _Writer.WriteEndElement();//Set
        }

        /// <summary>
        /// Writes the PreScript or PostScript wrapper named by tag, with Script and Remark
        /// children, the same shape the ScriptData reader reads back.
        /// </summary>
        private static void Write(System.Xml.XmlWriter _Writer, string tag, ScriptData script)
        {
            // Either script may be set alone; the other one is left out.
            if (script == null)
                return;
            _Writer.WriteStartElement(tag);
            TXMLOperator.WriteNode(_Writer, "Script", script.Content);
            TXMLOperator.WriteNode(_Writer, "Remark", script.Remark);
            _Writer.WriteEndElement();//PreScript or PostScript
        }

        /// <summary>
        /// An Impact is written as its id plus SQL ids. Summary, indexes and statistics are not
        /// written.
        /// </summary>
        private static void Write(System.Xml.XmlWriter _Writer, Impact aImp)
        {
            _Writer.WriteStartElement("Impact");
            if (!string.IsNullOrEmpty(aImp.ID)) { _Writer.WriteAttributeString("id", aImp.ID); }

            if (aImp.SQLs != null) { Write(_Writer, aImp.SQLs); }

            _Writer.WriteEndElement();//Impact
        }

        /// <summary>
        /// Writes a Set holding an id, a UserIgnored flag and the SQL ids. The flag is
        /// bool.ToString, so it reads "True" only for IgnoreByUser and "False" otherwise.
        /// </summary>
        public static string Write(IgnoreSQLs aIgnoreSQLs)
        {
            lock (SQLWorkloadXML.WriterSettings)
            {
                StringBuilder strBuilder = new StringBuilder();
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(strBuilder, SQLWorkloadXML.WriterSettings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Set");
                    if (!string.IsNullOrEmpty(aIgnoreSQLs.Set.ID))
                    {
                        writer.WriteAttributeString("id", aIgnoreSQLs.Set.ID);
                    }
                    writer.WriteElementString("UserIgnored", (aIgnoreSQLs.Ignore == UserIgnore.IgnoreByUser).ToString());

                    Write(writer, aIgnoreSQLs.Set.SQLs);

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                return strBuilder.ToString();
            }
        }

        /// <summary>
        /// Each SQL is written as an empty SQL element carrying only its id. An empty sequence
        /// still writes an empty SQLs element.
        /// </summary>
        private static void Write(System.Xml.XmlWriter _Writer, IEnumerable<WorkloadSQL> aSQLs)
        {
            _Writer.WriteStartElement("SQLs");

            foreach (WorkloadSQL sql in aSQLs)
            {
                _Writer.WriteStartElement("SQL");
                _Writer.WriteAttributeString("id", sql.ID);
                _Writer.WriteEndElement();
            }
            _Writer.WriteEndElement();//SQLs
        }

        /// <summary>
        /// Each requested Datatype becomes a Datatype element whose node attribute names an
        /// element. An enum value with no case here gives a Datatype element without a node
        /// attribute.
        /// </summary>
        private static void Write(System.Xml.XmlWriter writer, List<Datatype> data)
        {
            writer.WriteStartElement("Datatypes");
            foreach (Datatype a in data)
            {
                writer.WriteStartElement("Datatype");
                switch (a)
                {
                    case Datatype.LoadCollectCriteria:
                        writer.WriteAttributeString("node", "CollectCriteria");
                        break;
                    case Datatype.LoadSQLs:
                        writer.WriteAttributeString("node", "SQLs");
                        // Only the SQLs request carries each="20".
                        writer.WriteAttributeString("each", "20");
                        break;
                    case Datatype.LoadAnalyzeCriteria:
                        writer.WriteAttributeString("node", "AnalyzeCriteria");
                        break;
                    case Datatype.UpdateRecentSortingDate:
                        writer.WriteAttributeString("node", "RecentSorting");
                        break;
                    case Datatype.LoadLogs:
                        writer.WriteAttributeString("node", "Logs");
                        break;
                    case Datatype.LoadRollbacks:
                        writer.WriteAttributeString("node", "RollbackProfiles");
                        break;
                    case Datatype.Revalidate:
                        writer.WriteAttributeString("node", "Revalidate");
                        break;
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement(); //Datatypes
        }
        #endregion
    }
}
