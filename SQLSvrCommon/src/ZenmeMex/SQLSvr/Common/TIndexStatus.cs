/*
 * Bit flags for index problems and analysis outcomes; the problem flags carry Description text,
 * and TIndexStatusType grades the severity of a status.
 */
using System;
using System.ComponentModel;

namespace ZenmeMex.SQLSvr.Common
{
    [Flags]
    public enum TIndexStatus : uint
    {
        None = 0,
        [Description("No table selected.")]
        NoTable = 1,
        [Description("No column selected.")]
        NoColumn = 2,
        [Description("Duplicate object name.")]
        SameObjectName = 4,
        [Description("Duplicate column permutation with other indexes.")]
        SameColumnOrder = 8,
        /// <summary>
        /// 0x10 is 16 and 0x20 is 32, continuing the doubling so each flag owns one bit; for
        /// example NoColumn | SameColumn is 34.
        /// </summary>
        [Description("Error creating index.")]
        ActualError = 0x10,
        [Description("Duplicate columns within index.")]
        SameColumn = 0x20,
        [Description("The connection has been changed, some index options might be unavailable.")]
        VersionConflict = 0x40,
        // What Analyze Impact's analysis does with an available index (its index advise).
        Added = 0x80,
        Dropped = 0x100,
        Enabled = 0x200,
        Disabled = 0x400,
    }

    /// <summary>
    /// A plain enum, not flags, so a value holds a single severity.
    /// </summary>
    public enum TIndexStatusType
    {
        None,
        Warning,
        Incomplete,
        Error,
    }
}
