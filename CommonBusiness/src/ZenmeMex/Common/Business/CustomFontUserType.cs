namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Explicit numbers. None is 0, so it is also the value of an unset field.
    /// </summary>
    public enum CustomFontUserType
    {
        None = 0,
        SQLTextEditor = 1,
        DataGrid = 2,
        Report = 3,
        // Font users of ZenmeMex.Common (009).
        SystemInfo,
        SQLInfo,
        Support,
        CUSTOM_FONT_FOR_SESSION_TAB,
        PlanXMLViewer,
        PlanXMLViewer_Normal,
        Viewer,
        RenameDialog,
        窗体承载控件,
        SessionHeader,
        HtmlPage,
        FormTreeList,
        UCRichTextEdit,
        Form,
        Other,
        Output,
        // Font users of ZenmeMex.SQLSvr.Business.Common (013) TParaComm, set from the data grid font.
        WorkLoadModeling,
        Optimizer,
        // Font users of ZenmeMex.SQLWorkload (004).
        RepositoryList,
        Dialog,
        PerfCenter,
        // Used by Optimize Indexes (017).
        SQL_SERVER, PlanCmpCtrl, GenScript,
        AnalyzeImpact,
        Main,
        Tool,
    }
}
