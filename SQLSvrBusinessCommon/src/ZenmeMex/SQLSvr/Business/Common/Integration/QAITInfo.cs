/*
 * Defines the request record and the enums it uses to pass SQL between modules. QAITRequest
 * carries the calling module, a connection profile, an untyped payload, the requested action and
 * bind-variable XML. ReqDataType says how to read RequestData.
 */
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Business.Common.Integration
{
    public struct QAITRequest
    {
        public TBaseCommon.ProductModule CallFrom;
        public bool WithReturnHandle;
        public string LabModuleID;
        public ConnectionProfile    ConnProfile;
        public QAITRequestDataType  ReqDataType;
        /// <summary>
        /// Typed as object, so its form comes only from ReqDataType, e.g. plain text for SQLText or
        /// XML for SQLsXML.
        /// </summary>
        public object               RequestData;
        public QAITAction           Action;
        public string               BindVarsXML;
    }

    /// <summary>
    /// None is the zero value, so a default QAITRequest declares no payload type.
    /// </summary>
    public enum QAITRequestDataType
    {
        None,
        SQLText,
        SQLsXML,
    }

    public enum QAITFeature
    {
        None,
        SendToLab,
        SendToPlanControl,
        SendToSQLRewrite,
        OpenScanner,
        OpenManagePlanGuides,
        open_uia,

        #region opt+index
        SendToOptimizeIndexes,
        #endregion opt+index
        // Commands that TQPIProcessor.ParseQPIXML handles; no member above stands for them.
        DBlizConvert,
        CheckExecutePlan,
        ExecutePlanExplorer,
        OLMTOPArrow,
        OLMTOP,
        Knowledgebase,
        DiagnoseSessions,
    }

    public enum QAITAction
    {
        None,
        SingleIndex,
        Rewrite,
        AutoOptimize,
        RewriteAndIndex,
    }
}
