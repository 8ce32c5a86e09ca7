/*
 * Two string constants, both "0", with no code acting on them.
 */
namespace ZenmeMex.SQLWorkload {
    public static class SQLCollectInfoConsts {
        public const string CountDefault_0 = "0";
        public const string SQLCollectInfo_0 = "0";
    }
}
