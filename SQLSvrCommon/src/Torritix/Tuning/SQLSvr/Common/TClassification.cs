/*
 * Holds one SQL classification: its type, a description, a list of criteria and, for problematic
 * or complex classifications, a list of rules, all read from an XML fragment. FillDataFromXML
 * walks the fragment with a forward-only XmlReader. It hands each Criteria element to
 * TClassificationCriteria and the rules section to TSCRulesManager. Because rules are kept only
 * for some types, ClassificationType must be set before FillDataFromXML runs, and the XML
 * constructor calls it before any type can be assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Business.Common.SQLClassification;
using ZenmeMex.SQLSvr.Common.SQLClassification;

namespace ZenmeMex.SQLSvr.Common
{
  public class TClassification
  {
    /// <summary>
    /// Drives both Title and whether FillDataFromXML keeps rules; it is set through the
    /// ClassificationType property.
    /// </summary>
    private TClassificationType FClassificationType;
    private string FDesc = string.Empty;
    private List<TClassificationCriteria> FCriteriaCollection;
    /// <summary>
    /// Starts as an empty list so Rules is never null; FillDataFromXML replaces it only with a
    /// non-empty rule list.
    /// </summary>
    private List<TSCRule> FRules = new List<TSCRule>();

    public TClassification()
    {
      FDesc = string.Empty;
      FCriteriaCollection = new List<TClassificationCriteria>();
    }

    public TClassification(string aXML)
      : this()
    {
      FillDataFromXML(aXML);
    }

    ~TClassification()
    {
      FCriteriaCollection.Clear();
      FCriteriaCollection = null;
    }


    public List<TClassificationCriteria> CriteriaCollection
    {
      get { return FCriteriaCollection; }
    }

    internal List<TSCRule> Rules
    {
      get { return FRules; }
    }

    public string Title
    {
      get
      {
        string strResult = "";

        // Any type other than the four listed cases yields an empty string.
        switch (FClassificationType)
        {
          case TClassificationType.Problematic:
            strResult = SCResources.CLASSIFICATION_TITLE_PROBLEMATIC;
            break;
          case TClassificationType.Complex:
            strResult = SCResources.CLASSIFICATION_TITLE_COMPLEX;
            break;
          case TClassificationType.Simple:
            strResult = SCResources.CLASSIFICATION_TITLE_SIMPLE;
            break;
          case TClassificationType.Invalid:
            strResult = SCResources.CLASSIFICATION_TITLE_INVALID;
            break;
        }

        return strResult;
      }
    }

    public string Description
    {
      get { return FDesc; }
    }

    public void FillDataFromXML(string aXML)
    {
      XmlReader reader;
      reader = XmlReader.Create(new StringReader(aXML));
      reader.MoveToContent();
      // Remembers the root element name so the loop returns at its closing tag rather than reading
      // to the end of the input.
      string strName = reader.Name;
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.Name == C_Classification.Criteria)
          {
            TClassificationCriteria critItem = new TClassificationCriteria(ZenmeMex.Common.TXMLOperator.readNodeTreeString(reader));
            FCriteriaCollection.Add(critItem);
          }
          else if (reader.Name == C_Classification.SQLClassificationRules)
          {
            // Rules are read only when the type is already Problematic or Complex at this point;
            // otherwise the rules section is skipped and FRules keeps its current list.
            if ((FClassificationType == TClassificationType.Problematic) || (FClassificationType == TClassificationType.Complex))
            {
              TSCRulesManager rulesManager = new TSCRulesManager();
              rulesManager.LoadFromXml(ZenmeMex.Common.TXMLOperator.readNodeTreeString(reader));
              if (rulesManager.Rules.Count > 0)
              {
                FRules = rulesManager.Rules;
              }
            }
          }
          else if (reader.Name == C_Classification.RuleDesc)
            FDesc = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
        }
        else if (reader.NodeType == XmlNodeType.EndElement)
        {
          if (reader.Name == strName)
            return;
        }
      } while (reader.Read());
    }

    public TClassificationType ClassificationType
    {
      get
      {
        return FClassificationType;
      }
      set
      {
        FClassificationType = value;
      }
    }

    public static TClassificationType ToClassificationType(string aType)
    {
      // Matching is case-insensitive on either the one-letter code or the full word, so "p" or
      // "Problematic" give Problematic; null, empty or any other text such as "X" returns Default.
      TClassificationType resType = TClassificationType.Default;

      if (!string.IsNullOrEmpty(aType))
      {
        if ((aType.ToUpper() == "N") || (aType.ToUpper() == "INVALID"))
          resType = TClassificationType.Invalid;
        else if ((aType.ToUpper() == "P") || (aType.ToUpper() == "PROBLEMATIC"))
          resType = TClassificationType.Problematic;
        else if ((aType.ToUpper() == "C") || (aType.ToUpper() == "COMPLEX"))
          resType = TClassificationType.Complex;
        else if ((aType.ToUpper() == "S") || (aType.ToUpper() == "SIMPLE"))
          resType = TClassificationType.Simple;
      }
      return resType;
    }
  }
}
