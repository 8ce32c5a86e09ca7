// Stand-in for the Oracle database server and its client, which can't be had here: System.Data.OracleClient's
// OracleDataAdapter, filling a DataTable with the rows of its command (numbers as decimal, as Oracle NUMBERs come).
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleDataAdapter : IDisposable
    {
        private readonly OracleCommand FCommand;

        public OracleDataAdapter(OracleCommand aSelectCommand)
        {
            FCommand = aSelectCommand;
        }

        /// <summary>Adds the rows (and their columns, typed by their values) to the table; the number of rows.</summary>
        public int Fill(DataTable aTable)
        {
            return FCommand.Run(command =>
            {
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values.Select(OracleCommand.ToOracle).ToArray());
                    }
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        Type[] types = rows.Select(r => r[i]).Where(v => v != DBNull.Value).Select(v => v.GetType()).Distinct().ToArray();
                        Type declared = reader.GetFieldType(i) ?? typeof(object);
                        TypeCode field = Type.GetTypeCode(declared);
                        Type type = types.Length == 1 ? types[0] : types.Length > 1 ? typeof(object) :
                            field >= TypeCode.SByte && field <= TypeCode.Decimal ? typeof(decimal) : declared;
                        if (!aTable.Columns.Contains(reader.GetName(i)))
                            aTable.Columns.Add(reader.GetName(i), type);
                    }
                    aTable.BeginLoadData();
                    foreach (object[] row in rows)
                        aTable.Rows.Add(row);
                    aTable.EndLoadData();
                    return rows.Count;
                }
            }, n => n);
        }

        public void Dispose()
        {
        }
    }
}
