namespace ZenmeMex.Common.Business.Concurrent
{
    /// <summary>Text match style when compare key.</summary>
	public enum TKeyMatchStyle
	{
		/// <summary>
		/// None is 0, the value of an unset style.
		/// </summary>
		None,
        AnyLevel,
        OneLowerLevel,
        Whole
	}
}
