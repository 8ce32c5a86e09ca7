/*
 * Enumerations shared across the namespace: action scope, connection status, display mode and
 * style, font underline style, and whether UI binding goes through properties or fields.
 */
namespace ZenmeMex.Common
{
    public enum TActionScope
    {
        All,

        Selected,

        Current,

        Focused,

        Custom
    }

    public enum TConnectStatus
    {
        NONE = 0,

        FAILED = -1,

        DONE = 0
    }

    public enum TDisplayMode
    {
        Default,

        Quest,

        DevExpress,

        HyperLink
    }

    public enum TDisplayStyle
    {
        Default,

        ForShowPopup
    }

    public enum TFontLineStyle
    {
        AutoUnderline,

        UserFont,

        Underline,
        None,
    }

    public enum UIBindingFlags
    {
        Property,

        Field
    }
}
