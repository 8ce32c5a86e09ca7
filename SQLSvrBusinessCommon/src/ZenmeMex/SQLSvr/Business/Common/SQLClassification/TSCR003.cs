/*
 * Holds a rule that pairs an execution operation with a decimal size threshold, and carries both
 * through link edits, XML storage and display text. The value -1 in FSize marks an unset size;
 * GetValueByHtmlLinkAction turns it, and an empty operation, into placeholder text and picks one
 * of two number formats for other sizes by magnitude. The size is saved as invariant-culture text
 * through the base WriteSizeNode helper with cMB, and LoadFromXml reads it back with the invariant
 * culture first. A rule is valid only with a positive size and a non-empty operation.
 */
using ZenmeMex.Common.Foundation;
using System.Xml;

namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
{
	/// <summary>
	/// R003 Estimated rows & Avg Rows Rule
	/// </summary>
	/// 
	internal class TSCR003 : TSCRule
	{	
		/// <summary>
		/// -1 is the unset marker that display code tests for; 0 is a set but invalid size.
		/// </summary>
		private decimal FSize = -1;
		
        /// <summary>
        /// Preset operation, so only the size has to be chosen for a new rule to become valid.
        /// </summary>
        private string FOperation =  "Table Scan";

        protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction)
        {
            switch (aAction)
            {
                case HtmlLinkActions.SelectOperation:
                    // An empty operation shows its placeholder text.
                    return FOperation == "" ? cSelectOperation : FOperation;
                case HtmlLinkActions.SelectEstRowsAvgRowsSize:
                    // Example: -1 shows the size placeholder, 250 uses the first format and 0.5
                    // the second; other negatives such as -2 are not the marker and also use the
                    // second.
                    return FSize == (decimal)(-1) ? cSelectSize : (FSize >= (decimal)(1) ? FSize.ToString(cNumFmtStr1) : FSize.ToString(cNumFmtStr2));

                default:
                    return base.GetValueByHtmlLinkAction(aAction);
            }
        }

        public TSCR003() : base(TSCRuleTypes.R003, "")
		{
		}

		public TSCR003(string aXml) : base(TSCRuleTypes.R003, aXml)
		{
		}

		// Value of LinkAction = HtmlLinkActions.SelectEstRowsAvgRowsSize & SelectOperation
		public override void ChangeValue(HtmlLinkActions aAction, object aValue)
		{
			switch (aAction)
			{
				case HtmlLinkActions.SelectEstRowsAvgRowsSize :
					// Needs a boxed decimal; a boxed int or double throws InvalidCastException.
					FSize = (decimal) aValue;
					// Any size of 0 or more sets Modified, as does turning off an exclusion or
					// choosing an operation other than cTableScan.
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
                // The operation is passed raw as {0} and the size as placeholder or formatted text
                // as {1}.
                return string.Format(Template.DefaultName,
                    FOperation,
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
                string S = SCResources.TSCR003_DESC_FORMAT;
                // Operation first and size second, the reverse of the count-first R002
                // description; the size is raw, so an unset rule prints -1.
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
                                        // A size that fails to parse becomes 0, which makes the
                                        // rule invalid instead of unset. The invariant culture is
                                        // tried first, then the current one of an older save.
                                        string lSize = TBaseXMLOperator.readNodeValue(XmlReader);
                                        // NumberStyles.Float accepts a sign, a decimal point and
                                        // an exponent, but no thousands separators; for example
                                        // "1.5e2" parses to 150.
                                        if (!decimal.TryParse(lSize, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out FSize))
                                            decimal.TryParse(lSize, out FSize);
                                        break;
                                    case cOperation:
                                        // Taken as read; an empty element gives an empty
                                        // operation, which makes IsValid false.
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
                // Both conditions are needed: size 0.5 with a named operation is valid, and size 2
                // with "" is not.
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
				// Invariant text keeps "." as the decimal point whatever the current culture, so
				// 1.5 is never saved as "1,5", which the first parse in LoadFromXml would reject.
				WriteSizeNode(XmlWriter, FSize.ToString(System.Globalization.CultureInfo.InvariantCulture), cMB);
				TBaseXMLOperator.WriteNode(XmlWriter, cOperation, FOperation, false);
				WriteExcludingNode(XmlWriter);				
				XmlWriter.WriteEndDocument();
				XmlWriter.Close();		
			}
			return S.ToString();
		}
         public override string ToHtml()
        {
            // The operation pair comes first here, then size, inserted and deleted, filling {0} to
            // {7}.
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
	}   //TSCR003

}   //namespace ZenmeMex.SQLSvr.Business.Common.SQLClassification
