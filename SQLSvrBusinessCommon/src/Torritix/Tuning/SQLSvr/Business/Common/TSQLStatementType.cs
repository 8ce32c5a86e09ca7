namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// TSQLStatement Type
    /// </summary>
    public enum TSQLStatementType
    {
        /// <summary>
        /// Select
        /// </summary>
        Select,
        /// <summary>
        /// Delete
        /// </summary>
        Delete,
        /// <summary>
        /// Update
        /// </summary>
        Update,
        /// <summary>
        /// Insert
        /// </summary>
        Insert,
        /// <summary>
        /// Merge 
        /// </summary>
        Merge,

        /// <summary>
        /// SelectInto and the DDL members have no text mapping in TSQLSvrCommonString; they convert
        /// to "Unknown" and display as an empty string.
        /// </summary>
        SelectInto, 
      /// <summary>
        /// Create table
        /// </summary>
		CreateTable,
      /// <summary>
        /// Create index
        /// </summary>
        CreateIndex,
      /// <summary>
        /// Drop table
        /// </summary>
		DropTable,
      /// <summary>
        /// Drop index
        /// </summary>
		DropIndex,
        /// <summary>
        /// Unknow
        /// </summary>
        Unknow
    }
}
