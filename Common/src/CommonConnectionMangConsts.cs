/*
 * Holds a single key name, SetOwnerEdit, for connection management code.
 */
namespace ZenmeMex.Common
{
    public static class CommonConnectionMangConsts
    {
        public const string SetOwnerEdit = "SetOwnerEdit";
    }
}
