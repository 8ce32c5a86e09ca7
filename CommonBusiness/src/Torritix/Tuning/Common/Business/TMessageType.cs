/*
 * Values are explicit, 0 to 5, so reordering the members leaves their numbers fixed.
 */
namespace Torritix.Tuning.Common.Business
{
    public enum TMessageType
    {
        Content = 0,        
        Dispatcher_Wait = 1,
        Dispatcher_Invalid = 2,
        Abort = 3,
        Complete = 4,
        Engine_Error=5
    }
}
