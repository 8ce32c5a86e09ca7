using System;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The XML Builder consts.
    /// </summary>
    public static class XMLBuilderConsts
    {
        /// <summary>
        /// Element names for built XML; DispatcherConsts has the same values, keep both in step.
        /// </summary>
        public const string Name = "Name";
        public const string Type = "Type";
        public const string Command = "Command";
    }
}
