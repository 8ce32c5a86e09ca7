/*
 * Holds file search patterns, an extension, a scheme prefix, and support web and email values.
 */
namespace ZenmeMex.Common.Business
{
	// SQLTuningCommon

	// This is the constant declaration for Support module.
	public static class SupportConsts
	{
		/// <summary>
		/// Despite its name, the value is the https scheme. Web_SupportQuestCom and the DB2 zOS
		/// support value carry no scheme of their own, unlike the community value.
		/// </summary>
		public const string Http = "https://";
		/// <summary>
		/// Dll and Search_Exe are wildcard patterns for file searches, while Exe is a bare
		/// extension with no wildcard.
		/// </summary>
		public const string Dll = "*.dll";
		public const string Exe = ".exe";
		public const string Search_Exe = "*.exe";


		public const string Web_SupportQuestCom = "support.vendor.example";
		public const string Web_SqloptimizeroracleInsideQuestCom ="https://community.vendor.example/products/sql-optimizer";
		public const string EMail_SupportQuestCom = "support@vendor.example";
		public const string EMail_Sqloptimizer_betaQuestCom = "sqloptimizer_beta@vendor.example";
		public const string EMail_SqloptimizerforsqlserverbetaQuestCom = "sqloptimizerforsqlserverbeta@vendor.example";
        public const string Web_SupportSoftwareQuestComSqlOptimizerForDB2zOS = "support.vendor.example/sql-optimizer-for-db2-zos/";
    }
}
