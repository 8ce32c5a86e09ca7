// Written for the build: no copy came with the source. The program's splitter, whose
// SplitPosition SaveLoadLayout saves and restores.
using DevExpress.XtraEditors;

namespace ZenmeMex.Common
{
    public class DevExpressSplitterControl : SplitterControl
    {
    }
}
