/*
 * Collects field names and matching values for a grid-style log entry and renders them as text
 * using format strings from rcCommonBusiness. FFields and FValues must both be assigned before
 * GetFormattedData is called. The other three methods return fixed descriptors.
 */
using System;
using System.Text;
namespace ZenmeMex.Common.Business.DebugLog
{
    internal class TCustomGridLog
    {

        public object[] FFields;
        public object[] FValues;
        /// <summary>
        /// Empty arrays give the input-error text, and unequal lengths give the length-error text,
        /// each with no rows. Otherwise each pair is formatted in index order; fields {A, B} with
        /// values {1, 2} append two entries. A null field throws when ToString is called on it.
        /// </summary>
        public StringBuilder GetFormattedData()
        {
            StringBuilder Result = new StringBuilder();
            if ((FFields.Length == 0) || (FValues.Length == 0))
            {
                Result.Append(rcCommonBusiness.GetFormattedDataErrorInput);
                return Result;
            }
            if (FFields.Length != FValues.Length)
            {
                Result.Append(rcCommonBusiness.GetFormattedDataErrorLength);
                return Result;
            }
            for (int i = 0; i < FFields.Length; i++)
            {
                Result.Append(String.Format(rcCommonBusiness.GetFormattedData, FFields[i].ToString(), FValues[i]));
            }
            return Result;
        }

        public CodeSiteInspectorType InspectorType()
        {
            return CodeSiteInspectorType.StockProperties;
        }

        public int MsgType()
        {
            return 0;
        }

        /// <summary>
        /// Same text as BaseCommonConsts.CustomGridLog.
        /// </summary>
        public string TypeName()
        {
            return "CustomGridLog";
        }
    }
}
