// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar (DevExpress, not served).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool Stopped { get; set; }
        public bool ShowTitle { get; set; }
    }
}
