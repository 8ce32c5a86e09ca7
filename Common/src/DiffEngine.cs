/*
 * Declares the status, speed-level and list-access types for a diff engine. DiffStatus marks a
 * match with 1 and the other states with negative values.
 */
using System;

namespace ZenmeMex.Common
{
    internal enum DiffResultSpanStatus
    {
        NoChange        = 0,
        Replace         = 1,
        DeleteSource    = 2,
        AddDestination  = 3,
        None            = 4
    }

    internal enum DiffStatus
    {
        Matched     = 1,
        NoMatch     = -1,
        Unknown     = -2
    }

    internal enum DiffEngineLevel
    {
        FastImperfect   = 0,
        Medium          = 1,
        SlowPerfect     = 2
    }

    internal interface IDiffList
    {
        int Count();
        /// <summary>
        /// Returning IComparable lets entries from two lists be compared without knowing their
        /// concrete type.
        /// </summary>
        IComparable GetByIndex(int index);
    }
}
