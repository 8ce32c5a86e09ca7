/*
 * Holds a rule on an execution operation and an integer estimated-row count, and carries both
 * through link edits, XML storage and display text like the other rules here. The value -1 in
 * FSize marks the count as unset, and display code turns that into placeholder text. The count is
 * stored as whole-number text and parsed back as an int, so a value such as "2.5" in the XML loads
 * as 0. Only the count decides validity; the operation starts with a preset value and is not
 * checked.
 */
using ZenmeMex.Common.Foundation;
using System.Xml; 

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
	/// <summary>
	/// R005 estimated rows Rule
	/// </summary>
	/// 
	internal class TSCR005 : TSCRule
	{	
		/// <summary>
		/// Holds the row count; -1 is unset and 0 is set but invalid.
		/// </summary>
		private int FSize = -1;		
		private string FOperation = "Table Scan";

        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperation:
                    return FOperation == "" ? cSelectOperation : FOperation;
                case HtmlLinkActions.SelectEstRows:
                    // -1 gives the count placeholder, 5000 uses the first format and 0 the second;
                    // -3 also falls to the second.
                    return FSize == -1 ? cSelectCount : (FSize >= 1 ? FSize.ToString(cNumFmtStr1) : FSize.ToString(cNumFmtStr2));

                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }

        public TSCR005() : base(TSCRuleTypes.R005, "")
		{
		}

		public TSCR005(string aXml) : base(TSCRuleTypes.R005, aXml)
		{
		}

		// Value of LinkAction = HtmlLinkActions.SelectEstRows & SelectOperation
		public override void ChangeValue(HtmlLinkActions aAction, object aValue)
		{
			switch (aAction)
			{
				case HtmlLinkActions.SelectEstRows :
					// Needs a boxed int; a boxed long or decimal throws InvalidCastException.
					FSize = (int) aValue;
					// Modified is false only when both exclusions are on, the count is negative
					// and the operation equals cTableScan.
					Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != cTableScan;
					FireDescChangedEvent(this);
					break;
                case HtmlLinkActions.SelectOperation:
					// A null value passes the cast and then differs from cTableScan, so Modified
					// becomes true.
					FOperation = (string) aValue;
					Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != cTableScan;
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

                case HtmlLinkActions.SelectEstRows:
                    return FSize;

                default:
                    return base.GetValue(aAction);
            }
        }
		// The default name of rule
		public override string DefaultName
		{
			get
			{
				// The operation goes in raw as {0}, and the row count as placeholder or formatted
				// text as {1}.
				return string.Format(Template.DefaultName,
                    FOperation,
					GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRows),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
			}
		}
        // The description of rule
        public override string Description 
        {
            get
            {
                string S = SCResources.TSCR005_DESC_FORMAT;
                // Raw values, so an unset count prints as -1.
                return string.Format(S,FOperation,FSize);  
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
                                    case cSize:
                                        // int.TryParse rejects both "2.5" and an empty string and
                                        // writes 0, which leaves the rule invalid; a missing
                                        // element keeps the earlier count.
                                        int.TryParse(TBaseXMLOperator.readNodeValue(XmlReader), out FSize);
                                        break;
                                    case cOperation:
                                        // Read as-is; an empty operation still passes IsValid.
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
				 // Example: a count of 1 is valid with any operation, even "".
				 return FSize > 0;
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
				// The operation is written before the size, the reverse of R003 and R004; loading
				// matches by name, so either order reads back.
				TBaseXMLOperator.WriteNode(XmlWriter,cOperation,FOperation,false);
				TBaseXMLOperator.WriteNode(XmlWriter, cSize, FSize.ToString(), false);
				WriteExcludingNode(XmlWriter);				
				XmlWriter.WriteEndDocument();
				XmlWriter.Close();		
			}
			return S.ToString();
		}
        public override string ToHtml()
        {
            // Pairs in the order operation, row count, inserted, deleted, filling {0} to {7}.
            return string.Format(Template.Html,
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperation)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectEstRows)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRows)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)));
        }

	}   //TSCR005

}   //namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
