// Written for the build. Analyze Impact's Oracle common classes that have a twin in the SQL Server common parts (013,
// 014) are joined to that twin here, under the name 005 calls them by, instead of by a copy; the same for the Oracle
// workload controls written in ZenmeMex.Oracle.SQLWorkload and for two names the designers write short.
global using Progress = ZenmeMex.SQLSvr.Business.Common.Progress;
global using UIAction = ZenmeMex.SQLSvr.Business.Common.UIAction;
global using TSQLStatementType = ZenmeMex.SQLSvr.Business.Common.TSQLStatementType;
global using TOracleCommonString = ZenmeMex.SQLSvr.Business.Common.TSQLSvrCommonString;
global using TOracleCommonXML = ZenmeMex.SQLSvr.Business.Common.TSQLSvrCommonXml;
global using TOracleCommonUtil = ZenmeMex.SQLSvr.Common.TSQLSvrCommonUtil;
global using TIndexObject = ZenmeMex.SQLSvr.Common.TIndexObject;
global using TConversion = ZenmeMex.SQLSvr.Common.TConversion;
global using C_Conversion = ZenmeMex.SQLSvr.Common.C_Conversion;
global using TLabSessionAndScenarioUIAction = ZenmeMex.SQLSvr.Common.TLabSessionAndScenarioUIAction;
global using DevExpressCtrls = ZenmeMex.Common.DevExpressCtrls;
global using LayoutEventArgs = System.Windows.Forms.LayoutEventArgs;
global using TVirtualIndexCommon = ZenmeMex.SQLSvr.Common.TIndexCommon;
global using ZenmeMex.Oracle.SQLWorkload;
global using RecommendedIndex = ZenmeMex.Oracle.SQLWorkload.RecommendedIndex;
global using RecommendedIndexes = ZenmeMex.Oracle.SQLWorkload.RecommendedIndexes;
global using ZenmeMex.Common.Foundation.Utils;
global using TClassification = ZenmeMex.SQLSvr.Common.TClassification;
global using C_Classification = ZenmeMex.SQLSvr.Common.C_Classification;
global using TJobStatus_Image = ZenmeMex.SQLSvr.Common.TJobStatus_Image;
global using TParaComm = ZenmeMex.SQLSvr.Business.Common.TParaComm;
global using Tuning = ZenmeMex;
global using TIndexReference = ZenmeMex.SQLSvr.Common.TIndexReference;
global using TIndexStatus = ZenmeMex.SQLSvr.Common.TIndexStatus;
global using static ZenmeMex.SQLSvr.Business.Common.TSQLSvrCommonString;
