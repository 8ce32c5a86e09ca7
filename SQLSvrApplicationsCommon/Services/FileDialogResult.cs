// ZenmeMex.SQLSvr.Applications.Common.Services.FileDialogResult (written from its callers in 012): the files chosen
// in a file dialog; not valid when it was cancelled.
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Applications.Common.Services
{
    public class FileDialogResult
    {
        public FileDialogResult(IList<string> aFileNames)
        {
            FileNames = aFileNames ?? new string[0];
        }

        public IList<string> FileNames { get; }
        public bool IsValid => FileNames.Count > 0;
    }
}
