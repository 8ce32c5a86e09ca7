/*
 * Chart text pieces. The two DisplayZoomPercent parts wrap a number, so "(" + 150 + "%)" gives
 * "(150%)".
 */
namespace ZenmeMex.SQLWorkload {
    public static class UIAAdviseProgGrapConsts {
        public const string CancelColorChange_0 = "0";
        public const string OriginY = "OriginY";
        public const string DisplayZoomPercent_Cloase = "%)";
        public const string DisplayZoomPercent_Open = "(";
        public const string ChartMouseMove_0 = "0";
        public const string Arrow_Up = " ^";
    }
}
