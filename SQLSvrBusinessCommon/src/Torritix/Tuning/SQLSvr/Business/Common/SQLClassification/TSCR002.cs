/*
 * Holds a classification rule with two settings, an operation name that starts as "Table Scan" and
 * a count threshold, and carries them between the editing UI, XML storage and HTML display.
 * ChangeValue updates either setting from a link action, recomputes Modified and raises the
 * description-changed event. GetValue returns raw values, while GetValueByHtmlLinkAction returns
 * display text with prompts for unset values. LoadFromXml and ToXml round-trip both settings under
 * the cCount and cOperation elements, leaving the rule name and exclusion data to base class
 * helpers. Validity depends only on the count being above zero.
 */
using System.Text;
using System.Xml;
using System.IO;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification
{
    #region TSCR002
    /// <summary>
    ///  If the statement has Table Scan operation more less than N, then it is a simple statement.
    /// </summary>
    internal class TSCR002 : TSCRule
    {
        /// <summary>
        /// Operation name; compared with cTableScan when Modified is recomputed.
        /// </summary>
        private string FOperation = "Table Scan";
        /// <summary>
        /// Count threshold; 0 or below is shown as a prompt and makes the rule invalid.
        /// </summary>
        private int FCount = 0;
        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                // An empty operation shows the cSelectCount prompt; any other text is shown as
                // stored.
                case HtmlLinkActions.SelectOperation: return this.FOperation == "" ? cSelectCount : this.FOperation;
                case HtmlLinkActions.SelectOperCount:
                    if (this.FCount <= 0) return cSelectCount;
                    return this.FCount.ToString(cNumFmtStr1);  
                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }

        public TSCR002()
            : base(TSCRuleTypes.R002, "")
        {
        }
        public TSCR002(string aXml)
            : base(TSCRuleTypes.R002, aXml)
        {
        }

        public override void ChangeValue(HtmlLinkActions aAction, object aValue)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperCount: 
                    // Requires a boxed int; any other boxed type makes the unboxing cast throw.
                    FCount = (int)aValue;
                    // True if either exclusion flag is off, the count is 0 or more, or the
                    // operation differs from cTableScan; both cases use the same expression, so
                    // the order of edits gives the same result.
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FCount >= 0 || FOperation != cTableScan;
                    FireDescChangedEvent(this);
                    break;
                case HtmlLinkActions.SelectOperation: 
                    // Any non-string value makes this cast throw InvalidCastException.
                    FOperation = (string)aValue;
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FCount >= 0 || FOperation != cTableScan;
                    FireDescChangedEvent(this);
                    break;
            }
        }
        public override object GetValue(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperCount: return FCount;
                case HtmlLinkActions.SelectOperation: return this.FOperation;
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
                        GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperCount),
                        GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                        GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)
                    );
            }
        }

        public override string Description
        {
            get
            {
                string lStr = SCResources.TSCR002_DESC_FORMAT;
                // Arguments are count then operation, and the resource format must use them in
                // that order; an unset count appears as 0.
                return string.Format(lStr, this.FCount, this.FOperation);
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
                                    // A failed parse leaves FCount at 0, which makes the rule
                                    // invalid.
                                    case cCount: int.TryParse(TBaseXMLOperator.readNodeValue(aXmlReader), out FCount); break;
                                    // The text is stored as read, with no check against known
                                    // operation names.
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
                // Only the count is checked, so a rule with an empty operation can still be valid.
                return this.FCount > 0 ;
            }
        }


        public override string ToXml()
        {
            StringBuilder lStrBuilder = new StringBuilder();
            using (XmlWriter aXmlWriter = XmlWriter.Create(lStrBuilder, TBaseXMLOperator.InterWriteSettings))
            {
                aXmlWriter.WriteStartDocument();

                this.WriteRuleNameNode(aXmlWriter);
                TBaseXMLOperator.WriteNode(aXmlWriter, cCount, this.FCount.ToString());
                // Written after the count; LoadFromXml matches elements by name, so their order
                // does not affect reading.
                TBaseXMLOperator.WriteNode(aXmlWriter, cOperation, this.FOperation);

                this.WriteExcludingNode(aXmlWriter);

                aXmlWriter.WriteEndDocument();
                aXmlWriter.Close();
            }
            return lStrBuilder.ToString();
        }

        public override string ToHtml()
        {
            // Placeholder pairs come in the order count, operation, excluding inserted, excluding
            // deleted; the template must use the same indices.
            return string.Format(base.Template.Html
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperCount)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperCount))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperation)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted))
            );

        }
    } 
    #endregion
}
