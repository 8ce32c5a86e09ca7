// ZenmeMex.SQLSvr.Applications.Common.Services.IFileDialog (written from its callers in 012): the open-file dialog
// the host shows over an owner view, for files of the given types, one or several.
using System.Collections.Generic;
using System.Waf.Applications.Services;

namespace ZenmeMex.SQLSvr.Applications.Common.Services
{
    public interface IFileDialog
    {
        FileDialogResult ShowOpenFileDialog(object aOwner, IEnumerable<FileType> aFileTypes, FileType aDefaultFileType, string aDefaultFileName, bool aMultiselect);
    }
}
