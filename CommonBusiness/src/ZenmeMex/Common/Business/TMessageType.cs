namespace ZenmeMex.Common.Business
{
    // TSQLTuningCOMServer

    /// <summary>Message type.</summary>
    public enum TMessageType
    {
        /// <summary>
        /// The values are explicit, and Content is 0, so an unset field reads as content.
        /// </summary>
        Content = 0, // This is type content , 
        Dispatcher_Wait = 1, // This is the type when engine busy.
        Dispatcher_Invalid = 2, // This is the type when engine is invalid
        Abort = 3, // This is the type when engine handle request_abort event.
        Complete = 4, // This is the type when engine handle complete
        Engine_Error = 5,  // This is the type when engine error occurs.
        Start = Dispatcher_Wait, // Find SQL's name for the dispatcher's Wait: its job is queued and starts.
        Information = 7, // A note from the engine that carries no data.
        Warning = 8 // The engine warns; the job goes on.
    }

    /// <summary>
    /// Plain names run to 12, SQLsvr_ names take 13 to 19, and DB2 takes 20. Each new entry needs
    /// an unused number.
    /// </summary>
    public enum TMessageLocation
    {
        None = 0,
        Broadcast = 1,
        Main = 2,
        BatchOptimizer = 3,
        SQLab = 4,
        Outlines = 5,
        Analyzer = 6,
        Inspector = 7,
        Scanner = 8,
        SQLFinder = 9,
        Queue = 10,
        SingleSQLab = 11,
        UIA = 12,


        SQLsvr_Scanner = 13,
        SQLsvr_FindSQL = 14,
        SQLsvr_TuningLab = 15,
        SQLsvr_Opt_Queue = 16,
        SQLsvr_GlobalIndexing = 17,
        SQLsvr_ManagePlanGuides = 18,
        SQLsvr_UIA = 19,
        
        DB2_TuningLab = 20,
        TUIEngine_SQLTuning_Workflow = 21, // The SQL Server workflow controller (Find SQL and Optimize Indexes send work on through it).
        // Used by Optimize Indexes (017).
        TUIEngine_UIA_SQLSvr, ControllerContainer, CriteriaSQLServer, sqlworkload,
        AIM,
        TCCW,
    };
}
