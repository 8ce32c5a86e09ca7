/*
 * Holds the base type for SQL classification rules, their templates and the manager that owns a
 * set of them. TSCRule keeps the fields every rule shares. It writes and reads them as XML for
 * subclasses to use from ToXml and LoadFromXml, tracks changes through Modified and DescChanged,
 * and gets its template from its RulesManager. TSCRulesManager parses templates once from a
 * resource and assigns rule IDs. It saves its rules under a single root element and rebuilds them
 * by reflection from the class name "TSC" plus the rule type. The base constructor calls
 * LoadFromXml before the subclass constructor body runs and before RulesManager is set, so loading
 * cannot use the template.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
    /// <summary>
    /// Subclasses must provide a public constructor taking one string, because
    /// TSCRulesManager.BuildRule creates them by reflection with that signature.
    /// </summary>
    public abstract class TSCRule
    {
        protected const string cSelectCount = "<count>";
        protected const string cSelectOperation = "<OPERATION>";
        protected const string cSelectSize = "<size>";
        protected const string cTableScan = "Table Scan";
        protected const string cEnabled = "Enabled";
        protected const string cClassification = "Classification";
        protected const string cRName = "Name";
        protected const string cCount = "Count";
        protected const string cExcludingInserted = "ExcludingInserted";
        protected const string cExcludingDeleted = "ExcludingDeleted";
        protected const string cIncluding = "Including";
        protected const string cOperation = "Operation";
        protected const string cSize = "Size";
        protected const string cUnit = "Unit";
        protected const string cKB = "KB";
        protected const string cMB = "MB";
        public const string cRule = "Rule";
        public const string cType = "Type";
        protected const string cRuleID = "RuleID";
        protected const string cNumFmtStr1 = "#,###.##";
        protected const string cNumFmtStr2 = "0.##";

        private bool FModified;
        private TSCRuleTemplate FTemplate;
        private TSCRulesManager FRuleManager;

        /// <summary>
        /// Set only by the constructor; the Type attribute written from it is read by
        /// TSCRulesManager to choose which subclass to build.
        /// </summary>
        private TSCRuleTypes FType = TSCRuleTypes.Unknow;
        private string FID = "";
        private bool FEnabled = true;
        private bool FExcludingInsertedSimuTempTable = true;
        private bool FExcludingDeletedSimuTempTable = true;
        private string FName = "";
        private TClassificationType FClassificationType = TClassificationType.Complex;

        public abstract string ToHtml();
        public abstract string ToXml();
        public abstract void LoadFromXml(string aXml);
        public abstract void ChangeValue(HtmlLinkActions aAction, Object aValue);

        /// <summary>
        /// Opens the Rule element and leaves it open after the Name child, so the caller writes its
        /// own children and then closes the element.
        /// </summary>
        protected void WriteRuleNameNode(XmlWriter aWriter)
        {
            aWriter.WriteStartElement(cRule);
            aWriter.WriteAttributeString(cRuleID, ID);
            aWriter.WriteAttributeString(cType, FType.ToString());
            aWriter.WriteAttributeString(cEnabled, Enabled.ToString());
            aWriter.WriteAttributeString(cClassification, ClassificationType.ToString());
            TBaseXMLOperator.WriteNode(aWriter, cRName, Name, true);
        }

        protected void WriteExcludingNode(XmlWriter aWriter)
        {
            // Booleans are written as "True"/"False"; ReadCommonInfo reads them back with
            // Boolean.TryParse, which ignores case.
            TBaseXMLOperator.WriteNode(aWriter, cExcludingInserted, ExcludingInsertedSimuTempTable.ToString(), false);
            TBaseXMLOperator.WriteNode(aWriter, cExcludingDeleted, ExcludingDeletedSimuTempTable.ToString(), false);
        }

        protected void WriteSizeNode(XmlWriter aWriter, string aValue, string aUnitValue)
        {
            aWriter.WriteStartElement(cSize);
            aWriter.WriteAttributeString(cUnit, aUnitValue);
            aWriter.WriteValue(aValue);
            aWriter.WriteEndElement();
        }

        /// <summary>
        /// Returns true when the current element holds shared data (Rule, Name, ExcludingInserted,
        /// ExcludingDeleted), so a subclass reader can skip it and handle only its own elements.
        /// </summary>
        protected bool ReadCommonInfo(XmlReader xReader)
        {
            bool lInfoRead = false;
            if (xReader.NodeType == XmlNodeType.Element)
            {
                string lEnabled;
                switch (xReader.Name)
                {
                    case cRule:
                        {
                            lEnabled = xReader.GetAttribute(cEnabled);
                            // A missing or unparseable Enabled attribute makes TryParse store
                            // false, so the rule loads disabled.
                            Boolean.TryParse(lEnabled, out FEnabled);
                            string lClassificationString = xReader.GetAttribute(cClassification);
                            // Classification is parsed ignoring case and is required; a missing or
                            // unknown value makes Enum.Parse throw.
                            FClassificationType = (TClassificationType)Enum.Parse(typeof(TClassificationType), lClassificationString, true);
                            FID = xReader.GetAttribute(cRuleID);
                            lInfoRead = true;
                            break;
                        }
                    case cRName:
                        {
                            FName = TBaseXMLOperator.readNodeValue(xReader);
                            lInfoRead = true;
                            break;
                        }
                    case cExcludingInserted:
                        {
                            // An unreadable value makes TryParse store false, that is, inserted
                            // temp tables are included.
                            Boolean.TryParse(TBaseXMLOperator.readNodeValue(xReader), out FExcludingInsertedSimuTempTable);
                            lInfoRead = true;
                            break;
                        }
                    case cExcludingDeleted:
                        {
                            Boolean.TryParse(TBaseXMLOperator.readNodeValue(xReader), out FExcludingDeletedSimuTempTable);
                            lInfoRead = true;
                            break;
                        }
                }
            }
            return lInfoRead;
        }
        protected void FireDescChangedEvent(Object aSender)
        {
            // Raised with null event arguments; listeners get only the sender.
            if (DescChanged != null)
                DescChanged(aSender, null);
        }
        /// <summary>
        /// Joins items with ", " and trims the final separator: ["a","b"] gives "a, b, " and then
        /// "a, b"; an empty list gives "".
        /// </summary>
        protected string ListToStr(List<String> aList)
        {
            string sValue = "";
            foreach (string s in aList)
                sValue = sValue + s + ", ";
            return (sValue != "") ? sValue.Substring(0, sValue.Length - 2) : "";
        }
        protected string LinkActionToHrefStr(HtmlLinkActions aAction)
        {
            // The action's enum name with an underscore in front, so an action X gives "_X".
            return "_" + aAction.ToString();
        }

        protected TSCRuleTemplate Template
        {
            get
            {
                // Looked up lazily through RulesManager, which must be set first; a type with no
                // template returns null and is looked up again on the next read.
                if (FTemplate == null)
                {
                    FTemplate = FRuleManager.GetTemplate(Type);
                }
                return FTemplate;
            }
        }

        /// <summary>
        /// Only the two exclusion actions map to a word here; every other action returns "" unless
        /// a subclass overrides this method.
        /// </summary>
        protected virtual string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            string sValue = "";
            switch (aAction)
            {
                case HtmlLinkActions.ExcludingDeleted:
                    {
                        sValue = ExcludingDeletedSimuTempTable ? SCResources.Word_Excluding : SCResources.Word_Including;
                        break;
                    }
                case HtmlLinkActions.ExcludingInserted:
                    {
                        sValue = ExcludingInsertedSimuTempTable ? SCResources.Word_Excluding : SCResources.Word_Including;
                        break;
                    }
            }
            return sValue;
        }

        protected TSCRule(TSCRuleTypes aType, string aXml)
        {
            FType = aType;
            // An empty string skips loading and keeps the field defaults; the virtual LoadFromXml
            // runs before the derived constructor body.
            if (aXml != "")
                LoadFromXml(aXml);
        }

        public virtual string Description
        {
            get
            {
                return "";
            }
        }

        public string Name
        {
            get { return FName; }
            set { FName = value; }
        }

        public string ID
        {
            get { return FID; }
            set { FID = value; }
        }

        public TSCRuleTypes Type
        {
            get { return FType; }
        }

        public TClassificationType ClassificationType
        {
            get { return FClassificationType; }
            set { FClassificationType = value; }
        }

        public bool ExcludingInsertedSimuTempTable
        {
            get 
            {
                return FExcludingInsertedSimuTempTable; 
            }
            set
            {
                // Modified is updated only while it is false, so assigning true sets it and it
                // stays set; assigning false never changes it.
                if (!Modified)
                    Modified = value;
                // DescChanged fires only when the value actually changes.
                if (FExcludingInsertedSimuTempTable != value)
                {
                    FExcludingInsertedSimuTempTable = value;
                    FireDescChangedEvent(this);
                }
            }
        }

        public bool ExcludingDeletedSimuTempTable
        {
            get 
            { 
                return FExcludingDeletedSimuTempTable; 
            }
            set
            {
                // Same rules as the inserted-table setter: assigning true sets Modified, and the
                // event fires only on a change.
                if (!Modified)
                    Modified = value;
                if (FExcludingDeletedSimuTempTable != value)
                {
                    FExcludingDeletedSimuTempTable = value;
                    FireDescChangedEvent(this);
                }
            }
        }
        
        public bool Enabled
        {
            get { return FEnabled; }
            set { FEnabled = value; }
        }

        public bool Modified
        {
            get { return FModified; }
            protected set { FModified = value; }
        }

        public virtual object GetValue(HtmlLinkActions aAction)
        {
            return null;
        }

        public event EventHandler DescChanged;

        public bool NotDefaultName
        {
            get
            {
                // True when the name differs from the subclass's default name; in the base class
                // the default is "".
                return (Name != DefaultName);
            }
        }

        public virtual string DefaultName
        {
            get
            {
                return ("");
            }
        }

        public virtual bool IsValid
        {
            get
            {
                // The base class reports every rule as invalid; subclasses override this.
                return (false);
            }
        }

        public TSCRulesManager RulesManager
        {
            get { return FRuleManager; }
            set { FRuleManager = value; }
        }
    }
    /// <summary>
    /// Display data for one rule type, parsed from a resource by TSCRulesManager.Templates;
    /// ToString returns DisplayName for list display.
    /// </summary>
    public class TSCRuleTemplate
    {
        public string DisplayName;
        public TSCRuleTypes Type;
        public string Html;
        public string DefaultName;
        public TSCRuleTemplate(TSCRuleTypes aType, string aDesc, string aDefName, string aHtml)
        {
            Type = aType;
            DisplayName = aDesc;
            DefaultName = aDefName;
            Html = aHtml;
        }
        public TSCRuleTemplate(TSCRuleTypes aType)
        {
            Type = aType;
            DisplayName = "";
            DefaultName = "";
            Html = "";
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
    public class TSCRulesManager
    {
        private const string cSQLClassificationRules = "SQLClassificationRules";
        private const string cDBType = "DBType";
        private const string cOracle = "Oracle";

        /// <summary>
        /// Joined to the application path by plain concatenation in FileName, with no separator
        /// added.
        /// </summary>
        private const string cFileName = "SCRULES.XML";

        private List<TSCRuleTemplate> FTemplates;
        private List<TSCRule> FRules;
        public TSCRulesManager()
        {
            FRules = new List<TSCRule>();
        }

        public List<TSCRule> Rules
        {
            get { return FRules; }
        }

        //return all supported rules' templates
        public List<TSCRuleTemplate> Templates
        {
            get 
            {
                // Parsed once and cached. Comment nodes are skipped. Each other child must have a
                // Type attribute naming a TSCRuleTypes value, compared ignoring case. Desc,
                // DefName and Html children fill the template, and any that are missing stay "".
                if (FTemplates == null)
                {
                    FTemplates = new List<TSCRuleTemplate>();
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(SCResources.SCRuleTemplates);
                    XmlNode lRoot = xmlDoc.DocumentElement;
                    foreach (XmlNode lNode in lRoot.ChildNodes)
                    {
                        if (lNode.NodeType == XmlNodeType.Comment)
                            continue;
                        string sDesc = "", sHtml = "", sDefName = "";
                        string sType = lNode.Attributes.GetNamedItem(TSCRule.cType).Value;
                        foreach (XmlNode lChildNode in lNode.ChildNodes)
                        {
                            switch (lChildNode.Name)
                            {
                                case "Desc":
                                    {
                                        sDesc = lChildNode.InnerText;
                                        break;
                                    }
                                case "DefName":
                                    {
                                        sDefName = lChildNode.InnerText;
                                        break;
                                    }
                                case "Html":
                                    {
                                        sHtml = lChildNode.InnerText;
                                        break;
                                    }
                            }
                        }
                        TSCRuleTypes lType = (TSCRuleTypes)Enum.Parse(typeof(TSCRuleTypes), sType, true);
                        FTemplates.Add(new TSCRuleTemplate(lType, sDesc, sDefName, sHtml));
                    }
                }
                return FTemplates; 
            }
        }

        public TSCRuleTemplate GetTemplate(TSCRuleTypes aType)
        {
            // Returns the first template of the given type, or null when none matches.
            TSCRuleTemplate lResult = null;
            foreach (TSCRuleTemplate lTemplate in Templates)
                if (lTemplate.Type == aType)
                {
                    lResult = lTemplate;
                    break;
                }
            return lResult;
        }
        public void Delete(TSCRule aRule)
        {
            // Removes the first occurrence of the rule; if it is not in the list, nothing happens.
            FRules.Remove(aRule);
        }
        public void Add(TSCRule aRule)
        {
            // Any ID the rule already has is replaced by a fresh one that is unique within this
            // manager.
            string lRuleID = NewRuleID(aRule.Type);
            if (lRuleID != "")
            {
                aRule.ID = lRuleID;
                FRules.Add(aRule);
            }
        }
        public void LoadFromXml(string aXml)
        {
            // Keeps the rule names stored in the XML; only DefaultRules loads with names reset to
            // defaults.
            LoadFromXml(aXml, false);
        }

        private string FileName
        {
            get
            {
                return TBaseCommon.GetApplicationPathFromRegedit() + cFileName;
            }
        }

        public string ToXml()
        {
            return BuildRulesXmlDoc(Rules).OuterXml;
        }

        private static XmlDocument BuildRulesXmlDoc(List<TSCRule> aRules)
        {
            XmlDocument lXmlDoc = new XmlDocument();
            // Root element with a DBType attribute; each rule's ToXml output is parsed and
            // imported, because a node can be appended only to the document that owns it.
            XmlElement eParent = lXmlDoc.CreateElement(cSQLClassificationRules);
            lXmlDoc.AppendChild(eParent);
            eParent.SetAttribute(cDBType, cOracle);
            foreach (TSCRule lRule in aRules)
            {
                XmlDocument xDoc = new XmlDocument(); //load rule xml
                xDoc.LoadXml(lRule.ToXml());
                eParent.AppendChild(lXmlDoc.ImportNode(xDoc.DocumentElement, true));
            }
            return lXmlDoc;
        }

        public bool RuleNameExists(string aName)
        {
            bool ret = false;
            foreach (TSCRule lRule in Rules)
                if (lRule.Name == aName)
                {
                    ret = true;
                    break;
                }
        	return ret;
        }
        private bool RuleIDExists(string aID)
        {
            bool ret = false;
            foreach (TSCRule lRule in Rules)
                if (lRule.ID == aID)
                {
                    ret = true;
                    break;
                }
            return ret;
        }
        private string NewRuleID(TSCRuleTypes aType)
        {
            string ret = "";
            int i = 0;
            // Counts up from 1 until the ID is unused. With rules X_1 and X_2 present, type X gets
            // X_3; with only X_2 present it gets X_1, so gaps are filled.
            do
            {
                i++;
                ret = String.Format("{0}_{1}", aType, i);
            } while (RuleIDExists(ret));

            return ret;
        }

        private void LoadFromXml(string aXml, bool aDefRules)
        {
            // Replaces the current rules. Loaded rules keep the RuleID stored in the XML instead
            // of getting one from NewRuleID.
            FRules.Clear();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(aXml);
            XmlElement xRoot = xmlDoc.DocumentElement;
            if (xRoot != null)
            {
                // Every child of the root must be an element, because the loop casts each node to
                // XmlElement; only children named Rule become rules.
                foreach (XmlElement xRuleNode in xRoot.ChildNodes)
                {
                    if (xRuleNode.Name == TSCRule.cRule)
                    {
                        string lXml = xRuleNode.OuterXml;
                        TSCRuleTypes lType = (TSCRuleTypes)Enum.Parse(typeof(TSCRuleTypes), xRuleNode.GetAttribute(TSCRule.cType), true);
                        TSCRule lRule = BuildRule(lType, lXml);
                        // For the default rule set, each rule's stored name is replaced by its
                        // DefaultName.
                        if (aDefRules)
                            lRule.Name = lRule.DefaultName;
                        if (lRule != null)
                            FRules.Add(lRule);
                    }
                }
            }
        }

        public TSCRule BuildRule(TSCRuleTypes aType, string aXml)
        {
            TSCRule lResult;
            // Unknow yields no rule. Any other type maps to the class "TSC" plus the enum name in
            // the namespace below, which must exist in TSCRule's assembly with a public string
            // constructor.
            if (aType == TSCRuleTypes.Unknow)
                return (null);
            string lName = "ZenmeMex.SQLSvr.Business.Common.SQLClassification.TSC" + aType.ToString();
            Assembly lAssembly = Assembly.GetAssembly(typeof(TSCRule));
            Type pType = lAssembly.GetType(lName);
            // The XML is passed to the constructor, which loads it before RulesManager is assigned
            // on the next lines.
            ConstructorInfo lInfo = pType.GetConstructor(new Type[] {typeof(string)});
            lResult = (TSCRule)lInfo.Invoke(new Object[] {aXml});
            lResult.RulesManager = this;

            return lResult;
        }
        public TSCRule BuildRule(string aType, string aXml)
        {
            TSCRule lResult;
            // The type string is used as given, case-sensitive, with no Unknow check.
            string lName = "ZenmeMex.SQLSvr.Business.Common.SQLClassification.TSC" + aType;
            Assembly lAssembly = Assembly.GetAssembly(typeof(TSCRule));
            Type pType = lAssembly.GetType(lName);
            ConstructorInfo lInfo = pType.GetConstructor(new Type[] { typeof(string) });
            lResult = (TSCRule)lInfo.Invoke(new Object[] { aXml });
            lResult.RulesManager = this;

            return lResult;
        }

        public static string DefaultRules
        {
            get
            {
                // Builds a fresh manager on every read, loads the built-in default rules with
                // names reset to their defaults, and returns them as XML.
                TSCRulesManager lRulesManager = new TSCRulesManager();
                lRulesManager.LoadFromXml(SCResources.DefCSRules, true);
                return lRulesManager.ToXml();
            }
        }
    }
}
