// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A kind of data asked of the engine, with how many items each reply carries.</summary>
    public class DataTypeInfo
    {
        public DataType CurrentDataType { get; set; }
        public int NumOfEachReturn { get; set; }
    }
}
