/*
 * Supplies the element names used in conversion list XML. Unlike C_Classification, several getters
 * here return a short string that differs from the property name.
 */
namespace ZenmeMex.SQLSvr.Common
{
  /// <summary>
  /// Conversion constants
  /// </summary>
  public static class C_Conversion
  {
    public static string ConversionList
    {
      get { return "ConversionList"; }
    }
    public static string Conversion
    {
      get { return "Conversion"; }
    }
    /// <summary>
    /// Returns "Type", the same string as C_Classification.Type, not "ConversionType".
    /// </summary>
    public static string ConversionType
    {
      get { return "Type"; }
    }
    public static string VariableName
    {
      get { return "VariableName"; }
    }
    /// <summary>
    /// From here on, the property name and the returned string often differ (VName, RName, FName,
    /// PName), so search the XML by the returned value, not by the property name.
    /// </summary>
    public static string VariableVName
    {
      get { return "VName"; }
    }
    public static string Data
    {
      get { return "Data"; }
    }
    public static string ParamNames
    {
      get { return "ParamNames"; }
    }
    /// <summary>
    /// The element name is "PaName", while PackagePName is "PName", so the two lists stay separate.
    /// </summary>
    public static string ParamPName
    {
      get { return "PaName"; }
    }
    public static string ReplaceNames
    {
      get { return "ReplaceNames"; }
    }
    public static string ReplaceRName
    {
      get { return "RName"; }
    }
    public static string FunctionNames
    {
      get { return "FunctionNames"; }
    }
    public static string FunctionFName
    {
      get { return "FName"; }
    }
    public static string PackageNames
    {
      get { return "PackageNames"; }
    }
    public static string PackagePName
    {
      get { return "PName"; }
    }
    public static string Title
    {
      get { return "Title"; }
    }
    public static string Desc
    {
      get { return "Desc"; }
    }
  }
}
