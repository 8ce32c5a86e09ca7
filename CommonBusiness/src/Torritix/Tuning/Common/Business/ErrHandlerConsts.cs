/*
 * Element and attribute names used to build and read error XML.
 */
using System;

namespace Torritix.Tuning.Common.Business
{
    public static class ErrHandlerConsts
    {
        public const string CallStack = "CallStack";
        public const string ParameterCode = "parameterCode";
        public const string Parameter = "Parameter";

        public const string ErrorCode = "ErrorCode";
        public const string Message = "Message";
        public const string Method = "Method";
        public const string Class = "Class";
        public const string Module = "Module";
        /// <summary>
        /// Lowercase unlike its neighbours; XML names are case-sensitive, so "type" and "Type"
        /// never match.
        /// </summary>
        public const string Type = "type";

        /// <summary>
        /// Together with Error below, it forms "&lt;Error", the start of an error node.
        /// </summary>
        public const string StartErrorNode = "<";
        public const string Error = "Error";
    }
}
