/*
 * Holds shared XML reader and writer settings and reads progress attributes from an element. The
 * static constructor prepares both settings objects before any member is used. Readers skip
 * character checks, and writers emit UTF-16 without an XML declaration and close their output.
 * Read walks the current node's attributes into a new Progress and accepts two spellings each for
 * type and percent.
 */
using System;
using System.Xml;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Business.Common 
{
    public static class TSQLSvrCommonXml
    {
        public static XmlReaderSettings ReaderSettings = new XmlReaderSettings();
        public static XmlWriterSettings WriterSettings = new XmlWriterSettings();

        public static void Read(XmlReader reader, out Progress progress)
        {
            progress = new Progress();

            // The loop walks the current node's attributes; when both spellings appear, the later
            // attribute wins, e.g. percent="10" Percentage="20" gives 20.
            while (reader.MoveToNextAttribute())
            {
                if (reader.Name == Z_type)
                {
                    progress.Type = reader.Value;
                }
                else if (reader.Name == Z_Type)
                {
                    progress.Type = reader.Value;
                }
                else if (reader.Name == Z_stage)
                {
                    progress.Stage = reader.Value;
                }
                else if (reader.Name == Z_percent)
                {
                    progress.Percent = TBaseCommon.TryParseDoubleWithConversion(reader.Value);
                }
                else if (reader.Name == Z_Percentage)
                {
                    progress.Percent = TBaseCommon.TryParseDoubleWithConversion(reader.Value);
                }
            }
        }

        private static string Z_Percentage = "Percentage";              // Jobs
        private static string Z_percent = "percent";                    // AdjustSTATS
        private static string Z_type = "type";                          // Jobs
        private static string Z_Type = "Type";                          // AdjustSTATS
        private static string Z_stage = "stage";

        static TSQLSvrCommonXml()
        {
            // Keeps an existing NameTable and supplies a new one only when none is set.
            ReaderSettings.NameTable =  ReaderSettings.NameTable ?? new NameTable();

            ReaderSettings.CheckCharacters = false;

            WriterSettings.Encoding = System.Text.Encoding.Unicode;
            WriterSettings.OmitXmlDeclaration = true;
            WriterSettings.CheckCharacters = false;
            WriterSettings.CloseOutput = true;
        }

        public static UIAction ToUIAction(string value)
        {
            return (UIAction)Enum.Parse(typeof(UIAction), value);
        }
    }
}
