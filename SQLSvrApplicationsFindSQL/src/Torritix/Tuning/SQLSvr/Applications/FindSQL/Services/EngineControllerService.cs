/*
 * Holds one delegate that runs a FindSQL command structure and returns an object. MEF shares a
 * single instance per container for both exported contracts.
 */
using System;
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Services
{
    [Export(typeof(IEngineControllerService))]
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class EngineControllerService : IEngineControllerService
    {
        /// <summary>
        /// Null until code in this assembly assigns it. Callers that invoke it earlier get a
        /// NullReferenceException.
        /// </summary>
        public Func<FindSQLCommandStructure, Object> ExecuteCommnad { get; internal set; }
    }
}
