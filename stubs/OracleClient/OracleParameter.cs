// Stand-in for the Oracle database server and its client, which can't be had here: System.Data.OracleClient's
// OracleParameter, a bind variable ":name" (the name given with or without the colon) and its value.
namespace System.Data.OracleClient
{
    public sealed class OracleParameter
    {
        public OracleParameter(string aName, object aValue)
        {
            ParameterName = aName;
            Value = aValue;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }
}
