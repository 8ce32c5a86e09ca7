/*
 * Holds one conversion definition read from a Conversion XML element: a title, a description, a
 * type code and lists of parameter, replace, variable, package and function names. TranslateToType
 * turns the type code into a TConversionType. FillDatafromXML reads the type attribute from the
 * Conversion element and appends each matching child element's value to its list in document
 * order. GetCobolConversionData then joins the Packages and Replaces lists into comma-separated
 * text for COBOL-related types.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace ZenmeMex.SQLSvr.Common
{
  /// <summary>
  /// Conversion informalition
  /// </summary>
  public class TConversion
  {
    /// <summary>
    /// Title and description default to empty strings; a later Title or Desc element overwrites an
    /// earlier one.
    /// </summary>
    private string FTitle;
    private string FDesc;
    private TConversionType FType;
    /// <summary>
    /// Each list starts empty and FillDatafromXML only appends to it, so calling FillDatafromXML
    /// twice accumulates the values of both fragments.
    /// </summary>
    private List<string> FParams;
    private List<string> FReplaces;
    private List<string> FVariables;
    private List<string> FPackages;
    private List<string> FFunctions;
    private SQLConversionInfo FSQLConversionInfo = new SQLConversionInfo();

    public TConversion()
    {
      FTitle = string.Empty;
      FDesc = string.Empty;
      FType = TConversionType.NotAssigned;
      FParams = new List<string>();
      FReplaces = new List<string>();
      FVariables = new List<string>();
      FPackages = new List<string>();
      FFunctions = new List<string>();
    }

    /// <summary>
    /// Runs the default constructor first so every list exists before FillDatafromXML appends to
    /// it.
    /// </summary>
    public TConversion(string aXML) : this()
    {
      FillDatafromXML(aXML);
    }

    /// <summary>
    /// Clears and releases all five lists when the instance is finalized.
    /// </summary>
    ~TConversion()
    {
      FParams.Clear();
      FParams = null;

      FReplaces.Clear();
      FReplaces = null;

      FVariables.Clear();
      FVariables = null;

      FPackages.Clear();
      FPackages = null;

      FFunctions.Clear();
      FFunctions = null;
    }

    
    private void ReadConvertTileDesc(XmlReader aXML)
    {
      
    }


    public string Title
    {
      get { return FTitle; }
    }

    public string Desc
    {
      get { return FDesc; }
    }

    public SQLConversionInfo SQLConversionInfo
    {
      get { return FSQLConversionInfo; }
    }

    public TConversionType Type
    {
      get { return FType; }
    }
    /// <summary>
    /// Param definition 
    /// </summary>
    public List<string> Params
    {
      get { return FParams; }
    }

    /// <summary>
    /// Replace variable definition
    /// </summary>
    public List<string> Replaces
    {
      get { return FReplaces; }
    }

    /// <summary>
    /// Variable definition
    /// </summary>
    public List<string> Variables
    {
      get { return FVariables; }
    }

    public List<string> Packages
    {
      get { return FPackages; }
    }

    public List<string> Functions
    {
      get { return FFunctions; }
    }

    /// <summary>
    /// Translate the type from string to TConversionType
    /// </summary>
    /// <param name="aType">type as string</param>
    /// <returns>type as TConversionType</returns>
    public TConversionType TranslateToType(string aType)
    {
      // The initial value is overwritten on every path. Matching is exact and case-sensitive, so
      // "CVCoC" gives Cobol_VCoC, while "cvcoc", null or unknown text such as "X" gives
      // NotAssigned.
      TConversionType resType = new TConversionType();
      switch(aType)
      {
        case "Trig":
          resType = TConversionType.Trigger;
          break;
        case "INTO":
          resType = TConversionType.IntoClause;
          break;
        case "CUR":
          resType = TConversionType.CursorExecPlan;
          break;
        case "Pa":
          resType = TConversionType.ExternalParameter;
          break;
        case "V":
          resType = TConversionType.LocalVariables;
          break;
        case "S":
          resType = TConversionType.SCLD;
          break;
        case "C":
          resType = TConversionType.COBOL;
          break;
        case "CVCoC":
          resType = TConversionType.Cobol_VCoC;
          break;
        case "CVCo":
          resType = TConversionType.Cobol_VCo;
          break;
        case "CVC":
          resType = TConversionType.Cobol_VC;
          break;
        case "CCoC":
          resType = TConversionType.Cobol_CoC;
          break;
        case "CV":
          resType = TConversionType.Cobol_V;
          break;
        case "CCo":
          resType = TConversionType.Cobol_Co;
          break;
        case "CC":
          resType = TConversionType.Cobol_C;
          break;
        case "D":
          resType = TConversionType.Date;
          break;
        default:
          resType = TConversionType.NotAssigned;
          break;
      }
      return resType;
    }

    /// <summary>
    /// Fill struct using xml string
    /// </summary>
    /// <param name="aXML">xml string</param>
    public void FillDatafromXML(string aXML)
    {
      XmlReader reader;
      string type = "";
      reader = XmlReader.Create(new StringReader(aXML));
      // MoveToContent skips any declaration or whitespace so the first pass sees the root element,
      // where the type attribute is read.
      reader.MoveToContent();
      do
      {
        if (reader.NodeType == XmlNodeType.Element)
        {
          if (reader.Name == C_Conversion.Conversion)
          {
            // Get an attribute.
            type = reader.GetAttribute(C_Conversion.ConversionType);
            // A Conversion element without the type attribute keeps FType at NotAssigned or at its
            // earlier value.
            if (type != null)
            {
              FType = TranslateToType(type);
            }
          }
          else if (reader.Name == C_Conversion.ParamPName)
          {
            // The value of each ParamPName element is appended, so a repeated name appears once
            // per occurrence, in document order.
            FParams.Add(ZenmeMex.Common.TXMLOperator.readNodeValue(reader));
          }
          else if (reader.Name == C_Conversion.ReplaceRName)
          {
            FReplaces.Add(ZenmeMex.Common.TXMLOperator.readNodeValue(reader));
          }
          else if (reader.Name == C_Conversion.VariableVName)
          {
            FVariables.Add(ZenmeMex.Common.TXMLOperator.readNodeValue(reader));
          }
          else if (reader.Name == C_Conversion.PackagePName)
          {
            FPackages.Add(ZenmeMex.Common.TXMLOperator.readNodeValue(reader));
          }
          else if (reader.Name == C_Conversion.FunctionFName)
          {
            FFunctions.Add(ZenmeMex.Common.TXMLOperator.readNodeValue(reader));
          }
          else if (reader.Name == C_Conversion.Title)
          {
            FTitle = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
          else if (reader.Name == C_Conversion.Desc)
          {
            FDesc = ZenmeMex.Common.TXMLOperator.readNodeValue(reader);
          }
        }
        else if (reader.NodeType == XmlNodeType.EndElement)
        {
          // Stops at the closing Conversion tag; anything after it in the input is not read.
          if (reader.Name == C_Conversion.Conversion)
            return;
        }
      } while (reader.Read());
    }

    /// <summary>
    /// Get the cobol variable use conversion profile
    /// </summary>
    /// <param name="strVariable">conversion variable</param>
    /// <param name="strReplaceVariable">replace variable</param>
    /// <returns>cobol variable</returns>
	public Object GetCobolConversionData(ref string strVariable, ref string strReplaceVariable)
    {
      // objVariable is never assigned, so the method returns null in every case; its results come
      // only through the two ref strings.
      Object objVariable = null;

      // Only COBOL, Cobol_VCoC, Cobol_VCo, Cobol_VC and Cobol_V change the strings; Cobol_CoC and
      // every other type leave both untouched.
      switch (this.Type)
      {
        case TConversionType.COBOL:
        case TConversionType.Cobol_VCoC:
        case TConversionType.Cobol_VCo:
        case TConversionType.Cobol_VC:
        case TConversionType.Cobol_V:
          // Packages are appended to whatever strVariable already holds, separated by ", " with no
          // separator after the last, so "x" plus ["A","B"] becomes "xA, B".
          if (this.Packages.Count > 0)
          {
            for (int i = 0; i < this.Packages.Count; i++)
            {
              if (i != (this.Packages.Count - 1))
                strVariable = strVariable + this.Packages[i].ToString() + ", ";
              else
                strVariable = strVariable + this.Packages[i].ToString();
            }
          }
          // Replaces are joined the same way into strReplaceVariable, so "" plus ["R1"] becomes
          // "R1".
          if (this.Replaces.Count > 0)
          {
            for (int i = 0; i < this.Replaces.Count; i++)
            {
              if (i != (this.Replaces.Count - 1))
                strReplaceVariable = strReplaceVariable + this.Replaces[i].ToString() + ", ";
              else
                strReplaceVariable = strReplaceVariable + this.Replaces[i].ToString();
            }
          }
          break;
        case TConversionType.Cobol_CoC:
          break;
      }

      return objVariable;
    }
  }
}
