/*
 * Delegate handling an abort for a dispatcher list passed as an object.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate void TProcessAbortHandle(object aDispatcherList);
}
