namespace ZenmeMex.Oracle.Common
{
    /// <summary>One Oracle session parameter (ALTER SESSION SET Name = Value); Quote when the value is written quoted.</summary>
    public class TSessionParameter
    {
        public string Name;
        public string Value;
        public bool Quote;
    }
}
