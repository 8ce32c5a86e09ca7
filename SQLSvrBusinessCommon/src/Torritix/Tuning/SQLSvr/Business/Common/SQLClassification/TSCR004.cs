/*
 * Defines a classification rule with two user-set parameters, an operation name and a decimal
 * size, plus the exclusion flags kept by TSCRule. ChangeValue stores an edited parameter,
 * recomputes Modified and raises the description-changed event. GetValueByHtmlLinkAction turns the
 * same fields into link text and shows prompt strings while a field is unset. DefaultName and
 * ToHtml fill the rule template from that text. ToXml and LoadFromXml round-trip both fields as
 * cOperation and cSize elements, next to the common nodes that the base class writes and reads.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Torritix.Tuning.Common.Foundation;
using System.Resources;
using System.Globalization;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification {
  internal class TSCR004 : TSCRule {
    /// <summary>
    /// -1 marks an unset size: the link shows the cSelectSize prompt, and IsValid fails until a
    /// positive value is given.
    /// </summary>
    private decimal FSize = -1;
    /// <summary>
    /// Empty means no operation has been chosen, and the link then shows cSelectOperation.
    /// </summary>
    private string FOperation = "";

    public TSCR004() :base(TSCRuleTypes.R004, "") {
    }

    public TSCR004(String aXml) :base(TSCRuleTypes.R004, aXml) {
    }

    protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction) {
      switch(aAction) {
      case HtmlLinkActions.SelectOperation:
        if (FOperation != "")
          return FOperation;
        return cSelectOperation;
      case HtmlLinkActions.SelectEstRowsAvgRowsSize:
        // Values below 1 take cNumFmtStr2 and the rest take cNumFmtStr1, so a fractional size such
        // as 0.5 is formatted apart from whole sizes.
        if (FSize != -1) {
          if (FSize < 1)
            return FSize.ToString(cNumFmtStr2);
          return FSize.ToString(cNumFmtStr1);
        }
        return cSelectSize;
      default:  
        return base.GetValueByHtmlLinkAction(aAction);
      }
    }

    public override void ChangeValue(HtmlLinkActions aAction, object aValue) {
      // Actions not listed here are ignored, without touching Modified or raising the event.
      switch(aAction) {
      case HtmlLinkActions.SelectOperation:
        // The cast throws InvalidCastException when aValue is not a string.
        FOperation = (string)aValue;
        // Modified stays false only while both exclusion flags are set, the size is negative and
        // the operation is empty; any one departure marks the rule as changed. It is computed
        // after the field is stored, so the event sees the new state.
        Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != "";
        FireDescChangedEvent(this);
        break;
      case HtmlLinkActions.SelectEstRowsAvgRowsSize:
        // Unboxing needs a boxed decimal; a boxed int or double throws InvalidCastException.
        FSize = (decimal)(aValue);
        Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != "";
        FireDescChangedEvent(this);
        break;            
      }
    }

    public override object GetValue(HtmlLinkActions aAction) {
      switch(aAction) {
      case HtmlLinkActions.SelectOperation:
        return FOperation;
      case HtmlLinkActions.SelectEstRowsAvgRowsSize:
        return FSize;
      default:
        return base.GetValue(aAction);
      }
    }

    public override string DefaultName {
      get {
        // Arguments come through GetValueByHtmlLinkAction, so an unset rule still gets prompts in
        // its name. Slots 0 to 3 take operation, size, excluding-inserted and excluding-deleted,
        // in that order.
        return string.Format(Template.DefaultName, GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation), GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
      }
    }

    public override string Description {
      get {
        string fmt = SCResources.TSCR004_DESC_FORMAT;
        // The raw fields are used, so an unset size appears here as -1 rather than as the prompt.
        return string.Format(fmt, FOperation, FSize);
      }
    }

    public override void LoadFromXml(string aXml) {
      using(var aStr = new StringReader(aXml)) 
      using(var aReader = XmlReader.Create(aStr)) {
        aReader.MoveToContent();

        // The loop starts on the root element and advances through Read in the while test. A
        // continue jumps to that test, so a node consumed by ReadCommonInfo never reaches the
        // switch.
        do {
          if (ReadCommonInfo(aReader))
            continue;

          if (aReader.NodeType != XmlNodeType.Element)
            continue;

          switch(aReader.Name) {
          case cSize:
            var sizeText = TBaseXMLOperator.readNodeValue(aReader);
            // The invariant form that ToXml writes is tried first, for example "-1" or "12.5". If
            // that fails, the current culture is tried, and if both fail, TryParse leaves FSize at
            // 0.
            if (!decimal.TryParse(sizeText, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out FSize))
              decimal.TryParse(sizeText, out FSize);
            break;
          case cOperation:
            FOperation = TBaseXMLOperator.readNodeValue(aReader);
            break;
          }
        } while(aReader.Read());
      }
    }

    public override bool IsValid {
      // Both the -1 sentinel and the 0 left by a failed parse fail this check.
      get { return FSize > 0 && FOperation != ""; }
    }

    public override String ToXml() {
      var result = new StringBuilder();
      using(XmlWriter xmlw = XmlWriter.Create(result, TBaseXMLOperator.InterWriteSettings)) {
        xmlw.WriteStartDocument();
        WriteRuleNameNode(xmlw);
        TBaseXMLOperator.WriteNode(xmlw, cOperation, FOperation, false);
        // The size is written in the invariant culture, so the first parse attempt in LoadFromXml
        // reads it back whatever the machine's culture is.
        TBaseXMLOperator.WriteNode(xmlw, cSize, FSize.ToString(CultureInfo.InvariantCulture), false);
        WriteExcludingNode(xmlw);
        xmlw.WriteEndDocument();
        xmlw.Close();
      }

      return result.ToString();
    }

    public override String ToHtml() {
      // Each pair of slots is a link href followed by its display text, both HTML-encoded, in the
      // order operation, size, excluding-inserted, excluding-deleted.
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
  }
}
