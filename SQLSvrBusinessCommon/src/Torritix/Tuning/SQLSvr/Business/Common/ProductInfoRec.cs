namespace Torritix.Tuning.SQLSvr.Business.Common
{
	/// <summary>
	/// Encapsulation the information of Product
	/// </summary>
	public struct ProductInfoRec
	{
		/// <summary>
		/// Upgraded from version
		/// </summary>
		public string strUpgradedFromVersion;
		/// <summary>
		/// product ID.
		/// </summary>
		public string strProductID;
		/// <summary>
		/// Product name
		/// </summary>
		public string strProductName;
		/// <summary>
		/// Product edition
		/// </summary>
		public TProductEdition peEdition;
		/// <summary>
		/// Install path
		/// </summary>
		public string strInstallPath;
		/// <summary>
		/// Product version
		/// </summary>
		public string strVersion;
		/// <summary>
		/// Product build number
		/// </summary>
		public string strBuildNumber;
	}
}
