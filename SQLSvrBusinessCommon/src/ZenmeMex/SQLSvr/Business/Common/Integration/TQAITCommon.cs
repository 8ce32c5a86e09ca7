/*
 * Two static helpers for QAIT integration. GenerateUniqueFilename keeps picking random numbers
 * until the built path does not exist on disk, and it writes the chosen number back into the
 * FilePart passed by ref. ParseQAITXml runs the FThreadProcedure delegate on a new thread with a
 * file number as its argument, so FThreadProcedure must be assigned first.
 */
using System;
using System.IO;
using System.Threading;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.SQLSvr.Business.Common.Integration
{
    #region Structures
    public static class TQAITCommon
    {
        #region 方法
        public static string GenerateUniqueFilename(ref FilePart FileName)
        {
            // Each call creates a new Random seeded from the clock.
            Random lRandNumber = new Random();
            string lResult;

            do
            {
                // Next(0, 9999) returns 0 to 9998. The number is not padded, so 7 gives prefix +
                // "7" + extension.
                FileName.FileNumber = lRandNumber.Next(0, 9999);
                lResult = FileName.FullPath + FileName.FilePrefix + FileName.FileNumber.ToString() + FileName.FileExtension;
            }
            while (File.Exists(lResult));

            return lResult;
        }
        #endregion

        #region 委托
        public static ParameterizedThreadStart FThreadProcedure;

        /// <summary>
        /// 解析QAIT传入的XML，在新线程中执行FThreadProcedure代理
        /// </summary>
        public static void ParseQAITXml(int aFileNumber)
        {
            // The Thread constructor throws ArgumentNullException if FThreadProcedure is still
            // null.
            Thread lThreadRebarParser = new Thread(FThreadProcedure);
            lThreadRebarParser.Start(aFileNumber);
        }
        #endregion
    }
    #endregion
}
