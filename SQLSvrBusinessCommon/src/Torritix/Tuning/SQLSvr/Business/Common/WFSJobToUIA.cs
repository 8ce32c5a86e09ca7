using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
	/// Workflow Services Job To UIAdvisor
	/// </summary>
	public struct WFSJobToUIA
	{
        /// <summary>
        /// Stats XML
        /// </summary>
		public string StatsXML;
		/// <summary>
		/// Server connection 
		/// </summary>
		public string ConProfile;

		/// <summary>
		/// The database the SQL text executed on
		/// </summary>
        public string ParsingDatabase;
        /// <summary>
        /// Parsing User
        /// </summary>
        public string ParsingUser;
        /// <summary>
        /// Source module
        /// </summary>
        public TBaseCommon.ProductModule SourceModule;
	}
}
