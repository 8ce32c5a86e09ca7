// Stand-in for DevExpress.XtraRichEdit.API.Native.SearchOptions (DevExpress, not served): how text is searched.
using System;

namespace DevExpress.XtraRichEdit.API.Native
{
    [Flags]
    public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }
}
