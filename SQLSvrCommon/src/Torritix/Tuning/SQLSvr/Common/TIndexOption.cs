/*
 * Holds the advanced options of one index: fill factor, MaxDop, pad index, ignore-dup-key,
 * statistics recompute, online, row and page locks, sort in tempdb, a filter flag with its
 * condition text, and a file group. A state of NONE, a number of -1 and a null filter string all
 * mean the option is unset. FromXML fills the options from XML and ToXML writes back only the ones
 * that are set. ConvertOptionByDBVersion turns unset values into explicit defaults for a given
 * server version and clears some options for older versions and Azure. Two getters render the set
 * options as text, one laid out two per line and one as a comma list, and each keeps its first
 * result.
 */
using System;
using System.Xml;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using System.Text;

namespace ZenmeMex.SQLSvr.Common
{
    public class TIndexOption
    {
        private EnumIdxAdvOptionState FPadIndex;
        private int FFillFactor;
        private EnumIdxAdvOptionState FIgnoreDupKey;
        private EnumIdxAdvOptionState FStatisticsNorecompute;
        private EnumIdxAdvOptionState FOnline;
        private EnumIdxAdvOptionState FAllowRowLocks;
        private EnumIdxAdvOptionState FAllowPageLocks;
        private EnumIdxAdvOptionState FSortInTempDB;
        private string FFileGroup;
        private int FMaxDop;
        private EnumIdxAdvOptionState FFilterCondition;
        private string FFillterConditionString;
        /// <summary>
        /// Caches for DisplayedOptions and DisplayedOptionsStandard; each is built on first read
        /// and returned as is afterwards, and nothing else in the class sets them back to null.
        /// </summary>
        private string FDisplayedOptions;
        private string FDisplayedOptionsStandard;

        /// <summary>
        /// C_D_MaxDop (0) replaces an unset MaxDop of -1 in ConvertOptionByDBVersion for every
        /// version group except SQL7 and SQL2000.
        /// </summary>
        private const int C_D_MaxDop = 0;
        private const int C_D_FillFactor = 80;

        public string FileGroup
        {
            get { return FFileGroup; }
            // Like every setter in this class, it assigns only when the value differs; the result
            // matches a plain assignment and the display caches are left as they are.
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
            get { return FSortInTempDB; }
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
            get { return FMaxDop; }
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
            get { return FFillterConditionString; }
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
            get { return FFilterCondition; }
            set
            {
                if (FFilterCondition != value)
                {
                    FFilterCondition = value;
                }
            }
        }

        /// <summary>
        /// These are the unset markers that ToXML, the display getters and ConvertOptionByDBVersion
        /// test: NONE for each state, -1 for FillFactor and MaxDop, null for the filter text; the
        /// file group starts empty rather than null.
        /// </summary>
        public TIndexOption()
        {
            FPadIndex = EnumIdxAdvOptionState.NONE;
            FFillFactor = -1;
            FIgnoreDupKey = EnumIdxAdvOptionState.NONE;
            FStatisticsNorecompute = EnumIdxAdvOptionState.NONE;
            FOnline = EnumIdxAdvOptionState.NONE;
            FAllowRowLocks = EnumIdxAdvOptionState.NONE;
            FAllowPageLocks = EnumIdxAdvOptionState.NONE;
            FMaxDop = -1;
            FFillterConditionString = null;
            FFileGroup = string.Empty;
            FSortInTempDB = EnumIdxAdvOptionState.NONE;
            FFilterCondition = EnumIdxAdvOptionState.NONE;
        }

        /// <summary>
        /// Last return moved context to next context already. So don't need to move again
        /// </summary>
        /// <param name="aXML"></param>
        public TIndexOption(XmlReader aXML) : this() { FromXML(aXML); }

