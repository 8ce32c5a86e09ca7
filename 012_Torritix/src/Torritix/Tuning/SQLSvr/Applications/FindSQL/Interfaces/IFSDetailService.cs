using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces
{
    public interface IFSDetailService 
    {       
        /// <summary>
        /// The summary page that the detail screens read from.
        /// </summary>
        SummaryPage SQLPage { get; set; }
    }
}
