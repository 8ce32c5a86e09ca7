/*
 * Holds shared XML reader and writer settings, configured once by the static constructor, and
 * turns an element's attributes into a Progress value. Read walks the attributes and matches
 * lowercase and capitalized spellings of the same name into one field. ToUIAction turns an action
 * name into a UIAction.
 */
using System;
using System.Xml;
using Progress = Torritix.Tuning.SQLSvr.Business.Common.TSQLSvrCommonStruct.Progress;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// TSQLSvrCommonXml helper class
    /// </summary>
    public static class TSQLSvrCommonXml
    {
        /// <summary>
        /// Xml reader setting
        /// </summary>
        public static XmlReaderSettings ReaderSettings = new XmlReaderSettings();

        /// <summary>
        /// Xml writer setting
        /// </summary>
        public static XmlWriterSettings WriterSettings = new XmlWriterSettings();

        /// <summary>
        /// Runs before first use of the class, so callers always see the settings below. Both
        /// settings objects are public and shared, so a change made by any caller affects every
        /// other user.
        /// </summary>
        static TSQLSvrCommonXml()
        {
            // Keeps a NameTable if one was already set, otherwise creates one.
            TSQLSvrCommonXml.ReaderSettings.NameTable = TSQLSvrCommonXml.ReaderSettings.NameTable ?? new NameTable();
            // Characters outside the XML character range are not rejected while reading.
            TSQLSvrCommonXml.ReaderSettings.CheckCharacters = false;

            // With Unicode (UTF-16) encoding, no XML declaration, and CloseOutput set, closing the
            // XmlWriter also closes the stream under it.
            TSQLSvrCommonXml.WriterSettings.Encoding = System.Text.Encoding.Unicode;
            TSQLSvrCommonXml.WriterSettings.OmitXmlDeclaration = true;
            TSQLSvrCommonXml.WriterSettings.CheckCharacters = false;
            TSQLSvrCommonXml.WriterSettings.CloseOutput = true;
        }

        #region Common Variables
        #region Const

        private static string Z_type = "type";
        private static string Z_Type = "Type";
        private static string Z_stage = "stage";
        private static string Z_Percentage = "Percentage";
        private static string Z_percent = "percent";

        #endregion
        #endregion

        #region Common Functions
        /// <summary>
        /// Read progress.
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="progress">progress</param>
        public static void Read(XmlReader reader, out Progress progress)
        {
            progress = new Progress();
            // Attribute names are matched case-sensitively, so "TYPE" is ignored. If the element
            // has no attributes, progress stays as newly constructed.
            while (reader.MoveToNextAttribute())
            {
                if (reader.Name == Z_type)
                {
                    progress.Type = reader.Value;
                }
                else
                    if (reader.Name == Z_Type)
                    {
                        progress.Type = reader.Value;
                    }
                    else
                        if (reader.Name == Z_stage)
                        {
                            progress.Stage = reader.Value;
                        }
                        else
                            if (reader.Name == Z_percent)
                            {
                                // If both percent and Percentage are present, whichever comes
                                // later in the element wins.
                                progress.Percent = Torritix.Tuning.Common.Business.TBaseCommon.TryParseDoubleWithConversion(reader.Value);
                            }
                            else
                                if (reader.Name == Z_Percentage)
                                {
                                    progress.Percent = Torritix.Tuning.Common.Business.TBaseCommon.TryParseDoubleWithConversion(reader.Value);
                                }
            }
        }

        /// <summary>
        /// Convert string to UIAction
        /// </summary>
        /// <param name="value">name of the action</param>
        /// <returns>UI action</returns>
        public static UIAction ToUIAction(string value)
        {
            // Enum.Parse is case-sensitive and throws on an unknown name. For example, "Load"
            // gives UIAction.Load, and "load" throws.
            return (UIAction)Enum.Parse(typeof(UIAction), value);
        }
        #endregion
    }
}
