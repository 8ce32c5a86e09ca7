/*
 * Message kinds with implicit values, from mtNone as 0 to mtExecuteNonDispatch as 14; adding a
 * member mid-list shifts every value after it.
 */
namespace Torritix.Tuning.Common.Business
{
	/// <summary>
	/// The message types
	/// </summary>
	public enum TMsgType
	{
		mtNone, 
		mtCopyDataHandle, 
		mtExecute, 
		mtProgress, 
		mtComplete, 
		mtHeartbeat, 
		mtCloseOOP,		
		mtLoadEngine,  
		mtUnLoadEngine,  
		mtDetachEngine,  
		mtReAttachEngine,  
		mtKillEngine, 
		mtDebugOn, 
		mtDebugOff,
		mtExecuteNonDispatch
	}
}
