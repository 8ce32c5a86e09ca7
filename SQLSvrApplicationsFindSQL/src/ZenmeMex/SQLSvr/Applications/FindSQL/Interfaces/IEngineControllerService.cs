/*
 * Exposes a delegate that executes a FindSQLCommandStructure, returning an untyped result.
 */
using System;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	internal interface IEngineControllerService
	{
		Func<FindSQLCommandStructure, object> ExecuteCommnad { get; }
	}
}
