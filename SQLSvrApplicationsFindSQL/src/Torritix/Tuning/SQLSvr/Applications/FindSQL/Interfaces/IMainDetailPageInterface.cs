/*
 * A detail page interface that also reports its parent SQLDetailType.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
    internal interface IMainDetailPageInterface : IDetailPageInterface
    {
        SQLDetailType ParentSQLType { get; }
    }
}
