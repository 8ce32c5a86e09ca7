/*
 * Defines a classification rule with two parameters, an operation name and an integer
 * estimated-row count, both starting unset, plus the exclusion flags from TSCRule. ChangeValue
 * stores an edited value, recomputes Modified and raises the description-changed event.
 * GetValueByHtmlLinkAction maps each field to link text, showing prompts while a field is unset.
 * DefaultName and ToHtml feed that text into the rule template. ToXml writes the fields as
 * cOperation and cSize elements, and LoadFromXml reads them back after the base class's common
 * nodes.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification {
  internal class TSCR006 : TSCRule {
    /// <summary>
    /// GetValueByHtmlLinkAction treats -1 as unset; any other value, including 0, is displayed as a
    /// number.
    /// </summary>
    private int FSize = -1;
    /// <summary>
    /// Empty means no operation has been chosen, and IsValid rejects that state.
    /// </summary>
    private string FOperation = "";


    public TSCR006() :base(TSCRuleTypes.R006,"") {
    }

    public TSCR006(String aXml) :base(TSCRuleTypes.R006,aXml) {
    }

    protected override string GetValueByHtmlLinkAction(HtmlLinkActions aAction) {
      switch(aAction) {
      case HtmlLinkActions.SelectOperation:
        if (FOperation != "")
          return FOperation;
        return cSelectOperation;
      case HtmlLinkActions.SelectEstRows:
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
      // Actions not listed here are ignored, without touching Modified or raising the event.
      switch(aAction) {
      case HtmlLinkActions.SelectOperation:
        FOperation = (string)aValue;
        // Modified is false only while both exclusion flags are set, the count is negative and the
        // operation is empty. For example, setting the count to 0 already makes Modified true,
        // even though IsValid is still false.
        Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != "";
        FireDescChangedEvent(this);
        break;
      case HtmlLinkActions.SelectEstRows:
        // The unboxing cast accepts only a boxed int; any other boxed type throws
        // InvalidCastException.
        FSize = (int)aValue;
        Modified = !ExcludingDeletedSimuTempTable || !ExcludingInsertedSimuTempTable || FSize >= 0 || FOperation != "";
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
        // All four slots use display text, so unset fields show their prompts in the name.
        return string.Format(Template.DefaultName,GetValueByHtmlLinkAction(HtmlLinkActions.SelectOperation), GetValueByHtmlLinkAction(HtmlLinkActions.SelectEstRows), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingInserted), GetValueByHtmlLinkAction(HtmlLinkActions.ExcludingDeleted));
      }
    }

    public override string Description {
      get {
        string fmt = SCResources.TSCR006_DESC_FORMAT;
        // The raw fields are used, so an unset rule formats as an empty operation and -1.
        return string.Format(fmt, FOperation, FSize);
      }
    }

    public override void LoadFromXml(string aXml) {

      using(var aStr = new StringReader(aXml)) 
      using(var aReader = XmlReader.Create(aStr)) {
        aReader.MoveToContent();

        // A continue jumps to the Read in the while test, so nodes consumed by ReadCommonInfo skip
        // the switch but still advance the reader.
        do {
          if (ReadCommonInfo(aReader))
            continue;

          if (aReader.NodeType != XmlNodeType.Element)
            continue;

          switch(aReader.Name) {
          case cSize:
            // TryParse writes 0 on failure, so a malformed number ends up as 0, not as -1.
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
      // Both a positive count and a chosen operation are required.
      get { return FSize > 0 && FOperation != ""; }
    }

    public override String ToXml() {
      var result = new StringBuilder();
      using(XmlWriter xmlw = XmlWriter.Create(result, TBaseXMLOperator.InterWriteSettings)) {
        xmlw.WriteStartDocument();
        WriteRuleNameNode(xmlw);
        TBaseXMLOperator.WriteNode(xmlw, cOperation, FOperation, false);
        // The count is stored as plain integer text for int.TryParse in LoadFromXml, so -1
        // round-trips as the unset state.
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
