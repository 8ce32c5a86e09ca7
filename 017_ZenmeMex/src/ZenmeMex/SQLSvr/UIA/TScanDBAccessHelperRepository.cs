// Written from its callers (ucUIACriteriaInputMidUI.5: CheckForPARep, CheckForPARepVersion, CheckForSoSSE); no file held
// these checks. The Performance Analysis and Spotlight repositories' layouts are named nowhere in the source, so no
// check can be made: each refuses with an exception, which the callers show and count as "no repository".
using System;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    internal static class TScanDBAccessHelperRepository
    {
        private const string C_Unknown = "The {0} repository layout is not known to this build.";

        public static bool QuestPARepositoryExists(this TScanDBAccessHelper aHelper, string aDatabase)
        {
            throw new NotSupportedException(string.Format(C_Unknown, "Performance Analysis"));
        }

        public static bool QuestPARepositoryVersionIsMatch(this TScanDBAccessHelper aHelper, string aDatabase)
        {
            throw new NotSupportedException(string.Format(C_Unknown, "Performance Analysis"));
        }

        public static int QuestSoSSEExists(this TScanDBAccessHelper aHelper, string aDatabase)
        {
            throw new NotSupportedException(string.Format(C_Unknown, "Spotlight"));
        }
    }
}
