/*
 * Holds the SummaryPage a detail view works on, which can be read or replaced.
 */
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    public interface IFSDetailService 
    {       
        SummaryPage SQLPage { get; set; }
    }
}
