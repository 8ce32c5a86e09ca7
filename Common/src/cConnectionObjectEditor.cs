// Written for the build: no copy came with the source. The lookup that lists a connection's objects (schemas,
// parsing users) for Analyze Impact's pages, which fill its data source and columns themselves.
namespace ZenmeMex.Common
{
    public class cConnectionObjectEditor : DevExpressLookUpEdit
    {
    }
}
