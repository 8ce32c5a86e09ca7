// Stand-in for the DevExpress.Utils.Zip namespace (DevExpress, not served): the code only imports the namespace, so it
// holds this one type and nothing calls it.
namespace DevExpress.Utils.Zip
{
    public static class Crc32
    {
    }
}
