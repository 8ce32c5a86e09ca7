/*
 * Creates two independent appearance managers at type initialisation, one general and one for the
 * syntax editor, so font changes to one never reach the other. The private setters keep both
 * references fixed for the process lifetime.
 */
namespace ZenmeMex.Common.Business.Appearance
{
    public static class GlobalSettings
    {
        static GlobalSettings()
        {
            Appearance = new AppearanceManager();
            SyntaxEditorAppearance = new AppearanceManager();
        }

        public static IAppearanceManager Appearance
        {
            get;
            private set;
        }

        public static IAppearanceManager SyntaxEditorAppearance
        {
            get;
            private set;
        }
    }
}
