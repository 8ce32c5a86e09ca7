// Stand-in for DevExpress.Utils.TextOptions (DevExpress, not served): how an appearance lays out its text.
namespace DevExpress.Utils
{
    public class TextOptions
    {
        public Trimming Trimming { get; set; }
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }
}
