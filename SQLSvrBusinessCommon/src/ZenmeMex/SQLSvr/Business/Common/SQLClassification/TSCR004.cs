/*
 * Holds a rule on an execution operation and a decimal size, and follows the same edit, XML and
 * display paths as the other rules here. It starts with no operation, so both the operation and
 * the size must be chosen before IsValid turns true. All display text, DefaultName included, reads
 * both fields through GetValueByHtmlLinkAction, so unset values appear as placeholders. The size
 * is written as invariant-culture text through the generic node writer rather than WriteSizeNode,
 * and LoadFromXml reads it back with the invariant culture first.
 */
using ZenmeMex.Common.Foundation;
using System.Xml;

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
	/// <summary>
	/// R004 Estimated rows & RowSizes Rule
	/// </summary>
	/// 
	internal class TSCR004 : TSCRule
	{	
		/// <summary>
		/// -1 marks an unset size; 0 is a set but invalid one.
		/// </summary>
		private decimal FSize = -1;		
		/// <summary>
		/// Empty means no operation is chosen: display shows a placeholder and IsValid stays false.
		/// </summary>
		private string FOperation = "";
        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperation:
                    return FOperation == "" ? cSelectOperation : FOperation;
                case HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    // -1 gives the placeholder, 12 uses the first format and 0.25 the second; -2
                    // is not the marker and also uses the second.
                    return FSize == (decimal)(-1) ? cSelectSize : (FSize >= (decimal)(1) ? FSize.ToString(cNumFmtStr1) : FSize.ToString(cNumFmtStr2));

                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }
        public TSCR004(): base(TSCRuleTypes.R004, "")
		  {
		}

		public TSCR004(string aXml): base(TSCRuleTypes.R004, aXml)
		{
		}

		// Value of LinkAction = HtmlLinkActions.SelectEstRowsAvgRowsSize & SelectOperation
		public override void ChangeValue(HtmlLinkActions aAction, object aValue)
		{
			switch (aAction)
			{
				case HtmlLinkActions.SelectEstRowsAvgRowsSize :
					// Needs a boxed decimal; a boxed int throws InvalidCastException.
					FSize = (decimal) aValue;
					// The operation is tested against "" rather than cTableScan, so any chosen
					// operation or any size of 0 or more sets Modified, as does turning off an
					// exclusion.
					Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != "";
					FireDescChangedEvent(this);
					break;
                case HtmlLinkActions.SelectOperation:
					// A null value passes the cast and counts as a chosen operation for Modified,
					// since null is not "".
					FOperation = (string) aValue;
					Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != "";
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

                case HtmlLinkActions.SelectEstRowsAvgRowsSize:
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
                // Both the operation ({0}) and the size ({1}) pass through placeholder mapping, so
                // the name of a new rule shows placeholders rather than gaps.
                return string.Format(Template.DefaultName,
                    GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation),
                    GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted),
                    GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
			}
		}
        // The description of rule
        public override string Description 
        {
            get
            {
                string S = SCResources.TSCR004_DESC_FORMAT;
                // Raw values: an empty operation prints as nothing and an unset size as -1.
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
                                        // A size that fails to parse becomes 0, which leaves the
                                        // rule invalid. The invariant culture is tried first, then
                                        // the current one of an older save.
                                        string lSize = TBaseXMLOperator.readNodeValue(XmlReader);
                                        // NumberStyles.Float rejects thousands separators, so a
                                        // value like "1,000" fails this try and falls to the
                                        // current-culture parse, whose default style allows them.
                                        if (!decimal.TryParse(lSize, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out FSize))
                                            decimal.TryParse(lSize, out FSize);
                                        break;
                                    case cOperation:
                                        // Read as-is; an empty element leaves the operation unset.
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
                // Example: size 3 with an empty operation stays invalid until an operation is
                // chosen.
                return FSize > 0 && FOperation != "";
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
				// The invariant culture stores 0.5 as "0.5" whatever the current culture.
				TBaseXMLOperator.WriteNode(XmlWriter, cSize, FSize.ToString(System.Globalization.CultureInfo.InvariantCulture), false);
				TBaseXMLOperator.WriteNode(XmlWriter, cOperation, FOperation, false);
				WriteExcludingNode(XmlWriter);				
				XmlWriter.WriteEndDocument();
				XmlWriter.Close();		
			}
			return S.ToString();
		}

        public override string ToHtml()
        {
            // Pairs in the order operation, size, inserted, deleted, filling {0} to {7}.
            return string.Format(Template.Html,
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectOperation)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectEstRowsAvgRowsSize)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted)),
                TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)),
                TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)));
        }
	}   //TSCR004

}   //namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
