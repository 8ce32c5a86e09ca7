/*
 * Holds a rule with two conditions, an execution operation name and a count for it, and carries
 * both through link edits (ChangeValue), XML (ToXml and LoadFromXml) and display text
 * (DefaultName, Description, ToHtml). Display text reads the fields through
 * GetValueByHtmlLinkAction, which swaps in placeholder text for unset values, while GetValue hands
 * back the raw fields. Each edit recomputes Modified from both conditions and the base class
 * exclusion flags, then raises the description-changed event. Only the count decides validity.
 */
using System.Xml;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
	/// <summary>
	/// R002 Execution Operation Rule
	/// </summary>
	/// 
	internal class TSCR002 : TSCRule
	{
        /// <summary>
        /// Operation count; 0 is the unset value and keeps IsValid false.
        /// </summary>
        private int FCount = 0;
        /// <summary>
        /// Starts as a named operation, so a new rule already has a value for this condition.
        /// </summary>
        private string FOperation = "Table Scan";
        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperCount:
                    // A count of 0 or less shows the placeholder; a count of 3 goes through the
                    // numeric format.
                    return FCount <= 0 ? cSelectCount : FCount.ToString(cNumFmtStr1);
                case HtmlLinkActions.SelectOperation:
                    // An empty operation shows the placeholder text instead of an empty link.
                    return FOperation == "" ? cSelectCount : FOperation;

                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }
        public TSCR002(): base(TSCRuleTypes.R002, "")
		{
		}

		public TSCR002(string aXml): base(TSCRuleTypes.R002, aXml)
		{
		}

		// LinkAction = HtmlLinkActions.SelectOperCount & SelectOperation
		public override void ChangeValue(HtmlLinkActions aAction, object aValue)
		{
			switch (aAction)
			{
				case HtmlLinkActions.SelectOperCount :
                    // Needs a boxed int; another numeric type throws InvalidCastException.
                    FCount = (int)aValue;
                    // Modified is false only when both exclusions are on, the count is negative
                    // and the operation equals cTableScan; any count of 0 or more makes it true.
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable ||  FCount >= 0 || FOperation != cTableScan;
                    FireDescChangedEvent(this);
                    break;
                case HtmlLinkActions.SelectOperation:
                    // The cast lets null through; null is neither "" nor cTableScan, so Modified
                    // becomes true and GetValueByHtmlLinkAction then returns null rather than the
                    // placeholder.
                    FOperation = (string)aValue;
                    // Same test as in the count branch, so the result does not depend on which
                    // condition changed last.
                    Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FCount >= 0 || FOperation != cTableScan;
                    FireDescChangedEvent(this);
                    break;
            }
		}

        public override object GetValue(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperation:
                    return FOperation;

                case HtmlLinkActions.SelectOperCount:
                    return FCount;

                default:
                    return base.GetValue(aAction);
            }
        }
		// The default name of rule
		public override string DefaultName
		{
			get
			{
				// The operation goes in raw as {0}, so an empty one leaves a gap, while the count
				// is passed as placeholder or formatted text in {1}.
				return string.Format(Template.DefaultName, 
					FOperation,
					GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperCount),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
			}
		}
        // The description of rule
        public override string Description 
        {
            get
            {
                string S = SCResources.TSCR002_DESC_FORMAT;
                // In the resource format the count is {0} and the operation {1}; the count is raw,
                // so an unset rule prints 0.
                return string.Format(S,FCount,FOperation);  
            }
        }
		// Load Rule condition from a Xml text
		public override void LoadFromXml(string aXml)
		{
            using (System.IO.StringReader XmlSource = new System.IO.StringReader(aXml))
            {
                using (System.Xml.XmlReader XmlReader = System.Xml.XmlReader.Create(XmlSource))
                {
                    XmlReader.MoveToContent();
                    do
                    {
                        if (!ReadCommonInfo(XmlReader))
                        {
                            if (XmlReader.NodeType == XmlNodeType.Element)
                            {
                                switch (XmlReader.Name)
                                {
                                    case cCount:
                                        // A failed parse sets FCount to 0; a missing element
                                        // leaves it as it was.
                                        int.TryParse(TBaseXMLOperator.readNodeValue(XmlReader), out FCount);
                                        break;
                                    case cOperation:
                                        // Taken as read, with no check, so an empty element gives
                                        // an empty operation.
                                        FOperation = TBaseXMLOperator.readNodeValue(XmlReader);
                                        break;
                                }
                            }
                        }
                    } while (XmlReader.Read());
                }
            }
        }

		// The rule is valid or not
		public override bool IsValid
		{
			get
			{
                // An empty operation still passes when the count is above 0.
                return FCount > 0;
			}
		}
		// Export all conditions to Xml text
		public override string ToXml()
		{
			System.Text.StringBuilder S = new System.Text.StringBuilder();
            using (System.Xml.XmlWriter XmlWriter = System.Xml.XmlWriter.Create(S, TBaseXMLOperator.InterWriteSettings))
			{
				XmlWriter.WriteStartDocument();
				WriteRuleNameNode(XmlWriter);
				// The count comes before the operation here, but loading matches by element name,
				// so that order is not relied on when reading back.
				TBaseXMLOperator.WriteNode(XmlWriter, cCount, FCount.ToString(), false);
				TBaseXMLOperator.WriteNode(XmlWriter, cOperation, FOperation, false);
				WriteExcludingNode(XmlWriter);				
				XmlWriter.WriteEndDocument();
				XmlWriter.Close();		
			}
			return S.ToString();
		}
         public override string ToHtml()
        {
            // Pairs of href and encoded value in the order count, operation, inserted, deleted,
            // filling {0} to {7}.
            return string.Format(Template.Html,
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperCount)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperCount)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperation)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)));
        }
	}   //TSCR002

}   //namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
