// Stand-in for DevExpress.Xpf.Charts.ConstantLineCollection.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Charts
{
    public class ConstantLineCollection : ObservableCollection<ConstantLine>
    {
        public void AddRange(IEnumerable<ConstantLine> aLines)
        {
            foreach (var lLine in aLines) Add(lLine);
        }
    }
}
