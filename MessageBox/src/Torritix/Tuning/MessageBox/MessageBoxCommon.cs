/*
 * Clamps a comparable value into the range min to max, e.g. 12.Bound(0, 10) gives 10.
 */
using System;

namespace Torritix.Tuning.MessageBox
{
    public static class MessageBoxCommon
    {
        public static T Bound<T> (this T value, T min, T max) where T : System.IComparable
        {
            return min.CompareTo (value) == 1 ? min : value.CompareTo (max) == 1 ? max : value;
        }
    }
}
