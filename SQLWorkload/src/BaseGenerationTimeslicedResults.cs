/*
 * Reads per-timeslot values from XML into a Total element plus a dictionary of named slots. The
 * reader-based constructors hand the reader and tag, together with the instance itself, to
 * SQLWorkloadXML.ReadTimeslotedXML. Store turns one element into a T through the subclass's
 * ParseElement and files it by timeslot ID. Each subclass fixes T and its parsing: projection
 * sets, goal stats, execution counts, name-to-number stat maps and comma-separated ID lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    public interface IHasStat
    {
        TimeslotedStats Stat { get; set; }
    }
    public interface IHasExecution
    {
        TimeslotedExecutions TimeslotedExecutions { get; set; }
    }

    public interface IHasActualStat
    {
        TimeslotedActualStat TimeslotedActualStat { get; set; }
    }

    /// <summary>
    /// Total has no public setter; it stays default(T), which is null for reference types and 0 for
    /// int, until Store is called with the ID "Total".
    /// </summary>
    public abstract class TimeslotedBase<T>
    {
        T FTotal;
        public T Total { get { return FTotal; } }

        const string Z_Total = "Total";

        public Dictionary<string, T> DictTimeslot = new Dictionary<string, T>();

        public TimeslotedBase() { }
        public TimeslotedBase(XmlReader reader, string tag)
        {
            SQLWorkloadXML.ReadTimeslotedXML<T>(reader, tag, this);
        }

        /// <summary>
        /// ParseElement runs before the ID is checked, so subclasses stamp the ID onto the element
        /// for every slot, Total included. The comparison with "Total" is exact and case-sensitive.
        /// Any other ID replaces an existing entry, so a repeated slot keeps only its last element.
        /// </summary>
        public void Store(string timeslotID, XmlReader reader)
        {
            T element;
            ParseElement(reader, timeslotID, out element);

            if (timeslotID == Z_Total)
            {
                this.FTotal = element;
            }
            else
            {
                DictTimeslot[timeslotID] = element;
            }
        }


        protected abstract void ParseElement(XmlReader reader, string timeslotID, out T element);
    }

    #region I
    public class TimeslotedProjections : TimeslotedBase<ProjectionStats>
    {
        public TimeslotedProjections() { }
        public TimeslotedProjections(XmlReader reader, string tag)
            : base(reader, tag)
        { }

        protected override void ParseElement(XmlReader reader, string timeslotID, out ProjectionStats element)
        {
            element = SQLWorkloadXML.ReadProjectionStats(reader);
            element.TimeslotID = timeslotID;
        }
    }
    public class TimeslotedStats : TimeslotedBase<GoalStat>
    {
        public TimeslotedStats(XmlReader reader, string tag)
            : base(reader, tag)
        { }

        protected override void ParseElement(XmlReader reader, string timeslotID, out GoalStat element)
        {
            element = SQLWorkloadXML.ReadChartStat(reader);
            element.ID = timeslotID;
        }
    }
    public class TimeslotedExecutions : TimeslotedBase<int>
    {
        public TimeslotedExecutions(XmlReader reader, string tag)
            : base(reader, tag)
        { }

        /// <summary>
        /// A value that does not parse as an int leaves element at 0, so it reads the same as a
        /// real count of zero.
        /// </summary>
        protected override void ParseElement(XmlReader reader, string timeslotID, out int element)
        {
            int.TryParse(reader.Value, out element);
        }
    }
    public class TimeslotedActualStat : TimeslotedBase<Dictionary<string, double>>
    {
        public TimeslotedActualStat(XmlReader reader, string tag)
            : base(reader, tag)
        { }

        /// <summary>
        /// Each stat value is turned into text and back into a double through
        /// TCommon.TryParseDoubleWithConversion, building a fresh dictionary for each slot.
        /// </summary>
        protected override void ParseElement(XmlReader reader, string timeslotID, out Dictionary<string, double> element)
        {
            var stat = SQLWorkloadXML.ReadStatList(reader);
            element = new Dictionary<string, double>();
            foreach (string key in stat.Keys)
            {
                element.Add(key, TCommon.TryParseDoubleWithConversion(stat[key].ToString()));
            }
        }
    }
    public class TimeslotedRefIDs : TimeslotedBase<List<int>>
    {
        public TimeslotedRefIDs(XmlReader reader, string tag)
            : base(reader, tag)
        { }

        /// <summary>
        /// Splits the node text on commas, drops empty pieces and skips tokens that are not
        /// integers without raising an error: "3,,x,7" yields [3, 7].
        /// </summary>
        protected override void ParseElement(XmlReader reader, string timeslotID, out List<int> element)
        {
            element = new List<int>();
            string idsText = TXMLOperator.readNodeValue(reader);
            foreach (string id in idsText.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries))
            {
                int _element;
                if (int.TryParse(id, out _element))
                {
                    element.Add(_element);
                }
            }
        }
    }
    #endregion
}
