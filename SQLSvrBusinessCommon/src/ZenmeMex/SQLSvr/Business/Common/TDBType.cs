/*
 * Holds a database type's name, type id and base type id as settable strings; Clone builds a new
 * instance from the three values, and equality is by name alone.
 */
using System;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public class TDBType
    {
        public string Name
        {
            get {return FName;}
            set { FName = value; }
        }
        
        public string TypeID
        {
            get { return FTypeID; }
            set { FTypeID = value; }
        }

        public string BaseTypeID
        {
            get { return FBaseTypeID; }
            set { FBaseTypeID = value; }
        }

        public TDBType()
        { }

        public TDBType(string aName, string aTypeId, string aBaseTypeID)
        {
            Name = aName;
            TypeID = aTypeId;
            BaseTypeID = aBaseTypeID;
        }

        public static TDBType Clone(TDBType aObj)
        {
            return new TDBType(aObj.Name, aObj.TypeID, aObj.BaseTypeID);
        }

        /// <summary>
        /// Only Name is compared, so two types with different ids but the same name are equal; obj
        /// must be a TDBType and this Name must be non-null.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return this.Name.Equals(((TDBType)obj).Name);
        }

        #region private fields
        private string FName;
        private string FTypeID;
        private string FBaseTypeID;
        #endregion
    }

}/*namespace ZenmeMex.SQLSvr.Business.Common*/
