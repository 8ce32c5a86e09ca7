/*
 * Two parent kinds, Batch or Object; Batch is the default.
 */
using System;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    public enum SQLParentType
    {
        Batch, Object
    }
}