        public string DisplayedOptions
        {
            get
            {
                // Built once from the options that are set, in a fixed order: FILLFACTOR, MAXDOP,
                // PAD_INDEX, IGNORE_DUP_KEY, STATISTICS_NORECOMPUTE, ALLOW_ROW_LOCKS,
                // ALLOW_PAGE_LOCKS, ONLINE; a state appears only when it is ON, so OFF and NONE
                // look the same here.
                if (FDisplayedOptions == null)
                {
                    StringBuilder DisplayedOptions = new StringBuilder();
                    // i counts the entries already appended and chooses the separator placed
                    // before the next one.
                    int i = 0;
                    // Both 0 and -1 are left out, so only other fill factors are shown.
                    if ((FFillFactor != 0) && (FFillFactor != -1))
                    {
                        DisplayedOptions.Append("FILLFACTOR = " + FFillFactor.ToString());
                        i++;
                    }
                    // MaxDop is shown only when above zero, so the default 0 that
                    // ConvertOptionByDBVersion sets stays hidden.
                    if (FMaxDop > 0)
                    {
                        // At most FILLFACTOR can come before MAXDOP, so the separator here is
                        // always a tab.
                        if (i != 0)
                        {
                            DisplayedOptions.Append(" \t");
                        }
                        DisplayedOptions.Append("MAXDOP = " + FMaxDop.ToString());
                        i++;
                    }
                    if (FPadIndex == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            // From this point an even count starts a new line and an odd count
                            // adds a tab, which puts two entries on each line. Example: fill
                            // factor 80, MaxDop 4, PAD_INDEX and IGNORE_DUP_KEY ON gives
                            // "FILLFACTOR = 80 \tMAXDOP = 4 \r\nPAD_INDEX = ON \tIGNORE_DUP_KEY =
                            // ON".
                            if (i % 2 == 0)
                            {
                                DisplayedOptions.Append(" \r\n");
                            }
                            else
                            {
                                DisplayedOptions.Append(" \t");
                            }
                        }
                        DisplayedOptions.Append("PAD_INDEX = ON");
                        i++;
                    }
                    if (FIgnoreDupKey == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            if (i % 2 == 0)
                            {
                                DisplayedOptions.Append(" \r\n");
                            }
                            else
                            {
                                DisplayedOptions.Append(" \t");
                            }
                        }
                        DisplayedOptions.Append("IGNORE_DUP_KEY = ON");
                        i++;
                    }
                    if (FStatisticsNorecompute == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            if (i % 2 == 0)
                            {
                                DisplayedOptions.Append(" \r\n");
                            }
                            else
                            {
                                DisplayedOptions.Append(" \t");
                            }

                        }
                        DisplayedOptions.Append("STATISTICS_NORECOMPUTE = ON");
                        i++;
                    }
                    if (FAllowRowLocks == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            if (i % 2 == 0)
                            {
                                DisplayedOptions.Append(" \r\n");
                            }
                            else
                            {
                                DisplayedOptions.Append(" \t");
                            }
                        }
                        DisplayedOptions.Append("ALLOW_ROW_LOCKS = ON");
                        i++;
                    }
                    if (FAllowPageLocks == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            if (i % 2 == 0)
                            {
                                DisplayedOptions.Append(" \r\n");
                            }
                            else
                            {
                                DisplayedOptions.Append(" \t");
                            }
                        }
                        DisplayedOptions.Append("ALLOW_PAGE_LOCKS = ON");
                        i++;
                    }
                    if (FOnline == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            if (i % 2 == 0)
                            {
                                DisplayedOptions.Append(" \r\n");
                            }
                            else
                            {
                                DisplayedOptions.Append(" \t");
                            }
                        }
                        // ONLINE is the last possible entry, so i is not increased after it.
                        DisplayedOptions.Append("ONLINE = ON");
                    }
                    // With nothing set the cache holds an empty string, which is not null, so the
                    // text is not rebuilt on later reads.
                    FDisplayedOptions = DisplayedOptions.ToString();
                }
                return FDisplayedOptions;
            }
        }

        public string DisplayedOptionsStandard
        {
            get
            {
                // Uses the same selection rules and order as DisplayedOptions, but joins entries
                // with ", " on one line; for example fill factor 80, MaxDop 4 and ONLINE ON give
                // "FILLFACTOR = 80, MAXDOP = 4, ONLINE = ON".
                if (FDisplayedOptionsStandard == null)
                {
                    StringBuilder DisplayedOptions = new StringBuilder();
                    int i = 0;
                    // Fill factor 0 or -1 and MaxDop of 0 or less are left out here as well.
                    if ((FFillFactor != 0) && (FFillFactor != -1))
                    {
                        DisplayedOptions.Append("FILLFACTOR = " + FFillFactor.ToString());
                        i++;
                    }
                    if (FMaxDop > 0)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("MAXDOP = " + FMaxDop.ToString());
                        i++;
                    }
                    if (FPadIndex == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("PAD_INDEX = ON");
                        i++;
                    }
                    if (FIgnoreDupKey == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("IGNORE_DUP_KEY = ON");
                        i++;
                    }
                    if (FStatisticsNorecompute == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("STATISTICS_NORECOMPUTE = ON");
                        i++;
                    }
                    if (FAllowRowLocks == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("ALLOW_ROW_LOCKS = ON");
                        i++;
                    }
                    if (FAllowPageLocks == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("ALLOW_PAGE_LOCKS = ON");
                        i++;
                    }
                    if (FOnline == EnumIdxAdvOptionState.ON)
                    {
                        if (i != 0)
                        {
                            DisplayedOptions.Append(", ");
                        }
                        DisplayedOptions.Append("ONLINE = ON");
                    }
                    // Kept in its own cache, separate from DisplayedOptions, so the two strings
                    // are built independently.
                    FDisplayedOptionsStandard = DisplayedOptions.ToString();
                }
                return FDisplayedOptionsStandard;
            }
        }

        /// <summary>
        /// Convert Option by DBVersion
        /// </summary>
        /// <param name="aDBVersion"></param>
        public void ConvertOptionByDBVersion(ZenmeMex.SQLSvr.ConnectionPoolWrapper.DBVersions aDBVersion)
        {
            // Turns unset values into explicit defaults for the target version and resets options
            // that a version group does not keep. Values that are already set survive unless a
            // case overwrites them outright. SortInTempDB and FileGroup are never changed here,
            // and FillFactor is changed only for SQLAzure.
            switch (aDBVersion)
            {
                // SQL7 and SQL2000: unset pad index, ignore-dup-key and recompute become OFF.
                // MaxDop, both lock options, online and the filter are forced back to unset
                // whatever they held, so ToXML then leaves them out.
                case DBVersions.SQL7:
                case DBVersions.SQL2000:
                    {
                        if (FPadIndex == EnumIdxAdvOptionState.NONE)
                        {
                            FPadIndex = EnumIdxAdvOptionState.OFF;
                        }

                        FMaxDop = -1;

                        if (FIgnoreDupKey == EnumIdxAdvOptionState.NONE)
                        {
                            FIgnoreDupKey = EnumIdxAdvOptionState.OFF;
                        }
                        if (FStatisticsNorecompute == EnumIdxAdvOptionState.NONE)
                        {
                            FStatisticsNorecompute = EnumIdxAdvOptionState.OFF;
                        }
                        FAllowPageLocks = EnumIdxAdvOptionState.NONE;
                        FAllowRowLocks = EnumIdxAdvOptionState.NONE;
                        FOnline = EnumIdxAdvOptionState.NONE;
                        FFillterConditionString = null;
                        FFilterCondition = EnumIdxAdvOptionState.NONE;
                        break;
                    }
                // SQL2005 through SQL2008R2SP1: the same OFF defaults apply, an unset MaxDop
                // becomes 0, unset row and page locks become ON, unset online becomes OFF, and the
                // filter text and flag are always cleared.
                case DBVersions.SQL2005:
                case DBVersions.SQL2005SP2:
                case DBVersions.SQL2008:
                case DBVersions.SQL2008R2:
                case DBVersions.SQL2008R2SP1:
                    {
                        if (FPadIndex == EnumIdxAdvOptionState.NONE)
                        {
                            FPadIndex = EnumIdxAdvOptionState.OFF;
                        }

                        // Only the -1 marker is replaced; a MaxDop already read from XML,
                        // including 0, stays.
                        if (FMaxDop == -1)
                            FMaxDop = C_D_MaxDop;

                        if (FIgnoreDupKey == EnumIdxAdvOptionState.NONE)
                        {
                            FIgnoreDupKey = EnumIdxAdvOptionState.OFF;
                        }
                        if (FStatisticsNorecompute == EnumIdxAdvOptionState.NONE)
                        {
                            FStatisticsNorecompute = EnumIdxAdvOptionState.OFF;
                        }
                        if (FAllowPageLocks == EnumIdxAdvOptionState.NONE)
                        {
                            FAllowPageLocks = EnumIdxAdvOptionState.ON;
                        }
                        if (FAllowRowLocks == EnumIdxAdvOptionState.NONE)
                        {
                            FAllowRowLocks = EnumIdxAdvOptionState.ON;
                        }

                        if (FOnline == EnumIdxAdvOptionState.NONE)
                        {
                            FOnline = EnumIdxAdvOptionState.OFF;
                        }

                        FFillterConditionString = null;
                        FFilterCondition = EnumIdxAdvOptionState.NONE;
                        break;
                    }
                // SQL2012 to SQL2017 follow the group above, except that the filter condition text
                // is kept and an unset FilterCondition becomes OFF.
                case DBVersions.SQL2012:
                case DBVersions.SQL2014:
                case DBVersions.SQL2016:
                case DBVersions.SQL2017:
                    {
                        if (FPadIndex == EnumIdxAdvOptionState.NONE)
                        {
                            FPadIndex = EnumIdxAdvOptionState.OFF;
                        }

                        if (FMaxDop == -1)
                            FMaxDop = C_D_MaxDop;

                        if (FIgnoreDupKey == EnumIdxAdvOptionState.NONE)
                        {
                            FIgnoreDupKey = EnumIdxAdvOptionState.OFF;
                        }
                        if (FStatisticsNorecompute == EnumIdxAdvOptionState.NONE)
                        {
                            FStatisticsNorecompute = EnumIdxAdvOptionState.OFF;
                        }
                        if (FAllowPageLocks == EnumIdxAdvOptionState.NONE)
                        {
                            FAllowPageLocks = EnumIdxAdvOptionState.ON;
                        }
                        if (FAllowRowLocks == EnumIdxAdvOptionState.NONE)
                        {
                            FAllowRowLocks = EnumIdxAdvOptionState.ON;
                        }

                        if (FOnline == EnumIdxAdvOptionState.NONE)
                        {
                            FOnline = EnumIdxAdvOptionState.OFF;
                        }

                        if (FFilterCondition == EnumIdxAdvOptionState.NONE)
                        {
                            FFilterCondition = EnumIdxAdvOptionState.OFF;
                        }
                        break;
                    }
                case DBVersions.SQLAzure:
                    {
                        // This case always resets fill factor and pad index to unset, and also
                        // clears both lock options, unlike the groups above.
                        FFillFactor = -1;
                        FPadIndex = EnumIdxAdvOptionState.NONE;

                        // Apart from those resets, Azure fills defaults like the SQL2012 group:
                        // MaxDop -1 becomes 0, and unset ignore-dup-key, recompute, online and
                        // filter become OFF.
                        if (FMaxDop == -1)
                            FMaxDop = C_D_MaxDop;

                        if (FIgnoreDupKey == EnumIdxAdvOptionState.NONE)
                        {
                            FIgnoreDupKey = EnumIdxAdvOptionState.OFF;
                        }
                        if (FStatisticsNorecompute == EnumIdxAdvOptionState.NONE)
                        {
                            FStatisticsNorecompute = EnumIdxAdvOptionState.OFF;
                        }
                        FAllowPageLocks = EnumIdxAdvOptionState.NONE;
                        FAllowRowLocks = EnumIdxAdvOptionState.NONE;

                        if (FOnline == EnumIdxAdvOptionState.NONE)
                        {
                            FOnline = EnumIdxAdvOptionState.OFF;
                        }

                        if (FFilterCondition == EnumIdxAdvOptionState.NONE)
                        {
                            FFilterCondition = EnumIdxAdvOptionState.OFF;
                        }
                        break;
                    }

                // Any other version throws before any field is written, so the object is left
                // unchanged.
                default:
                    {
                        throw (new Exception("Do not know the database version"));
                    }
            }

        }

        /// <summary>
        /// Copies every option field through the setters, file group and filter text included; the
        /// display caches are not copied, so the target keeps whatever cached text it had.
        /// </summary>
        static public void Copy(TIndexOption from, TIndexOption to)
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
        /// Clone TIndexOption
        /// </summary>
        /// <returns>TIndexOption Object</returns>
        public TIndexOption Clone()
        {
            // A new instance has empty caches, so the clone builds its display text from the
            // copied values on first read.
            TIndexOption TmpOption = new TIndexOption();
            TIndexOption.Copy(this, TmpOption);
            return TmpOption;
        }

        /// <summary>
        /// Exchange information with specified option.
        /// </summary>
        /// <param name="aOption">Specified option in which to get information.</param>
        public void Assign(TIndexOption aOption)
        {
            // Overwrites this object's options with those of aOption; because Copy leaves the
            // caches alone, display text that was already read still reflects the old values.
            TIndexOption.Copy(aOption, this);
        }
        /// <summary>
        /// Read Option information from XML
        /// </summary>
        /// <param name="_Reader">XML Reader</param>
        public void FromXML(XmlReader _Reader)
        {
            // When gotoNode finds no Options element, nothing is read. Otherwise the loop reads to
            // the end of the reader's input, matching elements by name, so elements with these
            // names that come after Options are applied too. Options with no matching element keep
            // their current values.
            if (ZenmeMex.Common.TXMLOperator.gotoNode(_Reader, "Options"))
            {
                do
                {
                    _Reader.MoveToContent();
                    if (_Reader.NodeType == XmlNodeType.Element)
                    {
                        if (_Reader.Name.Equals("FillFactor"))
                        {
                            // Int32.Parse throws on text that is not an integer, so a malformed
                            // FillFactor or ParallelDegree ends the read with an exception and
                            // leaves only the earlier elements applied.
                            FillFactor = Int32.Parse(ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader));
                        }
                        else if (_Reader.Name.Equals("PadIndex"))
                        {
                            // States are parsed case-insensitively, so "on" or "On" both give ON;
                            // a name outside the enumeration makes Enum.Parse throw
                            // ArgumentException.
                            PadIndex = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("IgnoreDuplicate"))
                        {
                            // The XML names differ from the property names: IgnoreDuplicate for
                            // IgnoreDupKey, Recompute for StatisticsNorecompute, RowLocks and
                            // PageLocks for the lock options, ParallelDegree for MaxDop.
                            IgnoreDupKey = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("Recompute"))
                        {
                            StatisticsNorecompute = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("Online"))
                        {
                            Online = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("RowLocks"))
                        {
                            AllowRowLocks = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("PageLocks"))
                        {
                            AllowPageLocks = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("ParallelDegree"))
                        {
                            MaxDop = Int32.Parse(ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader));
                        }
                        else if (_Reader.Name.Equals("FilterConditionValue"))
                        {
                            FilterConditionString = ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader);
                        }
                        else if (_Reader.Name.Equals("FileGroup"))
                        {
                            FileGroup = ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader);
                        }
                        else if (_Reader.Name.Equals("SortInTempDB"))
                        {
                            SortInTempDB = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                        else if (_Reader.Name.Equals("FilterCondition"))
                        {
                            FilterCondition = (EnumIdxAdvOptionState)Enum.Parse(typeof(EnumIdxAdvOptionState), ZenmeMex.Common.TXMLOperator.readNodeValue(_Reader), true);
                        }
                    }
                } while (_Reader.Read());
            }
        }

        /// <summary>
        /// Writes one Options element into the caller's writer, which stays open; the caller writes
        /// the surrounding document. Each element uses the name FromXML looks for, and the order of
        /// elements does not matter for reading because FromXML matches by name.
        /// </summary>
        public void ToXML(XmlWriter aWriter)
        {
            aWriter.WriteStartElement("Options");
            // Only -1 is left out, so a fill factor of 0 is written here even though the display
            // getters hide it.
            if (FillFactor != -1)
            {
                TXMLOperator.WriteNode(aWriter, "FillFactor", FillFactor.ToString(), false);
            }
            if (FPadIndex != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "PadIndex", FPadIndex.ToString(), false);
            }
            if (FIgnoreDupKey != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "IgnoreDuplicate", FIgnoreDupKey.ToString(), false);
            }
            if (FOnline != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "Online", FOnline.ToString(), false);
            }
            if (FStatisticsNorecompute != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "Recompute", FStatisticsNorecompute.ToString(), false);
            }
            if (FAllowRowLocks != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "RowLocks", FAllowRowLocks.ToString(), false);
            }
            if (FAllowPageLocks != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "PageLocks", FAllowPageLocks.ToString(), false);
            }
            // MaxDop 0, as set by ConvertOptionByDBVersion, is written; only -1 is left out.
            if (FMaxDop != -1)
            {
                TXMLOperator.WriteNode(aWriter, "ParallelDegree", FMaxDop.ToString(), false);
            }
            // A null filter text is left out but an empty one is written. The last argument is
            // true only for the two free-text values, this one and FileGroup.
            if (FFillterConditionString != null)
            {
                TXMLOperator.WriteNode(aWriter, "FilterConditionValue", FFillterConditionString, true);
            }
            if (FFilterCondition != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "FilterCondition", FFilterCondition.ToString(), false);
            }
            // FileGroup is always written, even when it is empty; calling ToString on a null
            // FileGroup would throw NullReferenceException here.
            TXMLOperator.WriteNode(aWriter, "FileGroup", FFileGroup.ToString(), true);
            if (FSortInTempDB != EnumIdxAdvOptionState.NONE)
            {
                TXMLOperator.WriteNode(aWriter, "SortInTempDB", FSortInTempDB.ToString(), false);
            }
            aWriter.WriteEndElement();
        }
    }
}
