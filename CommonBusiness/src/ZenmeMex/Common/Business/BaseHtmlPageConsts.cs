/*
 * Element names, a path separator, an HTML file extension and an empty NO_DATA element used when
 * building HTML pages. FileNameEndPath is a single backslash that joins a folder and a file name.
 */
namespace ZenmeMex.Common.Business
{
    public static class BaseHtmlPageConsts
    {
        public const string Content = "Content";
        public const string Description = "Description";
        public const string Title = "Title";
        public const string PageError = "PageError";
        public const string FileNameEndPath = "\\";
        public const string NO_DATA = "<NO_DATA />";
        public const string Html = ".html";
        public const string PageDetails = "PageDetails";
        public const string DataWithTabHeader = "DataWithTabHeader";
        public const string CSS = "CSS";
    }
}
