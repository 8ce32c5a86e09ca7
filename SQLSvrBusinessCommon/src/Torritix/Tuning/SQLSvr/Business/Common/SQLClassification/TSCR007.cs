/*
 * Defines a classification rule with a single decimal size parameter, alongside the exclusion
 * flags kept by TSCRule. ChangeValue updates the size, recomputes Modified and raises the
 * description-changed event. GetValueByHtmlLinkAction formats the size, or shows the cSelectCount
 * prompt while it is -1. DefaultName and ToHtml fill the template from that text. ToXml stores the
 * size in the invariant culture so that LoadFromXml's first parse attempt reads it back.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification {
  internal class TSCR007: TSCRule {
    /// <summary>
    /// -1 marks an unset size. Fractional values are allowed, so the below-1 branch in
    /// GetValueByHtmlLinkAction can format a value such as 0.25.
    /// </summary>
    private decimal FSize = -1;

    public TSCR007():base(TSCRuleTypes.R007,"") {
    }

    public TSCR007(String aXml):base(TSCRuleTypes.R007, aXml) {
    }

    protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction) {
      switch(aAction) {
      case HtmlLinkActions.SelectEstRowsAvgRowsSize:
        if (FSize != -1) {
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
      // Actions other than SelectEstRowsAvgRowsSize are ignored, without touching Modified or
      // raising the event.
      switch (aAction) {
      case HtmlLinkActions.SelectEstRowsAvgRowsSize:
          // Unboxing needs a boxed decimal; a boxed int throws InvalidCastException.
          FSize = (decimal)(aValue);
          // Modified is false only when the size is negative and both exclusion flags are set.
          Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0;
          FireDescChangedEvent(this);
          break;            
      }
    }

    public override object GetValue(HtmlLinkActions aAction) {
      switch(aAction) {
      case HtmlLinkActions.SelectEstRowsAvgRowsSize:
        return FSize;
      default:
        return base.GetValue(aAction);
      }
    }

    public override string DefaultName {
      get {
        // The template takes three slots: the size text, then excluding-inserted, then
        // excluding-deleted.
        return string.Format(Template.DefaultName, GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
      }
    }

    public override string Description {
      get {
        string fmt = SCResources.TSCR007_DESC_FORMAT;
        // The raw FSize is used, so an unset rule formats as -1 rather than as the prompt.
        return string.Format(fmt, FSize);
      }
    }

    public override void LoadFromXml(string aXml) {
      using(var aStr = new StringReader(aXml)) 
      using(var aReader = XmlReader.Create(aStr)) {
        aReader.MoveToContent();

        // A continue jumps to the Read in the while test, so nodes handled by ReadCommonInfo
        // advance the reader without reaching the switch.
        do {
          if (ReadCommonInfo(aReader))
            continue;

          if (aReader.NodeType != XmlNodeType.Element)
            continue;

          switch(aReader.Name) {
          case cSize:
            // A size that does not parse leaves FSize at zero, which IsValid rejects. The
            // invariant culture is tried first, then the current one of an older save.
            string sizeText = TBaseXMLOperator.readNodeValue(aReader);
            // NumberStyles.Float also accepts an exponent and surrounding whitespace, so "1.5E2"
            // reads as 150.
            if (!decimal.TryParse(sizeText, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out FSize))
              decimal.TryParse(sizeText, out FSize);
            break;
          }
        } while(aReader.Read());
      }
    }

    public override bool IsValid {
      // Both -1 and the 0 left by a failed parse fail this check.
      get { return FSize > 0; }
    }

    public override String ToXml() {
      var result = new StringBuilder();
      using(XmlWriter xmlw = XmlWriter.Create(result, TBaseXMLOperator.InterWriteSettings)) {
        xmlw.WriteStartDocument();
        WriteRuleNameNode(xmlw);
        // The invariant culture here matches the first parse attempt in LoadFromXml.
        TBaseXMLOperator.WriteNode(xmlw, cSize, FSize.ToString(System.Globalization.CultureInfo.InvariantCulture), false);
        WriteExcludingNode(xmlw);
        xmlw.WriteEndDocument();
        xmlw.Close();
      }

      return result.ToString();
    }

    public override String ToHtml() {

      // Each pair of slots is a link href followed by its display text, both HTML-encoded, in the
      // order size, excluding-inserted, excluding-deleted.
      return string.Format(Template.Html, 
        TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.SelectEstRowsAvgRowsSize)),
        TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRowsAvgRowsSize)),
        TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)),
        TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted)),
        TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)),
        TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)));
    }
  }
}
