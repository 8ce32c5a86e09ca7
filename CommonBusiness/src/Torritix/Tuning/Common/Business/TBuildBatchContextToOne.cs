/*
 * Delegate that merges a command's list of contexts into one object.
 */
using System.Collections.Generic;

namespace Torritix.Tuning.Common.Business
{
    public delegate object TBuildBatchContextToOne(object aCommand, List<object> aContextes);
}
