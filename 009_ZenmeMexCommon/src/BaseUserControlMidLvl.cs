// Written for the build: no copy came with the source. The base of the mid-level user
// controls (AsyncOnSizeChangedBaseUserControlMidLvl, CommonMidLvl): a BaseXtraUserControl.
namespace ZenmeMex.Common
{
    public class BaseUserControlMidLvl : BaseXtraUserControl
    {
    }
}
