// Stand-in for DevExpress.Utils.SerializableAppearanceObject (DevExpress, not served): an appearance a designer stores.
namespace DevExpress.Utils
{
    public class SerializableAppearanceObject : AppearanceObject
    {
    }
}
