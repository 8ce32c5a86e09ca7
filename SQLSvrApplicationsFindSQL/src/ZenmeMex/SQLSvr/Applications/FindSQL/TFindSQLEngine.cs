/*
 * Container-created engine wrapper that passes the container to its base class and points it at
 * the relative library path FindSQLLib.dll.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using ZenmeMex.Common.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL {
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	internal class TFindSQLEngine : TWpfSQLTuningBaseCOMWrapper {
		[ImportingConstructor]
		public TFindSQLEngine(CompositionContainer aContainer) : base(aContainer) {
            FPathedEngine = @".\FindSQLLib.dll";
		}
	}
}
