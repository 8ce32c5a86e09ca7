// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress, not served): the skin a control asks for; the
// stand-ins draw with WinForms' own look, so it is only kept.
namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel : DevExpress.Skins.ISkinProvider
    {
        public string SkinName { get; set; } = "DevExpress Style";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; }

        /// <summary>The style in use: the skin unless another style is chosen.</summary>
        public ActiveLookAndFeelStyle ActiveStyle { get { return UseDefaultLookAndFeel || Style == LookAndFeelStyle.Skin ? ActiveLookAndFeelStyle.Skin : (ActiveLookAndFeelStyle)Style; } }
        public UserLookAndFeel ActiveLookAndFeel { get { return this; } }

        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }
}
