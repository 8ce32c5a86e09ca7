/*
 * Supplies the element and attribute names used in classification rule XML, and each getter
 * returns a fixed string equal to its own property name.
 */
namespace ZenmeMex.SQLSvr.Common
{
  /// <summary>
  /// Classification constants
  /// </summary>
  public static class C_Classification
  {
    /// <summary>
    /// These are static read-only properties, not const fields, so callers read the string at run
    /// time instead of having the value copied into their own compiled code.
    /// </summary>
    public static string Name
    {
      get { return "Name"; }
    }
    /// <summary>
    /// Returns the same "Desc" string as C_Conversion.Desc, but the two classes define it
    /// separately.
    /// </summary>
    public static string Desc
    {
      get { return "Desc"; }
    }
    public static string ClassificationDesc
    {
      get { return "ClassificationDesc"; }
    }
    public static string Rule
    {
      get { return "Rule"; }
    }
    /// <summary>
    /// SQLClassificationRules and SQLClassification differ only by their suffix, and each returns
    /// its own name exactly.
    /// </summary>
    public static string SQLClassificationRules
    {
      get { return "SQLClassificationRules"; }
    }
    public static string SQLClassification
    {
      get { return "SQLClassification"; }
    }
    public static string Criteria
    {
      get { return "Criteria"; }
    }

    /// <summary>
    /// Read as an attribute of the Criteria element, not as an element of its own.
    /// </summary>
    public static string Type
    {
      get { return "Type"; }
    }
    public static string TypeString
    {
      get { return "TypeString"; }
    }
    /// <summary>
    /// This is a separate name from the PTableNumber and CTableNumber parameter elements further
    /// down.
    /// </summary>
    public static string NumberOfTables
    {
      get { return "NumberOfTables"; }
    }
    public static string Object
    {
      get { return "Object"; }
    }
    public static string ObjectDatabase
    {
      get { return "ObjectDatabase"; }
    }
    public static string ObjectSchema
    {
      get { return "ObjectSchema"; }
    }
    public static string ObjectName
    {
      get { return "ObjectName"; }
    }
    public static string ObjectSize
    {
      get { return "ObjectSize"; }
    }
    public static string Param
    {
      get { return "Param"; }
    }
    /// <summary>
    /// PTableNumber, CTableNumber, PFTSize, PFTRow, PNLSize and PNLRow are child elements that
    /// carry the numeric parameters of a criterion.
    /// </summary>
    public static string PTableNumber
    {
      get { return "PTableNumber"; }
    }
    public static string CTableNumber
    {
      get { return "CTableNumber"; }
    }
    public static string PFTSize
    {
      get { return "PFTSize"; }
    }
    public static string PFTRow
    {
      get { return "PFTRow"; }
    }
    public static string PNLSize
    {
      get { return "PNLSize"; }
    }
    public static string PNLRow
    {
      get { return "PNLRow"; }
    }
    /// <summary>
    /// RuleTitle and RuleDesc each return their own name, which is distinct from the shorter Desc
    /// above.
    /// </summary>
    public static string RuleTitle
    {
      get { return "RuleTitle"; }
    }
    public static string RuleDesc
    {
      get { return "RuleDesc"; }
    }
  }
}
