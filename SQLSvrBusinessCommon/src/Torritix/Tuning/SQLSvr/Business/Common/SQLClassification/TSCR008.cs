/*
 * Defines a classification rule whose one parameter is an integer row estimate, edited through the
 * NestedLoopsEstRows link action, besides the exclusion flags kept by TSCRule. ChangeValue stores
 * the estimate, recomputes Modified and raises the description-changed event.
 * GetValueByHtmlLinkAction shows the estimate formatted, or as the cSelectCount prompt while
 * unset, and this text feeds DefaultName and ToHtml. ToXml and LoadFromXml persist the estimate as
 * the cSize element, next to the base class's common nodes.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification {
  internal class TSCR008: TSCRule {
    /// <summary>
    /// -1 is the unset sentinel, and IsValid needs a value above 0.
    /// </summary>
    private int FSize = -1;

    public TSCR008():base(TSCRuleTypes.R008,"") {
    }

    public TSCR008(String aXml):base(TSCRuleTypes.R008,aXml) {
    }

    protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction) {
      switch (aAction) {
        case HtmlLinkActions.NestedLoopsEstRows:
          if (FSize != -1) {
            // Because the estimate is an int, this branch covers 0 and negatives other than -1.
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
      // Actions other than NestedLoopsEstRows are ignored, without touching Modified or raising
      // the event.
      switch (aAction) {
        case HtmlLinkActions.NestedLoopsEstRows:
          // The cast requires a boxed int and throws InvalidCastException for any other boxed
          // type.
          FSize = (int)aValue;
          // Modified is false only while the estimate is negative and both exclusion flags are
          // set; for example, setting 0 makes it true.
          Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0;
          FireDescChangedEvent(this);
          break;
      }
    }

    public override object GetValue(HtmlLinkActions aAction) {
      switch(aAction) {
        case HtmlLinkActions.NestedLoopsEstRows:
          return FSize;
        default:
          return base.GetValue(aAction);
      }
    }

    public override string DefaultName {
      get {
        // The template takes three slots: the estimate text, then excluding-inserted, then
        // excluding-deleted.
        return string.Format(Template.DefaultName, GetValueByHtmlLinkAction(HtmlLinkActions.NestedLoopsEstRows), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
      }
    }

    public override string Description {
      get {
        string fmt = SCResources.TSCR008_DESC_FORMAT;
        // The raw field is used, so an unset rule formats as -1.
        return string.Format(fmt, FSize);
      }
    }

    public override void LoadFromXml(string aXml) {
      using(var aStr = new StringReader(aXml)) 
      using(var aReader = XmlReader.Create(aStr)) {
        aReader.MoveToContent();

        // A continue jumps to the Read in the while test, so common nodes handled by
        // ReadCommonInfo skip the switch but still advance the reader.
        do {
          if (ReadCommonInfo(aReader))
            continue;

          if (aReader.NodeType != XmlNodeType.Element)
            continue;

          switch (aReader.Name) {
            case cSize:
              // A failed parse stores 0, not -1, so the link shows a formatted 0 and IsValid
              // fails.
              int.TryParse(TBaseXMLOperator.readNodeValue(aReader), out FSize);
              break;
          }
        } while(aReader.Read());
      }
    }

    public override bool IsValid {
      get { return FSize > 0; }
    }

    public override String ToXml() {
      var result = new StringBuilder();
      using(XmlWriter xmlw = XmlWriter.Create(result, TBaseXMLOperator.InterWriteSettings)) {
        xmlw.WriteStartDocument();
        WriteRuleNameNode(xmlw);
        // The estimate is written as plain integer text for int.TryParse, so -1 round-trips as
        // unset.
        TBaseXMLOperator.WriteNode(xmlw, cSize, FSize.ToString(), false);
        WriteExcludingNode(xmlw);
        xmlw.WriteEndDocument();
        xmlw.Close();
      }

      return result.ToString();
    }

    public override String ToHtml() {

      // Each pair of slots is a link href followed by its display text, both HTML-encoded, in the
      // order estimate, excluding-inserted, excluding-deleted.
      return string.Format(Template.Html, 
        TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.NestedLoopsEstRows)),
        TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.NestedLoopsEstRows)),
        TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingInserted)),
        TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted)),
        TBaseXMLOperator.HtmlEncode(LinkActionToHrefStr(HtmlLinkActions.ExcludingDeleted)),
        TBaseXMLOperator.HtmlEncode(GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted)));
    }
  }
}
