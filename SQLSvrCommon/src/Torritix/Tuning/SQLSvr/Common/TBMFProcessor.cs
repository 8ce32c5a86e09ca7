/*
 * Finds an external COM server registered under a fixed class id, reads its executable's product
 * version, builds the XML it needs and starts it through late-bound COM. BMFInstalled and
 * IsBMFNewerThan57 both read the default value of that class's LocalServer32 key under
 * HKEY_CLASSES_ROOT. The first checks that the path names an existing file; the second compares
 * the file's product version with 5.7. ConstructBMFXml pulls a context XML out of a response
 * document. For newer versions it splices in user-load, timing and latency elements built from
 * TParaComm settings. OpeningBMF creates the server by ProgID and passes such XML to one of two
 * methods, chosen by the same version check.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;

using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.SQLSvr.Common
{
	public static class TBMFProcessor
	{
		/// <summary>
		/// Returns true only when the key exists, has a default value and that value names an
		/// existing file; any missing step gives false.
		/// </summary>
		public static Boolean BMFInstalled()
		{
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "Check if BMF is installed");
			Boolean returnValue = false;
			RegistryKey regKey = Registry.ClassesRoot;
			string installPath = "";

			regKey = regKey.OpenSubKey("CLSID\\{D44A1917-A2FC-4873-837C-D2B37654D77C}\\LocalServer32\\");
			if (regKey == Registry.ClassesRoot)
			{
				installPath = "";
			}
			else
			{
				if (regKey != null)
				{
					// An empty name reads the key's default value, which for LocalServer32 holds
					// the server executable's path.
					object nullableRegValue = regKey.GetValue("");
					if (nullableRegValue != null)
					{
						installPath = nullableRegValue.ToString();
						returnValue = File.Exists(installPath);
					}
				}
			}
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "Check if BMF is installed completed");
			return returnValue;
		}

		/// <summary>
		/// True when the product major version is above 5, or is 5 with minor at least 7: 6.0 and
		/// 5.7 give true, 5.6 gives false. A missing key or value gives false. A registered path
		/// that does not exist makes GetVersionInfo throw FileNotFoundException.
		/// </summary>
		public static Boolean IsBMFNewerThan57()
		{
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "Check if BMF is newer than 57");
			Boolean returnValue = false;
			RegistryKey regKey = Registry.ClassesRoot;
			string installPath = "";

			regKey = regKey.OpenSubKey("CLSID\\{D44A1917-A2FC-4873-837C-D2B37654D77C}\\LocalServer32\\");
			if (regKey == Registry.ClassesRoot)
			{
				installPath = "";
			}
			else
			{
				if (regKey != null)
				{
					object nullableRegValue = regKey.GetValue("");
					if (nullableRegValue != null)
					{
						installPath = nullableRegValue.ToString();
					}
				}
			}

			if (!(string.IsNullOrEmpty(installPath)))
			{
				FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(installPath);
				if (fileVersionInfo.ProductMajorPart > 5)
				{
					returnValue = true;
				}
				else if (fileVersionInfo.ProductMajorPart == 5 && fileVersionInfo.ProductMinorPart >= 7)
				{
					returnValue = true;
				}
				else
				{
					returnValue = false;
				}
				Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "Check if BMF is newer than 57 completed");
				return returnValue;
			}
			return false;
		}

		/// <summary>
		/// If the ProgID is not registered, GetTypeFromProgID returns null and CreateInstance
		/// throws ArgumentNullException. The version check is repeated here to pick which method
		/// name to invoke.
		/// </summary>
		public static void OpeningBMF(string BMFXml)
		{
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "OpeningBMF" + BMFXml);
			object[] parameters = new object[] { BMFXml };
			Type typeApp = Type.GetTypeFromProgID("BFactory4.Application");
			object obj = Activator.CreateInstance(typeApp);
			if (IsBMFNewerThan57())
			{
				obj.GetType().InvokeMember("ExecuteSQLScalabilityTest", System.Reflection.BindingFlags.InvokeMethod, null, obj, parameters);
			}
			else
			{
				obj.GetType().InvokeMember("SubmitSQLScalabilityTest", System.Reflection.BindingFlags.InvokeMethod, null, obj, parameters);
			}
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "OpeningBMF Completed");
		}

		/// <summary>
		/// The do-while tests the reader's current node before each Read. It stops after the
		/// document ends or at an end element named by Status. For each element named by
		/// ContextXML, the read value replaces the previous one, so the last one wins; with none,
		/// the string stays empty.
		/// </summary>
		public static string ConstructBMFXml(string aXml)
		{
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "ConstructBMFXml");
			string BMFXml = "";
			string BMFParameters = "";
			StringBuilder NewXml = new StringBuilder();

			using (StringReader oStringReader = new StringReader(aXml))
			{
				using (XmlReader oXmlReader = XmlReader.Create(oStringReader))
				{    
					do
					{
						if (oXmlReader.NodeType == XmlNodeType.Element && oXmlReader.Name == Torritix.Tuning.Common.Business.Integration.C_ReturnDataRequest.ContextXML)
						{
							BMFXml = Torritix.Tuning.Common.TXMLOperator.readNodeValue(oXmlReader);
						}

					} while (oXmlReader.Read() && !(oXmlReader.Name == Torritix.Tuning.Common.Business.Integration.C_ReturnDataRequest.Status && oXmlReader.NodeType == XmlNodeType.EndElement));
				}
			}

			// The result is the text before "<Binds", then the generated fragment, then everything
			// from "</Context>" on, so "<Context><Binds/></Context>" becomes "<Context>" +
			// fragment + "</Context>". Anything else between those two markers is dropped. Without
			// "</Context>", IndexOf gives -1 and Substring throws.
			if (IsBMFNewerThan57())
			{
				BMFParameters = GetBMFParameters();
				NewXml.Append(SubstringBefore(BMFXml, "<Binds"));
				NewXml.Append(BMFParameters);
				NewXml.Append(BMFXml.Substring(BMFXml.IndexOf("</Context>", StringComparison.Ordinal)));
			}
			else
			{
				NewXml.Append(BMFXml);
			}
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "ConstructBMFXml completed" + NewXml.ToString());
			return NewXml.ToString();
		}

		/// <summary>
		/// Builds sibling elements with no root. Userload carries the min, max and step settings,
		/// so 1, 10 and 1 give &lt;Userload start="1" stop="10" step="1"/&gt;. Timing gets an
		/// iterations attribute when the mode value equals "1", a time attribute when it equals
		/// "0", and is omitted otherwise. Latency carries model and think time. Values are inserted
		/// with ToString and are not escaped.
		/// </summary>
		private static string GetBMFParameters()
		{
			StringBuilder returnValue = new StringBuilder();
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "Get BMFParameters");
			returnValue.Append("<Userload start=\"");
			returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFMinUserLoad.Value.ToString());
			returnValue.Append("\" stop=\"");
			returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFMaxUserLoad.Value.ToString());
			returnValue.Append("\" step=\"");
			returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFStepUserLoad.Value.ToString());
			returnValue.Append("\"/>");
			if (Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFExeByIteration.Value.Equals("1"))
			{
				returnValue.Append("<Timing mode=\"");
				returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFExeByIteration.Value.ToString());
				returnValue.Append("\" iterations=\"");
				returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFExeTime.Value.ToString());
				returnValue.Append("\"/>");
			}
			else if (Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFExeByIteration.Value.Equals("0"))
			{
				returnValue.Append("<Timing mode=\"");
				returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFExeByIteration.Value.ToString());
				returnValue.Append("\" time=\"");
				returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFExeDuration.Value.ToString());
				returnValue.Append("\"/>");
			}
			returnValue.Append("<Latency model=\"");
			returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFLatencyModel.Value.ToString());
			returnValue.Append("\" value=\"");
			returnValue.Append(Torritix.Tuning.SQLSvr.Business.Common.TParaComm.Instance.BMFThinkTime.Value.ToString());
			returnValue.Append("\"/>");
			Torritix.Tuning.Common.Business.DebugLog.TBaseLogMessage.SendLog(Torritix.Tuning.Common.Business.DebugLog.LogCategory.RYAutomateCompare, "Get BMFParameters" + returnValue.ToString());
			return returnValue.ToString();
		}

		/// <summary>
		/// Returns the first non-empty piece. If s2 is absent this is all of s1, but if s1 starts
		/// with s2 the empty leading piece is dropped, giving the text after it. An empty s1 yields
		/// no pieces, so indexing throws.
		/// </summary>
		private static string SubstringBefore(string s1, string s2)
		{
			string[] smSplit = s1.Split(new string[] { s2 }, StringSplitOptions.RemoveEmptyEntries);
			return smSplit[0];
		}

		/// <summary>
		/// Returns the second non-empty piece, which is the text between the first and second
		/// occurrences: "a|b|c" split on "|" gives "b". With fewer than two pieces, indexing
		/// throws.
		/// </summary>
		private static string SubstringAfter(string s1, string s2)
		{
			string[] smSplit = s1.Split(new string[] { s2 }, StringSplitOptions.RemoveEmptyEntries);
			return smSplit[1];
		}
	}
}
