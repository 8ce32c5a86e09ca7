namespace ZenmeMex.Common.Business
{
    /// <summary>Error type. Used for messaging boxes that show error</summary>
    public enum TErrType
    {
        /// <summary>
        /// 1 and 2 stand for the letters noted beside them, so keep these numbers fixed.
        /// </summary>
        EUnknown = 0,
        EError = 1, //'e'
        EException = 2//'x'
    }
}
