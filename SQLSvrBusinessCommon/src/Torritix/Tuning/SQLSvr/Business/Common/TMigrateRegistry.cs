/*
 * Carries saved settings forward from an older product version to a newer one. Settings travel as
 * a RegInfo, which is a list of key/value entries tagged with the version they belong to.
 * RegistryMigration walks the versions one step at a time. For each step it loads a rule set from
 * an embedded XML resource through LoadRegRuleInfo, matches each rule's old key against the
 * previous step's list, and applies the rule's value transform to build a fresh list, which
 * becomes the next step's input. At the end the application registry root or the profile path is
 * prefixed to each key. MigrateSomeRegistryValuesFromOldVersionBelow700 works on its own: it reads
 * a live registry key and appends translated entries to a list the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Preferences;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    #region Registry Migration Definitions
    public class TMigrateRegistry
    {
        //Registry Parent node with one level name 
        private string[] RegResourceXMLList = {"", "", "","","","Reg700","Reg710","Reg750","Reg800","Reg850","Reg900","Reg950","Reg960","Reg100" };

        #region Registry Migration Enum Type Definition

        /// <summary>
        /// Says which kind of setting a rule or entry describes. RegistryMigration switches on it
        /// to decide how the old value is looked up and whether an entry is emitted at all.
        /// </summary>
        public enum TMigrationType
        {
            /// <summary>
            /// StrToMigrationType returns this for any text it does not recognise.
            /// RegistryMigration has no case for it, so such rules produce no entry.
            /// </summary>
            None,
            Registry,
            ParentRegistry,
            DataFile_Scanner,	// read registry to get data file name
            DataFile_Lab,
            DataFile_UIA,
            DataFile_FindSQL,
            LayoutFile,
            ConnPoolFile,
            ExplainPlanLayoutFile,
        }

        /// <summary>
        /// Says how a matched old value is turned into the new one. LoadRegRuleInfo reads it from
        /// the type attribute of each Rule element.
        /// </summary>
        public enum TRegistryMigationRule
        {
            None,
            CopyValue,             // copy value from old reg key
            ReverseBool,           // reverse boolea value 
            ChangeValue,           // change value
            UseNewVersionDefaultValue,
            /// <summary>
            /// For registry and data-file rules this suppresses the output entry. For layout rules
            /// the entry is still emitted, but marked LayoutIsValid = false.
            /// </summary>
            NoMigrationNeeded,
            CopyDataFileOnlyIfFileExisted,
            CopyValueIfSameMajorMinorVersion,
        }
        #endregion

        #region Registry Migration Class Definition
        /// <summary>
        /// Holds one RegKey element of a rule resource. Its key paths are arrays whose last element
        /// is the value name. OldRegistryValue and NewRegistryValue are not set by LoadRegRuleInfo;
        /// RegistryMigration fills them in while it applies the rule.
        /// </summary>
        public class RegistryRule
        {
            public string[] OldRegistryKey = new string[] { };          //The registry old key path broken into structure by backslash
            public string OldRegistryValue;
            public string[] NewRegistryKey = new string[] { };          //The registry new key path broken into structure by backslash
            public string NewRegistryValue;
            public string DefRegistryValue;
            public TRegistryMigationRule RegistryRuleType;          //RegistryRule enum
            public TMigrationType MigrationType;                   //MigrationType enum
            public string[] Rule_Arguments = new string[] { };			//for some rules need more arguments such as BooleanToInt
        }

        /// <summary>
        /// Holds all rules of one resource, together with the version read from its qso_version
        /// attribute.
        /// </summary>
        public class RegRuleInfo
        {
            public TMigrationSupportedVersion RegVersion;           //For registry updated in each version
            public List<RegistryRule> RegRuleList;
        }

        /// <summary>
        /// Holds one migrated setting. Its key array has the same shape as RegistryRule keys
        /// (folder segments, then the value name), plus a value and a kind.
        /// </summary>
        public class ListOfRegValue
        {
            public string[] aRegistryKey = new string[] { };
            public string aRegistryValue;
            public TMigrationType MigrationType;
            public bool LayoutIsValid = true;               // default true. it is not affected by migration but the source layout if it's valid or not.
        }

        /// <summary>
        /// A settings snapshot tagged with its version. RegistryMigration takes one as input and
        /// returns another.
        /// </summary>
        public class RegInfo        // some registry key/value pair
        {
            public TMigrationSupportedVersion RegVersion;
            public List<ListOfRegValue> RegValueList;
        }
        #endregion

        /// <summary>
        /// Compares the text exactly and case-sensitively against each member's name. Null,
        /// differently cased or unknown text gives None, and so does "None" itself.
        /// </summary>
        public TMigrationType StrToMigrationType(string aValue)
        {
            if (aValue == TMigrationType.Registry.ToString())
                return TMigrationType.Registry;
            if (aValue == TMigrationType.ParentRegistry.ToString())
                return TMigrationType.ParentRegistry;
            if (aValue == TMigrationType.DataFile_Lab.ToString())
                return TMigrationType.DataFile_Lab;
            if (aValue == TMigrationType.DataFile_Scanner.ToString())
                return TMigrationType.DataFile_Scanner;
            if (aValue == TMigrationType.DataFile_UIA.ToString())
                return TMigrationType.DataFile_UIA;
            if (aValue == TMigrationType.DataFile_FindSQL.ToString())
                return TMigrationType.DataFile_FindSQL;
            if (aValue == TMigrationType.LayoutFile.ToString())
                return TMigrationType.LayoutFile;
            if (aValue == TMigrationType.ConnPoolFile.ToString())
                return TMigrationType.ConnPoolFile;
            if (aValue == TMigrationType.ExplainPlanLayoutFile.ToString())
                return TMigrationType.ExplainPlanLayoutFile;

            return TMigrationType.None;
        }

        /// <summary>
        /// Uses the same pattern as StrToMigrationType: an exact name match, else None.
        /// RegistryMigration handles None in its default branch, which takes the new version's
        /// default value.
        /// </summary>
        public TRegistryMigationRule StrToRegistryMigationRule(string aValue)
        {
            if (aValue == TRegistryMigationRule.CopyValue.ToString())
                return TRegistryMigationRule.CopyValue;

            if (aValue == TRegistryMigationRule.UseNewVersionDefaultValue.ToString())
                return TRegistryMigationRule.UseNewVersionDefaultValue;

            if (aValue == TRegistryMigationRule.ReverseBool.ToString())
                return TRegistryMigationRule.ReverseBool;

            if (aValue == TRegistryMigationRule.ChangeValue.ToString())
                return TRegistryMigationRule.ChangeValue;

            if (aValue == TRegistryMigationRule.CopyDataFileOnlyIfFileExisted.ToString())
                return TRegistryMigationRule.CopyDataFileOnlyIfFileExisted;

            if (aValue == TRegistryMigationRule.NoMigrationNeeded.ToString())
                return TRegistryMigationRule.NoMigrationNeeded;

            if (aValue == TRegistryMigationRule.CopyValueIfSameMajorMinorVersion.ToString())
                return TRegistryMigationRule.CopyValueIfSameMajorMinorVersion;

            return TRegistryMigationRule.None;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "General" and "general" differ. Two
        /// empty arrays count as equal.
        /// </summary>
        private bool MatchedRegKey(string[] aKey1, string[] aKey2)
        {
            // 0. length must be the same
            // 1. model each value must be the same
            if (aKey1.Length != aKey2.Length)
                return false;
            for (int i = 0; i <= aKey1.Length - 1; i++)
            {
                if (aKey1[i] != aKey2[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as any segment of aKey1 contains the segment at the same position
        /// in aKey2, so a single shared segment is enough. Empty segments on either side never
        /// count. Only positions present in both keys are compared.
        /// </summary>
        private bool MatchedRegKeyPrefix(string[] aKey1, string[] aKey2)
        {
            for (int i = 0; i <= Math.Min(aKey1.Length, aKey2.Length) - 1; i++)
            {
                // Example: aKey1 {"Preferences\General\", "A"} and aKey2 {"General", "B"} match at
                // position 0, because the first segment contains "General", even though the value
                // names differ.
                if ((aKey2[i] != string.Empty) && (aKey1[i] != string.Empty) && (aKey1[i].Contains(aKey2[i])))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the first entry whose key passes MatchedRegKeyPrefix against aKey,
        /// or -1. ParentRegistry rules use it, so when several entries would qualify the first
        /// loose match wins.
        /// </summary>
        private int SearchRegInfoByKeyPrefix(RegInfo aRegInfo, string[] aKey)	// return array positoin of registry
        {
            for (int j = 0; j <= aRegInfo.RegValueList.Count - 1; j++)
            {
                if (MatchedRegKeyPrefix(aRegInfo.RegValueList[j].aRegistryKey, aKey))
                    return j;
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the first entry whose key equals aKey exactly. Returns -1 when no
        /// entry matches or the list is empty.
        /// </summary>
        private int SearchRegInfoByKey(RegInfo aRegInfo, string[] aKey)	// return array positoin of registry
        {
            for (int j = 0; j <= aRegInfo.RegValueList.Count - 1; j++)
            {
                if (MatchedRegKey(aRegInfo.RegValueList[j].aRegistryKey, aKey))
                    return j;
            }
            return -1;
        }

        /// <summary>
        /// Flips a yes/no, true/false or 0/1 word and keeps its exact casing, e.g. "Yes" gives "No"
        /// and "t" gives "f". Any other spelling, such as "yes" or "True " with a trailing space,
        /// comes back unchanged, and so does null.
        /// </summary>
        private string ReverseBooleanStr(string astrBol)
        {
            if (astrBol == "Y")
                return "N";
            if (astrBol == "y")
                return "n";

            if (astrBol == "YES")
                return "NO";
            if (astrBol == "Yes")
                return "No";

            if (astrBol == "N")
                return "Y";
            if (astrBol == "n")
                return "y";

            if (astrBol == "NO")
                return "YES";
            if (astrBol == "No")
                return "Yes";

            if (astrBol == "T")
                return "F";
            if (astrBol == "t")
                return "f";

            if (astrBol == "TRUE")
                return "FALSE";
            if (astrBol == "True")
                return "False";

            if (astrBol == "F")
                return "T";
            if (astrBol == "f")
                return "t";

            if (astrBol == "FALSE")
                return "TRUE";
            if (astrBol == "False")
                return "True";

            if (astrBol == "0")
                return "1";
            if (astrBol == "1")
                return "0";

            return astrBol;
        }

        /// <summary>
        /// Rewrites a few known display strings into the form used by the new version. For example,
        /// "Set AnsiNull on" becomes "SET ANSI_NULLS ON" and "Intermediate and Full" becomes
        /// "Intermediate". "Entry" and every other value, null included, pass through unchanged.
        /// The "Set AnsiNull ..." inputs are the same strings that
        /// MigrateSomeRegistryValuesFromOldVersionBelow700 produces.
        /// </summary>
        private string ChangeRegValue(string astrBol)
        {
            string strOldValue = "";
            string strResult = "";

            if (astrBol == "Entry")
                strOldValue = "Entry";
            else if (astrBol == "Intermediate and Full")
                strOldValue = "Intermediate";
            else if (astrBol == "Set AnsiNull on")
                strOldValue = "SET ANSI_NULLS ON";
            else if (astrBol == "Set AnsiNull off")
                strOldValue = "SET ANSI_NULLS OFF";
            else if (astrBol == "Set Quoted Identifier on")
                strOldValue = "SET QUOTED_IDENTIFIER ON";
            else if (astrBol == "Set Quoted Identifier off")
                strOldValue = "SET QUOTED_IDENTIFIER OFF";
            else
                strOldValue = astrBol;

            strResult = strOldValue;
            return strResult;
        }

        /// <summary>
        /// Builds a RegRuleInfo from the XML resource named RegVersionName. An empty name returns
        /// null, and that makes RegistryMigration return null. A name with no matching resource
        /// makes GetObject return null, so the ToString call below throws.
        /// </summary>
        private RegRuleInfo LoadRegRuleInfo(string RegVersionName)
        {
            if (RegVersionName == String.Empty)
                return null;

            object resObj = rcRegistryMigration.ResourceManager.GetObject(RegVersionName);
            XmlDocument xdoc = new XmlDocument();
            // LoadXml leaves PreserveWhitespace at its default of false, which drops insignificant
            // whitespace. The InnerXml re-read below therefore carries none, so the bare Read()
            // calls do not land on whitespace nodes.
            xdoc.LoadXml(resObj.ToString());

            RegRuleInfo regRuleInfo = new RegRuleInfo();
            regRuleInfo.RegRuleList = new List<RegistryRule>(0);
            
            // XmlReader is forward-only, so inside each RegKey the elements must come in the order
            // read below: MigrationType, PreviousReg, CurrentReg with RegDefValue, then Rule with
            // an optional Arguments element.
            using (StringReader reader = new StringReader( xdoc.InnerXml  ) )
            using (XmlReader xmlRdr = XmlReader.Create(reader))
            {
                // The root's qso_version attribute must be read before any RegKey, because the
                // reader cannot go back to it. The stored version comes from this attribute, not
                // from the resource name.
                TBaseXMLOperator.gotoNode(xmlRdr, "Registry");
                regRuleInfo.RegVersion = TParaComm.GetProductVersionEnum(xmlRdr.GetAttribute("qso_version"));

                while (!xmlRdr.EOF && TBaseXMLOperator.gotoNode(xmlRdr, "RegKey"))
                {
                    RegistryRule registryRule = new RegistryRule();
                    if (TBaseXMLOperator.gotoNode(xmlRdr, "MigrationType"))
                        registryRule.MigrationType = StrToMigrationType(xmlRdr.GetAttribute("type"));

                    // Each Path element adds one segment to OldRegistryKey, and the RegName value
                    // is appended last, so two Paths and a RegName give a three-element key. The
                    // loop ends at the first node not named Path.
                    if (TBaseXMLOperator.gotoNode(xmlRdr, "PreviousReg"))
                    {
                        xmlRdr.Read();
                        while (!xmlRdr.EOF && xmlRdr.Name == "Path")
                        {
                            Array.Resize<string>(ref registryRule.OldRegistryKey, registryRule.OldRegistryKey.Length + 1);
                            registryRule.OldRegistryKey[registryRule.OldRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xmlRdr);
                            xmlRdr.Read();
                        }
                        TBaseXMLOperator.gotoNode(xmlRdr, "RegName");
                        Array.Resize<string>(ref registryRule.OldRegistryKey, registryRule.OldRegistryKey.Length + 1);
                        registryRule.OldRegistryKey[registryRule.OldRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xmlRdr);
                    }

                    // Builds NewRegistryKey the same way. It then reads the default value that
                    // UseNewVersionDefaultValue and the fallback cases in RegistryMigration use.
                    if (TBaseXMLOperator.gotoNode(xmlRdr, "CurrentReg"))
                    {
                        xmlRdr.Read();
                        while (!xmlRdr.EOF && xmlRdr.Name == "Path")
                        {
                            Array.Resize<string>(ref registryRule.NewRegistryKey, registryRule.NewRegistryKey.Length + 1);
                            registryRule.NewRegistryKey[registryRule.NewRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xmlRdr);
                            xmlRdr.Read();
                        }
                        TBaseXMLOperator.gotoNode(xmlRdr, "RegName");
                        Array.Resize<string>(ref registryRule.NewRegistryKey, registryRule.NewRegistryKey.Length + 1);
                        registryRule.NewRegistryKey[registryRule.NewRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xmlRdr);
                        TBaseXMLOperator.gotoNode(xmlRdr, "RegDefValue");
                        registryRule.DefRegistryValue = TBaseXMLOperator.readNodeValue(xmlRdr);
                    }
                    TBaseXMLOperator.gotoNode(xmlRdr, "Rule");
                    registryRule.RegistryRuleType = StrToRegistryMigationRule(xmlRdr.GetAttribute("type"));

                    // If the node after Rule is not named Arguments, Rule_Arguments stays an empty
                    // array.
                    xmlRdr.Read(); //move to argument's tag
                    if (xmlRdr.Name == "Arguments")
                    {
                        xmlRdr.Read(); //move to first argument's tag
                        // Each Argument element appends one string, in document order.
                        while (!xmlRdr.EOF && xmlRdr.Name == "Argument")
                        {
                            Array.Resize<string>(ref registryRule.Rule_Arguments, registryRule.Rule_Arguments.Length + 1);
                            registryRule.Rule_Arguments[registryRule.Rule_Arguments.Length - 1] = TBaseXMLOperator.readNodeValue(xmlRdr);
                            xmlRdr.Read(); //move to next argument's tag
                        }
                    }
                    // Rules keep resource order, and RegistryMigration appends its output entries
                    // in that same order.
                    regRuleInfo.RegRuleList.Add(registryRule);
                }
            }
            return regRuleInfo;
        }

        /// <summary>
        /// Prefixes the first key segment of each entry in place and returns the same RegInfo.
        /// LayoutFile, ConnPoolFile and ExplainPlanLayoutFile entries get SourceProfilePath,
        /// inserted as given with no separator added. Every other kind gets the application
        /// registry root plus a backslash. Example: with root R, {"Preferences\General\", "X"}
        /// becomes {"R\Preferences\General\", "X"}. Entries with an empty key array are left as
        /// they are.
        /// </summary>
        private RegInfo AddRootPathToTargetPath(RegInfo aSourceRegInfo, string SourceProfilePath)
        {
            //files registry should  be relative path and parent registry will kick in
            //so the registry value should be empty
            var root = TParaBase.FRegHKCUQuestSQLOptimizer.Name + "\\";
            foreach (ListOfRegValue regvalue in aSourceRegInfo.RegValueList)
            {
                if (regvalue.aRegistryKey.Length > 0)
                {
                    switch (regvalue.MigrationType)
                    {
                        case TMigrateRegistry.TMigrationType.LayoutFile:
                        case TMigrateRegistry.TMigrationType.ConnPoolFile:
                        case TMigrateRegistry.TMigrationType.ExplainPlanLayoutFile:
                            regvalue.aRegistryKey[0] = regvalue.aRegistryKey[0].Insert(0, SourceProfilePath);
                            break;
                        default:
                            // for files, only the first element should update the path
                            // for registry items, the root key of the application is prepended
                            regvalue.aRegistryKey[0] = regvalue.aRegistryKey[0].Insert(0, root);
                            break;
                    }
                }
            }
            return aSourceRegInfo;
        }

        /// <summary>
        /// Works on the RegInfo instance it receives and returns that same instance. For each key
        /// segment it copies the segment into RegKeyValue, notes which edition name the segment
        /// contains, and replaces the builder's text with the name matching aTargetEdition.
        /// </summary>
        private RegInfo ModifyTargetPathWithEdition(RegInfo aSourceRegInfo, ApplicationType aTargetEdition)
        {
            //files registry should  be relative path and parent registry will kick in
            //so the registry value should be empty
            RegInfo regInfo = aSourceRegInfo;

            // Replace application name with application type name in search directory list say:	Change  Quest SQL Optimizer for SQL Server to Quest SQL Optimizer for SQL Server Trial

            StringBuilder RegKeyValue = new StringBuilder();
            StringBuilder RegKeyNameNeedChange = new StringBuilder();

            foreach (ListOfRegValue regvalue in regInfo.RegValueList)
            {
                for (int j = 0; j < regvalue.aRegistryKey.Length; j++)
                {
                    if (RegKeyValue.Length > 0) RegKeyValue.Remove(0, RegKeyValue.Length);
                    RegKeyValue.Append(regvalue.aRegistryKey[j]);
                    if (regvalue.aRegistryKey[j].Contains("Quest SQL Optimizer for SQL Server"))
                        RegKeyNameNeedChange = new StringBuilder("Quest SQL Optimizer for SQL Server");
                    else if (regvalue.aRegistryKey[j].Contains("Quest SQL Optimizer for SQL Server Beta"))
                        RegKeyNameNeedChange = new StringBuilder("Quest SQL Optimizer for SQL Server Beta");
                    else if (regvalue.aRegistryKey[j].Contains("Quest SQL Optimizer for SQL Server Trial"))
                        RegKeyNameNeedChange = new StringBuilder("Quest SQL Optimizer for SQL Server Trial");

                    switch (aTargetEdition)
                    {
                        case ApplicationType.ProductBeta:
                            RegKeyValue.Replace(RegKeyValue.ToString(), "Quest SQL Optimizer for SQL Server Beta");
                            break;
                        case ApplicationType.ProductNormal:
                            RegKeyValue.Replace(RegKeyValue.ToString(), "Quest SQL Optimizer for SQL Server");
                            break;
                        case ApplicationType.ProductTrial:
                            RegKeyValue.Replace(RegKeyValue.ToString(), "Quest SQL Optimizer for SQL Server Trial");
                            break;
                    }
                }
            }

            return regInfo;
        }

        /// <summary>
        /// Returns null when either version is negative, when the target is older than the source,
        /// or when a step's rule resource name is empty. Otherwise it returns the entries for
        /// TargetVersion, with root or profile prefixes added.
        /// </summary>
        public RegInfo RegistryMigration(RegInfo FromRegInfo /*source version*/, TMigrationSupportedVersion TargetVersion, string SourceProfilePath)
        {
            // Versions are compared, and used to index RegResourceXMLList, through their integer
            // enum values.
            int FromAppVer = (int)FromRegInfo.RegVersion;
            int ToAppVer = (int)TargetVersion;

            int InternalIdentifier = (int)FromRegInfo.RegVersion;

            bool bInstallUnder500 = false;
            bool bFileRegValid = false;
            bool bInstall600Later = false;
            bool bFactoryReset = false;

            // bFileRegValid and bInstall600Later both become true exactly when the source
            // version's integer is 5 or more. Together they gate the data-file, connection-pool
            // and layout cases below.
            if ((int)FromRegInfo.RegVersion >= 5)  // 5.00 ~ 6.00			  
            {
                bInstallUnder500 = true;
                bFileRegValid = true;
            }

            // Migrating a version onto itself switches to the "Peer" rule resources, and it also
            // stops CopyValueIfSameMajorMinorVersion from copying.
            if (FromRegInfo.RegVersion == TargetVersion)  // same version: load the factory settings
                bFactoryReset = true;

            if ((int)FromRegInfo.RegVersion >= 5) // 6.00 and later	   
                bInstall600Later = true;

            RegInfo SourceRegInfo = FromRegInfo;
            RegInfo TargetRegInfo = new RegInfo();

            #region Step0. Parameter Check

            // Example: migrating from 9 to 7 returns null at once, before any resource is loaded.
            if ((FromAppVer < 0) || (ToAppVer < 0) || (ToAppVer < FromAppVer))
                return null;

            // if it's from 5.00 to 5.00, then only merge orphan keys
            if (FromAppVer == ToAppVer)
                InternalIdentifier = (int)FromRegInfo.RegVersion - 1;

            // older versions are migrated as from the oldest supported one
            if ((int)FromRegInfo.RegVersion < 5)
                InternalIdentifier = 5;

            #endregion Step0. Parameter Check

            #region Step1. Initialize Registry Info

            TargetRegInfo = new RegInfo { RegValueList = new List<ListOfRegValue>(0) };
            // Step i applies the rules that lead into version i, starting just after
            // InternalIdentifier. Example: from 7 to 9 runs steps 8 and 9. From 9 to 9 the start
            // is lowered to 8, so only step 9 runs, with its Peer resource. Any source below 5
            // starts at step 6. When the start is past ToAppVer, no step runs.
            for (int i = InternalIdentifier + 1 /* include next reg version*/; i <= ToAppVer; i ++)
            {
                RegRuleInfo TargetRegRule = null;

                if (bFactoryReset) //Factory Reset to original factory setting
                    TargetRegRule = LoadRegRuleInfo(RegResourceXMLList[i] + "Peer" /*現在版本*/);
                else
                    TargetRegRule = LoadRegRuleInfo(RegResourceXMLList[i]);

                // A null rule set abandons the whole migration and discards the steps already
                // done.
                if (TargetRegRule == null)
                    return null;

                #region Step2. Merge codes by rules

                // Rule's priority based on internal declaration.
                // So if there are same registry keys under different rules,
                // key-oriented rule will overwrite rule's result.
                TargetRegInfo = new RegInfo { RegValueList = new List<ListOfRegValue>() };
                // The result takes the version stated inside the resource. Each step's list begins
                // empty, so a setting survives only if a rule of this step emits it; nothing is
                // carried over implicitly.
                TargetRegInfo.RegVersion = TargetRegRule.RegVersion;

                // The Old and New value fields on the rule objects are overwritten here as working
                // storage. Each step loads its rules anew, so these values do not leak from one
                // step to the next.
                for (int i1 = 0; i1 <= TargetRegRule.RegRuleList.Count - 1; i1++)
                {
                    // backslash-oriented for directories and reg values
                    switch (TargetRegRule.RegRuleList[i1].MigrationType)
                    {
                        case TMigrationType.Registry:
                        case TMigrationType.ParentRegistry:
                            #region File Format Related Process
                            // ParentRegistry rules match loosely through MatchedRegKeyPrefix,
                            // while Registry rules need an exact key.
                            int SearchRegInfoRet = -1;
                            switch (TargetRegRule.RegRuleList[i1].MigrationType)
                            {
                                case TMigrationType.ParentRegistry:
                                    SearchRegInfoRet = SearchRegInfoByKeyPrefix(SourceRegInfo, TargetRegRule.RegRuleList[i1].OldRegistryKey);
                                    break;
                                case TMigrationType.Registry:
                                    SearchRegInfoRet = SearchRegInfoByKey(SourceRegInfo, TargetRegRule.RegRuleList[i1].OldRegistryKey);
                                    break;
                            }


                            if (SearchRegInfoRet != -1)
                            {
                                TargetRegRule.RegRuleList[i1].OldRegistryValue = SourceRegInfo.RegValueList[SearchRegInfoRet].aRegistryValue;

                                // Example: a ReverseBool rule that meets the old value "Y" stores
                                // "N". UseNewVersionDefaultValue ignores the old value and takes
                                // RegDefValue instead.
                                switch (TargetRegRule.RegRuleList[i1].RegistryRuleType)
                                {
                                    case TRegistryMigationRule.CopyValue:	// copy instead of using SourceRegInfo.RegValueList
                                        TargetRegRule.RegRuleList[i1].NewRegistryValue = TargetRegRule.RegRuleList[i1].OldRegistryValue;
                                        break;
                                    case TRegistryMigationRule.ReverseBool:
                                        TargetRegRule.RegRuleList[i1].NewRegistryValue = ReverseBooleanStr(TargetRegRule.RegRuleList[i1].OldRegistryValue);
                                        break;
                                    case TRegistryMigationRule.ChangeValue:
                                        TargetRegRule.RegRuleList[i1].NewRegistryValue = ChangeRegValue(TargetRegRule.RegRuleList[i1].OldRegistryValue);
                                        break;
                                    case TRegistryMigationRule.UseNewVersionDefaultValue:
                                        TargetRegRule.RegRuleList[i1].NewRegistryValue = TargetRegRule.RegRuleList[i1].DefRegistryValue;
                                        break;
                                    case TRegistryMigationRule.CopyValueIfSameMajorMinorVersion:
                                        // Copies only when source and target share major and minor
                                        // version and this is not a factory reset. Otherwise
                                        // NewRegistryValue is left as loaded, and LoadRegRuleInfo
                                        // never assigns it.
                                        if (IsSameMajorMinorVersion(FromRegInfo.RegVersion, TargetVersion) && !bFactoryReset)
                                            TargetRegRule.RegRuleList[i1].NewRegistryValue = TargetRegRule.RegRuleList[i1].OldRegistryValue;
                                        break;
                                    default:
                                        TargetRegRule.RegRuleList[i1].NewRegistryValue = TargetRegRule.RegRuleList[i1].DefRegistryValue;
                                        break;
                                }
                            }

                            // A key absent from the source is dropped rather than written with its
                            // default. NoMigrationNeeded drops the key even when it was found.
                            if ((TargetRegRule.RegRuleList[i1].RegistryRuleType == TRegistryMigationRule.NoMigrationNeeded)
                                || (SearchRegInfoRet == -1))
                                break;

                            // The entry gets its own copy of NewRegistryKey rather than sharing
                            // the rule's array.
                            ListOfRegValue aListOfRegValue = new ListOfRegValue();
                            Array.Resize<string>(ref aListOfRegValue.aRegistryKey, TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                            Array.Copy(TargetRegRule.RegRuleList[i1].NewRegistryKey, aListOfRegValue.aRegistryKey,
                                    TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                            aListOfRegValue.aRegistryValue = TargetRegRule.RegRuleList[i1].NewRegistryValue;
                            aListOfRegValue.MigrationType = TargetRegRule.RegRuleList[i1].MigrationType;

                            TargetRegInfo.RegValueList.Add(aListOfRegValue);

                            #endregion File Format Related Process
                            break;
                        case TMigrateRegistry.TMigrationType.DataFile_Scanner:
                        case TMigrateRegistry.TMigrationType.DataFile_Lab:
                        case TMigrateRegistry.TMigrationType.DataFile_UIA:
                        case TMigrateRegistry.TMigrationType.DataFile_FindSQL:
                            // Data-file entries migrate only from sources at version integer 5 or
                            // later, and only on an exact key match.
                            if (!bFileRegValid /*Parent Registry Driven*/) break;
                            int SearchRegInfoRet2 = SearchRegInfoByKey(SourceRegInfo, TargetRegRule.RegRuleList[i1].OldRegistryKey);
                            if (SearchRegInfoRet2 < 0) break;
                            TargetRegRule.RegRuleList[i1].OldRegistryValue = SourceRegInfo.RegValueList[SearchRegInfoRet2].aRegistryValue;
                            switch (TargetRegRule.RegRuleList[i1].RegistryRuleType)
                            {
                                // This rule copies the old value as is. Every other rule,
                                // NoMigrationNeeded included, takes the default, and
                                // NoMigrationNeeded then drops the entry just below.
                                case TRegistryMigationRule.CopyDataFileOnlyIfFileExisted:
                                    TargetRegRule.RegRuleList[i1].NewRegistryValue = TargetRegRule.RegRuleList[i1].OldRegistryValue;
                                    break;
                                default:
                                    TargetRegRule.RegRuleList[i1].NewRegistryValue = TargetRegRule.RegRuleList[i1].DefRegistryValue;
                                    break;
                            }

                            if (TargetRegRule.RegRuleList[i1].RegistryRuleType == TRegistryMigationRule.NoMigrationNeeded)
                                break;

                            ListOfRegValue aListOfRegValue2 = new ListOfRegValue();
                            Array.Resize<string>(ref aListOfRegValue2.aRegistryKey, TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                            Array.Copy(TargetRegRule.RegRuleList[i1].NewRegistryKey, aListOfRegValue2.aRegistryKey,
                                    TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                            aListOfRegValue2.aRegistryValue = TargetRegRule.RegRuleList[i1].NewRegistryValue;
                            aListOfRegValue2.MigrationType = TargetRegRule.RegRuleList[i1].MigrationType;

                            TargetRegInfo.RegValueList.Add(aListOfRegValue2);
                            break;
                        case TMigrateRegistry.TMigrationType.ConnPoolFile:
                            // Connection-pool entries never look at the source. The new key is
                            // emitted with the rule's NewRegistryValue whenever the source is at 5
                            // or later and the rule is not NoMigrationNeeded.
                            if ((!bInstall600Later) // 5.xx 
                                    || (TargetRegRule.RegRuleList[i1].RegistryRuleType == TRegistryMigationRule.NoMigrationNeeded))

                                break;

                            ListOfRegValue aListOfRegValue3 = new ListOfRegValue();
                            Array.Resize<string>(ref aListOfRegValue3.aRegistryKey, TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                            Array.Copy(TargetRegRule.RegRuleList[i1].NewRegistryKey, aListOfRegValue3.aRegistryKey,
                                    TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                            aListOfRegValue3.aRegistryValue = TargetRegRule.RegRuleList[i1].NewRegistryValue;
                            aListOfRegValue3.MigrationType = TargetRegRule.RegRuleList[i1].MigrationType;

                            TargetRegInfo.RegValueList.Add(aListOfRegValue3);

                            break;
                        case TMigrateRegistry.TMigrationType.LayoutFile:
                        case TMigrateRegistry.TMigrationType.ExplainPlanLayoutFile:
                            // Layout entries are always emitted for sources at 5 or later, even
                            // under NoMigrationNeeded, which marks them LayoutIsValid = false
                            // instead. Otherwise validity is copied from the exactly matching
                            // source entry, or stays true when there is none.
                            if (bInstall600Later) // 6.00 ~ 7.00 but bfileRegValid should also be relative to installation
                            {
                                ListOfRegValue aListOfRegValue4 = new ListOfRegValue();
                                Array.Resize<string>(ref aListOfRegValue4.aRegistryKey, TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                                Array.Copy(TargetRegRule.RegRuleList[i1].NewRegistryKey, aListOfRegValue4.aRegistryKey,
                                        TargetRegRule.RegRuleList[i1].NewRegistryKey.Length);
                                aListOfRegValue4.aRegistryValue = TargetRegRule.RegRuleList[i1].NewRegistryValue;
                                aListOfRegValue4.MigrationType = TargetRegRule.RegRuleList[i1].MigrationType;

                                if (TargetRegRule.RegRuleList[i1].RegistryRuleType == TRegistryMigationRule.NoMigrationNeeded)
                                {
                                    aListOfRegValue4.LayoutIsValid = false;
                                }
                                else
                                {
                                    int SearchRegInfoRet4 = -1;
                                    SearchRegInfoRet4 = SearchRegInfoByKey(SourceRegInfo, TargetRegRule.RegRuleList[i1].OldRegistryKey);
                                    if (SearchRegInfoRet4 != -1)
                                    {
                                        aListOfRegValue4.LayoutIsValid = SourceRegInfo.RegValueList[SearchRegInfoRet4].LayoutIsValid;
                                    }
                                }
                                
                                TargetRegInfo.RegValueList.Add(aListOfRegValue4);
                            }
                            break;  //5.xx
                    }
                }
                // This step's output becomes the next step's input.
                SourceRegInfo = TargetRegInfo;
                #endregion Step2. Merge codes by rules
            }
            #endregion Step1. Initialize Registry Info
            // When no step ran, SourceRegInfo is still the caller's FromRegInfo, so its key arrays
            // are prefixed in place.
            return AddRootPathToTargetPath(SourceRegInfo, SourceProfilePath); //add registry root path QSO\QSO5.6 plus KEY_CURRENT_USER since installation and profile save in this place
        }

        /// <summary>
        /// Compares only the major and minor strings returned by TParaComm.GetProductVersionString;
        /// the build strings are read but not compared.
        /// </summary>
        private bool IsSameMajorMinorVersion(TMigrationSupportedVersion aSourceVersion, TMigrationSupportedVersion aTargetVersion)
        {
            bool bIsSameMajorMinorVer = false;
            string SourceReg_strMajorVersion = String.Empty;
            string SourceReg_strMinorVersion = String.Empty;
            string SourceReg_strBuildVersion = String.Empty;
            string TargetReg_strMajorVersion = String.Empty;
            string TargetReg_strMinorVersion = String.Empty;
            string TargetReg_strBuildVersion = String.Empty;


            TParaComm.GetProductVersionString(aSourceVersion, out SourceReg_strMajorVersion, out SourceReg_strMinorVersion, out SourceReg_strBuildVersion);
            TParaComm.GetProductVersionString(aTargetVersion, out TargetReg_strMajorVersion, out TargetReg_strMinorVersion, out TargetReg_strBuildVersion);
            if ((SourceReg_strMajorVersion == TargetReg_strMajorVersion) && (SourceReg_strMinorVersion == TargetReg_strMinorVersion))
                bIsSameMajorMinorVer = true;

            return bIsSameMajorMinorVer;
        }

        #region Migrate QSO Set from very early version

        /// <summary>
        /// Reads four subkeys of FromReg (DBSetting, ExecutionPlan, Optimization and IndexAdvisor)
        /// and appends translated entries to ListOfRegValues; a missing subkey or value simply adds
        /// nothing. Each entry key has two segments: a folder path ending in a backslash, then a
        /// value name. MigrationType is never set, so it stays None. Values are cast directly to
        /// string or int, so a value stored as another registry type throws InvalidCastException.
        /// </summary>
        public void MigrateSomeRegistryValuesFromOldVersionBelow700(TMigrationSupportedVersion OldVersion, 
            Microsoft.Win32.RegistryKey FromReg, ref List<ListOfRegValue> ListOfRegValues)
        {
            // node DBSetting
            String strValue;
            int nValue;

            Microsoft.Win32.RegistryKey currentKey = null;
            ListOfRegValue aListOfRegValue;

            currentKey = FromReg.OpenSubKey("DBSetting");

            if (currentKey != null)
            {
                aListOfRegValue = new ListOfRegValue();
                aListOfRegValue.aRegistryKey = new string[2];
                aListOfRegValue.aRegistryKey[0] = "Preferences\\General\\Database Settings\\";
                aListOfRegValue.aRegistryKey[1] = "Set Ansi_nulls On";

                // For OldVersion None, QSOSS651 and QSOSS660, the "Set Ansi_nulls On" flag is
                // preferred, and there "1" means on. Otherwise "Ansi_Nulls option" is used, with
                // inverted coding: "0" means on, "1" means off, and anything else means "Use
                // database default".
                if ((OldVersion == TMigrationSupportedVersion.None) || (OldVersion == TMigrationSupportedVersion.QSOSS651)
                    || (OldVersion == TMigrationSupportedVersion.QSOSS660))
                {
                    if (currentKey.GetValue("Set Ansi_nulls On") != null)
                    {
                        strValue = (string)currentKey.GetValue("Set Ansi_nulls On");
                        // A flag that is neither "1" nor "0" still adds the entry, but with a null
                        // value.
                        if (strValue == "1")
                            aListOfRegValue.aRegistryValue = "Set AnsiNull on";
                        else if (strValue == "0")
                            aListOfRegValue.aRegistryValue = "Set AnsiNull off";
                        ListOfRegValues.Add(aListOfRegValue);
                    }
                    else if (currentKey.GetValue("Ansi_Nulls option") != null)
                    {
                        strValue = (string)currentKey.GetValue("Ansi_Nulls option");
                        if (strValue == "0")
                            aListOfRegValue.aRegistryValue = "Set AnsiNull on";
                        else if (strValue == "1")
                            aListOfRegValue.aRegistryValue = "Set AnsiNull off";
                        else
                            aListOfRegValue.aRegistryValue = "Use database default";
                        ListOfRegValues.Add(aListOfRegValue);
                    }
                }
                else
                {
                    if (currentKey.GetValue("Ansi_Nulls option") != null)
                    {
                        strValue = (string)currentKey.GetValue("Ansi_Nulls option");
                        if (strValue == "0")
                            aListOfRegValue.aRegistryValue = "Set AnsiNull on";
                        else if (strValue == "1")
                            aListOfRegValue.aRegistryValue = "Set AnsiNull off";
                        else
                            aListOfRegValue.aRegistryValue = "Use database default";
                        ListOfRegValues.Add(aListOfRegValue);
                    }
                }

                // Unlike the values above, this one is read without a presence check; a null or
                // empty value simply skips it.
                strValue = (string)currentKey.GetValue("Quoted Identifier option");
                if (!String.IsNullOrEmpty(strValue))
                {
                    aListOfRegValue = new ListOfRegValue();
                    aListOfRegValue.aRegistryKey = new string[2];
                    aListOfRegValue.aRegistryKey[0] = "Preferences\\General\\Database Settings\\";
                    aListOfRegValue.aRegistryKey[1] = "Set Quoted Identifier";
                    if (strValue == "0")
                        aListOfRegValue.aRegistryValue = "Set Quoted Identifier on";
                    else if (strValue == "1")
                        aListOfRegValue.aRegistryValue = "Set Quoted Identifier off";
                    else
                        aListOfRegValue.aRegistryValue = "Use database default";
                    ListOfRegValues.Add(aListOfRegValue);
                }
            }

            // node ExecutionPlan
            currentKey = FromReg.OpenSubKey("ExecutionPlan");
            if ((currentKey != null) && (currentKey.GetValue("FullTableScanWarningThreshold") != null))
            {
                aListOfRegValue = new ListOfRegValue();
                aListOfRegValue.aRegistryKey = new string[2];
                aListOfRegValue.aRegistryKey[0] = "Preferences\\General\\Execution Plan\\";
                aListOfRegValue.aRegistryKey[1] = "FullTableScanWarningThreshold";
                // The threshold must be stored as a DWORD, and its decimal text becomes the value,
                // e.g. 50 gives "50".
                nValue = (int)currentKey.GetValue("FullTableScanWarningThreshold");
                aListOfRegValue.aRegistryValue = nValue.ToString();
                ListOfRegValues.Add(aListOfRegValue);
            }

            // node Optimization
            currentKey = FromReg.OpenSubKey("Optimization");
            if (currentKey != null)
            {
                if (currentKey.GetValue("AnsiSQL Level") != null)
                {
                    aListOfRegValue = new ListOfRegValue();
                    aListOfRegValue.aRegistryKey = new string[2];
                    aListOfRegValue.aRegistryKey[0] = "Preferences\\Tuning Lab\\Result\\";
                    aListOfRegValue.aRegistryKey[1] = "AnsiSQL Level";
                    strValue = (string)currentKey.GetValue("AnsiSQL Level");
                    // Example: "1" becomes "Intermediate", and any text other than "0" or "1"
                    // becomes "Full".
                    if (strValue == "0")
                        aListOfRegValue.aRegistryValue = "Entry";
                    else if (strValue == "1")
                        aListOfRegValue.aRegistryValue = "Intermediate";
                    else
                        aListOfRegValue.aRegistryValue = "Full";
                    ListOfRegValues.Add(aListOfRegValue);
                }

                if (currentKey.GetValue("Generate compatible SQL only") != null)
                {
                    aListOfRegValue = new ListOfRegValue();
                    aListOfRegValue.aRegistryKey = new string[2];
                    aListOfRegValue.aRegistryKey[0] = "Preferences\\Tuning Lab\\Result\\";
                    aListOfRegValue.aRegistryKey[1] = "BackUp";
                    strValue = (string)currentKey.GetValue("Generate compatible SQL only");
                    // Stored under the value name BackUp. A value other than "0" or "1" still adds
                    // the entry, but with a null value.
                    if (strValue == "0")
                        aListOfRegValue.aRegistryValue = "Generate compatible SQL only";
                    else if (strValue == "1")
                        aListOfRegValue.aRegistryValue = "Show indicator";
                    ListOfRegValues.Add(aListOfRegValue);
                }
            }

            // node IndexAdvisor
            currentKey = FromReg.OpenSubKey("IndexAdvisor");
            if (currentKey != null)
            {
                if (currentKey.GetValue("Default Prefix of Index Name") != null)
                {
                    aListOfRegValue = new ListOfRegValue();
                    aListOfRegValue.aRegistryKey = new string[2];
                    aListOfRegValue.aRegistryKey[0] = "Preferences\\Tuning Lab\\Index Generation\\";
                    aListOfRegValue.aRegistryKey[1] = "Default Prefix of Index Name";
                    // The prefix text is copied unchanged.
                    strValue = (string)currentKey.GetValue("Default Prefix of Index Name");
                    aListOfRegValue.aRegistryValue = strValue;
                    ListOfRegValues.Add(aListOfRegValue);
                }
            }
        }
        #endregion Migrate QSO Set from very early version
    }
    #endregion Registry Migration Definitions

}
