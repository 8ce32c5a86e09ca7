/*
 * Stores the extended options for creating an index: fill factor, MAXDOP, pad index, duplicate-key
 * handling, statistics recomputation, online build, row and page locks, tempdb sorting, file group
 * and a filter condition. Each tri-state option starts as NONE and each numeric one as -1, both
 * meaning not set. ToXML leaves unset values out, and FromXML fills values from an Options
 * element. ConvertOptionByDBVersion fills or clears settings for a given server version, and the
 * two display properties render the options that are switched on as text. Copy, Assign and Clone
 * move every setting between instances, but not the cached display text.
 */
using System;
using System.Text;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Common
{
	/// <summary>
	///  Хранилише настроек расширенных опций создания индекса
	/// </summary>
	public class TIndexOption
	{
		#region "fields"

		/// <summary>
		/// ConvertOptionByDBVersion uses this as MaxDop for 2005 and later versions when MaxDop is
		/// still -1.
		/// </summary>
		private const int C_D_MaxDop = 0;
		//-1 не в всех версиях СУБД возможно использование параметра MAXDOP, 0 - это значение по умолчанию
		private const int C_D_FillFactor = 80;

		private EnumIdxAdvOptionState FPadIndex; //Определяет  PAD_INDEX для индекса PAD_INDEX = { ON | OFF }
		/// <summary>
		/// Процент заполнения индекса. Может принимать значения от 1 до 100
		/// </summary>
		private int FFillFactor; //Определяет  FILLFACTOR для индекса {0-100}, например  FILLFACTOR   =   65
		private EnumIdxAdvOptionState FIgnoreDupKey;// Определяет  IGNORE_DUP_KEY для индекса.  IGNORE_DUP_KEY = { ON | OFF }
		private EnumIdxAdvOptionState FStatisticsNorecompute; //Определяет  STATISTICS_NORECOMPUTE для индекса.  STATISTICS_NORECOMPUTE = { ON | OFF }
		private EnumIdxAdvOptionState FOnline; //Определяет  параметр  ONLINE для индекса.  ONLINE = { ON | OFF }
		private EnumIdxAdvOptionState FAllowRowLocks; //Определяет принимать или нет блокировку ROW LOCK
		private EnumIdxAdvOptionState FAllowPageLocks;//Определяет принимать или нет блокировку PAGE LOCK
		private EnumIdxAdvOptionState FSortInTempDB; //Определяет SortInTempDB для индекса.  SortInTempDB = { ON | OFF }

		/// <summary>
		/// Starts empty rather than null because ToXML always writes the file group.
		/// </summary>
		private string FFileGroup;
		/// <summary>
		/// -1 means not set. Such a value is left out of the XML and the display text, and
		/// conversion for 2000 or 2002 forces MaxDop back to -1.
		/// </summary>
		private int FMaxDop;
		private EnumIdxAdvOptionState FFilterCondition;
		/// <summary>
		/// Null means there is no filter text. ToXML writes the element only when this is non-null.
		/// </summary>
		private string FFillterConditionString;
		/// <summary>
		/// строка с установленными опциями
		/// </summary>
		private string FDisplayedOptions;
		/// <summary>
		/// строка с установленными опциями в стандартном виде
		/// </summary>
		private string FDisplayedOptionsStandard;

		#endregion "fields"


		#region "public properties"

		/// <summary>
		/// The setters only store the value. They do not reset FDisplayedOptions or
		/// FDisplayedOptionsStandard.
		/// </summary>
		public string FileGroup
		{
			get
			{
				return FFileGroup;
			}
			set
			{
				if (FFileGroup != value)
				{
					FFileGroup = value;
				}
			}
		}

		public EnumIdxAdvOptionState SortInTempDB
		{
			get
			{
				return FSortInTempDB;
			}
			set
			{
				if (FSortInTempDB != value)
				{
					FSortInTempDB = value;
				}
			}
		}

		public EnumIdxAdvOptionState PadIndex
		{
			get { return FPadIndex; }
			set
			{
				if (FPadIndex != value)
				{
					FPadIndex = value;
				}
			}
		}

		public int FillFactor
		{
			get { return FFillFactor; }
			set
			{
				if (FFillFactor != value)
				{
					FFillFactor = value;
				}
			}
		}

		public EnumIdxAdvOptionState IgnoreDupKey
		{
			get { return FIgnoreDupKey; }
			set
			{
				if (FIgnoreDupKey != value)
				{
					FIgnoreDupKey = value;
				}
			}
		}


		public EnumIdxAdvOptionState StatisticsNorecompute
		{
			get { return FStatisticsNorecompute; }
			set
			{
				if (FStatisticsNorecompute != value)
				{
					FStatisticsNorecompute = value;
				}
			}
		}

		public EnumIdxAdvOptionState Online
		{
			get { return FOnline; }
			set
			{
				if (FOnline != value)
				{
					FOnline = value;
				}
			}
		}



		public EnumIdxAdvOptionState AllowRowLocks
		{
			get { return FAllowRowLocks; }
			set
			{
				if (FAllowRowLocks != value)
				{
					FAllowRowLocks = value;
				}
			}
		}

		public EnumIdxAdvOptionState AllowPageLocks
		{
			get { return FAllowPageLocks; }
			set
			{
				if (FAllowPageLocks != value)
				{
					FAllowPageLocks = value;
				}
			}
		}

		public int MaxDop
		{
			get
			{
				return FMaxDop;
			}
			set
			{
				if (FMaxDop != value)
				{
					FMaxDop = value;
				}
			}
		}

		public string FilterConditionString
		{
			get
			{
				return FFillterConditionString;
			}
			set
			{
				if (FFillterConditionString != value)
				{
					FFillterConditionString = value;
				}
			}
		}
		public EnumIdxAdvOptionState FilterCondition
		{
			get
			{
				return FFilterCondition;
			}
			set
			{
				if (FFilterCondition != value)
				{
					FFilterCondition = value;
				}
			}
		}


		#endregion "public properties"

		#region "constructors"

		public TIndexOption()
		{
			FPadIndex = EnumIdxAdvOptionState.NONE;
			// -1 for FillFactor and MaxDop and NONE for the states mark each option as not set.
			FFillFactor = -1;
			FIgnoreDupKey = EnumIdxAdvOptionState.NONE;
			FStatisticsNorecompute = EnumIdxAdvOptionState.NONE;
			FOnline = EnumIdxAdvOptionState.NONE;
			FAllowRowLocks = EnumIdxAdvOptionState.NONE;
			FAllowPageLocks = EnumIdxAdvOptionState.NONE;
			FMaxDop = -1;
			FFillterConditionString = null;

			FFileGroup = String.Empty;
			FSortInTempDB = EnumIdxAdvOptionState.NONE;
			FFilterCondition = EnumIdxAdvOptionState.NONE;
		}

		/// <summary>
		/// Starts from the defaults, so any option absent from the XML stays unset.
		/// </summary>
		public TIndexOption(System.Xml.XmlReader aXML)
			: this()
		{
			FromXML(aXML);
		}

		#endregion "constructors"

		#region "public methods"

		/// <summary>
		/// Built once and cached; later changes to options do not refresh the text.
		/// DisplayedOptionsStandard keeps its own cache.
		/// </summary>
		public string DisplayedOptions
		{
			// Lists only a FillFactor other than 0 and -1, a MaxDop above 0, and each lock, pad,
			// duplicate-key, recompute or online state equal to ON. OFF and NONE states,
			// SortInTempDB, FileGroup and the filter never appear.
			get
			{
				if (FDisplayedOptions == null)
				{
					StringBuilder OptionStr = new StringBuilder();
					int iOptionCount = 0;

					if ((FFillFactor != 0)
						&& (FFillFactor != -1))
					{
						OptionStr.Append("FILLFACTOR = " + FFillFactor.ToString());
						iOptionCount++;
					}
					if (FMaxDop > 0)
					{
						if (iOptionCount != 0)
						{
							// MAXDOP can only follow FILLFACTOR, so when a separator is needed
							// here it is always the tab before the second item on the first line.
							OptionStr.Append(" \t");
						}
						OptionStr.Append("MAXDOP = " + FMaxDop.ToString());
						iOptionCount++;
					}
					if (FPadIndex == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							// Options are laid out two per line: a tab goes before the second item
							// on a line and a line break before the next one. For example,
							// FillFactor 80, MaxDop 4, and PadIndex and IgnoreDupKey ON give
							// counts 1, 2, 3 and 4 and the text "FILLFACTOR = 80 \tMAXDOP = 4
							// \r\nPAD_INDEX = ON \tIGNORE_DUP_KEY = ON".
							OptionStr.Append(iOptionCount % 2 == 0 ? " \r\n" : " \t");
						}
						OptionStr.Append("PAD_INDEX = ON");
						iOptionCount++;
					}
					if (FIgnoreDupKey == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(iOptionCount % 2 == 0 ? " \r\n" : " \t");
						}
						OptionStr.Append("IGNORE_DUP_KEY = ON");
						iOptionCount++;
					}
					if (FStatisticsNorecompute == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(iOptionCount % 2 == 0 ? " \r\n" : " \t");
						}
						OptionStr.Append("STATISTICS_NORECOMPUTE = ON");
						iOptionCount++;
					}
					if (FAllowRowLocks == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(iOptionCount % 2 == 0 ? " \r\n" : " \t");
						}
						OptionStr.Append("ALLOW_ROW_LOCKS = ON");
						iOptionCount++;
					}
					if (FAllowPageLocks == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(iOptionCount % 2 == 0 ? " \r\n" : " \t");
						}
						OptionStr.Append("ALLOW_PAGE_LOCKS = ON");
						iOptionCount++;
					}
					if (FOnline == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(iOptionCount % 2 == 0 ? " \r\n" : " \t");
						}
						// ONLINE is the last option, so the count is not raised after it.
						OptionStr.Append("ONLINE = ON");
					}
					FDisplayedOptions = OptionStr.ToString();
				}
				return FDisplayedOptions;
			}
		}

		/// <summary>
		/// сущность используется для вывода текущих опций в стандартном виде в AO, индекс - сущность для вывода подсказки
		/// </summary>
		public string DisplayedOptionsStandard
		{
			// Uses the same options in the same order as DisplayedOptions, joined by ", " on one
			// line, for example "FILLFACTOR = 80, MAXDOP = 4, PAD_INDEX = ON". When nothing is set
			// the result is an empty string, and that is cached as well.
			get
			{
				if (FDisplayedOptionsStandard == null)
				{
					StringBuilder OptionStr = new StringBuilder();
					int iOptionCount = 0;

					if ((FFillFactor != 0)
						&& (FFillFactor != -1))
					{
						OptionStr.Append("FILLFACTOR = " + FFillFactor.ToString());
						iOptionCount++;
					}
					if (FMaxDop > 0)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("MAXDOP = " + FMaxDop.ToString());
						iOptionCount++;
					}
					if (FPadIndex == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("PAD_INDEX = ON");
						iOptionCount++;
					}
					if (FIgnoreDupKey == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("IGNORE_DUP_KEY = ON");
						iOptionCount++;
					}
					if (FStatisticsNorecompute == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("STATISTICS_NORECOMPUTE = ON");
						iOptionCount++;
					}
					if (FAllowRowLocks == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("ALLOW_ROW_LOCKS = ON");
						iOptionCount++;
					}
					if (FAllowPageLocks == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("ALLOW_PAGE_LOCKS = ON");
						iOptionCount++;
					}
					if (FOnline == EnumIdxAdvOptionState.ON)
					{
						if (iOptionCount != 0)
						{
							OptionStr.Append(", ");
						}
						OptionStr.Append("ONLINE = ON");
					}
					FDisplayedOptionsStandard = OptionStr.ToString();
				}
				return FDisplayedOptionsStandard;
			}
		}

		/// <summary>
		/// Replaces NONE values with explicit defaults where a version branch supports an option,
		/// and resets options to NONE or -1 where the branch drops them. Values already chosen are
		/// kept except those a branch resets outright, so running it twice for the same version
		/// changes nothing more. FileGroup and SortInTempDB are never touched.
		/// </summary>
		public void ConvertOptionByDBVersion( DBVersions aDBVersion)
		{
			switch (aDBVersion)
			{
				case DBVersions.Ver2000:
				case DBVersions.Ver2002:
					if (PadIndex == EnumIdxAdvOptionState.NONE) { PadIndex = EnumIdxAdvOptionState.OFF; }
					// For 2000 and 2002, MAXDOP, both lock options, online and the filter are
					// cleared whatever was set before.
					MaxDop = (-1);
					if (IgnoreDupKey == EnumIdxAdvOptionState.NONE) { IgnoreDupKey = EnumIdxAdvOptionState.OFF; }
					if (StatisticsNorecompute == EnumIdxAdvOptionState.NONE) { StatisticsNorecompute = EnumIdxAdvOptionState.OFF; }
					AllowPageLocks = EnumIdxAdvOptionState.NONE;
					AllowRowLocks = EnumIdxAdvOptionState.NONE;
					Online = EnumIdxAdvOptionState.NONE;

					FilterConditionString = null;
					FilterCondition = EnumIdxAdvOptionState.NONE;
					break;
				case DBVersions.Ver2005:
				case DBVersions.Ver2008:
					if (PadIndex == EnumIdxAdvOptionState.NONE) { PadIndex = EnumIdxAdvOptionState.OFF; }
					// For 2005 and 2008, an unset MAXDOP becomes 0 and both lock options default
					// to ON, while the filter is still cleared.
					if (MaxDop == -1) { MaxDop = C_D_MaxDop; }
					if (IgnoreDupKey == EnumIdxAdvOptionState.NONE) { IgnoreDupKey = EnumIdxAdvOptionState.OFF; }
					if (StatisticsNorecompute == EnumIdxAdvOptionState.NONE) { StatisticsNorecompute = EnumIdxAdvOptionState.OFF; }
					if (AllowPageLocks == EnumIdxAdvOptionState.NONE) { AllowPageLocks = EnumIdxAdvOptionState.ON; }
					if (AllowRowLocks == EnumIdxAdvOptionState.NONE) { AllowRowLocks = EnumIdxAdvOptionState.ON; }
					if (Online == EnumIdxAdvOptionState.NONE) { Online = EnumIdxAdvOptionState.OFF; }

					FilterConditionString = null;
					FilterCondition = EnumIdxAdvOptionState.NONE;
					break;
				case DBVersions.Ver2012:
				case DBVersions.Ver2014:
				case DBVersions.Ver2016:
				case DBVersions.Ver2017:
					if (PadIndex == EnumIdxAdvOptionState.NONE) { PadIndex = EnumIdxAdvOptionState.OFF; }
					if (MaxDop == -1) { MaxDop = C_D_MaxDop; }
					if (IgnoreDupKey == EnumIdxAdvOptionState.NONE) { IgnoreDupKey = EnumIdxAdvOptionState.OFF; }
					if (StatisticsNorecompute == EnumIdxAdvOptionState.NONE) { StatisticsNorecompute = EnumIdxAdvOptionState.OFF; }
					if (AllowPageLocks == EnumIdxAdvOptionState.NONE) { AllowPageLocks = EnumIdxAdvOptionState.ON; }
					if (AllowRowLocks == EnumIdxAdvOptionState.NONE) { AllowRowLocks = EnumIdxAdvOptionState.ON; }
					if (Online == EnumIdxAdvOptionState.NONE) { Online = EnumIdxAdvOptionState.OFF; }
					// From 2012 to 2017 the filter text is kept and FilterCondition defaults to
					// OFF.
					if (FilterCondition == EnumIdxAdvOptionState.NONE) { FilterCondition = EnumIdxAdvOptionState.OFF; }
					break;
				case DBVersions.Ver2005Azure:
					// Azure sets FillFactor, PadIndex and both lock options back to unset, and
					// fills the remaining options like the later versions.
					FillFactor = -1;
					if (MaxDop == -1) { MaxDop = C_D_MaxDop; }
					if (IgnoreDupKey == EnumIdxAdvOptionState.NONE) { IgnoreDupKey = EnumIdxAdvOptionState.OFF; }
					if (StatisticsNorecompute == EnumIdxAdvOptionState.NONE) { StatisticsNorecompute = EnumIdxAdvOptionState.OFF; }
					PadIndex = EnumIdxAdvOptionState.NONE;
					AllowPageLocks = EnumIdxAdvOptionState.NONE;
					AllowRowLocks = EnumIdxAdvOptionState.NONE;
					if (Online == EnumIdxAdvOptionState.NONE) { Online = EnumIdxAdvOptionState.OFF; }
					if (FilterCondition == EnumIdxAdvOptionState.NONE) { FilterCondition = EnumIdxAdvOptionState.OFF; }
					break;
				default:
					// Reached for any DBVersions value not listed in the cases above.
					throw new Exception("Do not know the database version");
			}
		}

		/// <summary>
		/// Goes through the property setters. If the target's cached display text has already been
		/// built, it is not rebuilt.
		/// </summary>
		public static void Copy(TIndexOption from, TIndexOption to)
		{
			to.PadIndex = from.PadIndex;
			to.FillFactor = from.FillFactor;
			to.IgnoreDupKey = from.IgnoreDupKey;
			to.StatisticsNorecompute = from.StatisticsNorecompute;
			to.Online = from.Online;
			to.AllowRowLocks = from.AllowRowLocks;
			to.AllowPageLocks = from.AllowPageLocks;
			to.MaxDop = from.MaxDop;
			to.FilterConditionString = from.FilterConditionString;
			to.FileGroup = from.FileGroup;
			to.SortInTempDB = from.SortInTempDB;
			to.FilterCondition = from.FilterCondition;		 
		}

		/// <summary>
		/// The new instance has no cached display text, so its display properties are built from
		/// the copied values on first read.
		/// </summary>
		public TIndexOption Clone()
		{
			TIndexOption result = new TIndexOption();
			Copy(this, result);
			return result;
		}

		public void Assign(TIndexOption aOption)
		{
			Copy(aOption, this);
		}

		#endregion "public methods" 

		#region "xml methods"

		/// <summary>
		/// Scans from the Options node to the end of the reader and sets each option whose element
		/// it meets. Unknown elements are skipped, and missing ones keep their current values.
		/// State values are matched by name ignoring case, so "on" gives ON. A name outside
		/// EnumIdxAdvOptionState, or a non-integer FillFactor or ParallelDegree, makes Enum.Parse
		/// or int.Parse throw.
		/// </summary>
		public void FromXML(System.Xml.XmlReader _Reader)
		{
			if (TXMLOperator.gotoNode(_Reader, "Options"))
			{
				do
				{
					_Reader.MoveToContent();

					if (_Reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// Some XML names differ from the property names: IgnoreDuplicate,
						// Recompute, RowLocks, PageLocks and ParallelDegree map to IgnoreDupKey,
						// StatisticsNorecompute, AllowRowLocks, AllowPageLocks and MaxDop.
						if (_Reader.Name.Equals("FillFactor"))
						{
							FillFactor = int.Parse(TXMLOperator.readNodeValue(_Reader));
						}
						else if (_Reader.Name.Equals("PadIndex"))
						{
							PadIndex = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
							TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("IgnoreDuplicate"))
						{
							IgnoreDupKey = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
							TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("Recompute"))
						{
							StatisticsNorecompute = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
								TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("Online"))
						{
							Online = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
								TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("RowLocks"))
						{
							AllowRowLocks = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
								TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("PageLocks"))
						{
							AllowPageLocks = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
								TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("ParallelDegree"))
						{
							MaxDop = int.Parse(TXMLOperator.readNodeValue(_Reader));
						}
						else if (_Reader.Name.Equals("FilterConditionValue"))
						{
							FilterConditionString = TXMLOperator.readNodeValue(_Reader);
						}
						else if (_Reader.Name.Equals("FileGroup"))
						{
							FileGroup = TXMLOperator.readNodeValue(_Reader);
						}
						else if (_Reader.Name.Equals("SortInTempDB"))
						{
							SortInTempDB = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
								TXMLOperator.readNodeValue(_Reader), true);
						}
						else if (_Reader.Name.Equals("FilterCondition"))
						{
							FilterCondition = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState),
								TXMLOperator.readNodeValue(_Reader), true);
						}
					}
				}
				while (_Reader.Read());
			}
		}

		/// <summary>
		/// Writes an Options element using the same element names FromXML reads. Any option still
		/// at -1, NONE or null is left out, so reading the XML back keeps it unset.
		/// </summary>
		public void ToXML(System.Xml.XmlWriter aWriter)
		{
			aWriter.WriteStartElement("Options");
			// A FillFactor of 0 is written here even though the display text skips it.
			if (FillFactor != -1)
			{
				TXMLOperator.WriteNode(aWriter, "FillFactor", FillFactor.ToString(), false);
			}
			if (PadIndex != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "PadIndex", PadIndex.ToString(), false);
			}
			if (IgnoreDupKey != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "IgnoreDuplicate", IgnoreDupKey.ToString(), false);
			}
			if (Online != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "Online", Online.ToString(), false);
			}
			if (StatisticsNorecompute != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "Recompute", StatisticsNorecompute.ToString(), false);
			}

			if (AllowRowLocks != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "RowLocks", AllowRowLocks.ToString(), false);
			}

			if (AllowPageLocks != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "PageLocks", AllowPageLocks.ToString(), false);
			}

			// A MaxDop of 0, as filled in by ConvertOptionByDBVersion, is written here, while the
			// display text leaves it out.
			if (MaxDop != -1)
			{
				TXMLOperator.WriteNode(aWriter, "ParallelDegree", MaxDop.ToString(), false);
			}

			if (FilterConditionString != null)
			{
				TXMLOperator.WriteNode(aWriter, "FilterConditionValue", FilterConditionString, true);
			}

			if (FilterCondition != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "FilterCondition", FilterCondition.ToString(), false);
			}

			// FileGroup is written even when empty, so it must not be null. The constructor starts
			// it as an empty string.
			TXMLOperator.WriteNode(aWriter, "FileGroup", FileGroup.ToString(), true);
			 
			if (SortInTempDB != EnumIdxAdvOptionState.NONE)
			{
				TXMLOperator.WriteNode(aWriter, "SortInTempDB", SortInTempDB.ToString(), false);
			}
 			
			aWriter.WriteEndElement();
		}

		#endregion xml methods
	}

}
