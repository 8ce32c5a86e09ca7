/*
 * Provides two process-wide appearance settings, one general and one for the syntax editor, each a
 * separate AppearanceManager created once by the static constructor.
 */
namespace Torritix.Tuning.Common.Business.Appearance
{
    public static class GlobalSettings
    {
        static GlobalSettings()
        {
            GlobalSettings.Appearance = new AppearanceManager();
            GlobalSettings.SyntaxEditorAppearance = new AppearanceManager();
        }
        public static IAppearanceManager Appearance { get; private set; }
        public static IAppearanceManager SyntaxEditorAppearance { get; private set; }
    }
}
