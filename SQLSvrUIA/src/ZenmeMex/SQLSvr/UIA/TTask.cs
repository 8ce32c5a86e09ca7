// Written from its caller (UIAController.ProcessUIRequest_DispatcherLinkup); no file held it.
namespace ZenmeMex.SQLSvr.UIA
{
    internal static class TTask
    {
        /// <summary>aCount lists of aWidth empty connection profiles, one list per linked-up request.</summary>
        public static string[][] EmptyArray(int aCount, int aWidth)
        {
            string[][] vResult = new string[aCount][];
            for (int i = 0; i < aCount; i++)
                vResult[i] = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(string.Empty, aWidth));
            return vResult;
        }
    }
}
