using System.Windows.Forms;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Editor of one index's advanced options (fill factor, pad index, locks, ...) inside ucVirtualIndex's
    /// options popup. Written from ucVirtualIndex's calls: it edits a copy of the options, limited to what
    /// the connection's version supports, and hands a copy back.
    /// </summary>
    public class ucIndexAdvancedOptions : UserControl
    {
        private readonly PropertyGrid FGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
        private TIndexOption FOption = new TIndexOption();

        public ucIndexAdvancedOptions()
        {
            Controls.Add(FGrid);
            FGrid.SelectedObject = FOption;
        }

        public int OptionWindowExpectHeight
        {
            get { return 240; }
        }

        public void InitUcIndexAdvancedOptions(DBVersions aDBVersion, TIndexOption aOption, bool aIsUnique)
        {
            FOption = aOption == null ? new TIndexOption() : aOption.Clone();
            FOption.ConvertOptionByDBVersion(aDBVersion);
            if (!aIsUnique)
                FOption.IgnoreDupKey = EnumIdxAdvOptionState.NONE;
            FGrid.SelectedObject = FOption;
        }

        public TIndexOption GetIndexOptionFromIdxAdvOptions(DBVersions aDBVersion, bool aIsUnique)
        {
            TIndexOption result = FOption.Clone();
            result.ConvertOptionByDBVersion(aDBVersion);
            if (!aIsUnique)
                result.IgnoreDupKey = EnumIdxAdvOptionState.NONE;
            return result;
        }
    }
}
