/*
 * Runs criteria collection for a Group and returns a BaseCollectCriteria.
 */
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	public interface ICollectCriteriaController
	{
		BaseCollectCriteria RunCollectCriteria(Group aCurrentGroup);
	}
}
