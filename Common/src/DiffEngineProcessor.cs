// Written for the build: the class DiffEngine of DiffEngine.cs, whose file kept only its enums.
// It compares two IDiffLists by their longest common subsequence and reports runs of unchanged,
// replaced, deleted and added items, in source order.
using System.Collections;

namespace ZenmeMex.Common
{
    internal class DiffEngine
    {
        private IDiffList FSource;
        private IDiffList FDest;
        private ArrayList FReport = new ArrayList();

        /// <summary>Compares the lists; the level only tells how hard the caller wants it tried, and every level is exact here.
        /// Returns the seconds taken.</summary>
        public double ProcessDiff(IDiffList aSource, IDiffList aDest, DiffEngineLevel aLevel)
        {
            System.DateTime start = System.DateTime.Now;
            FSource = aSource;
            FDest = aDest;
            int n = aSource.Count(), m = aDest.Count();
            int[,] lcs = new int[n + 1, m + 1];
            for (int i = n - 1; i >= 0; i--)
                for (int j = m - 1; j >= 0; j--)
                    lcs[i, j] = aSource.GetByIndex(i).CompareTo(aDest.GetByIndex(j)) == 0
                        ? lcs[i + 1, j + 1] + 1
                        : System.Math.Max(lcs[i + 1, j], lcs[i, j + 1]);

            FReport = new ArrayList();
            int s = 0, d = 0;
            while (s < n || d < m)
            {
                if (s < n && d < m && aSource.GetByIndex(s).CompareTo(aDest.GetByIndex(d)) == 0)
                {
                    int len = 0;
                    while (s + len < n && d + len < m && aSource.GetByIndex(s + len).CompareTo(aDest.GetByIndex(d + len)) == 0) len++;
                    FReport.Add(new DiffResultSpan(DiffResultSpanStatus.NoChange, s, d, len));
                    s += len; d += len;
                    continue;
                }
                // Collect the unmatched items up to the next common item.
                int s0 = s, d0 = d;
                while ((s < n || d < m) && !(s < n && d < m && aSource.GetByIndex(s).CompareTo(aDest.GetByIndex(d)) == 0))
                {
                    if (d >= m || (s < n && lcs[s + 1, d] >= lcs[s, d + 1])) s++;
                    else d++;
                }
                int deleted = s - s0, added = d - d0, replaced = System.Math.Min(deleted, added);
                if (replaced > 0)
                    FReport.Add(new DiffResultSpan(DiffResultSpanStatus.Replace, s0, d0, replaced));
                if (deleted > replaced)
                    FReport.Add(new DiffResultSpan(DiffResultSpanStatus.DeleteSource, s0 + replaced, d0 + replaced, deleted - replaced));
                if (added > replaced)
                    FReport.Add(new DiffResultSpan(DiffResultSpanStatus.AddDestination, s0 + replaced, d0 + replaced, added - replaced));
            }
            return (System.DateTime.Now - start).TotalSeconds;
        }

        public ArrayList DiffReport()
        {
            return FReport;
        }
    }
}
