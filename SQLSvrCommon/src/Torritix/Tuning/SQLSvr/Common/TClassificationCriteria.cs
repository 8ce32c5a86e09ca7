/*
 * Parses one Criteria element into a rule type, a table count, a list of database objects and six
 * numeric threshold parameters. The constructor sets every number to -1 and the rule type to None.
 * FillDataFromXML overwrites only the values whose elements appear, so -1 and None mark values the
 * XML did not supply. TranslateRule maps the element's type attribute to a TClassificationRule,
 * and each nested Object element becomes a TDatabaseObject.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Common
{

  /// <summary>
  /// Classification criteria structure
  /// </summary>
  /// 
  public class TClassificationCriteria
  {
    /// <summary>
    /// Filled in document order; repeated Object elements each add an entry, so duplicates are
    /// kept.
    /// </summary>
    private List<TDatabaseObject> FDBObjs;
    private int FNoofTables;
    /// <summary>
    /// The six Param fields hold thresholds read from the PTableNumber, CTableNumber, PFTSize,
    /// PFTRow, PNLSize and PNLRow elements; each follows the same rule as the table count: -1 until
    /// read, 0 on unparsable text.
    /// </summary>
    private int FParamProblematicTableNo;
    private int FParamComplexTableNo;
    private int FParamFullTableScanSize;
    private int FParamFullTableScanRow;
    private int FParamNestedLoopSize;
    private int FParamNestedLoopRow;
    /// <summary>
    /// Set only from the Criteria element's type attribute through TranslateRule.
    /// </summary>
    private TClassificationRule FRuleType;


    public TClassificationCriteria()
    {
      FDBObjs = new List<TDatabaseObject>();
      FNoofTables = -1;
      FParamProblematicTableNo = -1;
      FParamComplexTableNo = -1;
      FParamFullTableScanSize = -1;
      FParamFullTableScanRow = -1;
      FParamNestedLoopSize = -1;
      FParamNestedLoopRow = -1;
      FRuleType = TClassificationRule.None;
    }

    public TClassificationCriteria(string aXML) : this()
    {
      FillDataFromXML(aXML);
    }

    /// <summary>
    /// Empties and drops the object list when the instance is finalized.
    /// </summary>
    ~TClassificationCriteria()
    {
      FDBObjs.Clear();
      FDBObjs = null;
    }

    /// <summary>
    /// Translate rule type string to rule type
    /// </summary>
    private TClassificationRule TranslateRule(string aRuleType)
    {
      // Comparison is exact and case-sensitive: "TBRow" maps to TableRow, but "tbrow" or any
      // unlisted code falls through to None.
      TClassificationRule resType = TClassificationRule.None;
      if (aRuleType == "PTBNum")
      {
        resType = TClassificationRule.NoOfProblematicTable;
      }
      else if (aRuleType == "TBRow")
      {
        resType = TClassificationRule.TableRow;
      }
      else if (aRuleType == "TBSize")
      {
        resType = TClassificationRule.TableSize;
      }
      else if (aRuleType == "TBInit")
      {
        resType = TClassificationRule.TableInit;
      }
      else if (aRuleType == "TBNoSize")
      {
        resType = TClassificationRule.TableNoSize;
      }
      else if (aRuleType == "NestedRow")
      {
        resType = TClassificationRule.NestedLoopRow;
      }
      else if (aRuleType == "NestedSize")
      {
        resType = TClassificationRule.NestedLoopSize;
      }
      else if (aRuleType == "NestedInit")
      {
        resType = TClassificationRule.NestedLoopInit;
      }
      else if (aRuleType == "NestedNoSize")
      {
        resType = TClassificationRule.NestedNoSize;
      }
      else if (aRuleType == "CTBNum")
      {
        resType = TClassificationRule.NoOfComplexTable;
      }
      else if (aRuleType == "FullIdx")
      {
        resType = TClassificationRule.FullIndexScan;
      }
      else if (aRuleType == "STBNum")
      {
        resType = TClassificationRule.NoOfSimpleTable;
      }
      else if (aRuleType == "NoPlan")
      {
        resType = TClassificationRule.NoOfPlan;
      }
      return resType;
    }
    /// <summary>
    /// Database Object collection
    /// </summary>
    public List<TDatabaseObject> DBObjCollection
    {
      get { return FDBObjs; }
    }
    /// <summary>
    /// Number of Tables for complex and Problematic
    /// </summary>
    public int NoOfTables
    {
      get { return FNoofTables; }
    }

    public int ParamProblematicTableNo
    {
      get { return FParamProblematicTableNo; }
    }

    public int ParamComplexTableNo
    {
      get { return FParamComplexTableNo; }
    }

    public int ParamFullTableScanSize
    {
      get { return FParamFullTableScanSize; }
    }

    public int ParamFullTableScanRow
    {
      get { return FParamFullTableScanRow; }
    }

    public int ParamNestedLoopSize
    {
      get { return FParamNestedLoopSize; }
    }

    public int ParamNestedLoopRow
    {
      get { return FParamNestedLoopRow; }
    }

    public TClassificationRule RuleType
    {
      get { return FRuleType; }
    }

    /// <summary>
    /// Fill in data from xml string
    /// </summary>
    /// <param name="aXML">xml string</param>
    public void FillDataFromXML(string aXML)
    {
      XmlReader reader;
      reader = XmlReader.Create(new StringReader(aXML));
      // Positions the reader on the root element so the loop's first pass can read its type
      // attribute.
      reader.MoveToContent();
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          // Only the type attribute is read from the Criteria element itself; its children are
          // handled on later passes of the loop.
          if (reader.Name == C_Classification.Criteria)
          {
            // Get an attribute.
            string strType = reader.GetAttribute(C_Classification.Type);
            // A missing type attribute leaves FRuleType at its current value, which is None after
            // construction.
            if (strType != null)
            {
              FRuleType = TranslateRule(strType);
            }
          }
          else if (reader.Name == C_Classification.NumberOfTables)
          {
            // int.TryParse writes 0 into the field when the text is not a number, so "abc" gives 0
            // rather than the -1 default; a valid value such as "3" gives 3.
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FNoofTables);
          }
          else if (reader.Name == C_Classification.Object)
          {
            FDBObjs.Add(new TDatabaseObject(ZenmeMex.Common.TXMLOperator.readNodeTreeString(reader)));
          }
          else if (reader.Name == C_Classification.PFTRow)
          {
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FParamFullTableScanRow);
          }
          else if (reader.Name == C_Classification.PFTSize)
          {
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FParamFullTableScanSize);
          }
          else if (reader.Name == C_Classification.PNLRow)
          {
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FParamNestedLoopRow);
          }
          else if (reader.Name == C_Classification.PNLSize)
          {
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FParamNestedLoopSize);
          }
          else if (reader.Name == C_Classification.PTableNumber)
          {
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FParamProblematicTableNo);
          }
          else if (reader.Name == C_Classification.CTableNumber)
          {
            int.TryParse(ZenmeMex.Common.TXMLOperator.readNodeValue(reader), out FParamComplexTableNo);
          }
        }
        else if (reader.NodeType == XmlNodeType.EndElement)
        {
          // Parsing ends at the first closing Criteria tag; without one the loop reads to the end
          // of the input.
          if (reader.Name == C_Classification.Criteria)
            return;
        }
      } while (reader.Read());
    }
  }
}
