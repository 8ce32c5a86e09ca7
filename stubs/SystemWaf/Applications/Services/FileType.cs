// Stand-in for System.Waf.Applications.Services.FileType: one entry of a file dialog's type filter, a
// description and a file extension such as ".trc".
namespace System.Waf.Applications.Services
{
    public class FileType
    {
        public FileType(string description, string fileExtension)
        {
            Description = description;
            FileExtension = fileExtension;
        }

        public string Description { get; }

        public string FileExtension { get; }
    }
}
