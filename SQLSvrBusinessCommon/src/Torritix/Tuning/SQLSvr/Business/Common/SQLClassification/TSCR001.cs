/*
 * Holds a classification rule whose single setting is a count threshold, and carries that count
 * between the editing UI, XML storage and HTML display. ChangeValue stores a count chosen through
 * a link action, recomputes Modified and raises the description-changed event. GetValue reads the
 * count back raw, and GetValueByHtmlLinkAction reads it back as display text. LoadFromXml and
 * ToXml round-trip it under the cCount element, leaving the rule name and exclusion data to base
 * class helpers. The rule is valid only once the count is above zero.
 */
using System.Text;
using System.Xml;
using System.IO;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification
{
    #region TSCR001
    /// <summary>
    /// If the statement has 1 to many query operations, then it is a simple statement.
    /// </summary>
    internal class TSCR001 : TSCRule
    {
        /// <summary>
        /// Count threshold; 0 or below means not yet chosen.
        /// </summary>
        private int FCount = 0;
        /// <summary>
        /// A count of 0 or below shows the cSelectCount prompt instead of a number; other actions
        /// fall back to the base class.
        /// </summary>
        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectObjCount: 
                    if (this.FCount <= 0) return cSelectCount;
                    return this.FCount.ToString(cNumFmtStr1);  
                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }

        public TSCR001()
            : base(TSCRuleTypes.R001, "")
        {
        }
        public TSCR001(string aXml)
            : base(TSCRuleTypes.R001, aXml)
        {}

        public override void ChangeValue(HtmlLinkActions aAction, object aValue)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectObjCount: 
                    // aValue must be a boxed int, or the unboxing cast throws
                    // InvalidCastException; actions other than SelectObjCount are ignored.
                    FCount = (int)aValue;
                    // True when either exclusion flag is off or the new count is 0 or more, so
                    // setting a count of 5 marks the rule modified.
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FCount >= 0;
                    FireDescChangedEvent(this);
                    break;       
            }
        }
        public override object GetValue(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectObjCount:  
                    return FCount;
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
                        GetValueByHtmlLinkAction(HtmlLinkActions.SelectObjCount),
                        GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                        GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)
                    );
            }
        }

        public override string Description
        {
            get
            {
                string lStr = SCResources.TSCR001_DESC_FORMAT;
                // Uses the raw count, so an unset rule shows 0 here while DefaultName and ToHtml
                // show the prompt.
                return string.Format(lStr, this.FCount);
            }
        }
        public override void LoadFromXml(string aXml)
        {
            using (StringReader aSR = new StringReader(aXml))
            {
                using (XmlReader aXmlReader = XmlReader.Create(aSR))
                {
                    // MoveToContent lands on the root element, and the do-while examines that node
                    // before the first Read so it is not skipped.
                    aXmlReader.MoveToContent();
                    do
                    {
                        // ReadCommonInfo consumes the shared nodes; only nodes it leaves are
                        // checked here.
                        if (!this.ReadCommonInfo(aXmlReader))
                        {
                            if (aXmlReader.NodeType == XmlNodeType.Element)
                            {
                                string lStr = aXmlReader.Name;
                                switch (lStr)
                                {
                                    // Unknown elements are skipped; a missing or unparsable count
                                    // leaves FCount at 0, because TryParse sets its out value to 0
                                    // on failure.
                                    case cCount: int.TryParse(TBaseXMLOperator.readNodeValue(aXmlReader), out FCount);  break;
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

                this.WriteExcludingNode(aXmlWriter);

                aXmlWriter.WriteEndDocument();
                // Closing flushes the writer so the builder holds the whole document before
                // ToString.
                aXmlWriter.Close();
            }
            return lStrBuilder.ToString();
        }

        public override string ToHtml()
        {
            // Placeholders are filled with pairs of link target and encoded display value, in the
            // order count, excluding inserted, excluding deleted, so the template's indices must
            // follow that order.
            return string.Format(base.Template.Html
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectObjCount)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectObjCount))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted))
                , TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)), TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted))
            );

        }
    }
    #endregion
}
