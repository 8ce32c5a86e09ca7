/*
 * Splits one file name into path, prefix, extension and number; as a struct it is copied on
 * assignment, so editing a copy leaves the original unchanged.
 */
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business.Integration
{
        public struct FilePart
        {
            public string FullPath;
            public string FilePrefix;
            public string FileExtension;
            public int FileNumber;
        }

}
