using System;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// Shared helpers of the Oracle edition (written from its callers; only what SQL Lab calls).
    /// </summary>
    public static class TOracleCommon
    {
        /// <summary>
        /// The Oracle edition's help file, the same file ZenmeMex.Common.HelpExecuter opens for Oracle.
        /// </summary>
        public static string GetOracleHelpFile()
        {
            return TCommon.GetHelpLocation() + "QSOO_Help.chm";
        }

        public static readonly int DEFAULT_NUMBER = -1;

        /// <summary>Sub-modules whose layouts are kept under their own file names.</summary>
        public enum TLayoutsSubName { None, Criteria }

        /// <summary>The Oracle modules' default layouts (none ships: the resource holds no layout, so the designers' layouts stay).</summary>
        public static readonly System.Resources.ResourceManager rsLayoutsRM = new System.Resources.ResourceManager("ZenmeMex.Oracle.Common.rsLayouts", typeof(TOracleCommon).Assembly);

        /// <summary>The workflow job that sends the editor's statement to SQL Lab.</summary>
        public static WFSSQLToLab ConstructWFSSQLToLab(string aConProfile, string aSchema, SQLTextEditorCtrl aEditor, LabMode aMode)
        {
            return new WFSSQLToLab { ConProfile = aConProfile, ParsingUser = aSchema, SQLText = aEditor.SQLText, Mode = aMode };
        }

        /// <summary>The workflow job that sends the editor's statement to the optimization queue.</summary>
        public static WFSSQLinQueue ConstructWFSSQLinQueue(string aConProfile, string aSchema, SQLTextEditorCtrl aEditor, TBaseCommon.ProductModule aModule)
        {
            return new WFSSQLinQueue { ConProfile = aConProfile, ParsingUser = aSchema, SQLText = aEditor.SQLText, SourceModule = aModule };
        }

        /// <summary>Opens the Oracle help file at the topic with that id.</summary>
        public static void ShowOracleHelpTopic(System.Windows.Forms.Control aParent, int aTopicId)
        {
            System.Windows.Forms.Help.ShowHelp(aParent, GetOracleHelpFile(), System.Windows.Forms.HelpNavigator.TopicId, aTopicId.ToString());
        }

        /// <summary>The "no date" value of dates read from the engine.</summary>
        public static readonly DateTime DEFAULT_DATETIME = new DateTime();

        /// <summary>True for "TRUE"/"True"/"true"/"T"/"t"; false for anything else. The result is also written to aResult.</summary>
        public static bool VagueParseBool(string aValue, out bool aResult)
        {
            aResult = aValue == "TRUE" || aValue == "True" || aValue == "true" || aValue == "T" || aValue == "t";
            return aResult;
        }
    }
}
