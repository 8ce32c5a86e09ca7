/*
 * One method that takes the current group and returns a BaseCollectCriteria.
 */
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces {
    public interface ICollectCriteriaController  {
        BaseCollectCriteria RunCollectCriteria(Group aCurrentGroup);
    }
}
