namespace Torritix.Tuning.SQLSvr.Business.Common
{
    #region Temp Define

    /// <summary>
    /// Define column type
    /// </summary>
    public enum CustomColumnType
    {
        /// <summary>
        /// Column type initial state
        /// </summary>
        None = 0,
        /// <summary>
        /// Column type is "EmptyName"
        /// </summary>
        EmptyName = 1,
        /// <summary>
        /// Column type is "CustomDefine"
        /// </summary>
        CustomDefine = 2
    }

    #endregion
}
