namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Explicit numbers. None is 0, so it is also the value of an unset field.
    /// </summary>
    public enum CustomFontUserType
    {
        None = 0,
        SQLTextEditor = 1,
        DataGrid = 2,
        Report = 3,
    }
}
