// Stand-in for DevExpress.Utils.Drawing.ObjectPainter (DevExpress, not served): draws one kind of element.
namespace DevExpress.Utils.Drawing
{
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e) { }
    }
}
