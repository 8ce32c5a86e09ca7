/*
 * Holds the basic identity of an index object: a numeric ID, an index type from the business-layer
 * enumeration, a name, and unique and virtual flags, each a plain get/set property with no checks.
 */
using System;

using Torritix.Tuning.SQLSvr.Common;

namespace Torritix.Tuning.SQLSvr.Common
{
    public class TBaseIndexObject
    {
        public TBaseIndexObject()
        {
            // A new object starts with ID -1, type RelationIdxOrStatistics, an empty name and both
            // flags false.
            FID = -1;
            FType = Torritix.Tuning.SQLSvr.Business.Common.TIndexType.RelationIdxOrStatistics;
            FName = string.Empty;
            FUnique = false;
            FVitualIndex = false;
        }

        private int FID;
        public int ID
        {
            get { return FID; }
            set { FID = value; }
        }

        private Torritix.Tuning.SQLSvr.Business.Common.TIndexType FType;
        public Torritix.Tuning.SQLSvr.Business.Common.TIndexType Type
        {
            get { return FType; }
            set { FType = value; }
        }

        private string FName;
        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        private bool FUnique;
        public bool Unique
        {
            get { return FUnique; }
            set { FUnique = value; }
        }

        private bool FVitualIndex;
        public bool VirtualIndex
        {
            get { return FVitualIndex; }
            set { FVitualIndex = value; }
        }
    }
}
