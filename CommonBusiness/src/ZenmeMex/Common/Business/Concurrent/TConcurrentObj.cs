using System.Collections.Generic;

namespace ZenmeMex.Common.Business.Concurrent
{
    /// <summary>
    /// One entry of the concurrent table: a key path (root first), the actions pending on it and
    /// its status.
    /// </summary>
    public class TConcurrentObj
    {
        public List<string> Keys;
        public List<object> Action;
        public object Status;

        public TConcurrentObj(List<string> aKeys, List<object> aAction, object aStatus)
        {
            Keys = aKeys ?? new List<string>(0);
            Action = aAction ?? new List<object>(0);
            Status = aStatus;
        }

        private bool IsPrefix(List<string> aShort, List<string> aLong)
        {
            if (aShort == null || aLong == null || aShort.Count > aLong.Count)
                return false;
            for (int i = 0; i < aShort.Count; i++)
                if (aShort[i] != aLong[i])
                    return false;
            return true;
        }

        public bool IsWholeKeysMatched(List<string> aKeys)
        {
            return aKeys != null && aKeys.Count == Keys.Count && IsPrefix(aKeys, Keys);
        }

        /// <summary>Either key path lies on the other's branch.</summary>
        public bool IsKeyMatchAnyLevel(List<string> aKeys)
        {
            return IsPrefix(aKeys, Keys) || IsPrefix(Keys, aKeys);
        }

        /// <summary>This entry sits exactly one level below aKeys.</summary>
        public bool IsKeyMatchOneLowerLeve(List<string> aKeys)
        {
            return aKeys != null && Keys.Count == aKeys.Count + 1 && IsPrefix(aKeys, Keys);
        }

        /// <summary>aKeys is the root of this entry's path: the entry sits at or below it.</summary>
        public bool IsKeyMatchRootLevel(List<string> aKeys)
        {
            return aKeys != null && aKeys.Count > 0 && IsPrefix(aKeys, Keys);
        }

        public bool IsKeysMatchedInSpecifiedWay(List<string> aKeys, TKeyMatchStyle aKeyMatchStyle)
        {
            switch (aKeyMatchStyle)
            {
                case TKeyMatchStyle.AnyLevel: return IsKeyMatchAnyLevel(aKeys);
                case TKeyMatchStyle.OneLowerLevel: return IsKeyMatchOneLowerLeve(aKeys);
                case TKeyMatchStyle.Whole: return IsWholeKeysMatched(aKeys);
            }
            return false;
        }

        /// <summary>The pending action that matches aAction, or null.</summary>
        public object SearchActioin(object aAction, TObjectMatchStyle aObjectMatchStyle)
        {
            foreach (object oAction in Action)
                if (ConcurrentProcessor.IsObjectMatchedInSpecifiedWay(oAction, aAction, aObjectMatchStyle))
                    return oAction;
            return null;
        }

        public bool IsAnyActionDuplication(List<object> aActions, TObjectMatchStyle aObjectMatchStyle)
        {
            foreach (object oAction in aActions)
                if (SearchActioin(oAction, aObjectMatchStyle) != null)
                    return true;
            return false;
        }
    }
}
