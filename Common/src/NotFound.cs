/*
 * Choices for a missing item: None, Add or Ignore, numbered 0 to 2.
 */
namespace ZenmeMex.Common
{
    public enum NotFound
    {
        None    = 0,
        Add     = 1,
        Ignore  = 2
    }
}
