/*
 * Holds a classification rule that pairs an operation name, starting as "Table Scan", with a data
 * size in megabytes, and carries both between the editing UI, XML storage and HTML display. A size
 * of -1 marks it as unset: display text then shows a prompt and the rule is invalid. ChangeValue
 * updates either setting, recomputes Modified and raises the description-changed event. ToXml
 * writes the size with the invariant culture through WriteSizeNode, and LoadFromXml tries the
 * invariant culture first, so files written on one machine read back the same on another. Validity
 * needs a positive size and a non-empty operation.
 */
using System.Globalization;
using System.Text;
using System.Xml;
using System.IO;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification
{
    #region TSCR003
    /// <summary>
    /// If the Data size (MB) read by Table Scan less than N then it is a simple statement.
    /// </summary>
    internal class TSCR003 : TSCRule
    {
        /// <summary>
        /// Operation name; compared with cTableScan when Modified is recomputed and must be
        /// non-empty for IsValid.
        /// </summary>
        private string FOperation = "Table Scan";
        /// <summary>
        /// Size threshold in megabytes; -1 is the unset marker, distinct from 0, which counts as
        /// set but invalid.
        /// </summary>
        private decimal FSize = -1;  
        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                // An empty operation shows the cSelectOperation prompt.
                case HtmlLinkActions.SelectOperation: return this.FOperation == "" ? cSelectOperation : this.FOperation;
                case HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    // Only exactly -1 counts as unset; values below 1, such as 0.5 or 0, use
                    // cNumFmtStr2, and values of 1 or more, such as 12, use cNumFmtStr1.
                    if (this.FSize != -1)
                    {
                        if (this.FSize < 1) return this.FSize.ToString(cNumFmtStr2);
                        return this.FSize.ToString(cNumFmtStr1);  
                    }
                    else
                        return cSelectSize;
                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }

        public TSCR003()
            : base(TSCRuleTypes.R003, "")
        {
        }
        public TSCR003(string aXml)
            : base(TSCRuleTypes.R003, aXml)
        {}

        public override void ChangeValue(HtmlLinkActions aAction, object aValue)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectEstRowsAvgRowsSize: 
                    // aValue must be a boxed decimal; a boxed int or double makes the unboxing
                    // cast throw InvalidCastException.
                    FSize = (decimal)aValue;
                    // True if either exclusion flag is off, the size is 0 or more, or the
                    // operation is not cTableScan; with size -1, "Table Scan" and both flags on it
                    // stays false.
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != cTableScan;
                    FireDescChangedEvent(this);
                    break;
                case HtmlLinkActions.SelectOperation: 
                    // Any non-string value makes this cast throw InvalidCastException.
                    FOperation = (string)aValue;
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != cTableScan;
                    FireDescChangedEvent(this);
                    break;       
            }
        }
        public override object GetValue(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    return FSize; 
                case HtmlLinkActions.SelectOperation:
                    return this.FOperation;
                default:
                    return base.GetValue(aAction);
            }
        }
        public override string DefaultName
        {
            get
            {
                return
                    string.Format(Template.DefaultName,
                        this.FOperation,
                        GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize),
                        GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                        GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)
                    );
            }
        }

        public override string Description
        {
            get
            {
                string lStr = SCResources.TSCR003_DESC_FORMAT;
                // Arguments are operation then size, the reverse of TSCR002; the raw size is
                // passed, so an unset rule shows -1 here.
                return string.Format(lStr, FOperation, this.FSize);
            }
        }
        public override void LoadFromXml(string aXml)
        {
            using (StringReader aSR = new StringReader(aXml))
            {
                using (XmlReader aXmlReader = XmlReader.Create(aSR))
                {
                    // The do-while examines the root element reached by MoveToContent before the
                    // first Read moves past it.
                    aXmlReader.MoveToContent();
                    do
                    {
                        // Only nodes that ReadCommonInfo does not consume are matched by name
                        // below.
                        if (!this.ReadCommonInfo(aXmlReader))
                        {
                            if (aXmlReader.NodeType == XmlNodeType.Element)
                            {
                                string lStr = aXmlReader.Name;
                                switch (lStr)
                                {
                                    // The size is parsed with the invariant culture, then the
                                    // current culture, and a failure
                                    // sets FSize to 0, not -1, so the rule then shows 0 and is
                                    // invalid.
                                    case cSize:
                                        {
                                            string lSize = TBaseXMLOperator.readNodeValue(aXmlReader);
                                            if (!decimal.TryParse(lSize, NumberStyles.Float, CultureInfo.InvariantCulture, out FSize))
                                                decimal.TryParse(lSize, out FSize);
                                        }
                                        break;
                                    // Stored as read; an empty value makes IsValid false.
                                    case cOperation: this.FOperation = TBaseXMLOperator.readNodeValue(aXmlReader); break;
                                    default: break;
                                }
                            }
                        }
                    } while (aXmlReader.Read());
                }
            }
        }


        public override bool IsValid
        {
            get
            {
                // Both conditions must hold: a size of 0 or -1, or an empty operation, makes the
                // rule invalid.
                return this.FSize > 0 && FOperation != "";
            }
        }


        public override string ToXml()
        {
            StringBuilder lStrBuilder = new StringBuilder();
            using (XmlWriter aXmlWriter = XmlWriter.Create(lStrBuilder, TBaseXMLOperator.InterWriteSettings))
            {
                aXmlWriter.WriteStartDocument();

                this.WriteRuleNameNode(aXmlWriter);
                // The size is written with the invariant culture and tagged with the cMB unit;
                // LoadFromXml parses it back with the invariant culture.
                WriteSizeNode(aXmlWriter, this.FSize.ToString(CultureInfo.InvariantCulture), cMB);
                // Written after the size; reading matches elements by name, so their order does
                // not matter.
                TBaseXMLOperator.WriteNode(aXmlWriter, cOperation, this.FOperation);

                this.WriteExcludingNode(aXmlWriter);

                aXmlWriter.WriteEndDocument();
                // Closing flushes the writer so lStrBuilder holds the full document before it is
                // returned.
                aXmlWriter.Close();
            }
            return lStrBuilder.ToString();
        }

        public override string ToHtml()
        {
            // Placeholder pairs come in the order operation, size, excluding inserted, excluding
            // deleted, unlike TSCR002, so this rule's template must use its own index order.
            return string.Format(base.Template.Html
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperation)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectEstRowsAvgRowsSize)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted))
            );

        }
    } 
    #endregion
}
