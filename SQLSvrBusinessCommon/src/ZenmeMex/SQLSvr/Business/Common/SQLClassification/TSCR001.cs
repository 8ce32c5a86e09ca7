/*
 * Holds one classification rule whose only condition is an object count, and carries that count
 * through three paths: edits from a clicked HTML link through ChangeValue, an XML string through
 * ToXml and LoadFromXml, and display text through DefaultName, Description and ToHtml. Display
 * text reads FCount through GetValueByHtmlLinkAction, so a count of zero or less shows the
 * placeholder text instead of a number. The exclusion settings, the rule name and their XML nodes
 * come from the base class; this class only adds the count beside them.
 */
using System;
using System.Xml;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
	/// <summary>
	/// R001 Object Count Rule
	/// </summary>
	/// 
	internal class TSCR001 : TSCRule
	{
		/// <summary>
		/// Count condition; 0 means nothing is chosen yet, and IsValid stays false until the count
		/// is above 0.
		/// </summary>
		private int FCount = 0;
        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectObjCount:
                    // A count of 0 or less shows the placeholder text, so a new rule reads as
                    // unset; a count of 25 goes through the numeric format string instead.
                    return FCount <= 0 ? cSelectCount : FCount.ToString(cNumFmtStr1);

                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }

		public TSCR001() : base (TSCRuleTypes.R001, "")
		{
		}

		public TSCR001(string aXml) : base (TSCRuleTypes.R001, aXml)
		{
		}

		// LinkAction = HtmlLinkActions.SelectObjCount
		public override void ChangeValue(HtmlLinkActions aAction, object aValue)
		{	
			switch (aAction)
			{
				case HtmlLinkActions.SelectObjCount :
					// The unboxing cast needs a boxed int; any other boxed type, such as a long,
					// throws InvalidCastException.
					FCount = (int) aValue;
					// Modified is true when either exclusion is off or the count is 0 or more, so
					// with both exclusions on only a negative count such as -1 leaves it false.
					Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FCount >= 0;
					// Raised after the fields change, so listeners that rebuild the text read the
					// new count.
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
		// The default name of rule
		public override string DefaultName
		{
			get
			{
				// Template placeholders are filled in order: {0} count text, {1} inserted
				// exclusion, {2} deleted exclusion.
				return string.Format(Template.DefaultName,
					GetValueByHtmlLinkAction(HtmlLinkActions.SelectObjCount),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
			}
		}
        // The description of rule
        public override string Description 
        {
            get
            {
                string S = SCResources.TSCR001_DESC_FORMAT;
                // Uses the raw count, so an unset rule prints 0 here rather than the placeholder.
                return string.Format(S,FCount);  
            }
        }
		// Load Rule condition from a Xml text
		public override void LoadFromXml(string aXml)
		{
			// parse xml string to regain the condition value
			// Initializing an instance of XmlReader
            using (System.IO.StringReader XmlSource = new System.IO.StringReader(aXml))
            {
                using (System.Xml.XmlReader XmlReader = System.Xml.XmlReader.Create(XmlSource))
                {
                    // MoveToContent lands on the root element, and the do-while examines that node
                    // before Read first advances.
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
                                        // If the parse fails, TryParse writes 0 into FCount, which
                                        // leaves the rule invalid; with no count element, FCount
                                        // keeps its earlier value.
                                        int.TryParse(TBaseXMLOperator.readNodeValue(XmlReader), out FCount);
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
				// Loading matches elements by name, so this position between the rule name and the
				// exclusion node is not relied on when reading back.
				TBaseXMLOperator.WriteNode(XmlWriter, cCount, FCount.ToString(), false);
				WriteExcludingNode(XmlWriter);
				XmlWriter.WriteEndDocument();
				XmlWriter.Close();		
			}
			return S.ToString();
		}

        public override string ToHtml()
        {
            // Arguments come in href and value pairs for count, inserted and deleted, filling {0}
            // to {5} of Template.Html.
            return string.Format(Template.Html,
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectObjCount)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectObjCount)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)));
        }

	}   //TSCR001
}   //namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
