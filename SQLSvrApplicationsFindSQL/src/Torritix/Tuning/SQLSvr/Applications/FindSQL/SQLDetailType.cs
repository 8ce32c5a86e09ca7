/*
 * Kinds of SQL detail page, with None first as the default.
 */
using System;
using System.Windows;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    public enum SQLDetailType
    {
        None,
        SQL,
        Batch,
        Object,
        SQLInBatch,
        SQLInObject
    }
}
