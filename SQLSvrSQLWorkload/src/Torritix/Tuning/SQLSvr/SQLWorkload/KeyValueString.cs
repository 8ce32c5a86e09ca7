/*
 * Pairs a key with a value; ToString yields only the value, so list controls and string
 * conversions show the value and never the key.
 */
namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class KeyValueString
    {
        public string Key;
        public string Value;
        public KeyValueString(string aKey, string aValue)
        {
            Key = aKey;
            Value = aValue;
        }
        public override string ToString()
        {
            return this.Value;
        }
    }
}
