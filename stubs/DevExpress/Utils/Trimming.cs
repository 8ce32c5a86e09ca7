// Stand-in for DevExpress.Utils.Trimming (DevExpress, not served): the members called.
namespace DevExpress.Utils
{
    public enum Trimming
    {
        Default,
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath,
    }
}
