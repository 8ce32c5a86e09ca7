/*
 * Turns a scan job type into display text for a culture by using the name of a matching
 * TLangTranName_WorkflowCommon member as an rcCommon resource key, with "" as the fallback.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Torritix.Tuning.SQLSvr.Common
{
	#region TCommonScanJobType_LangTran

	public static class TCommonScanJobType_LangTran
	{
		/// <summary>
		/// A null aCI or a missing resource string returns "", never null.
		/// </summary>
		public static string Text(TCommonScanJobType aST, System.Globalization.CultureInfo aCI)
		{
			ResourceManager liResourceManager = new ResourceManager("Torritix.Tuning.SQLSvr.Common.rcCommon",
																		Assembly.GetExecutingAssembly());
			if (aCI == null)
			{
				return "";
			}
			string lsT = "";
			switch (aST)
			{
				case TCommonScanJobType.NOTAssigned :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobType_NOTAssigned.ToString();
					break;
				case TCommonScanJobType.File :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobType_File.ToString();
					break;
				case TCommonScanJobType.SQLProfiler :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobType_SQLProfiler.ToString();
					break;
				case TCommonScanJobType.QuestPARepository :
					// The key is the member name exactly as spelled,
					// "TCommonScanJobType_QuestPARepostory", so the resource entry must use that
					// spelling.
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobType_QuestPARepostory.ToString();
					break;
                case TCommonScanJobType.Object:
                    lsT = TLangTranName_WorkflowCommon.TCommonScanJobType_Object.ToString();
                    break;
			}

			// Lookup falls back through parent cultures to the neutral resources before giving
			// null.
			string lsReturn = liResourceManager.GetString(lsT, aCI);
			if (lsReturn != null)
			{
				return lsReturn;
			}
			else
			{
				return "";
			}
		}
	}
	
	#endregion
}
