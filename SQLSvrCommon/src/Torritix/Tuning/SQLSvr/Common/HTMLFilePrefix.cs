/*
 * Maps a small set of fixed action keys to localized prefixes for HTML file names, read from the
 * rsSqlCommon resources. LangTran switches on the key, and the `_LocRM` property caches that
 * resource set's ResourceManager the first time it is read.
 */
using System.Resources;

namespace Torritix.Tuning.SQLSvr.Common
{
  public static class HTMLFilePrefix
  {
    public const string Prefix_Scanner = "HTMLFilenamePrefix_Scanner";
    public const string Prefix_SingleOptimizer = "HTMLFilenamePrefix_SingleOptimizer";
    public const string Prefix_FindSQL = "HTMLFilenamePrefix_FindSQL";

    private static ResourceManager FLocRM = null;

    private static ResourceManager _LocRM
    {
      get
      {
        // The resource manager is fetched once and kept in the static field, so later reads return
        // the same instance.
        FLocRM = FLocRM ?? rsSqlCommon.ResourceManager;
        return FLocRM;
      }
    }

    public static string LangTran(string strUserAction)
    {
      string strResultPrefix = string.Empty;

      // The match is exact and case-sensitive. A null key matches no case and falls to the
      // default.
      switch (strUserAction)
      {
        case Prefix_Scanner:
          strResultPrefix = rsSqlCommon.HTMLFilenamePrefix_Scanner; break;
        case Prefix_SingleOptimizer:
          strResultPrefix = rsSqlCommon.HTMLFilenamePrefix_SingleOptimizer; break;
        case Prefix_FindSQL:
          strResultPrefix = rsSqlCommon.HTMLFilenamePrefix_FindSQL; break;
        // Any unknown key returns the empty string set above, not null, so callers can concatenate
        // the result directly.
        default: { } break;
      }

      return strResultPrefix;
    }
  }
}
