/*
 * Resolves help for the application: the help file path depends on the configured database type,
 * and context help opens that file at a numeric topic id looked up from a topic name. Topic names
 * map to ids only when the database type is SQL Server.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common

{
	/// <summary>
	/// Exported to MEF with a shared creation policy, so importers in one container receive the
	/// same instance.
	/// </summary>
	[Export(typeof(IHelpExecuter))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class HelpExecuter : IHelpExecuter
	{
		
		#region PrivateMethods
		
		/// <summary>
		/// Maps a topic name to its id as a string; for example "Batch_Details_Page" gives "1140",
		/// while its "_SQLTrace" variant gives "1157".
		/// </summary>
		private string TopicStringToTopicId(string aTopicString)
		{
			if (TCommon.DatabaseType == TDatabaseType.SQL_Server) {
				#region SQLServerTopics
				switch (aTopicString) {
					case "About_Finding_SQL":
						return ("1139");
					case "Batch_Details_Page":
						return ("1140");
					case "Create_Find_SQL_Session":
						return ("1141");
					case "Database_Object_Details_Page":
					    return ("1142");
					case "Find_SQL_Homepage":
						return ("1143");
					case "Select_Connection_Find_SQL":
						return ("1144");
					case "SQL_Details_Page":
						return ("1145");
					case "Top_Batches_Page":
						return ("1146");
					case "Top_Database_Objects_Page":
						return ("1147");
					case "Top_SQL_Statements_Page":
						return ("1148");
					case "Find_SQL_About_Execution_Plan":
						return ("1149");
					case "Connect_to_SQL_Server":
						return ("1092");
					case "Top_SQL_Statements_Page_SQLTrace":
						return ("1164");
					case "Top_Batches_Page_SQLTrace":
						return ("1162");
					case "Top_Database_Objects_Page_SQLTrace":
						return ("1163");
					case "SQL_Details_Page_SQLTrace":
						return ("1161");
					case "Batch_Details_Page_SQLTrace":
						return ("1157");
					case "Database_Object_Details_Page_SQLTrace":
						return ("1158");
					case "Select_Connection_Find_SQL_SQLTrace":
						return ("1159");
					case "Start_finding_SQL_from_SQL_Trace":
						return ("1168");
					// Unknown names fall back to the same id as About_Finding_SQL instead of
					// failing.
					default:
						return ("1139");
				}
				#endregion
			}
			
			// Any database type other than SQL Server gets no mapped id.
			return ("");
		}
		#endregion


		#region IHelpExecuter Members

		void IHelpExecuter.ShowContextHelp(string aFilePath, string aTopicId)
		{
			// aTopicId holds a topic name, which is translated to an id before the call.
			Help.ShowHelp(null, aFilePath, HelpNavigator.TopicId, TopicStringToTopicId(aTopicId));
		}

		string IHelpExecuter.GetHelpFilePath()
		{
			switch (TCommon.DatabaseType) {
				case TDatabaseType.Oracle:
					return (TCommon.GetHelpLocation() + "QSOO_Help.chm");
				case TDatabaseType.SQL_Server:
					return (TCommon.GetHelpLocation() + "QSOSS_Help.chm");
				default:
					return ("");
			}
		}

		#endregion
	}
}
