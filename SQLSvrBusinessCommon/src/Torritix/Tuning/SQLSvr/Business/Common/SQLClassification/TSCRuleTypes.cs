namespace Torritix.Tuning.SQLSvr.Business.Common.SQLClassification
{
    /// <summary>
    /// Defines the enumeration describing rule classifications.
    /// </summary>
    public enum TSCRuleTypes : short
    {
        /// <summary>
        /// Indicates this value is invalid.
        /// </summary>
        Unknow = -1,

        /// <summary>
        /// TSQLSvrCommonClass_CXMLRule000001 -  Query
        /// </summary>
        R001 = 1,

        /// <summary>
        /// TSQLSvrCommonClass_CXMLRule000002 -  Statements and objects in each query
        /// </summary>
        R002 = 2,

        /// <summary>
        /// TSQLSvrCommonClass_CXMLRule000003 -  Lists "columns" in a table or resultset
        /// </summary>
        R003 = 3,

        /// <summary>
        /// TSQLSvrCommonClass_CXMLRule000004 -  Lists referenced from, references to and contained elements
        /// </summary>
        R004 = 4,

        /// <summary>
        /// TSQLSvrCommonClass_CXMLRule000005 -  Referential dependencies between all object references.
        /// </summary>
        R005 = 5,

        /// <summary>
        /// TSQLSvrCommonClass_CXMLRule000006 -  Lists all "Operator" within a query
        /// </summary>
        R006 = 6,
        /// <summary>
        /// CXMLRule000007 -  Missing Item
        /// </summary>
        R007 = 7,
        /// <summary>
        /// CXMLRule000008 -  Script Item Not in Parse
        /// </summary>
        R008 = 8
    }
}
