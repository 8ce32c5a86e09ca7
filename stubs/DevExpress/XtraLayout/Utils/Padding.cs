// Stand-in for DevExpress.XtraLayout.Utils.Padding (DevExpress, not served): the spacing inside a layout item (left,
// right, top, bottom).
namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
