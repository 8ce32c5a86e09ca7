namespace ZenmeMex.Common.Business
{
    /// <summary>Message type that copydata message support. 
    /// See references of TSQLTuningBaseIMP.TCopyDataMsg.</summary>
    public enum TMsgType
    {
        /// <summary>
        /// The numbers are explicit and identify the kind of copy data message. Keep existing
        /// values unchanged and add new types after 14.
        /// </summary>
        mtNone = 0,				//Place Holder
        mtCopyDataHandle = 1,	//Setting 
        mtExecute = 2,			//A OOPCommand (usually)
        mtProgress = 3,			//Progress message 
        mtComplete = 4,			//A OOPMessage
        mtHeartbeat = 5,	
        mtCloseOOP = 6,			//Close OOP only
        mtLoadEngine = 7,		//Load        
        mtUnLoadEngine = 8,     //Unload
        mtDetachEngine = 9,	    //Detach the connection
        mtReAttachEngine = 10,   //Reattach the connection
        mtKillEngine = 11,       //Kill
        mtDebugOn = 12,             //DebugOn
        mtDebugOff = 13,            //DebugOff
        mtExecuteNonDispatch = 14,            //ExecuteNonDispatch
        mtRequestCancel = 15,            //The engine asks its host window to close (009 TWinCopyDataControl)
    }
}
