/*
 * Key names for breadcrumb data and caption, plus one style name.
 */
namespace ZenmeMex.Common
{
    public static class BreadCrumbConsts
    {
        public const string Data             = "Data";
        public const string Caption          = "Caption";

        public const string DevExpressStyle  = "DevExpress Style";
    }
}
