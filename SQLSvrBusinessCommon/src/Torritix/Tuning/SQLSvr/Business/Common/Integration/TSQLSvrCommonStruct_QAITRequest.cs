using System;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.SQLSvr.Business.Common.Integration
{
    /// <summary>
    /// request to start QIT
    /// </summary>
    public struct QAITRequest
    {
        /// <summary>
        /// which side (product module) calls Licensing.QIT.exe.
        /// Initialize with ProductModule.None;
        /// </summary>
        public TBaseCommon.ProductModule CallFrom;
        /// <summary>
        /// Fields of a struct default to false, null and None when it is not initialised.
        /// </summary>
        public Boolean WithReturnHandle;
        /// <summary>
        /// LabModuleID and ConnProfile are null until they are assigned, since the struct has no
        /// constructor that sets them.
        /// </summary>
        public String LabModuleID;
        /// <summary>
        /// ConnProfile should be read together with ReqDataType and RequestData, which describe the
        /// payload of the request.
        /// </summary>
        public ConnectionProfile ConnProfile;
        /// <summary> defines what information provided in<see cref="RequestData"/>
        /// </summary>
        public QAITRequestDataType ReqDataType;
        /// <summary>
        /// Request data
        /// </summary>
        /// <remarks> Remarks: because RequestData is object type, this variable may need to be set to null. 
        /// </remarks>
        public object RequestData;
        /// <summary>
        /// defines what action will be taken with the given sql text or data
        /// </summary>
        public QAITAction Action;

        /// <summary>
        /// Bind Variables XML
        /// </summary>
        public String BindVarsXML;
    }

    /// <summary>
    /// request data type
    /// </summary>
    public enum QAITRequestDataType
    {
        /// <summary>
        /// Initial state
        /// </summary>
        None,
        /// <summary>
        /// SQL Text
        /// </summary>
        SQLText,
        /// <summary>
        /// SQL xml
        /// </summary>
        SQLsXML
    }
}
