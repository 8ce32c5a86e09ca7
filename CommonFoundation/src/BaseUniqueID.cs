/*
 * Abstract base for objects identified by an ID string, with equality by ID: it equals any
 * IUniqueID whose ID is the same string, and the hash comes from the ID so that equal objects hash
 * alike.
 */
using System;
using System.Diagnostics;

namespace ZenmeMex.Common.Foundation
{
    /// <summary>
    /// 原來是要放UniqueID與UniqueIDRef共用的相關實作，
    /// 但因為UniqueIDRef應該是繼UniqueID才實作。
    /// 為了提高動態ID修改變更值的反應性質，指定的ID屬性依然實作
    /// </summary>
    [DebuggerDisplay("{GetType().Name,nq}: {ID}")]
    public abstract class BaseUniqueID : IUniqueID
    {
        public virtual string ID { get; set; }

        public BaseUniqueID()
        {
            ID = string.Empty;
        }

        public override bool Equals(object obj)
        {
            var equals = false;

            IUniqueID chk = obj as IUniqueID;
            if (chk != null)
            {
                if (chk.ID == ID)
                {
                    equals = true;
                }
            }
            else
            {
                // Anything that is not an IUniqueID, null included, falls back to object equality,
                // which is reference identity here and false for null.
                equals = base.Equals(obj);
            }

            return equals;
        }

        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }
    }
}
