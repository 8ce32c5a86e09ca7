/*
 * Holds one shared delegate slot, ExecuteCommnad, which takes a FindSQLCommandStructure and
 * returns an object. MEF exports a single shared instance both as itself and as
 * IEngineControllerService, so every importer from the same container sees whatever delegate was
 * assigned.
 */
using System;
using System.ComponentModel.Composition;
 
using System.Waf.Applications.Services;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Business.Common;
using System.ComponentModel.Composition.Hosting;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Business.Concurrent;
using ZenmeMex.Common.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IEngineControllerService))]
    internal class EngineControllerService : IEngineControllerService
    {
        /// <summary>
        /// Null until code in this assembly assigns it, since the setter is internal; invoking it
        /// before then throws NullReferenceException.
        /// </summary>
        public Func<FindSQLCommandStructure, Object> ExecuteCommnad { get; internal set; }

        public EngineControllerService()
        {

        }
    }
}
