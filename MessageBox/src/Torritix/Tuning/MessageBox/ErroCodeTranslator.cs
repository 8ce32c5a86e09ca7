/*
 * Maps a database error code to a message string from the resource table
 * rcQSOO_Eng_ErrorExpception. Only the Oracle kind looks anything up, so SQL Server and Unknown
 * give null.
 */
using System;

namespace Torritix.Tuning.MessageBox
{
    public static class ErroCodeTranslator
    {
        public enum TranslatorDatabaseType
        {
            Unknown,
            Oracle,
            SQL_Server
        }
        
        public static string ErrorCodeToStr(TranslatorDatabaseType adataType, string aEC)
        {
            // A null or empty code returns null before any lookup is tried.
            if ((aEC == null)||(aEC==""))
                return null;

            string ret = null;
            try
            {
                switch (adataType)
                {
                    case TranslatorDatabaseType.Oracle:
                        ret = rcQSOO_Eng_ErrorExpception.ResourceManager.GetString(aEC);
                        break;
                    case TranslatorDatabaseType.SQL_Server:
                        break;
                }

            }
            catch (Exception)
            {
                ret = null;

            }
            return ret;
        }
        
    }
}
