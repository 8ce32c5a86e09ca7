/*
 * String keys for saving a control's size, position and name, plus a Layout name and the text
 * "1.0".
 */
namespace ZenmeMex.Common
{
    public static class SaveLayoutConsts
    {
        public const string Height = "height";
        public const string Width = "width";
        public const string Top = "top";
        public const string Left = "left";
        public const string Name = "name";
        public const string Control = "control";
        public const string Layout = "Layout";
        public const string _10 = "1.0";
    }
}
