/*
 * Flat record of string, date and collection values for one criteria set, identified for the
 * UniqueID base through SetID.
 */
using System;
using System.Collections.Generic;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class CriteriaValueList : UniqueID
    {
        public string SetID;
        public string ConnectionProfile;
        public string TraceObjName;
        public string Schema;
        public string Argument;
        public string DataBase;
        public string Instance;
        public string SQLProDB;
        public string SQLProUser;
        public string SQLProAppName;
        public string PADB;
        public string PAUser;
        public string PAProgramKey;
        public string PAClientKey;

        public string SOSSEInstance;
        public DateTime SOSSECollectedDate;
        public DateTime SOSSESnapshotTime;
        public string SOSSEDatabase;
        /// <summary>
        /// The three dictionaries are keyed by string and have no initializer, so they stay null
        /// until a caller assigns them.
        /// </summary>
        public Dictionary<string, List<string>> FSOSSEGroups;
        public Dictionary<string, List<SnapshotStat>> FSOSSEDBSummarys;
        public Dictionary<string, List<string>> FSOSSEInstance;

        public DateTime Date;
        public List<string> Values;
        public List<KeyValueString> KeyValues;

        /// <summary>
        /// ID is an alias for SetID, and both read and write the same field, so the base type's ID
        /// always matches SetID.
        /// </summary>
        public override string ID { get { return this.SetID; } set { this.SetID = value; } }
    }
}
