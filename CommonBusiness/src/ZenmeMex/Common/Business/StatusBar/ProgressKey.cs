/*
 * String-valued key that identifies a progress. It converts implicitly to and from string and is
 * equal to any IProgressKey whose Key text matches. FullMatchProgressKeyComparer hands equality
 * and hashing back to the keys themselves.
 */
using System;
using ZenmeMex.Common.Foundation;
using System.Diagnostics;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business.StatusBar
{
    [DebuggerDisplay("{GetType().Name,nq}: {Key}")]
    public class ProgressKey : IProgressKey, IEquatable<IProgressKey>
    {
        public string Key
        {
            get;
            protected set;
        }
        public ProgressKey(string aKey)
        {
            Key = aKey;
        }

        /// <summary>
        /// Converting a null ProgressKey throws, because Key is read from it.
        /// </summary>
        public static implicit operator string(ProgressKey aKeyObj)
        {
            return aKeyObj.Key;
        }
        public static implicit operator ProgressKey(string aKey)
        {
            return new ProgressKey(aKey);
        }

        /// <summary>
        /// object.Equals treats two nulls as equal and a single null as unequal, and otherwise
        /// calls the Equals override below.
        /// </summary>
        public static bool operator ==(ProgressKey aKey1, ProgressKey aKey2)
        {
            return object.Equals(aKey1, aKey2);
        }
        public static bool operator !=(ProgressKey aKey1, ProgressKey aKey2)
        {
            return !object.Equals(aKey1, aKey2);
        }
        /// <summary>
        /// Checks reference identity first, then compares Key text when the argument is any
        /// IProgressKey. So two separate ProgressKey("a") instances are equal.
        /// </summary>
        public override bool Equals(object aKeyObj)
        {
            bool vRet = false;
            vRet = base.Equals(aKeyObj);
            if (!vRet)
            {
                if (aKeyObj is IProgressKey)
                {
                    vRet = this.Equals((IProgressKey)aKeyObj);
                }
            }
            return vRet;
        }
        public override int GetHashCode()
        {
            // Hashes only Key, which matches Equals, so equal keys land in the same dictionary
            // bucket.
            return Key.GetHashCode();
        }

        public static ProgressKey Parse(string aKey)
        {
            return new ProgressKey(aKey);
        }
        /// <summary>
        /// Plain string == comparison, which is ordinal and case-sensitive: "Load" and "load"
        /// differ. A null argument throws.
        /// </summary>
        public bool Equals(IProgressKey other)
        {
            bool vRet = false;
            if (this.Key == other.Key)
            {
                vRet = true;
            }
            return vRet;
        }
    }
    public class FullMatchProgressKeyComparer : IEqualityComparer<IProgressKey>
    {
        static FullMatchProgressKeyComparer FDefaultComparer;
        public bool Equals(IProgressKey x, IProgressKey y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(IProgressKey obj)
        {
            return obj.GetHashCode();
        }

        /// <summary>
        /// Created on first read and then reused for every later read.
        /// </summary>
        public static IEqualityComparer<IProgressKey> DefaultComparer
        {
            get
            {
                if (FDefaultComparer == null)
                {
                    FDefaultComparer = new FullMatchProgressKeyComparer();
                }
                return FDefaultComparer;
            }
        }
    }
}
