using System;
using System.Windows;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Identifies what each breadcrumb entry points to in the search screens.
    /// </summary>
    public enum BreadcrumbItemType
    {
        None,
        Home,
        AllServers,
        AllSearches,
        AllSearchesOfASourceAServer,
        AllSearchesOfAServer,
        Dashboard,
        TopSQL,
        TopBatch,
        TopDBObject,
        
        //SQL Detail page with SQLInSummaryPage [Type,Value]
        SQL,
        SQLInBatch,
        SQLInObject,

        //SQL Detail page with BatchInSummaryPage [Type,Value]
        Batch,

        //SQL Detail page with ObjectInSummaryPage [Type,Value]
        DBObject,

        //SQL Classification
        SQLClassification,
        // The dashboard's classification row names its breadcrumb after its row (SummaryPage.OverallClassification).
        OverallClassification = SQLClassification
    }
}
