using System.Collections.Generic;

namespace ZenmeMex.Common.Business
{	
	/// <summary>   Batch context build delegate. 
	/// Called by TSQLTuningBaseDispatcher.BuildConText.
	/// See also TSQLTuningCOMServer.OnBuildBatchContextToOneInDispatcher.</summary>
	/// <param name="aCommand">Current command of the main thread. Usually 
	///		be of TDispatcherCommand type.</param>
	/// <param name="aContextes">List of the context.</param>
	/// <returns>Constructed trunk context.</returns>
    public delegate object TBuildBatchContextToOne(object aCommand, List<object> aContextes);
}
