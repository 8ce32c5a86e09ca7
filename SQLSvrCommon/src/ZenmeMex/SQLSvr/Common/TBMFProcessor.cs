/*
 * Finds a locally registered BMF COM server through its LocalServer32 path, reads the product
 * version of that executable, and drives the server through late-bound COM calls. ConstructBMFXml
 * pulls the context XML out of a response. For versions 5.7 or later it replaces the context's
 * bind section with Userload, Timing and Latency elements built from TParaComm settings.
 * OpeningBMF passes such a string to the server and picks the method name with the same version
 * test. Each version-dependent step repeats the registry lookup and the version read on every
 * call.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;
using Microsoft.Win32;
using System.Diagnostics;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common;
using ZenmeMex.Common.Business.Integration;

namespace ZenmeMex.SQLSvr.Common
{
    public static class TBMFProcessor
    {
        /// <summary>
        /// If BMF is installed 
        /// </summary>
        public static bool BMFInstalled()
        {
            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "Check if BMF is installed");

            bool bInstalled = false;
            RegistryKey cOTMClassesRoot = Microsoft.Win32.Registry.ClassesRoot;
            String path = "";
            cOTMClassesRoot = cOTMClassesRoot.OpenSubKey("CLSID\\{D44A1917-A2FC-4873-837C-D2B37654D77C}\\LocalServer32\\");
            if (cOTMClassesRoot == Microsoft.Win32.Registry.ClassesRoot)
            {
                path = "";
            }
            else if (cOTMClassesRoot != null)
            {
                // The unnamed default value of LocalServer32 holds the server executable's path.
                Object value = cOTMClassesRoot.GetValue("");
                if (value != null)
                {
                    path = value.ToString();
                    bInstalled = File.Exists(path);
                }
            }
            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "Check if BMF is installed completed");
            return bInstalled;
        }

        /// <summary>
        /// IF BMF's version is newer than 5.7
        /// </summary>
        public static bool IsBMFNewerThan57()
        {
            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "Check if BMF is newer than 57");
            bool bBSF = false;

            RegistryKey cOTMClassesRoot = Microsoft.Win32.Registry.ClassesRoot;
            String path = "";
            cOTMClassesRoot = cOTMClassesRoot.OpenSubKey("CLSID\\{D44A1917-A2FC-4873-837C-D2B37654D77C}\\LocalServer32\\");
            if (cOTMClassesRoot == Microsoft.Win32.Registry.ClassesRoot)
            {
                path = "";
            }
            else if (cOTMClassesRoot != null)
            {
                Object value = cOTMClassesRoot.GetValue("");
                if (value != null)
                {
                    path = value.ToString();
                }
            }
            if (!String.IsNullOrEmpty(path))
            {
                // ProductMajorPart and ProductMinorPart come from the product version in the
                // file's version resource, not from its file version.
                FileVersionInfo bSFVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(path);
                if (bSFVersionInfo.ProductMajorPart > 5)
                {
                    bBSF = true;
                }
                else if (bSFVersionInfo.ProductMajorPart == 5)
                {
                    if (bSFVersionInfo.ProductMinorPart >= 7)
                    {
                        bBSF = true;
                    }
                    else
                    {
                        bBSF = false;
                    }
                }
                TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "Check if BMF is newer than 57 completed");

                return bBSF;
            }
            return false;
        }

        /// <summary>
        /// Invoke BMF application with xml string
        /// </summary>
        /// <param name="BMFXml"></param>
        public static void OpeningBMF(String BMFXml)
        {
            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "OpeningBMF" + BMFXml);

            Object[] args = new Object[] { BMFXml };
            Type oBfApp = Type.GetTypeFromProgID("BFactory4.Application");
            Object oBF = Activator.CreateInstance(oBfApp);

            // Newer servers expose ExecuteSQLScalabilityTest and older ones
            // SubmitSQLScalabilityTest; both receive the same argument array.
            if (IsBMFNewerThan57())
            {
                oBF.GetType().InvokeMember("ExecuteSQLScalabilityTest", BindingFlags.InvokeMethod, null, oBF, args);
            }
            else
            {
                oBF.GetType().InvokeMember("SubmitSQLScalabilityTest", BindingFlags.InvokeMethod, null, oBF, args);
            }

            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "OpeningBMF Completed");
        }

        /* Appending xml message factorys to build the complete BMF xml request */
        public static String ConstructBMFXml(String aXml)
        {
            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "ConstructBMFXml");

            StringBuilder lBMFXml = new StringBuilder();
            String lContext = "";
            String lBMFParameters = "";

            using (StringReader textReader = new StringReader(aXml))
            {
                using (XmlReader xmlReader = XmlReader.Create(textReader))
                {
                    // The first check runs on the reader's initial state before any Read and
                    // matches nothing. Scanning stops at the end tag of the Status element or at
                    // the end of input, and a later ContextXML element overwrites an earlier one.
                    do
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element
                            && xmlReader.Name == C_ReturnDataRequest.ContextXML)
                        {
                            lContext = TXMLOperator.readNodeValue(xmlReader);
                        }
                    }
                    while (xmlReader.Read() && !(xmlReader.Name == C_ReturnDataRequest.Status && xmlReader.NodeType == XmlNodeType.EndElement));
                }
            }

            if (IsBMFNewerThan57())
            {
                lBMFParameters = GetBMFParameters();
                // Newer versions take the load settings in place of the context's bind section:
                // the text up to the first "<Binds" is kept, the generated Userload, Timing and
                // Latency elements follow, then "</Context>" and whatever comes after it. Both
                // markers must be present; a missing "</Context>" makes Substring throw.
                lBMFXml.Append(SubstringBefore(lContext, "<Binds"));
                lBMFXml.Append(lBMFParameters);
                lBMFXml.Append(lContext.Substring(lContext.IndexOf("</Context>", StringComparison.Ordinal)));
            }
            else
            {
                                    // Older versions get the context unchanged, with its bind
                                    // section still in place.
                                    lBMFXml.Append(lContext);
            }

            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "ConstructBMFXml completed" + lBMFXml.ToString());

            return lBMFXml.ToString();
        }

        /// <summary>
        /// GetBMFParameters
        /// </summary>
        private static String GetBMFParameters()
        {
            StringBuilder lBMFParameters = new StringBuilder();

            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "Get BMFParameters");

            lBMFParameters.Append("<Userload start=\"");
            lBMFParameters.Append(TParaComm.Instance.BMFMinUserLoad.Value.ToString());
            lBMFParameters.Append("\" stop=\"");
            lBMFParameters.Append(TParaComm.Instance.BMFMaxUserLoad.Value.ToString());
            lBMFParameters.Append("\" step=\"");
            lBMFParameters.Append(TParaComm.Instance.BMFStepUserLoad.Value.ToString());
            lBMFParameters.Append("\"/>");

            // Mode "1" runs by an iteration count taken from BMFExeTime, and mode "0" runs for
            // BMFExeDuration; any other mode value leaves out the Timing element.
            if (TParaComm.Instance.BMFExeByIteration.Value.Equals("1"))
            {
                lBMFParameters.Append("<Timing mode=\"");
                lBMFParameters.Append(TParaComm.Instance.BMFExeByIteration.Value.ToString());
                lBMFParameters.Append("\" iterations=\"");
                lBMFParameters.Append(TParaComm.Instance.BMFExeTime.Value.ToString());
                lBMFParameters.Append("\"/>");
            }
            else if (TParaComm.Instance.BMFExeByIteration.Value.Equals("0"))
            {
                lBMFParameters.Append("<Timing mode=\"");
                lBMFParameters.Append(TParaComm.Instance.BMFExeByIteration.Value.ToString());
                lBMFParameters.Append("\" time=\"");
                lBMFParameters.Append(TParaComm.Instance.BMFExeDuration.Value.ToString());
                lBMFParameters.Append("\"/>");
            }

            lBMFParameters.Append("<Latency model=\"");
            lBMFParameters.Append(TParaComm.Instance.BMFLatencyModel.Value.ToString());
            lBMFParameters.Append("\" value=\"");
            lBMFParameters.Append(TParaComm.Instance.BMFThinkTime.Value.ToString());
            lBMFParameters.Append("\"/>");


            TBaseLogMessage.SendLog(LogCategory.BMFProcessor, "Get BMFParameters" + lBMFParameters.ToString());

            return lBMFParameters.ToString();
        }

        /// <summary>
        /// Returns the first non-empty piece when s1 is split on s2, so "a&lt;Bindsb" gives "a".
        /// Because empty pieces are dropped, a string that starts with s2 yields the text after it
        /// instead, and an empty s1 throws.
        /// </summary>
        private static String SubstringBefore(String s1, String s2)
        {
            String[] arrayString = s1.Split(new string[] { s2 }, StringSplitOptions.RemoveEmptyEntries);

            return arrayString[0];
        }

        /// <summary>
        /// Returns the second non-empty piece, so "a|b|c" split on "|" gives "b", not "b|c"; fewer
        /// than two pieces throws.
        /// </summary>
        private static String SubstringAfter(String s1, String s2)
        {
            String[] arrayString = s1.Split(new string[] { s2 }, StringSplitOptions.RemoveEmptyEntries);

            return arrayString[1];
        }
    }
}
