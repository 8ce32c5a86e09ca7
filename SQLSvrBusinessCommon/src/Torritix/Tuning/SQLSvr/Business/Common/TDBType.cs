/*
 * Holds a type's name, type id and base type id as three settable string properties, with a copy
 * helper and equality by name alone.
 */
using System;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    public class TDBType
    {
        private string FName;
        private string FTypeID;
        private string FBaseTypeID;

        public string Name
        {
            get { return this.FName; }
            set { this.FName = value; }
        }

        public string TypeID
        {
            get { return this.FTypeID; }
            set { this.FTypeID = value; }
        }

        public string BaseTypeID
        {
            get { return this.FBaseTypeID; }
            set { this.FBaseTypeID = value; }
        }

        public TDBType()
        {
        }

        public TDBType(string aName, string aTypeId, string aBaseTypeID)
        {
            this.Name = aName;
            this.TypeID = aTypeId;
            this.BaseTypeID = aBaseTypeID;
        }


        public static TDBType Clone(TDBType aObj)
        {
            // The copy refers to the same three strings, and a null aObj throws
            // NullReferenceException.
            return new TDBType(aObj.Name, aObj.TypeID, aObj.BaseTypeID);
        }

        public override bool Equals(object obj)
        {
            // Only Name is compared; an argument that is not a TDBType throws
            // InvalidCastException, and a null argument or a null Name here throws
            // NullReferenceException.
            return Name.Equals(((TDBType)obj).Name);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
