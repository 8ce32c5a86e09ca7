// Stand-in for DevExpress.Utils.Design.UniversalSerializer (DevExpress, not served): ISerializable support for
// components; writes every public read/write property whose value is serializable and reads the stored ones back.
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace DevExpress.Utils.Design
{
    public static class UniversalSerializer
    {
        private static PropertyInfo[] Properties(object obj)
        {
            return obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();
        }

        public static void SerializeObject(object obj, SerializationInfo si)
        {
            foreach (PropertyInfo p in Properties(obj))
            {
                object v;
                try { v = p.GetValue(obj, null); } catch (TargetInvocationException) { continue; }
                if (v != null && v.GetType().IsSerializable) si.AddValue(p.Name, v);
            }
        }

        public static void DeserializeObject(object obj, SerializationInfo si)
        {
            var props = Properties(obj).ToDictionary(p => p.Name);
            foreach (SerializationEntry e in si)
                if (props.TryGetValue(e.Name, out PropertyInfo p) && (e.Value == null || p.PropertyType.IsInstanceOfType(e.Value)))
                    p.SetValue(obj, e.Value, null);
        }
    }
}
