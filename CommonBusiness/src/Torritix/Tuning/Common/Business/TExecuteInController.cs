using System.Linq;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Main interface proc when received msg from engine
    /// </summary>
    public delegate object TExecuteInController(object aObject, object bObject);
}
