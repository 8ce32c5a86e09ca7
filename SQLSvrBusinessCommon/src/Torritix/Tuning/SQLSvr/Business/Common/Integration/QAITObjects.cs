/*
 * Turns a request XML document into the parts of a BMF call, and offers helpers that choose an
 * unused QAIT file name and start a background thread on a file number. QAITBMFCall's constructor
 * reads the request once. It keeps the profile string and gathers Binds and Sqls fragments, either
 * from the request itself or from the context XML embedded in it, then joins them into one
 * SQLStatements document. TQAITCommon holds a shared thread procedure that must be assigned before
 * ParseQAITXml runs. GenerateUniqueFilename writes the number it picks back into the caller's
 * FilePart.
 */
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business.Integration;
using Torritix.Tuning.Common.Foundation;
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace Torritix.Tuning.SQLSvr.Business.Common.Integration {
    #region Define a Record for Passing QAITBMF parameters

    public struct QAITBMFCall
    {
    public QAITBMFCall(string aXml) {


            // A struct constructor must assign every field before it returns, so all results start
            // empty and stay empty unless matching elements are found.
            string binds = string.Empty; string sqls = string.Empty;
            ProfileString = string.Empty;
            FContextXML = string.Empty;
            ToBMFXml = string.Empty;

            using (StringReader r0 = new StringReader(aXml))
            {
            using (XmlReader vXmlReader = XmlReader.Create(r0))
                {
                    // The first pass tests the node before any Read, while the reader is still on
                    // no node, so the real scan begins once the loop condition advances. Scanning
                    // ends at the end tag named by C_ReturnDataRequest.Status or at the end of
                    // input.
                    do
                    {
                    if (vXmlReader.NodeType == XmlNodeType.Element)
                        {
                            if (vXmlReader.Name == C_ReturnDataRequest.ProfileString)
                            {
                                ProfileString = TBaseXMLOperator.readNodeValue(vXmlReader);
                            }
                            else if (vXmlReader.Name == C_ReturnDataRequest.ContextXML)
                            {
                                FContextXML = TBaseXMLOperator.readNodeValue(vXmlReader);
                                // The context value is parsed as a separate document, and Binds or
                                // Sqls found inside it replace any found earlier in the request.
                                if (!string.IsNullOrEmpty(FContextXML)) {
                                    using (StringReader r = new StringReader(FContextXML))
                                    {
                                        using (XmlReader vXmlReaderQP = XmlReader.Create(r))
                                        {
                                            // ReadOuterXml captures the whole element with its
                                            // tags and leaves the reader on the following node.
                                            // After a capture the loop therefore only checks EOF,
                                            // because calling Read would skip that node. When Sqls
                                            // directly follows Binds, the second test catches it
                                            // in the same pass.
                                            bool vAdvanced;
                                            do
                                            {
                                                vAdvanced = false;
                                                vXmlReaderQP.MoveToContent();
                                                if (vXmlReaderQP.NodeType == XmlNodeType.Element)
                                                {
                                                    if (vXmlReaderQP.Name == "Binds") {
                                                        binds = vXmlReaderQP.ReadOuterXml();
                                                        vAdvanced = true;
                                                    }

                                                    if (vXmlReaderQP.Name == "Sqls")
                                                    {
                                                        sqls = vXmlReaderQP.ReadOuterXml();
                                                        vAdvanced = true;
                                                    }
                                                }

                                            }
                                            while (vAdvanced ? !vXmlReaderQP.EOF : vXmlReaderQP.Read());
                                        }
                                    }
                                }
                            }
                            else if (vXmlReader.Name == "Binds")
                            { 
                                binds= TBaseXMLOperator.readNodeTreeString(vXmlReader);
                            }
                            else if (vXmlReader.Name == "Sqls")
                            {
                                sqls = TBaseXMLOperator.readNodeTreeString(vXmlReader);
                            }
                        }
                    }
                    while(vXmlReader.Read()&& (vXmlReader.Name != C_ReturnDataRequest.Status || vXmlReader.NodeType != XmlNodeType.EndElement));
                }
            }
           // Both fragments are required; if either is missing the result is an empty string
           // rather than a half-filled document. Example: binds "<Binds/>" and sqls
           // "<Sqls>..</Sqls>" give "<SQLStatements><Binds/><Sqls>..</Sqls></SQLStatements>", with
           // Binds always first whatever the input order.
           if(string.IsNullOrEmpty(binds)||string.IsNullOrEmpty(sqls))
            {
            ToBMFXml = string.Empty;
            return;
            }
            ToBMFXml = string.Format("<SQLStatements>{0}</SQLStatements>", binds + sqls);

        }
        private string FContextXML;
        public string ProfileString;
        public string ToBMFXml;
    }

    #endregion

    #region Unique QAIT File names, and File Parsing background threads

    public static class TQAITCommon
    {
        /// <summary>
        /// Shared by every ParseQAITXml call and must be set beforehand, since a Thread cannot be
        /// built from a null delegate.
        /// </summary>
        public static  ParameterizedThreadStart FThreadProcedure;
        /// <summary>
        /// Draws numbers from 0 to 9998, since the upper bound of Next is exclusive. It joins
        /// FullPath, FilePrefix, the number and FileExtension with no separator or padding, and
        /// retries until no file of that name exists. Example: C:\q\, QAIT, 42 and .xml give
        /// C:\q\QAIT42.xml, and 42 is stored back into FileName through ref.
        /// </summary>
        public static string GenerateUniqueFilename(ref FilePart FileName)
        {
            Random vRandom = new Random();
            string vUniqueFileName;

            do {
                FileName.FileNumber = vRandom.Next(0, 9999);
                vUniqueFileName = FileName.FullPath + FileName.FilePrefix +
                FileName.FileNumber.ToString() + FileName.FileExtension;
             } while (File.Exists(vUniqueFileName));

            return vUniqueFileName;
        }

        /// <summary>
        /// Starts a new thread running FThreadProcedure with the file number boxed as its argument,
        /// and returns at once without waiting for it.
        /// </summary>
        public static void ParseQAITXml(Int32 aFileNumber)
        {
            Thread Splitter = new Thread(FThreadProcedure);
            Splitter.Start((Object)aFileNumber);
        }
    }
    #endregion  
}
