/*
 * Holds a resource name and two format strings that skip index 0. ATRESULT1ATRESULT needs two
 * arguments and the qrev link needs three; with fewer, string.Format throws.
 */
namespace ZenmeMex.Common
{
    public static  class QREVBrowserConsts
    {
        public const string CHCRES         = "CHC.RES";
        public const string ATRESULT1ATRESULT = "<ATRESULT>{1}</ATRESULT>";
	    public const string QrevCHCRevTopid1Res2= @"qrev:CHC.rev?topid={1}&res={2}";
    }
}
