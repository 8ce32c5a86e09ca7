// Written for the build: no copy came with the source (written from its caller, the result page, which keeps each
// set's breadcrumb trail while another set is shown). Values kept by key for the life of the program; a value can also
// be a named property read from, and later written back to, an object.
using System.Collections.Generic;
using System.Reflection;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class TUIStore
    {
        private readonly Dictionary<string, object> FValues = new Dictionary<string, object>();

        public static string ComposeKey(object[] aParts)
        {
            return string.Join("|", aParts);
        }

        public void Merge(string aKey, string aName, object aValue)
        {
            FValues[aKey] = aValue;
        }

        /// <summary>Keeps the value of aObject's property aProperty.</summary>
        public void Merge(string aKey, System.Windows.Forms.Control aObject, string aProperty)
        {
            FValues[aKey] = aObject.GetType().GetProperty(aProperty).GetValue(aObject, null);
            FValues[aKey + "|property"] = aProperty;
        }

        public object GetValue(string aKey)
        {
            object value;
            return FValues.TryGetValue(aKey, out value) ? value : null;
        }

        /// <summary>Writes a kept property value back to aObject.</summary>
        public void GetValue(string aKey, object aObject)
        {
            object property = GetValue(aKey + "|property");
            if (property != null)
                aObject.GetType().GetProperty((string)property).SetValue(aObject, GetValue(aKey), null);
        }

        public bool Exist(string aKey)
        {
            return FValues.ContainsKey(aKey);
        }

        public void Remove(string aKey)
        {
            FValues.Remove(aKey);
            FValues.Remove(aKey + "|property");
        }
    }
}
