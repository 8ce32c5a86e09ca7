/*
 * Defines a classification rule with two parameters: an operation name that starts as "Table
 * Scan", and an integer estimated-row count. It also carries the exclusion flags kept by TSCRule.
 * ChangeValue stores an edited value, recomputes Modified and raises the description-changed
 * event. GetValueByHtmlLinkAction renders each field as link text, with a prompt while the count
 * is unset, and DefaultName and ToHtml build on that text. ToXml and LoadFromXml persist both
 * fields alongside the base class's common nodes.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification {
  internal class TSCR005: TSCRule {
    /// <summary>
    /// -1 means no count has been chosen, and the link then shows the cSelectCount prompt.
    /// </summary>
    private int FSize = -1;
    /// <summary>
    /// The operation starts with a value, so unlike the count it never has to be chosen before
    /// IsValid passes.
    /// </summary>
    private string FOperation = "Table Scan";

    public TSCR005():base(TSCRuleTypes.R005,"") {
    }

    public TSCR005(String aXml):base(TSCRuleTypes.R005,aXml) {
    }

    protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction) {
      switch (aAction) {
        case HtmlLinkActions.SelectOperation:
          if (FOperation != "") 
            return FOperation;
          return cSelectOperation;
        case HtmlLinkActions.SelectEstRows:
          if (FSize != -1) {
            // Because the count is an integer, only 0 and negatives other than -1 reach
            // cNumFmtStr2.
            if (FSize < 1)
              return FSize.ToString(cNumFmtStr2);
            return FSize.ToString(cNumFmtStr1);
          }
          return cSelectCount;
        default:
          return base.GetValueByHtmlLinkAction(aAction);
      }
    }

    public override void ChangeValue(HtmlLinkActions aAction, object aValue) {
      // Actions not listed here are ignored, without touching Modified or raising the event.
      switch (aAction) {
        case HtmlLinkActions.SelectEstRows:
          // Unboxing needs a boxed int; a boxed long or decimal throws InvalidCastException.
          FSize = (int)aValue;
          // The operation is compared against cTableScan rather than against empty, so only a move
          // away from that value counts as an edit. Modified is false only when that holds
          // together with an unset count and both exclusion flags set.
          Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != cTableScan;
          FireDescChangedEvent(this);
          break;
        case HtmlLinkActions.SelectOperation:
          FOperation = (string)aValue;
          Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != cTableScan;
          FireDescChangedEvent(this);
          break;            
      }
    }

    public override object GetValue(HtmlLinkActions aAction) {
      switch(aAction) {
        case HtmlLinkActions.SelectOperation:
          return FOperation;
        case HtmlLinkActions.SelectEstRows:
          return FSize;
        default:
          return base.GetValue(aAction);
      }
    }

    public override string DefaultName {
      get {
        // The operation is passed raw rather than through GetValueByHtmlLinkAction, so an empty
        // operation leaves slot 0 blank instead of showing the prompt.
        return string.Format(Template.DefaultName, FOperation,GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRows),GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
      }
    }

    public override string Description {
      get {
        string fmt = SCResources.TSCR005_DESC_FORMAT;
        return string.Format(fmt, FOperation, FSize);
      }
    }

    public override void LoadFromXml(string aXml) {
      using(var aStr = new StringReader(aXml)) 
      using(var aReader = XmlReader.Create(aStr)) {
        aReader.MoveToContent();

        // A continue inside this do-while jumps to the Read call in the condition, so a common
        // node handled by ReadCommonInfo advances the reader without reaching the switch.
        do {
          if (ReadCommonInfo(aReader))
            continue;

          if (aReader.NodeType != XmlNodeType.Element)
            continue;

          switch(aReader.Name) {
            case cSize:
              // A count that does not parse, such as "12.5", leaves FSize at 0 rather than at the
              // -1 sentinel. The link then shows a formatted 0, and IsValid fails.
              int.TryParse(TBaseXMLOperator.readNodeValue(aReader), out FSize);
              break;
            case cOperation:
              FOperation = TBaseXMLOperator.readNodeValue(aReader);
              break;
          }
        } while(aReader.Read());
      }
    }

    public override bool IsValid {
      // Only the count is checked, because the operation always starts from a default.
      get { return FSize > 0; }
    }

    public override String ToXml() {
      var result = new StringBuilder();
      using(XmlWriter xmlw = XmlWriter.Create(result, TBaseXMLOperator.InterWriteSettings)) {
        xmlw.WriteStartDocument();
        WriteRuleNameNode(xmlw);
        TBaseXMLOperator.WriteNode(xmlw, cOperation, FOperation, false);
        // The count is written with the current culture, which is the same culture int.TryParse
        // uses by default in LoadFromXml.
        TBaseXMLOperator.WriteNode(xmlw, cSize, FSize.ToString(), false);
        WriteExcludingNode(xmlw);
        xmlw.WriteEndDocument();
        xmlw.Close();
      }

      return result.ToString();
    }

    public override String ToHtml() {

      // Each pair of slots is a link href followed by its display text, both HTML-encoded, in the
      // order operation, count, excluding-inserted, excluding-deleted.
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
  }
}
