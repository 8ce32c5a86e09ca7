/*
 * Wraps a string key so progress entries can be identified and compared by value: two keys are
 * equal when their Key strings match exactly, whatever IProgressKey implementation the other one
 * is. Strings convert implicitly to and from ProgressKey, and ==, !=, Equals and GetHashCode all
 * follow the same Key comparison, so the type can serve as a dictionary or set key.
 * FullMatchProgressKeyComparer hands equality and hashing back to the keys themselves and offers
 * one shared instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace Torritix.Tuning.Common.Business.StatusBar
{
    [DebuggerDisplay("{GetType().Name,nq}: {Key}")]
    public class ProgressKey : IProgressKey, IEquatable<IProgressKey>
    {
        #region Implementation of IProgressKey

        public String Key { get; protected set; }

        #endregion

        #region Конструкторы

        public ProgressKey(String aKey)
        {
            this.Key = aKey;
        }

        #endregion

        #region Casting cperators/methods

        public static implicit operator String(ProgressKey aKeyObj)
        {
            // Converting a null ProgressKey to a string throws, because Key is read from it.
            return aKeyObj.Key;
        }

        public static implicit operator ProgressKey(String aKey)
        {
            ProgressKey res = new ProgressKey(aKey);
            return res;
        }

        public static Boolean operator ==(ProgressKey aKey1, ProgressKey aKey2)
        {
            // A null on the left equals only a null on the right; otherwise Equals returns false
            // for a null right side.
            if (ReferenceEquals(aKey1, null)) return ReferenceEquals(aKey2, null);
            return aKey1.Equals(aKey2);
        }

        public static Boolean operator !=(ProgressKey aKey1, ProgressKey aKey2)
        {
            if (ReferenceEquals(aKey1, null)) return !ReferenceEquals(aKey2, null);
            return !aKey1.Equals(aKey2);
        }

        #endregion

        #region Overrided methods

        public override Boolean Equals(Object aKeyObj)
        {
            Boolean res = false;

            // Reference equality is tried first; if it fails, any IProgressKey is compared by Key,
            // so another implementation with the same Key counts as equal.
            res = base.Equals(aKeyObj);
            if (!res && (aKeyObj is IProgressKey)) res = Equals((IProgressKey)aKeyObj);

            return res;
        }

        public override int GetHashCode()
        {
            // The hash comes from Key alone, matching Equals; a key built from a null string
            // throws here.
            return this.Key.GetHashCode();
        }

        public static ProgressKey Parse(String aKey) { return new ProgressKey(aKey); }

        #endregion

        #region Implementation of IEquatable<IProgressKey>

        public Boolean Equals(IProgressKey other)
        {
            Boolean res = false;

            // String == is ordinal and case-sensitive, so "Load" and "load" differ, while two null
            // Keys are equal.
            if (!ReferenceEquals(other, null) && this.Key == other.Key)
                res = true;

            return res;
        }
        #endregion
    }

    public class FullMatchProgressKeyComparer : IEqualityComparer<IProgressKey>
    {
        #region Реализация IEqualityComparer<IProgressKey>

        public bool Equals(IProgressKey x, IProgressKey y)
        {
            // Delegates to the key's own Equals, so x must not be null.
            return x.Equals(y);
        }

        public int GetHashCode(IProgressKey obj)
        {
            return obj.GetHashCode();
        }
        #endregion

        static FullMatchProgressKeyComparer FDefaultComparer;
        public static IEqualityComparer<IProgressKey> DefaultComparer
        {
            get
            {
                // Created on the first read and reused afterwards.
                if (FDefaultComparer == null)
                    FDefaultComparer = new FullMatchProgressKeyComparer();
                return FDefaultComparer;
            }
        }
    }
}
