// Stand-in for the Foglight Performance Analysis repository (another product's, which can't be had here): its tables in
// a data source of the Oracle stand-in, filled by the user with plain INSERTs. The layout:
//   QUEST_PA_INSTANCE(INSTANCE_ID, INSTANCE_NAME, HOST_NAME, DB_NAME)      the monitored instances
//   QUEST_PA_PERIOD(PERIOD_ID, INSTANCE_ID, START_TIME, END_TIME)          the time ranges sampled ('YYYY-MM-DD HH:MM:SS')
//   QUEST_PA_SQL(PERIOD_ID, SQL_ID, SQL_TEXT, DB_USER, PROGRAM, MODULE, ACTION, CLIENT_INFO,
//                EXECUTIONS, CPU_TIME, ELAPSED_TIME, BUFFER_GETS, DISK_READS)  each statement a session ran in a range,
//                with the session's user and program and the statement's statistics (times in microseconds)
namespace System.Data.OracleClient
{
    public static class QuestPARepository
    {
        private const string C_Layout = @"
CREATE TABLE QUEST_PA_INSTANCE(INSTANCE_ID INTEGER PRIMARY KEY, INSTANCE_NAME TEXT, HOST_NAME TEXT, DB_NAME TEXT);
CREATE TABLE QUEST_PA_PERIOD(PERIOD_ID INTEGER PRIMARY KEY, INSTANCE_ID INTEGER REFERENCES QUEST_PA_INSTANCE, START_TIME TEXT, END_TIME TEXT);
CREATE TABLE QUEST_PA_SQL(PERIOD_ID INTEGER REFERENCES QUEST_PA_PERIOD, SQL_ID TEXT, SQL_TEXT TEXT, DB_USER TEXT, PROGRAM TEXT, MODULE TEXT,
  ACTION TEXT, CLIENT_INFO TEXT, EXECUTIONS INTEGER, CPU_TIME INTEGER, ELAPSED_TIME INTEGER, BUFFER_GETS INTEGER, DISK_READS INTEGER);";

        /// <summary>Makes the repository's tables in the open connection's database.</summary>
        public static void Create(OracleConnection aConnection)
        {
            new OracleCommand(C_Layout, aConnection).ExecuteNonQuery();
        }
    }
}
