/*
 * Each import gets a new engine wrapper that differs from the base COM wrapper only in setting
 * FPathedEngine to a relative library file path.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Torritix.Tuning.Common.Applications;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class TFindSQLEngine : TWpfSQLTuningBaseCOMWrapper
    {
        [ImportingConstructor]
        public TFindSQLEngine(CompositionContainer aContainer)
            : base (aContainer)
        {
            FPathedEngine = ".\\FindSQLLib.dll";
        }
    }
}
