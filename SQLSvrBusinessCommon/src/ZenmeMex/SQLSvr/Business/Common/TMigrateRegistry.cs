/*
 * Migrates a user's settings from an older product version's registry layout to a newer one,
 * driven by per-version XML rule sets read through a resource manager. RegistryMigration walks the
 * version steps from source to target. For each step, LoadRegRuleInfo parses that step's rules,
 * and each rule looks up its old key in the previous step's RegInfo, computes a new value (copy,
 * boolean flip, label rewrite or default) and emits an entry under the new key. One step's output
 * is the next step's input, and only the final RegInfo gets its root path prepended.
 * MigrateSomeRegistryValuesFromOldVersionBelow700 separately reads a fixed set of values straight
 * from an old registry key into the same ListOfRegValue shape, using labels that the ChangeValue
 * rule can later rewrite.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenmeMex.Preferences;
using System.IO;
using System.Xml;
using ZenmeMex.Common.Foundation;

using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public class TMigrateRegistry
    {
        /// <summary>
        /// Rule-set resource names indexed by the integer value of TMigrationSupportedVersion.
        /// RegistryMigration reads entry i for the step to version ordinal i, so this order must
        /// stay aligned with that enum, and a target ordinal past the last entry throws
        /// IndexOutOfRangeException. A peer migration appends "Peer" to the name. The stepping loop
        /// never starts below index 5, so the leading empty entries are never read by it.
        /// </summary>
        private string[] RegResourceXMLList = new string[]
        { 
            "",
            "",
            "", "", "",
            "Reg700",//6
            "Reg710",
            "Reg750", 
            "Reg800",//9
            "Reg850",
            "Reg900",
            "Reg950"
        };


        public enum TMigrationType
        {
            None,
            Registry, //means a string value of registry path
            ParentRegistry, //means a string value of registry
            DataFile_Scanner, //Not used in 7.0
            DataFile_Lab, //Not used in 7.0
            DataFile_UIA, //Not used in 7.0
            DataFile_FindSQL, //Not used in 7.0
            LayoutFile,//Layout file
            ConnPoolFile, //ConnPoolLayoutFile in Registry\Profile
            ExplainPlanLayoutFile, //Explain Plan Layout File 
        };
        public enum TRegistryMigationRule
        {
            None,
            CopyValue, //keep the value form the old registry
            ReverseBool,//if the value is Yes or Y, convert it to No or N; and not vise
            ChangeValue, //if the value is X, change it to Y;otherwise, do nothing
            UseNewVersionDefaultValue,//This is registry which does not exist before, so use the default value in the new version
            NoMigrationNeeded,//some registry does not need to migration.
            CopyDataFileOnlyIfFileExisted,//only use in DataFile_Scanner, DataFile_Lab, DataFile_UIA, DataFile_FindSQL,
            CopyValueIfSameMajorMinorVersion,
        }
        /// <summary>
        /// One migration rule parsed from a RegKey element. Both key arrays hold the Path segments
        /// in order, followed by the RegName as the last element. OldRegistryValue and
        /// NewRegistryValue are not read from XML: RegistryMigration writes them into the loaded
        /// rule while applying it, and a rule type that never assigns NewRegistryValue leaves it
        /// null.
        /// </summary>
        public class RegistryRule
        {
            /// <summary>
            /// Starts empty so LoadRegRuleInfo can grow it with Array.Resize one segment at a time.
            /// A rule without PreviousReg keeps zero segments, which under exact matching matches
            /// only an equally empty stored key.
            /// </summary>
            public string[] OldRegistryKey = new string[0];          
            public string OldRegistryValue;

            public string[] NewRegistryKey = new string[0];
            public string DefRegistryValue;//this registry value will be in use after migration, if it's not NoMigrationNeeded
            public string NewRegistryValue;

            public TRegistryMigationRule RegistryRuleType;
            public String[] Rule_Arguments = new string[0];
            public TMigrationType MigrationType;
        }
        /// <summary>
        /// Rules of one migration step. RegVersion comes from the qso_version attribute of the
        /// resource's Registry element, and RegistryMigration stamps that version on the step's
        /// output.
        /// </summary>
        public class RegRuleInfo
        {
            public TMigrationSupportedVersion RegVersion;
            public List<RegistryRule> RegRuleList;

        }
        /// <summary>
        /// One setting carried between steps: its key segments, its value and its type. After the
        /// final step, AddRootPathToTargetPath rewrites aRegistryKey[0] in place into an absolute
        /// location.
        /// </summary>
        public class ListOfRegValue
        {
            public string[] aRegistryKey = new string[0];
            public string aRegistryValue;
            public TMigrationType MigrationType;
            /// <summary>
            /// Defaults to true. RegistryMigration sets it false for layout rules marked
            /// NoMigrationNeeded and otherwise copies it from the matching old entry.
            /// </summary>
            public bool LayoutIsValid = true;//this flag is only for layout registry
        }
        /// <summary>
        /// A snapshot of settings at one version. It is both the input and the output of
        /// RegistryMigration, and each step's output replaces the previous one.
        /// </summary>
        public class RegInfo
        {
            public TMigrationSupportedVersion RegVersion;
            public List<ListOfRegValue> RegValueList;
        }

        /// <summary>
        /// Maps the exact, case-sensitive enum name read from a rule's type attribute back to
        /// TMigrationType. Any other text, including null or different casing such as "registry",
        /// yields None, and RegistryMigration's switch then ignores the rule.
        /// </summary>
        public TMigrationType StrToMigrationType(string aValue)
        {
            if (aValue == TMigrationType.Registry.ToString())
            {
                return TMigrationType.Registry;
            }
            else if (aValue == TMigrationType.ParentRegistry.ToString())
            {
                return TMigrationType.ParentRegistry;
            }
            else if (aValue == TMigrationType.DataFile_Lab.ToString())
            {
                return TMigrationType.DataFile_Lab;
            }
            else if (aValue == TMigrationType.DataFile_Scanner.ToString())
            {
                return TMigrationType.DataFile_Scanner;
            }
            else if (aValue == TMigrationType.DataFile_UIA.ToString())
            {
                return TMigrationType.DataFile_UIA;
            }
            else if (aValue == TMigrationType.DataFile_FindSQL.ToString())
            {
                return TMigrationType.DataFile_FindSQL;
            }
            else if (aValue == TMigrationType.LayoutFile.ToString())
            {
                return TMigrationType.LayoutFile;
            }
            else if (aValue == TMigrationType.ConnPoolFile.ToString())
            {
                return TMigrationType.ConnPoolFile;
            }
            else if (aValue == TMigrationType.ExplainPlanLayoutFile.ToString())
            {
                return TMigrationType.ExplainPlanLayoutFile;
            }
            else
                return TMigrationType.None;

        }
        /// <summary>
        /// Applies the same exact-name mapping to the Rule type attribute. Unknown text gives None,
        /// which RegistryMigration's registry and data-file branches treat like any rule type
        /// without its own case: the new value becomes the rule's default.
        /// </summary>
        public TRegistryMigationRule StrToRegistryMigationRule(string aValue)
        {
            if (aValue == TRegistryMigationRule.CopyValue.ToString())
            {
                return TRegistryMigationRule.CopyValue;
            }
            else if (aValue == TRegistryMigationRule.UseNewVersionDefaultValue.ToString())
            {
                return TRegistryMigationRule.UseNewVersionDefaultValue;
            }
            else if (aValue == TRegistryMigationRule.ReverseBool.ToString())
            {
                return TRegistryMigationRule.ReverseBool;
            }
            else if (aValue == TRegistryMigationRule.ChangeValue.ToString())
            {
                return TRegistryMigationRule.ChangeValue;
            }
            else if (aValue == TRegistryMigationRule.CopyDataFileOnlyIfFileExisted.ToString())
            {
                return TRegistryMigationRule.CopyDataFileOnlyIfFileExisted;
            }
            else if (aValue == TRegistryMigationRule.NoMigrationNeeded.ToString())
            {
                return TRegistryMigationRule.NoMigrationNeeded;
            }
            else if (aValue == TRegistryMigationRule.CopyValueIfSameMajorMinorVersion.ToString())
            {
                return TRegistryMigationRule.CopyValueIfSameMajorMinorVersion;
            }
            else
                return TRegistryMigationRule.None;
        }
        /// <summary>
        /// Exact match of two key-segment arrays: both must have the same length and every segment
        /// must be equal under case-sensitive ordinal comparison. Two empty arrays match.
        /// </summary>
        private bool MatchedRegKey(string[] aKey1, string[] aKey2)
        {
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
        /// Looser match used for ParentRegistry rules. It compares segments position by position up
        /// to the shorter length and returns true at the first position where both segments are
        /// non-empty and aKey1's segment contains aKey2's as a case-sensitive substring; other
        /// positions need not agree. Example: aKey1 ["Preferences\General\", "X"] and aKey2
        /// ["General"] match at position 0.
        /// </summary>
        private bool MatchedRegKeyPrefix(string[] aKey1, string[] aKey2)
        {
            //diff with the function MatchedRegKey: here rhe length of aKey1 and aKey2 could be different
            for (int i = 0; i <= aKey1.Length - 1 && i <= aKey2.Length - 1; i++)
            {
                if (aKey2[i] != string.Empty && aKey1[i] != string.Empty && aKey1[i].Contains(aKey2[i]) == true)
                    return true;       
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the first stored value whose key matches aKey under
        /// MatchedRegKeyPrefix, or -1. Because the search stops at the first hit, list order
        /// decides which old value a ParentRegistry rule picks up.
        /// </summary>
        private int SearchRegInfoByKeyPrefix(RegInfo aRegInfo, string[] aKey)
        {
            //diff with the function SearchRegInfoByKey: here rhe length of aKey1 and aKey2 could be different
            for (int i = 0; i <= aRegInfo.RegValueList.Count - 1; i++)
            {
                if (MatchedRegKeyPrefix(aRegInfo.RegValueList[i].aRegistryKey, aKey))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns the index of the first value whose key equals aKey segment for segment, or -1. A
        /// duplicate key later in the list is never seen.
        /// </summary>
        private int SearchRegInfoByKey(RegInfo aRegInfo, string[] aKey)
        {
            for (int i = 0; i <= aRegInfo.RegValueList.Count - 1; i++)
            {
                if (MatchedRegKey(aRegInfo.RegValueList[i].aRegistryKey, aKey))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Flips the listed yes/no, true/false and 0/1 spellings while keeping the spelling style:
        /// "YES" gives "NO" and "t" gives "f". Forms that are not listed, such as "yes" or "tRUE",
        /// any other text and null are returned unchanged.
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
        //for Execution Plan Registry 
        private string ChangeRegValue(string astrBol)
        {
            // Rewrites old option labels for the ChangeValue rule; unmatched text, including null,
            // passes through unchanged. The "Set AnsiNull on/off" and "Set Quoted Identifier
            // on/off" inputs are exactly the labels
            // MigrateSomeRegistryValuesFromOldVersionBelow700 produces. For example, a stored "0"
            // under Ansi_Nulls option becomes "Set AnsiNull on" there and "SET ANSI_NULLS ON"
            // here.
            string lstrNewValue = "";
            if (astrBol == "Entry")
                lstrNewValue = "Entry";
            else if (astrBol == "Intermediate and Full")
                lstrNewValue = "Intermediate";
            else if (astrBol == "Set AnsiNull on")
                lstrNewValue = "SET ANSI_NULLS ON";
            else if (astrBol == "Set AnsiNull off")
                lstrNewValue = "SET ANSI_NULLS OFF";
            else if (astrBol == "Set Quoted Identifier on")
                lstrNewValue = "SET QUOTED_IDENTIFIER ON";
            else if (astrBol == "Set Quoted Identifier off")
                lstrNewValue = "SET QUOTED_IDENTIFIER OFF";
            else
                lstrNewValue = astrBol;
            return lstrNewValue;
        }

        /// <summary>
        /// Parses one step's rule set. An empty name yields null, which makes RegistryMigration
        /// abandon the whole migration and return null. A non-empty name with no matching resource
        /// leaves obj null, so the ToString call throws.
        /// </summary>
        private RegRuleInfo LoadRegRuleInfo(string RegVersionName)
        {
            if (RegVersionName == string.Empty)
                return null;

            object obj = rcRegistryMigration.ResourceManager.GetObject(RegVersionName);
            XmlDocument aXmlDoc = new XmlDocument();
            aXmlDoc.LoadXml(obj.ToString());
            RegRuleInfo lRegRuleInfo = new RegRuleInfo();
            lRegRuleInfo.RegRuleList = new List<RegistryRule>(0);
            // Loading into XmlDocument and reading back InnerXml drops insignificant whitespace,
            // because XmlDocument does not preserve it by default. The bare xr.Read() calls below,
            // each followed by an xr.Name check, rely on landing directly on the next element
            // rather than on a whitespace node.
            using (StringReader sr = new StringReader(aXmlDoc.InnerXml))
            using (XmlReader xr = XmlReader.Create(sr))
            {
                //<Registry>
                TBaseXMLOperator.gotoNode(xr, "Registry");
                // The step's version comes from the XML itself, not from the resource name or the
                // list index.
                lRegRuleInfo.RegVersion = TParaComm.GetProductVersionEnum(xr.GetAttribute("qso_version"));


                // XmlReader only moves forward, so the children of each RegKey are consumed in the
                // order MigrationType, PreviousReg, CurrentReg, Rule, then optional Arguments. The
                // loop continues while gotoNode reports another RegKey.
                while ((!xr.EOF) && TBaseXMLOperator.gotoNode(xr, "RegKey"))
                {
                    RegistryRule lRegistryRule = new RegistryRule();
                    if (TBaseXMLOperator.gotoNode(xr, "MigrationType"))
                    {
                        lRegistryRule.MigrationType = StrToMigrationType(xr.GetAttribute("type"));

                    }
                    if (TBaseXMLOperator.gotoNode(xr, "PreviousReg"))
                    {
                        // Steps onto the first child. Each consecutive Path element appends one
                        // segment, growing the array by one, and the RegName that follows is
                        // appended last. Example: Path "A\", Path "B\" and RegName "C" give ["A\",
                        // "B\", "C"].
                        xr.Read();
                        while ((!xr.EOF) && (xr.Name == "Path"))
                        {

                            Array.Resize<string>(ref lRegistryRule.OldRegistryKey, lRegistryRule.OldRegistryKey.Length + 1);
                            lRegistryRule.OldRegistryKey[lRegistryRule.OldRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xr);
                            xr.Read();
                        }
                        TBaseXMLOperator.gotoNode(xr, "RegName");
                        Array.Resize<string>(ref lRegistryRule.OldRegistryKey, lRegistryRule.OldRegistryKey.Length + 1);
                        lRegistryRule.OldRegistryKey[lRegistryRule.OldRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xr);

                    }
                    // CurrentReg is parsed the same way and also supplies RegDefValue, the value
                    // used by UseNewVersionDefaultValue and by rule types without their own
                    // branch.
                    if (TBaseXMLOperator.gotoNode(xr, "CurrentReg"))
                    {
                        xr.Read();
                        while ((!xr.EOF) && (xr.Name == "Path"))
                        {
                            Array.Resize<string>(ref lRegistryRule.NewRegistryKey, lRegistryRule.NewRegistryKey.Length + 1);
                            lRegistryRule.NewRegistryKey[lRegistryRule.NewRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xr);
                            xr.Read();
                        }
                        TBaseXMLOperator.gotoNode(xr, "RegName");
                        Array.Resize<string>(ref lRegistryRule.NewRegistryKey, lRegistryRule.NewRegistryKey.Length + 1);
                        lRegistryRule.NewRegistryKey[lRegistryRule.NewRegistryKey.Length - 1] = TBaseXMLOperator.readNodeValue(xr);
                        //value
                        TBaseXMLOperator.gotoNode(xr, "RegDefValue");
                        lRegistryRule.DefRegistryValue = TBaseXMLOperator.readNodeValue(xr);
                    }
                    TBaseXMLOperator.gotoNode(xr, "Rule");
                    lRegistryRule.RegistryRuleType = StrToRegistryMigationRule(xr.GetAttribute("type"));
                    // The node right after the Rule start tag decides whether Arguments follow.
                    // Each Argument text is appended to Rule_Arguments in document order.
                    xr.Read();
                    if (xr.Name == "Arguments")
                    {
                        xr.Read();
                        while ((!xr.EOF) && (xr.Name == "Argument"))
                        {
                            Array.Resize<string>(ref lRegistryRule.Rule_Arguments, lRegistryRule.Rule_Arguments.Length + 1);
                            lRegistryRule.Rule_Arguments[lRegistryRule.Rule_Arguments.Length - 1] = TBaseXMLOperator.readNodeValue(xr);
                            xr.Read();
                        }
                    }
                    lRegRuleInfo.RegRuleList.Add(lRegistryRule);
                }
            }
            return lRegRuleInfo;
        }

        /// <summary>
        /// Turns the relative first key segment of each value into an absolute one, changing the
        /// passed RegInfo in place and returning that same object. Layout, connection-pool and
        /// explain-plan entries get SourceProfilePath prepended; all others get the TParaBase root
        /// key's Name plus a backslash. Entries with an empty key are left alone. Because it edits
        /// in place, a second call on the same RegInfo would prefix the segment twice.
        /// </summary>
        private RegInfo AddRootPathToTargetPath(RegInfo aSourceRegInfo, string SourceProfilePath)
        {
            RegInfo lTargetRegInfo = aSourceRegInfo;
            string tmp;

            tmp = TParaBase.FRegHKCUQuestSQLOptimizer.Name + @"\";

            //Quest SQL Optimizer for SQL Server
            foreach (ListOfRegValue p in lTargetRegInfo.RegValueList)
            {
                if (p.aRegistryKey.Length > 0)
                {
                    if (p.MigrationType == TMigrationType.LayoutFile || 
                        p.MigrationType == TMigrationType.ConnPoolFile ||
                        p.MigrationType == TMigrationType.ExplainPlanLayoutFile)
                    {
                        p.aRegistryKey[0] = p.aRegistryKey[0].Insert(0, SourceProfilePath);

                    }
                    else
                    {
                        p.aRegistryKey[0] = p.aRegistryKey[0].Insert(0, tmp);
                    }
                    
                }
            }


            return lTargetRegInfo;


        }

        private RegInfo ModifyTargetPathWithEdition(RegInfo aSourceRegInfo, ApplicationType aTargetEdition)
        {
            RegInfo lTargetRegInfo = aSourceRegInfo;
            StringBuilder tmpBld_FROM = new StringBuilder();
            //Quest SQL Optimizer for SQL Server
            foreach (ListOfRegValue p in lTargetRegInfo.RegValueList)
            {
                for (int i = 0; i < p.aRegistryKey.Length; i++)
                {
                    if (tmpBld_FROM.Length > 0)
                        tmpBld_FROM.Remove(0, tmpBld_FROM.Length);

                    tmpBld_FROM.Append(p.aRegistryKey[i]);
                    switch (aTargetEdition)
                    {
                        case ApplicationType.atBeta:
                            tmpBld_FROM.Replace(tmpBld_FROM.ToString(), "Quest SQL Optimizer for SQL Server Beta");
                            break;
                        case ApplicationType.atProduction:
                            tmpBld_FROM.Replace(tmpBld_FROM.ToString(), "Quest SQL Optimizer for SQL Server");
                            break;
                        case ApplicationType.atTrial:
                            tmpBld_FROM.Replace(tmpBld_FROM.ToString(), "Quest SQL Optimizer for SQL Server Trial");
                            break;
                    }

                }
            }

            return lTargetRegInfo;
        }

        /// <summary>
        /// Steps FromRegInfo up to TargetVersion one rule set at a time. It returns null when
        /// either version ordinal is negative, when the target is older than the source, or when a
        /// step's resource name is empty. Example: source ordinal 7 and target 9 apply
        /// RegResourceXMLList[8] to the source, then [9] to that result. When source equals target,
        /// it runs a peer migration: one step at the target's own index, using the "Peer" rule set.
        /// </summary>
        public RegInfo RegistryMigration(RegInfo FromRegInfo, TMigrationSupportedVersion TargetVersion, string SourceProfilePath)
        {
            RegInfo TargetRegInfo;
            int i, FromVersionforStep;//SourceVersion will be used for stepping. FromVersionforStep might be different with SourceVersion
            bool DataFileMigration = false;
            bool ConfigMigration = false;
            bool LayoutMigration = false;
            bool PeerMigration = false;

            int FromIndex = (int)FromRegInfo.RegVersion;
            int ToIndex = (int)TargetVersion;
            FromVersionforStep = (int)FromRegInfo.RegVersion;

            // Data-file, connection-pool and layout rules are honoured only for sources at ordinal
            // 5 or above. For older sources those rules are skipped in every step, and only
            // Registry and ParentRegistry rules produce output.
            if ((int)FromRegInfo.RegVersion >= 5)
            {
                DataFileMigration = true;
                ConfigMigration = true;
            }
            // Besides choosing the Peer rule set, this flag also disables the copy in
            // CopyValueIfSameMajorMinorVersion.
            if (FromRegInfo.RegVersion == TargetVersion)
            {
                PeerMigration = true;
            }
            if ((int)FromRegInfo.RegVersion >= 5)
            {
                LayoutMigration = true;
            }


            if ((FromIndex < 0) || (ToIndex < 0) || (ToIndex < FromIndex))
                return null;

            RegInfo CurrentRegInfo = FromRegInfo;
            // Starting one below the source makes exactly one step run, at the source's own index.
            if (FromIndex == ToIndex)
            {
                FromVersionforStep = (int)FromRegInfo.RegVersion - 1;
            }
            // Sources older than ordinal 5 jump straight to the step at index 6. If the target is
            // below 6, the loop does not run, and the source RegInfo itself is returned after the
            // root-path pass rewrites its keys in place.
            if ((int)FromRegInfo.RegVersion < 5)
                FromVersionforStep = 5;



            TargetRegInfo = new RegInfo();       
            TargetRegInfo.RegValueList = new List<ListOfRegValue>(0);
            for (i = FromVersionforStep + 1; i <= ToIndex; i++)
            {
                // A peer step loads the resource named by the step's entry with "Peer" appended.
                RegRuleInfo lRegRuleInfo = (PeerMigration == true)?LoadRegRuleInfo(RegResourceXMLList[i] + "Peer") : LoadRegRuleInfo(RegResourceXMLList[i]);

                if (lRegRuleInfo == null)
                    return null;


                // Each step builds a fresh RegInfo, and only rule outputs go into it. A setting
                // survives to the end only if every intermediate rule set has a rule for it.
                TargetRegInfo = new RegInfo();
                TargetRegInfo.RegValueList = new List<ListOfRegValue>();
                TargetRegInfo.RegVersion = lRegRuleInfo.RegVersion;
                for (int j = 0; j <= lRegRuleInfo.RegRuleList.Count - 1; j++)
                {

                    switch (lRegRuleInfo.RegRuleList[j].MigrationType)
                    {
                        case TMigrationType.Registry:
                        case TMigrationType.ParentRegistry:
                            {
                                //Get the old value
                                int index;
                                index = -1;
                                // ParentRegistry locates the old value with the substring match of
                                // SearchRegInfoByKeyPrefix, while Registry needs the whole key to
                                // be equal.
                                switch (lRegRuleInfo.RegRuleList[j].MigrationType)
                                {
                                    case TMigrationType.ParentRegistry:
                                        {
                                            index = SearchRegInfoByKeyPrefix(CurrentRegInfo, lRegRuleInfo.RegRuleList[j].OldRegistryKey);
                                            break;
                                        }
                                    case TMigrationType.Registry:
                                        {
                                            index = SearchRegInfoByKey(CurrentRegInfo, lRegRuleInfo.RegRuleList[j].OldRegistryKey);
                                            break;
                                        }

                                }
                                if (index != -1)
                                {
                                        // Computed values are written into the loaded rule object
                                        // itself. Rules are reloaded for every step, so these
                                        // writes do not carry over between steps.
                                        lRegRuleInfo.RegRuleList[j].OldRegistryValue = CurrentRegInfo.RegValueList[index].aRegistryValue;

                                    switch (lRegRuleInfo.RegRuleList[j].RegistryRuleType)                                
                                    {
                                        case TRegistryMigationRule.CopyValue:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = lRegRuleInfo.RegRuleList[j].OldRegistryValue;
                                                break;
                                            }
                                        case TRegistryMigationRule.ReverseBool:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = ReverseBooleanStr(lRegRuleInfo.RegRuleList[j].OldRegistryValue);
                                                break;
                                            }
                                        case TRegistryMigationRule.ChangeValue:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = ChangeRegValue(lRegRuleInfo.RegRuleList[j].OldRegistryValue);
                                                break;
                                            }
                                        case TRegistryMigationRule.UseNewVersionDefaultValue:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = lRegRuleInfo.RegRuleList[j].DefRegistryValue;
                                                break;
                                            }
                                        // The test compares the original source version with the
                                        // final target, not the current step. When it fails,
                                        // NewRegistryValue keeps the null it had after loading,
                                        // and the entry emitted below carries null.
                                        case TRegistryMigationRule.CopyValueIfSameMajorMinorVersion:
                                            {
                                                //only do the copyValue if the From and the target version is actually the same even though this migration is called by peer migration.
                                                if (IsSameMajorMinorVersion(FromRegInfo.RegVersion, TargetVersion) == true && PeerMigration == false)
                                                {
                                                    lRegRuleInfo.RegRuleList[j].NewRegistryValue = lRegRuleInfo.RegRuleList[j].OldRegistryValue;
                                                }
                                                break;
                                            }
                                        // This branch covers None, NoMigrationNeeded and
                                        // CopyDataFileOnlyIfFileExisted for registry rules. The
                                        // value computed for NoMigrationNeeded is never emitted.
                                        default:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = lRegRuleInfo.RegRuleList[j].DefRegistryValue;
                                                break;
                                            }

                                    }
                                }



                                if ((lRegRuleInfo.RegRuleList[j].RegistryRuleType != TRegistryMigationRule.NoMigrationNeeded) && (index != -1))// <==if it is not in the old registry, then it does not need registry.
                                {
                                    // The new key is copied element by element, so the later
                                    // in-place root-path edit of aRegistryKey[0] does not alter
                                    // the rule's own array.
                                    ListOfRegValue lTmpRegValue = new ListOfRegValue();
                                    Array.Resize<string>(ref lTmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);
                                    Array.Copy(lRegRuleInfo.RegRuleList[j].NewRegistryKey, lTmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);

                                    lTmpRegValue.aRegistryValue = lRegRuleInfo.RegRuleList[j].NewRegistryValue;
                                    lTmpRegValue.MigrationType = lRegRuleInfo.RegRuleList[j].MigrationType;
                                    TargetRegInfo.RegValueList.Add(lTmpRegValue);
                                }
                            }
                            break;
                        case TMigrationType.DataFile_Scanner:
                        case TMigrationType.DataFile_Lab:
                        case TMigrationType.DataFile_UIA:
                        case TMigrationType.DataFile_FindSQL:
                            {
                                // Data-file rules need an exact key match; if no old entry
                                // matches, nothing is emitted.
                                if (DataFileMigration == false)
                                    break;

                                int index;
                                index = SearchRegInfoByKey(CurrentRegInfo, lRegRuleInfo.RegRuleList[j].OldRegistryKey);
                                if (index >= 0)
                                {
                                        lRegRuleInfo.RegRuleList[j].OldRegistryValue = CurrentRegInfo.RegValueList[index].aRegistryValue;

                                    switch (lRegRuleInfo.RegRuleList[j].RegistryRuleType)
                                    {
                                        // CopyDataFileOnlyIfFileExisted only copies the old stored
                                        // value here; other rule types take the default, and
                                        // NoMigrationNeeded then suppresses the entry.
                                        case TRegistryMigationRule.CopyDataFileOnlyIfFileExisted:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = lRegRuleInfo.RegRuleList[j].OldRegistryValue;
                                                break;
                                            }
                                        default:
                                            {
                                                lRegRuleInfo.RegRuleList[j].NewRegistryValue = lRegRuleInfo.RegRuleList[j].DefRegistryValue;
                                                break;
                                            }
                                    }

                                    if (lRegRuleInfo.RegRuleList[j].RegistryRuleType != TRegistryMigationRule.NoMigrationNeeded)
                                    {
                                        ListOfRegValue tmpRegValue = new ListOfRegValue();
                                        Array.Resize<string>(ref tmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);
                                        Array.Copy(lRegRuleInfo.RegRuleList[j].NewRegistryKey, tmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);

                                        tmpRegValue.aRegistryValue = lRegRuleInfo.RegRuleList[j].NewRegistryValue;
                                        tmpRegValue.MigrationType = lRegRuleInfo.RegRuleList[j].MigrationType;
                                        TargetRegInfo.RegValueList.Add(tmpRegValue);
                                    }
                                }
                            }
                            break;
                        case TMigrationType.ConnPoolFile:
                            {
                                if (ConfigMigration == false)
                                    break;

                                // Connection-pool rules emit the new key without consulting old
                                // values. This loop never assigns NewRegistryValue for this type,
                                // so the value carried is null.
                                if (lRegRuleInfo.RegRuleList[j].RegistryRuleType != TRegistryMigationRule.NoMigrationNeeded)
                                {
                                    ListOfRegValue tmpRegValue = new ListOfRegValue();
                                    Array.Resize<string>(ref tmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);
                                    Array.Copy(lRegRuleInfo.RegRuleList[j].NewRegistryKey, tmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);
                                    tmpRegValue.aRegistryValue = lRegRuleInfo.RegRuleList[j].NewRegistryValue;
                                    tmpRegValue.MigrationType = lRegRuleInfo.RegRuleList[j].MigrationType;
                                    TargetRegInfo.RegValueList.Add(tmpRegValue);
                                }
                            }
                            break;
                        case TMigrationType.LayoutFile:
                        case TMigrationType.ExplainPlanLayoutFile:
                            {
                                // When enabled, layout and explain-plan rules always emit an
                                // entry, with a null value as for connection pools. Only
                                // LayoutIsValid varies: NoMigrationNeeded forces it false,
                                // otherwise it is copied from an exactly matching old entry, or
                                // stays true when none exists.
                                if (LayoutMigration == true)
                                {
                                    ListOfRegValue tmpRegValue = new ListOfRegValue();
                                    Array.Resize<string>(ref tmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);
                                    Array.Copy(lRegRuleInfo.RegRuleList[j].NewRegistryKey, tmpRegValue.aRegistryKey, lRegRuleInfo.RegRuleList[j].NewRegistryKey.Length);
                                    tmpRegValue.aRegistryValue = lRegRuleInfo.RegRuleList[j].NewRegistryValue;
                                    tmpRegValue.MigrationType = lRegRuleInfo.RegRuleList[j].MigrationType;

                                    if (lRegRuleInfo.RegRuleList[j].RegistryRuleType == TRegistryMigationRule.NoMigrationNeeded)
                                    {
                                        //Can't be default
                                        //, because no matter default layout is valid or not, the user might still want to load from the old layout
                                        tmpRegValue.LayoutIsValid = false;
                                    }
                                    else
                                    {
                                        //Check if the source layout is valid
                                        int index;
                                        index = -1;
                                        index = SearchRegInfoByKey(CurrentRegInfo, lRegRuleInfo.RegRuleList[j].OldRegistryKey);
                                        if (index != -1)
                                        {
                                            tmpRegValue.LayoutIsValid = CurrentRegInfo.RegValueList[index].LayoutIsValid;
                                        }
                                    }
                                    TargetRegInfo.RegValueList.Add(tmpRegValue);
                                }
                            }

                            break;
                    }

 
                }
                // The finished step becomes the input of the next one.
                CurrentRegInfo = TargetRegInfo;
            }
            //Add the root path to the target registry path
            return AddRootPathToTargetPath(CurrentRegInfo, SourceProfilePath);
        }

        /// <summary>
        /// Compares only the major and minor strings reported by TParaComm.GetProductVersionString.
        /// The patch part is fetched but ignored, so two versions that differ only in the patch
        /// count as the same.
        /// </summary>
        private bool IsSameMajorMinorVersion(TMigrationSupportedVersion aSourceVersion, TMigrationSupportedVersion aTargetVersion)
        { 
 
            bool result = false;
            string SourceMajorVersion = string.Empty;
            string SourceMinorVersion = string.Empty;
            string SourcePatchVersion = string.Empty;
            string TargetMajorVersion = string.Empty;
            string TargetMinorVersion = string.Empty;
            string TargetPatchVersion = string.Empty;

            TParaComm.GetProductVersionString(aSourceVersion, out SourceMajorVersion, out SourceMinorVersion, out SourcePatchVersion);
            TParaComm.GetProductVersionString(aTargetVersion, out TargetMajorVersion, out TargetMinorVersion, out TargetPatchVersion);

            if ((SourceMajorVersion == TargetMajorVersion) && (SourceMinorVersion == TargetMinorVersion))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Reads a fixed set of settings from an old product registry key and appends them to
        /// ListOfRegValues as two-part keys: a relative path ending in a backslash, then a value
        /// name. No root prefix is added and MigrationType stays None. An absent subkey or value
        /// adds nothing. Values read with a string cast must be stored as strings, and
        /// FullTableScanWarningThreshold as a DWORD, or the cast throws InvalidCastException.
        /// </summary>
        public void MigrateSomeRegistryValuesFromOldVersionBelow700(TMigrationSupportedVersion OldVersion, Microsoft.Win32.RegistryKey FromReg, ref List<ListOfRegValue> ListOfRegValues)
        {
            //1. Migrate some registry from DBSetting
            Microsoft.Win32.RegistryKey SubKey = FromReg.OpenSubKey("DBSetting");
            if (SubKey != null)
            {
                ListOfRegValue ltmpListOfRegValue1 = new ListOfRegValue();
                ltmpListOfRegValue1.aRegistryKey = new string[2];
                ltmpListOfRegValue1.aRegistryKey[0] = @"Preferences\General\Database Settings\";
                ltmpListOfRegValue1.aRegistryKey[1] = "Set Ansi_nulls On";


                // Ordinal 0, QSOSS651 and QSOSS660 may hold either value name, checked in this
                // order; other versions read only Ansi_Nulls option. The two names encode the
                // setting oppositely: "1" means on under Set Ansi_nulls On but off under
                // Ansi_Nulls option.
                if ((int)OldVersion == 0 || OldVersion == TMigrationSupportedVersion.QSOSS651 || OldVersion == TMigrationSupportedVersion.QSOSS660)
                {
                    //1.a "Set Ansi_nulls On" for version 6.0
                    if (SubKey.GetValue("Set Ansi_nulls On") != null)
                    {
                        // A value other than "1" or "0" still adds the entry, with a null value.
                        string AnsiNulllSetting = (string)SubKey.GetValue("Set Ansi_nulls On");
                        if (AnsiNulllSetting == "1")
                            ltmpListOfRegValue1.aRegistryValue = "Set AnsiNull on";
                        else if (AnsiNulllSetting == "0")
                            ltmpListOfRegValue1.aRegistryValue = "Set AnsiNull off";
                        ListOfRegValues.Add(ltmpListOfRegValue1);
                    }
                    //1.b "Ansi_Nulls option" for version 6.0.1
                    else if (SubKey.GetValue("Ansi_Nulls option") != null)
                    {
                        string AnsiNulllSetting = (string)SubKey.GetValue("Ansi_Nulls option");
                        if (AnsiNulllSetting == "0")
                            ltmpListOfRegValue1.aRegistryValue = "Set AnsiNull on";
                        else if (AnsiNulllSetting == "1")
                            ltmpListOfRegValue1.aRegistryValue = "Set AnsiNull off";
                        else
                            ltmpListOfRegValue1.aRegistryValue = "Use database default";
                        ListOfRegValues.Add(ltmpListOfRegValue1);
                    }
                }
                else if (OldVersion != TMigrationSupportedVersion.QSOSS660)
                {
                    if (SubKey.GetValue("Ansi_Nulls option") != null)
                    {
                        string AnsiNulllSetting = (string)SubKey.GetValue("Ansi_Nulls option");
                        if (AnsiNulllSetting == "0")
                            ltmpListOfRegValue1.aRegistryValue = "Set AnsiNull on";
                        else if (AnsiNulllSetting == "1")
                            ltmpListOfRegValue1.aRegistryValue = "Set AnsiNull off";
                        else
                            ltmpListOfRegValue1.aRegistryValue = "Use database default";
                        ListOfRegValues.Add(ltmpListOfRegValue1);
                    }

                }



                //for "Quoted Identifier option"
                string QuotedIdentifierSetting = (string)SubKey.GetValue("Quoted Identifier option");
                // A missing or empty value adds nothing. Otherwise "0" maps to on, "1" to off and
                // anything else to "Use database default", the same encoding as Ansi_Nulls option.
                if (QuotedIdentifierSetting != null && QuotedIdentifierSetting != string.Empty)
                {
                    ListOfRegValue ltmpListOfRegValue11 = new ListOfRegValue();
                    ltmpListOfRegValue11.aRegistryKey = new string[2];
                    ltmpListOfRegValue11.aRegistryKey[0] = @"Preferences\General\Database Settings\";
                    ltmpListOfRegValue11.aRegistryKey[1] = "Set Quoted Identifier";
                    if (QuotedIdentifierSetting == "0")
                        ltmpListOfRegValue11.aRegistryValue = "Set Quoted Identifier on";
                    else if (QuotedIdentifierSetting == "1")
                        ltmpListOfRegValue11.aRegistryValue = "Set Quoted Identifier off";
                    else
                        ltmpListOfRegValue11.aRegistryValue = "Use database default";
                    ListOfRegValues.Add(ltmpListOfRegValue11);
                }
            }

            SubKey = FromReg.OpenSubKey("ExecutionPlan");
            if (SubKey != null)
            {
                if (SubKey.GetValue("FullTableScanWarningThreshold") != null)
                {
                    ListOfRegValue ltmpListOfRegValue2 = new ListOfRegValue();
                    ltmpListOfRegValue2.aRegistryKey = new string[2];
                    ltmpListOfRegValue2.aRegistryKey[0] = @"Preferences\General\Execution Plan\";
                    ltmpListOfRegValue2.aRegistryKey[1] = "FullTableScanWarningThreshold";
                    // The number is stored as its decimal text, so 1000 becomes "1000".
                    int FullTableScanWarningThreshold_Setting = (int)SubKey.GetValue("FullTableScanWarningThreshold");
                    ltmpListOfRegValue2.aRegistryValue = FullTableScanWarningThreshold_Setting.ToString();
                    ListOfRegValues.Add(ltmpListOfRegValue2);
                }
            }


            SubKey = FromReg.OpenSubKey("Optimization");
            
            if (SubKey != null)
            {
                //2/Ansi_SQL => AnsiSQL
                if (SubKey.GetValue("AnsiSQL Level") != null)
                {
                    // AnsiSQL Level keeps its name but moves to the Tuning Lab result section,
                    // with the numeric code turned into a label.
                    ListOfRegValue ltmpListOfRegValue4 = new ListOfRegValue();
                    ltmpListOfRegValue4.aRegistryKey = new string[2];
                    ltmpListOfRegValue4.aRegistryKey[0] = @"Preferences\Tuning Lab\Result\";
                    ltmpListOfRegValue4.aRegistryKey[1] = "AnsiSQL Level";
                    string AnsiSQLLevel_Setting = (string)SubKey.GetValue("AnsiSQL Level");
                    if (AnsiSQLLevel_Setting == "0")
                        ltmpListOfRegValue4.aRegistryValue = "Entry";
                    else if (AnsiSQLLevel_Setting == "1")
                        ltmpListOfRegValue4.aRegistryValue = "Intermediate";
                    else
                        ltmpListOfRegValue4.aRegistryValue = "Full";
                    ListOfRegValues.Add(ltmpListOfRegValue4);
                }

                //3/Backup => Physical Location Change
                if (SubKey.GetValue("Generate compatible SQL only") != null)
                {
                    // The old Generate compatible SQL only flag becomes the BackUp setting. "0"
                    // and "1" map to labels, and any other text adds the entry with a null value.
                    ListOfRegValue ltmpListOfRegValue3 = new ListOfRegValue();
                    ltmpListOfRegValue3.aRegistryKey = new string[2];
                    ltmpListOfRegValue3.aRegistryKey[0] = @"Preferences\Tuning Lab\Result\";
                    ltmpListOfRegValue3.aRegistryKey[1] = "BackUp";

                    string Backup_Setting = (string)SubKey.GetValue("Generate compatible SQL only");

                    if (Backup_Setting == "0")
                        ltmpListOfRegValue3.aRegistryValue = "Generate compatible SQL only";
                    else if (Backup_Setting == "1")
                        ltmpListOfRegValue3.aRegistryValue = "Show indicator";
                    ListOfRegValues.Add(ltmpListOfRegValue3);
                }
            }
            //4. Index Name prefix
            SubKey = FromReg.OpenSubKey("IndexAdvisor");
            if (SubKey != null)
            {
                if (SubKey.GetValue("Default Prefix of Index Name") != null)
                {
                    // The index name prefix is copied as stored and only moved to the new section.
                    ListOfRegValue ltmpListOfRegValue5 = new ListOfRegValue();
                    ltmpListOfRegValue5.aRegistryKey = new string[2];
                    ltmpListOfRegValue5.aRegistryKey[0] = @"Preferences\Tuning Lab\Index Generation\";
                    ltmpListOfRegValue5.aRegistryKey[1] = "Default Prefix of Index Name";
                    string aIndexPrefix = (string)SubKey.GetValue("Default Prefix of Index Name");
                    ltmpListOfRegValue5.aRegistryValue = aIndexPrefix;
                    ListOfRegValues.Add(ltmpListOfRegValue5);
                }
            }
        }





    }
}
