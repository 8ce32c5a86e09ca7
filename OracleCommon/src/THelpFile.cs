using System.IO;
using System.Windows.Forms;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Links a control to its topic in the help file its HelpProvider names (written from its callers).
    /// </summary>
    public static class THelpFile
    {
        public static void AssignHelpTopic(HelpProvider hp, Control sender, HelpTopics aTopic)
        {
            // As in the SQL Server edition's THelpFile, a missing help file is only logged.
            if (!File.Exists(hp.HelpNamespace))
                TBaseLogMessage.SendError(LogCategory.Common, "Help file does not exist: " + hp.HelpNamespace);
            hp.SetHelpNavigator(sender, HelpNavigator.Topic);
            hp.SetHelpKeyword(sender, aTopic.ToString());
            hp.SetShowHelp(sender, true);
        }

        /// <summary>Links the control and every control inside it to the topic.</summary>
        public static void AssignHelpTopicCascade(HelpProvider hp, Control sender, HelpTopics aTopic)
        {
            AssignHelpTopic(hp, sender, aTopic);
            foreach (Control child in sender.Controls)
                AssignHelpTopicCascade(hp, child, aTopic);
        }
    }
}
