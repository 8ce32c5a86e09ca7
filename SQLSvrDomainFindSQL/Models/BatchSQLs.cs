// Written from 012's callers (Find SQL's own domain): only the members they use.
using ZenmeMex.Common.Foundation.Collections;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    public class BatchSQLs : ObservableCollectionAndDictionary<BatchSQL>
    {
    }
}
