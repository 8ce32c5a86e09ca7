/*
 * Turns scan job type and subtype enum values into localized display text. Each Text method picks
 * the resource key for the value from TLangTranName_WorkflowCommon, whose member name becomes the
 * key through ToString. It then reads that string from the rcCommon resources of the executing
 * assembly for the requested culture. A null culture, or a lookup that finds no entry, gives an
 * empty string. The two classes share no state, and each call builds its own ResourceManager.
 */
using System;
using System.Text;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using System.Reflection;
using System.Resources;
using System.Globalization;


namespace ZenmeMex.SQLSvr.Common
{
	public static class TCommonScanJobType_LangTran
	{
		public static string Text(TCommonScanJobType aST, CultureInfo aCI)
		{
			// The ResourceManager is built on every call, even when the null-culture check below
			// returns at once.
			ResourceManager aRM = new ResourceManager("ZenmeMex.SQLSvr.Common.rcCommon", Assembly.GetExecutingAssembly());
			// Returning here keeps GetString from falling back to the current UI culture when no
			// culture is given.
			if (aCI == null)
			{
				return "";
			}

			// Values not handled in the switch leave this name empty.
			string aResorceName = "";

			// Each case turns a TLangTranName_WorkflowCommon member into its name through
			// ToString, and that name is the resource key.
			switch (aST)
			{
				case TCommonScanJobType.NOTAssigned:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobType_NOTAssigned.ToString();
					break;
				case TCommonScanJobType.File:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobType_File.ToString();
					break;
				case TCommonScanJobType.SQLProfiler:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobType_SQLProfiler.ToString();
					break;
				case TCommonScanJobType.QuestPARepository:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobType_QuestPARepostory.ToString();
					break;
				case TCommonScanJobType.Object:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobType_Object.ToString();	
					break;
			}

			// GetString searches this culture, then its parent cultures, then the neutral
			// resources, and gives null when no entry matches.
			string aResult = aRM.GetString(aResorceName, aCI);


			if (aResult != null)
				return aResult;
			else
				return "";
		}

	}

	public static class TCommonScanJobSubType_LangTran
	{
		public static string Text(TCommonScanJobSubType aST, CultureInfo aCI)
		{
			// This uses the same rcCommon resource set as the job type lookup, so both enums read
			// their text from one place.
			ResourceManager aRM = new ResourceManager("ZenmeMex.SQLSvr.Common.rcCommon", Assembly.GetExecutingAssembly());
			if (aCI == null)
			{
				return "";
			}

			string aResorceName = "";

			switch (aST)
			{
				// NOTAssigned reuses the job type key TCommonScanJobType_NOTAssigned, so both
				// enums show the same text for it.
				case TCommonScanJobSubType.NOTAssigned:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobType_NOTAssigned.ToString();
					break;
				case TCommonScanJobSubType.Unknown:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Unknown.ToString();
					break;
				case TCommonScanJobSubType.Default:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Default.ToString();
					break;
				case TCommonScanJobSubType.InlineFunction:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_InlineFunction.ToString();	
					break;
				case TCommonScanJobSubType.Procedure:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Procedure.ToString();
					break;
				case TCommonScanJobSubType.Rule:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Rule.ToString();
					break;
				case TCommonScanJobSubType.ScalarFunction:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_ScalarFunction.ToString();
					break;
				case TCommonScanJobSubType.TableFunction:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_TableFunction.ToString();
					break;
				case TCommonScanJobSubType.Trigger:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Trigger.ToString();
					break;
				case TCommonScanJobSubType.View:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_View.ToString();
					break;
				case TCommonScanJobSubType.Binary:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Binary.ToString();
					break;
				case TCommonScanJobSubType.Cobol:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_Cobol.ToString();
					break;
				case TCommonScanJobSubType.TraceFile:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_TraceFile.ToString();
					break;
				case TCommonScanJobSubType.TraceTable:
					aResorceName = TLangTranName_WorkflowCommon.TCommonScanJobSubType_TraceTable.ToString();
					break;
			}

			// A null result is turned into an empty string below, just as in the job type lookup.
			string aResult = aRM.GetString(aResorceName, aCI);


			if (aResult != null)
				return aResult;
			else
				return "";
		}
	}
}
