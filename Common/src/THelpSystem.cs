// Written for the build: no copy came with the source. The help-topic table and help-provider link that
// 014's THelpFile calls (ConvertConstToDataTable, linkHelpProvider), with the names in HelpSystemConsts.
using System;
using System.Data;
using System.Windows.Forms;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common
{
    public static class THelpSystem
    {
        /// <summary>Turns the help header text ("#define Topic HelpId" lines) into a Topic/HelpId table, Topic upper-cased.</summary>
        public static DataTable ConvertConstToDataTable(object aConst)
        {
            DataTable table = new DataTable();
            table.Columns.Add(HelpSystemConsts.Topic);
            table.Columns.Add(HelpSystemConsts.HelpId);
            try
            {
                foreach (string line in Convert.ToString(aConst).Replace(HelpSystemConsts.ConvertConstToDataTableReplayChara, "").Split('\r', '\n'))
                {
                    string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length == 3 && parts[0] == "#define")
                        table.Rows.Add(parts[1].ToUpper(), parts[2]);
                }
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendError(LogCategory.Common, HelpSystemConsts.THelpSystemConvertHelpFileToDataTableInFunctionConvertConstToDataTableError + ex.Message);
            }
            return table;
        }

        /// <summary>Makes F1 on the control open the help topic with this id.</summary>
        public static void linkHelpProvider(HelpProvider aHelpProvider, Control aControl, string aHelpId)
        {
            aHelpProvider.SetHelpKeyword(aControl, aHelpId);
            aHelpProvider.SetHelpNavigator(aControl, HelpNavigator.TopicId);
            aHelpProvider.SetShowHelp(aControl, true);
        }
    }
}
