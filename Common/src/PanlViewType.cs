/*
 * Plan panel view kinds, numbered 0 to 10 without gaps, so casting any integer from 0 to 10 yields
 * a named member.
 */
namespace ZenmeMex.Common
{
    public enum PanlViewType
    {
        TreeView            = 0,
        PlanLanguageView    = 1,
        GraphicView         = 2,
        MSGraphicView       = 3,
        XMLView             = 4,
        DBMSXPlanView       = 5,
        DBMSXPlanViewRaw    = 6,
        // Named by ucExplainPlan; no member above stands for them.
        GraphicViewEC       = 7,
        DBMSXPlanText       = 8,
        DBMSXPlanViewXML    = 9,
        HTMLView            = 10
    }
}
