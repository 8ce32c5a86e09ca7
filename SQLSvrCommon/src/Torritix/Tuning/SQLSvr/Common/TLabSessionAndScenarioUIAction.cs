/*
 * Lists the actions a lab session or scenario UI can report, from Add through ClearAllRecords,
 * with None as the zero default.
 */
using System;
using System.Windows.Forms ;
using Torritix.Tuning.SQLSvr.Business.Common ;
using Torritix.Tuning.SQLSvr.Domain.Common ;

namespace Torritix.Tuning.SQLSvr.Common
{
    #region Test Run Enum

    public enum TLabSessionAndScenarioUIAction
    {
        None,
        Add,
        Load,
        Delete,
        Modify,
        Clear,
        ClearAllRecords
    }

    #endregion
}
