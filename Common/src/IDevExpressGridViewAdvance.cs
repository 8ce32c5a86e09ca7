/*
 * Marks grid views that can require a row to be selected.
 */
namespace ZenmeMex.Common
{
    public interface IDevExpressGridViewAdvance
    {
        bool MustHasRowSelected { get; set; }
    }
}
