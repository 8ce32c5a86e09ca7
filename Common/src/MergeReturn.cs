/*
 * Merge outcomes None, Insert, Update and Merge, numbered 0 to 3.
 */
namespace ZenmeMex.Common
{
    public enum MergeReturn
    {
        None     = 0,
        Insert   = 1,
        Update   = 2,
        Merge    = 3
    }
}
