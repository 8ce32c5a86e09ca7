using System.Collections.Generic;

namespace ZenmeMex.Oracle.Common
{
    /// <summary>One session parameter whose value differs between two parameter lists.</summary>
    public class TSessionParameterChange
    {
        public string Name { get; set; }
        public string ValueOriginal { get; set; }
        public string ValueChanged { get; set; }
    }

    /// <summary>The session parameters that differ between an original and a new list (written from its callers).</summary>
    public class TSessionParameterChangesList : List<TSessionParameterChange>
    {
        /// <summary>A row per parameter (by name, ignoring case) whose value is not the same in both lists; a parameter in
        /// one list only is listed with no value on the other side.</summary>
        public static TSessionParameterChangesList ToChangesList(List<TSessionParameter> aOriginal, List<TSessionParameter> aNew)
        {
            TSessionParameterChangesList result = new TSessionParameterChangesList();
            Dictionary<string, string> before = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);
            foreach (TSessionParameter p in aOriginal ?? new List<TSessionParameter>())
                before[p.Name] = p.Value;
            HashSet<string> seen = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
            foreach (TSessionParameter p in aNew ?? new List<TSessionParameter>())
            {
                string old;
                before.TryGetValue(p.Name, out old);
                seen.Add(p.Name);
                if (old != p.Value)
                    result.Add(new TSessionParameterChange { Name = p.Name, ValueOriginal = old, ValueChanged = p.Value });
            }
            foreach (KeyValuePair<string, string> p in before)
                if (!seen.Contains(p.Key))
                    result.Add(new TSessionParameterChange { Name = p.Key, ValueOriginal = p.Value });
            return result;
        }
    }
}
