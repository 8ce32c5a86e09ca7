/*
 * Exposes command execution as a delegate that takes a FindSQLCommandStructure and returns an
 * object.
 */
using System;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces
{
    internal interface IEngineControllerService
    {
        Func<FindSQLCommandStructure, object> ExecuteCommnad { get;}
    }
}
