// ZenmeMex.Common.Applications.TWpfSQLTuningBaseCOMWrapper (the program's own, written from its callers in 012): the
// base of a WPF module's engine wrapper. The engine host (PRIVILIA) is the one the host program exports into the
// module's MEF container.
using System.ComponentModel.Composition.Hosting;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common.Applications
{
    public abstract class TWpfSQLTuningBaseCOMWrapper : TSQLTuningBaseCOMWrapper
    {
        protected TWpfSQLTuningBaseCOMWrapper(CompositionContainer aContainer)
        {
            Container = aContainer;
        }

        protected CompositionContainer Container { get; }

        protected override TBasePRIVILIA CreatePRIVILIA() => Container.GetExportedValue<TBasePRIVILIA>();
    }
}
