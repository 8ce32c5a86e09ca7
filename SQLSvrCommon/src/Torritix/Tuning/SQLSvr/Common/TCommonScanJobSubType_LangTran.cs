/*
 * Turns a scan job sub-type into display text for a culture. Each sub-type is mapped to a member
 * of TLangTranName_WorkflowCommon, and that member's name is the key used to look up a string in
 * the rcCommon resources embedded in this assembly. A missing culture or a missing string gives an
 * empty string rather than null.
 */
using System.Text;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Torritix.Tuning.SQLSvr.Common
{
	#region TCommonScanJobSubType_LangTran

	public static class TCommonScanJobSubType_LangTran
	{
        /// <summary>
        /// Callers never get null back: a null aCI or a key with no resource string both yield "".
        /// </summary>
        public static string Text(Business.Common.TCommonScanJobSubType aST, System.Globalization.CultureInfo aCI)
		{
			// The ResourceManager is built on every call, before the culture check, so even early
			// returns pay for creating it.
			ResourceManager liResourceManager = new ResourceManager("Torritix.Tuning.SQLSvr.Common.rcCommon",
																		Assembly.GetExecutingAssembly());
			if (aCI == null)
			{
				return "";
			}
			// lsT stays empty for any sub-type value that has no case below.
			string lsT = "";
			switch (aST)
			{
				case Business.Common.TCommonScanJobSubType.NOTAssigned:
					// ToString on an enum member yields its declared name, so the key here is the
					// text "TCommonScanJobType_NOTAssigned".
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobType_NOTAssigned.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Unknown :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Unknown.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Default :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Default.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.InlineFunction :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_InlineFunction.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Procedure :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Procedure.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Rule :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Rule.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.ScalarFunction :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_ScalarFunction.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.TableFunction :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_TableFunction.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Trigger :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Trigger.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.View :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_View.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Binary :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Binary.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.Cobol :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Cobol.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.TraceFile :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_TraceFile.ToString();
					break;
				case Business.Common.TCommonScanJobSubType.TraceTable :
					lsT = TLangTranName_WorkflowCommon.TCommonScanJobSubType_TraceTable.ToString();
					break;
			}

			// GetString looks in aCI, then its parent cultures, then the neutral resources, and
			// returns null only if none holds the key.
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
