/*
 * Converts SQL workload data between XML and in-memory objects: snapshot statistics held as a
 * dictionary keyed by CriteriaGraphData, projection stats, chart and goal stats, and plain
 * name/value stat lists. The static constructor fills the element and attribute name strings and
 * the shared reader and writer settings before any method runs. Each reader uses the same pattern:
 * TXMLOperator.gotoNode positions on a start tag, then a do/while loop steps with Read until that
 * tag's end element or the end of input, matching child elements by name and then walking their
 * attributes. Writing covers only snapshots: WriteSnap opens one element per snapshot and Write
 * fills its attributes, and Read(XmlReader, out SnapshotStat) reverses this while also accepting
 * alternate attribute names. Dates pass through the engine-time helpers, which treat a TimeSpan as
 * an offset from the OLE Automation zero date.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.SQLWorkload
{
	/// <summary>
	/// Holds only static members, so an instance carries no state; every method works on the reader
	/// or writer passed in.
	/// </summary>
	public class SQLWorkloadXML
	{
		/// <summary>
		/// Shared by every reader this class creates; ReadSnapshots passes it to XmlReader.Create,
		/// so a change here affects all snapshot parsing.
		/// </summary>
		public static XmlReaderSettings ReaderSettings;

		/// <summary>
		/// Configured for UTF-16 output with no XML declaration; CloseOutput means disposing a
		/// writer built from it also closes the stream underneath.
		/// </summary>
		public static XmlWriterSettings WriterSettings;

		/// <summary>
		/// Attribute names for a snapshot element; Write emits them and Read(XmlReader, out
		/// SnapshotStat) matches them, so both must change together.
		/// </summary>
		private static string Z_id;

		private static string Z_num;

		private static string Z_from;

		private static string Z_to;

		private static string Z_enable;

		private const string Z_Timeslot = "Timeslot";

		private static string Z_Projection = "Projection";

		private static string Z_ProjectionStat = "Stat";

		private static string Z_ProjectionName = "Name";

		private static string Z_ProjectionOrig = "Orig";

		private static string Z_ProjectionProj = "Proj";

		private static string Z_Charts = "Charts";

		private static string Z_Percent = "Percent";

		private static string Z_OriginalValue = "OriginalValue";

		private static string Z_FigureValue = "FigureValue";

		private static string Z_Series = "Series";

		private static string Z_Cost = "Cost";

		private static string Z_CPU = "CPU";

		private static string Z_IO = "IO";

		private static string Z_Time = "Time";

		private static string Z_Balance = "Balance";

		private static string Z_Stat = "Stat";

		private static string Z_DiskReads = "DiskReads";

		private static string Z_DirectWrites = "DirectWrites";

		private static string Z_TotalSQL = "TotalSQL";

		private static string Z_SingleUseSQL = "SingleUseSQL";

		private static string Z_NumDelete = "NumDelete";

		private static string Z_NumInsert = "NumInsert";

		private static string Z_NumSelect = "NumSelect";

		private static string Z_NumMerge = "NumMerge";

		private static string Z_NumSQL = "NumSQL";

		private static string Z_NumUpdate = "NumUpdate";

		/// <summary>
		/// XML names are case-sensitive, so "Id", the per-snapshot element, and "id", the attribute
		/// held in Z_id, are separate names.
		/// </summary>
		private static string Z_Id = "Id";

		private static string Z_Snap = "Snap";

		private static string Z_Snaps = "Snaps";

		private static string Z_Statistics = "Statistics";

		private static string Z_Name = "Name";

		private static string Z_Total_Worker_Time = "Total_Worker_Time";

		private static string Z_Total_Logical_Reads = "Total_Logical_Reads";

		private static string Z_Total_Elapsed_Time = "Total_Elapsed_Time";

		private static string Z_Total_Physical_Reads = "Total_Physical_Reads";

		private static string Z_Total_Logical_Writes = "Total_Logical_Writes";

		private static string Z_Physical_IO_Reads = "PHYSICAL_IO_READS";

		private static string Z_Physical_IO_Writes = "PHYSICAL_IO_WRITES";

		/// <summary>
		/// Reads and Z_Wirtes are accepted as attribute names; Reads is only read as an alternate
		/// name for IO, while Z_Wirtes is both written and read.
		/// </summary>
		private static string Z_Reads = "Reads";

		private static string Z_Wirtes = "Writes";

		/// <summary>
		/// Runs once before first use of the class; it sets the same name values as the field
		/// initializers and then builds the two settings objects.
		/// </summary>
		static SQLWorkloadXML()
		{
			SQLWorkloadXML.Z_id = "id";
			SQLWorkloadXML.Z_num = "num";
			SQLWorkloadXML.Z_from = "from";
			SQLWorkloadXML.Z_to = "to";
			SQLWorkloadXML.Z_enable = "enable";
			SQLWorkloadXML.Z_Projection = "Projection";
			SQLWorkloadXML.Z_ProjectionStat = "Stat";
			SQLWorkloadXML.Z_ProjectionName = "Name";
			SQLWorkloadXML.Z_ProjectionOrig = "Orig";
			SQLWorkloadXML.Z_ProjectionProj = "Proj";
			SQLWorkloadXML.Z_Charts = "Charts";
			SQLWorkloadXML.Z_Percent = "Percent";
			SQLWorkloadXML.Z_OriginalValue = "OriginalValue";
			SQLWorkloadXML.Z_FigureValue = "FigureValue";
			SQLWorkloadXML.Z_Series = "Series";
			SQLWorkloadXML.Z_Cost = "Cost";
			SQLWorkloadXML.Z_CPU = "CPU";
			SQLWorkloadXML.Z_IO = "IO";
			SQLWorkloadXML.Z_Time = "Time";
			SQLWorkloadXML.Z_Balance = "Balance";
			SQLWorkloadXML.Z_Stat = "Stat";
			SQLWorkloadXML.Z_DiskReads = "DiskReads";
			SQLWorkloadXML.Z_DirectWrites = "DirectWrites";
			SQLWorkloadXML.Z_TotalSQL = "TotalSQL";
			SQLWorkloadXML.Z_SingleUseSQL = "SingleUseSQL";
			SQLWorkloadXML.Z_NumDelete = "NumDelete";
			SQLWorkloadXML.Z_NumInsert = "NumInsert";
			SQLWorkloadXML.Z_NumSelect = "NumSelect";
			SQLWorkloadXML.Z_NumMerge = "NumMerge";
			SQLWorkloadXML.Z_NumSQL = "NumSQL";
			SQLWorkloadXML.Z_NumUpdate = "NumUpdate";
			SQLWorkloadXML.Z_Id = "Id";
			SQLWorkloadXML.Z_Snap = "Snap";
			SQLWorkloadXML.Z_Snaps = "Snaps";
			SQLWorkloadXML.Z_Statistics = "Statistics";
			SQLWorkloadXML.Z_Name = "Name";
			SQLWorkloadXML.Z_Total_Worker_Time = "Total_Worker_Time";
			SQLWorkloadXML.Z_Total_Logical_Reads = "Total_Logical_Reads";
			SQLWorkloadXML.Z_Total_Elapsed_Time = "Total_Elapsed_Time";
			SQLWorkloadXML.Z_Total_Physical_Reads = "Total_Physical_Reads";
			SQLWorkloadXML.Z_Total_Logical_Writes = "Total_Logical_Writes";
			SQLWorkloadXML.Z_Physical_IO_Reads = "PHYSICAL_IO_READS";
			SQLWorkloadXML.Z_Physical_IO_Writes = "PHYSICAL_IO_WRITES";
			SQLWorkloadXML.Z_Reads = "Reads";
			SQLWorkloadXML.Z_Wirtes = "Writes";
			SQLWorkloadXML.ReaderSettings = new XmlReaderSettings();
			SQLWorkloadXML.WriterSettings = new XmlWriterSettings();
			// XmlReaderSettings starts with a null NameTable, so a new one is made here; every
			// reader created from these settings then shares one table of names.
			SQLWorkloadXML.ReaderSettings.NameTable = SQLWorkloadXML.ReaderSettings.NameTable ?? new NameTable();
			// With character checking off, characters outside the XML character range are not
			// rejected while reading.
			SQLWorkloadXML.ReaderSettings.CheckCharacters = false;
			// Encoding takes effect only when the writer targets a stream; a writer over a
			// TextWriter or StringBuilder uses that target's encoding.
			SQLWorkloadXML.WriterSettings.Encoding = Encoding.Unicode;
			SQLWorkloadXML.WriterSettings.OmitXmlDeclaration = true;
			SQLWorkloadXML.WriterSettings.CheckCharacters = false;
			SQLWorkloadXML.WriterSettings.CloseOutput = true;
		}

		public SQLWorkloadXML()
		{
		}

		/// <summary>
		/// The text format comes entirely from TCommon.DateTimeToStrWithConversion;
		/// EngineTimeToDateTime is the matching parse.
		/// </summary>
		public static string ToEngineDateTime(DateTime dateTime)
		{
			return TCommon.DateTimeToStrWithConversion(dateTime);
		}

		/// <summary>
		/// A span is stored as a date: its ticks are added to the OLE Automation zero date, so a
		/// span of 1.5 hours becomes that date at 01:30 and is formatted like any DateTime.
		/// </summary>
		public static string ToEngineDateTime(TimeSpan timeSpan)
		{
			return SQLWorkloadXML.ToEngineDateTime(new DateTime(timeSpan.Ticks + DateTime.FromOADate(0.0).Ticks));
		}

		/// <summary>
		/// Any exception from parsing is swallowed, so bad or missing text yields
		/// SQLWorkloadCommon.DEFAULT_DATETIME instead of an error.
		/// </summary>
		public static DateTime EngineTimeToDateTime(string s)
		{
			DateTime result = SQLWorkloadCommon.DEFAULT_DATETIME;
			try
			{
				result = TCommon.StrToDateTimeWithConversion(s);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Reverses the TimeSpan overload by subtracting the zero date's ticks; a date before the
		/// zero date gives a negative span, and unparsable text yields the span worked out from the
		/// default date.
		/// </summary>
		public static TimeSpan EngineTimeToTimeSpan(string s)
		{
			DateTime dateTime = SQLWorkloadXML.EngineTimeToDateTime(s);
			return TimeSpan.FromTicks(dateTime.Ticks - DateTime.FromOADate(0.0).Ticks);
		}

		/// <summary>
		/// Finds the first tag element and reads it through ReadSubtree, so helper.Store cannot
		/// move past the tag's end. Each Timeslot child is handed to helper.Store with its id
		/// attribute, or an empty string when it has none.
		/// </summary>
		public static void ReadTimeslotedXML<T>(XmlReader reader, string tag, TimeslotedBase<T> helper)
		{
			if (TXMLOperator.gotoNode(reader, tag))
			{
				XmlReader subtree = reader.ReadSubtree();
				subtree.MoveToContent();
				do
				{
					if (subtree.NodeType == XmlNodeType.EndElement && subtree.Name == tag)
					{
						return;
					}
					subtree.MoveToContent();
					// Skips the wrapper element itself, so only Timeslot elements inside it are
					// passed on.
					if (!subtree.IsStartElement(tag) && subtree.IsStartElement("Timeslot"))
					{
						string id = string.Empty;
						// Leaves the reader on the last attribute; if id were repeated the last
						// value would win.
						while (subtree.MoveToNextAttribute())
						{
							if (subtree.Name == SQLWorkloadXML.Z_id)
							{
								id = subtree.Value;
							}
						}
						// Read from an attribute moves to the next node after the start tag, so
						// the helper gets the first child of the Timeslot, or the next sibling
						// when the Timeslot is empty.
						subtree.Read();
						helper.Store(id, subtree);
					}
				}
				while (subtree.Read());
			}
		}

		/// <summary>
		/// Collects Stat elements under Projection into a ProjectionStats. Name sets the name and,
		/// through SQLWorkloadUtil, the goal type and factor; Orig is kept as parsed; Proj is cut
		/// to a whole number toward zero, so 12.9 becomes 12 and -3.7 becomes -3.
		/// </summary>
		public static ProjectionStats ReadProjectionStats(XmlReader reader)
		{
			ProjectionStats projectionStat = new ProjectionStats();
			if (TXMLOperator.gotoNode(reader, SQLWorkloadXML.Z_Projection))
			{
				do
				{
					reader.MoveToContent();
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == SQLWorkloadXML.Z_Projection)
					{
						break;
					}
					if (reader.IsStartElement(SQLWorkloadXML.Z_ProjectionStat))
					{
						ProjectionStat original = new ProjectionStat();
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == SQLWorkloadXML.Z_ProjectionName)
							{
								original.ProjectionName = reader.Value;
								original.ProjectionType = SQLWorkloadUtil.ProjectionNameToGoal(original.ProjectionName);
								original.Factor = SQLWorkloadUtil.ProjectionNameToFactor(original.ProjectionName);
							}
							else if (reader.Name == SQLWorkloadXML.Z_ProjectionOrig)
							{
								original.Original = TCommon.TryParseDoubleWithConversion(reader.Value);
							}
							else if (reader.Name == SQLWorkloadXML.Z_ProjectionProj)
							{
								original.Project = Math.Truncate(TCommon.TryParseDoubleWithConversion(reader.Value));
							}
						}
						// Entries whose type is None after reading, such as those whose Name maps
						// to None, are dropped and not stored.
						if (original.ProjectionType != ProjectionType.None)
						{
							projectionStat.Store(original);
						}
					}
				}
				while (reader.Read());
			}
			return projectionStat;
		}

		/// <summary>
		/// Builds a GoalStat from Series elements under Charts; the Stat attribute names the
		/// series, and Cost, IO, CPU and Time each get a percent, an original value and a figure
		/// value, while Balance keeps only the percent. Unknown series names are ignored, and an
		/// empty GoalStat comes back when Charts is absent.
		/// </summary>
		public static GoalStat ReadChartStat(XmlReader reader)
		{
			GoalStat goalStat = new GoalStat();
			if (TXMLOperator.gotoNode(reader, SQLWorkloadXML.Z_Charts))
			{
				do
				{
					// The end check comes before MoveToContent, so it sees the node Read just
					// moved to.
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == SQLWorkloadXML.Z_Charts)
					{
						return goalStat;
					}
					reader.MoveToContent();
					if (reader.IsStartElement(SQLWorkloadXML.Z_Series))
					{
						string seriesName = "";
						double percent = SQLWorkloadCommon.DEFAULT_NUMBER;
						double originalValue = SQLWorkloadCommon.DEFAULT_NUMBER;
						double figureValue = SQLWorkloadCommon.DEFAULT_NUMBER;
						while (reader.MoveToNextAttribute())
						{
							if (reader.Name == SQLWorkloadXML.Z_Stat)
							{
								seriesName = reader.Value;
							}
							else if (reader.Name == SQLWorkloadXML.Z_Percent)
							{
								// Only FormatException is caught and logged; the attribute then
								// keeps DEFAULT_NUMBER, and any other exception propagates to the
								// caller.
								try
								{
									percent = TCommon.TryParseDoubleWithConversion(reader.Value);
								}
								catch (FormatException)
								{
									TBaseLogMessage.SendLog(LogCategory.Information, "Goal percent parsing error: " + reader.Value);
								}
							}
							else if (reader.Name == SQLWorkloadXML.Z_OriginalValue)
							{
								try
								{
									originalValue = TCommon.TryParseDoubleWithConversion(reader.Value);
									// HasActualValue is set for the whole GoalStat as soon as any
									// series has an OriginalValue or FigureValue that parses
									// without throwing.
									goalStat.HasActualValue = true;
								}
								catch (FormatException)
								{
									TBaseLogMessage.SendLog(LogCategory.Information, "Goal originalValue parsing error: " + reader.Value);
								}
							}
							else if (reader.Name == SQLWorkloadXML.Z_FigureValue)
							{
								try
								{
									figureValue = TCommon.TryParseDoubleWithConversion(reader.Value);
									goalStat.HasActualValue = true;
								}
								catch (FormatException)
								{
									TBaseLogMessage.SendLog(LogCategory.Information, "Goal figurValue parsing error: " + reader.Value);
								}
							}
						}
						// Percent is stored as a fraction: "25" becomes 0.25. A series with no
						// Percent attribute stores DEFAULT_NUMBER divided by 100.
						percent = percent / 100;
						if (seriesName == SQLWorkloadXML.Z_Cost)
						{
							goalStat.Cost = percent;
							goalStat.CostOriginal = originalValue;
							goalStat.CostFigure = figureValue;
						}
						else if (seriesName == SQLWorkloadXML.Z_IO)
						{
							goalStat.IO = percent;
							goalStat.IOOriginal = originalValue;
							goalStat.IOFigure = figureValue;
						}
						else if (seriesName == SQLWorkloadXML.Z_CPU)
						{
							goalStat.CPU = percent;
							goalStat.CPUOriginal = originalValue;
							goalStat.CPUFigure = figureValue;
						}
						else if (seriesName == SQLWorkloadXML.Z_Time)
						{
							goalStat.ElapsedTime = percent;
							goalStat.ElapsedTimeOriginal = originalValue;
							goalStat.ElapsedTimeFigure = figureValue;
						}
						else if (seriesName == SQLWorkloadXML.Z_Balance)
						{
							goalStat.Balance = percent;
						}
					}
				}
				while (reader.Read());
			}
			return goalStat;
		}

		/// <summary>
		/// Writes attributes onto the element the caller has already started, so it must be called
		/// before any child content is written.
		/// </summary>
		public static void Write(XmlWriter _Writer, SnapshotStat snap)
		{
			_Writer.WriteAttributeString(SQLWorkloadXML.Z_id, snap.ID);
			// num repeats the ID; Read maps both id and num to ID, so either attribute alone
			// restores it.
			_Writer.WriteAttributeString(SQLWorkloadXML.Z_num, snap.ID);
			_Writer.WriteAttributeString(SQLWorkloadXML.Z_from, SQLWorkloadXML.ToEngineDateTime(snap.Start));
			_Writer.WriteAttributeString(SQLWorkloadXML.Z_to, SQLWorkloadXML.ToEngineDateTime(snap.End));
			_Writer.WriteAttributeString(SQLWorkloadXML.Z_enable, SQLWorkloadString.From(snap.Selected));
			// With a null Stat only the five base attributes are written; otherwise each key
			// present in the dictionary adds one attribute and missing keys are left out.
			if (snap.Stat != null)
			{
				double statValue = 0;
				if (snap.Stat.TryGetValue(CriteriaGraphData.Cost, out statValue))
				{
					// double.ToString() uses the current culture, so the decimal separator in the
					// output depends on the thread's culture.
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Cost, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.CPU, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_CPU, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.IO, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_IO, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.Time, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Time, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.Writes, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Wirtes, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.Physical_Io_Reads, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Physical_IO_Reads, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.Physical_Io_Writes, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Physical_IO_Writes, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.Total_Physical_Reads, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Total_Physical_Reads, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.Total_Logical_Writes, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_Total_Logical_Writes, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.DiskReads, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_DiskReads, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.DirectWrites, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_DirectWrites, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.TotalSQL, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_TotalSQL, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.SingleUseSQL, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_SingleUseSQL, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.NumSQL, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_NumSQL, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.NumSelect, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_NumSelect, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.NumMerge, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_NumMerge, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.NumInsert, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_NumInsert, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.NumUpdate, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_NumUpdate, statValue.ToString());
				}
				if (snap.Stat.TryGetValue(CriteriaGraphData.NumDelete, out statValue))
				{
					_Writer.WriteAttributeString(SQLWorkloadXML.Z_NumDelete, statValue.ToString());
				}
			}
		}

		/// <summary>
		/// Writes nothing, not even the wrapper, when TCommon.HasElement reports no snapshots;
		/// otherwise each snapshot becomes an Id element inside tag, holding only attributes.
		/// </summary>
		public static void WriteSnap(XmlWriter _Writer, List<SnapshotStat> aSnapIDs, string tag)
		{
			if (TCommon.HasElement(aSnapIDs))
			{
				_Writer.WriteStartElement(tag);
				foreach (SnapshotStat aSnapID in aSnapIDs)
				{
					_Writer.WriteStartElement(SQLWorkloadXML.Z_Id);
					SQLWorkloadXML.Write(_Writer, aSnapID);
					_Writer.WriteEndElement();
				}
				_Writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Returns null when tag is not found and an empty list when it is found with no Id
		/// children, so callers can tell the two cases apart. It returns as soon as the tag's end
		/// element is reached.
		/// </summary>
		public static void Read(XmlReader reader, out List<SnapshotStat> outSnaps, string tag)
		{
			outSnaps = null;
			if (TXMLOperator.gotoNode(reader, tag))
			{
				outSnaps = new List<SnapshotStat>();
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == tag)
					{
						return;
					}
					reader.MoveToContent();
					if (reader.IsStartElement(SQLWorkloadXML.Z_Id))
					{
						SnapshotStat snapshotStat = null;
						// Leaves the reader on the last attribute of the Id element; the next Read
						// in the loop moves on from there.
						SQLWorkloadXML.Read(reader, out snapshotStat);
						outSnaps.Add(snapshotStat);
					}
				}
				while (reader.Read());
			}
		}

		/// <summary>
		/// Fills a new SnapshotStat from every attribute of the current element, leaving the reader
		/// on its last attribute. CPU also accepts Total_Worker_Time; IO accepts
		/// Total_Logical_Reads and Reads; Time accepts Total_Elapsed_Time. When several names for
		/// one key are present, the later attribute in document order wins.
		/// </summary>
		public static void Read(XmlReader reader, out SnapshotStat snap)
		{
			snap = new SnapshotStat();
			while (reader.MoveToNextAttribute())
			{
				if (reader.Name == SQLWorkloadXML.Z_id)
				{
					// id and num both set ID, so if both are present the later one is kept.
					snap.ID = reader.Value;
				}
				else if (reader.Name == SQLWorkloadXML.Z_num)
				{
					snap.ID = reader.Value;
				}
				else if (reader.Name == SQLWorkloadXML.Z_from)
				{
					snap.Start = SQLWorkloadXML.EngineTimeToDateTime(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_to)
				{
					snap.End = SQLWorkloadXML.EngineTimeToDateTime(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_enable)
				{
					bool selected = false;
					// The return value of VagueParseBool, given false as its fallback, is what
					// becomes Selected.
					snap.Selected = SQLWorkloadCommon.VagueParseBool(reader.Value, out selected, false);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Cost)
				{
					// Stat is created only when the first statistic attribute appears, so it stays
					// null for an element with none; Write relies on that null check.
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Cost] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_CPU || reader.Name == SQLWorkloadXML.Z_Total_Worker_Time)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.CPU] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_IO || reader.Name == SQLWorkloadXML.Z_Total_Logical_Reads || reader.Name == SQLWorkloadXML.Z_Reads)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.IO] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Time || reader.Name == SQLWorkloadXML.Z_Total_Elapsed_Time)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Time] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_DiskReads)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.DiskReads] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Total_Physical_Reads)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Total_Physical_Reads] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Total_Logical_Writes)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Total_Logical_Writes] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_DirectWrites)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.DirectWrites] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Physical_IO_Reads)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Physical_Io_Reads] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Physical_IO_Writes)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Physical_Io_Writes] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_Wirtes)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.Writes] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_TotalSQL)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.TotalSQL] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_SingleUseSQL)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.SingleUseSQL] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_NumSQL)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.NumSQL] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_NumSelect)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.NumSelect] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_NumMerge)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.NumMerge] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_NumInsert)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.NumInsert] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_NumUpdate)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.NumUpdate] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
				else if (reader.Name == SQLWorkloadXML.Z_NumDelete)
				{
					snap.Stat = snap.Stat ?? new Dictionary<CriteriaGraphData, double>();
					snap.Stat[CriteriaGraphData.NumDelete] = TCommon.TryParseDoubleWithConversion(reader.Value);
				}
			}
		}

		/// <summary>
		/// Parses a whole XML string with the shared reader settings. Returns null when no Snaps
		/// element exists; otherwise every Snap element from Snaps to the end of the text is
		/// collected, since the loop has no end-tag check and runs until Read returns false. A null
		/// string makes the StringReader constructor throw ArgumentNullException.
		/// </summary>
		public static void ReadSnapshots(string aXml, out List<SnapshotStat> outSnapshots)
		{
			outSnapshots = null;
			using (StringReader stringReader = new StringReader(aXml))
			{
				using (XmlReader xmlReader = XmlReader.Create(stringReader, SQLWorkloadXML.ReaderSettings))
				{
					if (TXMLOperator.gotoNode(xmlReader, SQLWorkloadXML.Z_Snaps))
					{
						outSnapshots = new List<SnapshotStat>();
						do
						{
							xmlReader.MoveToContent();
							if (xmlReader.IsStartElement(SQLWorkloadXML.Z_Snap))
							{
								SnapshotStat snapshotStat = null;
								SQLWorkloadXML.Read(xmlReader, out snapshotStat);
								outSnapshots.Add(snapshotStat);
							}
						}
						while (xmlReader.Read());
					}
				}
			}
		}

		/// <summary>
		/// Reads Cost, IO, CPU, Time and Balance child elements of Statistics as plain numbers;
		/// unlike ReadChartStat, nothing is divided by 100 and there are no original or figure
		/// values. An empty GoalStat comes back when Statistics is absent.
		/// </summary>
		public static GoalStat ReadStat(XmlReader reader)
		{
			GoalStat goalStat = new GoalStat();
			if (TXMLOperator.gotoNode(reader, SQLWorkloadXML.Z_Statistics))
			{
				do
				{
					if (reader.NodeType == XmlNodeType.EndElement && reader.Name == SQLWorkloadXML.Z_Statistics)
					{
						return goalStat;
					}
					reader.MoveToContent();
					// Every branch ends the same way: continue in a do/while goes to the while
					// condition, so each branch still moves on with reader.Read().
					if (!reader.IsStartElement(SQLWorkloadXML.Z_Cost))
					{
						if (reader.IsStartElement(SQLWorkloadXML.Z_IO))
						{
							goalStat.IO = TCommon.TryParseDoubleWithConversion(TXMLOperator.readNodeValue(reader));
							continue;
						}
						else if (reader.IsStartElement(SQLWorkloadXML.Z_CPU))
						{
							goalStat.CPU = TCommon.TryParseDoubleWithConversion(TXMLOperator.readNodeValue(reader));
							continue;
						}
						else if (reader.IsStartElement(SQLWorkloadXML.Z_Time))
						{
							goalStat.ElapsedTime = TCommon.TryParseDoubleWithConversion(TXMLOperator.readNodeValue(reader));
							continue;
						}
						else if (!reader.IsStartElement(SQLWorkloadXML.Z_Balance))
						{
							continue;
						}
						else
						{
							goalStat.Balance = TCommon.TryParseDoubleWithConversion(TXMLOperator.readNodeValue(reader));
							continue;
						}
					}
					else
					{
						goalStat.Cost = TCommon.TryParseDoubleWithConversion(TXMLOperator.readNodeValue(reader));
					}
				}
				while (reader.Read());
			}
			return goalStat;
		}

		/// <summary>
		/// Captures the name of the node the reader is on at call time; the loop stops at the end
		/// element with that name, so callers position the reader on the parent element first. Each
		/// Stat child adds its Name attribute as key and its text as a string value.
		/// </summary>
		public static Dictionary<string, object> ReadStatList(XmlReader aReader)
		{
			string name = aReader.Name;
			Dictionary<string, object> strs = new Dictionary<string, object>();
			if (TXMLOperator.gotoNode(aReader, SQLWorkloadXML.Z_Stat))
			{
				do
				{
					if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == name)
					{
						break;
					}
					if (aReader.IsStartElement(SQLWorkloadXML.Z_Stat))
					{
						string attribute = aReader.GetAttribute(SQLWorkloadXML.Z_Name);
						string nodeValue = TXMLOperator.readNodeValue(aReader);

						// Dictionary.Add throws ArgumentException on a repeated Name and
						// ArgumentNullException when a Stat has no Name attribute, since
						// GetAttribute then returns null.
						strs.Add(attribute, nodeValue);
					}
				}
				while (aReader.Read());
			}
			return strs;
		}

		/// <summary>
		/// Works the same way as ReadStatList but returns the values typed as strings, with the
		/// same exceptions on a repeated or missing Name.
		/// </summary>
		public static Dictionary<string, string> ReadStatListStr(XmlReader aReader)
		{
			string name = aReader.Name;
			Dictionary<string, string> strs = new Dictionary<string, string>();
			if (TXMLOperator.gotoNode(aReader, SQLWorkloadXML.Z_Stat))
			{
				do
				{
					if (aReader.NodeType == XmlNodeType.EndElement && aReader.Name == name)
					{
						break;
					}
					if (aReader.IsStartElement(SQLWorkloadXML.Z_Stat))
					{
						string attribute = aReader.GetAttribute(SQLWorkloadXML.Z_Name);
						string nodeValue = TXMLOperator.readNodeValue(aReader);

						strs.Add(attribute, nodeValue);
					}
				}
				while (aReader.Read());
			}
			return strs;
		}
	}
}
