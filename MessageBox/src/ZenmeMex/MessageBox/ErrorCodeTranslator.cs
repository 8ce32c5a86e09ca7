/*
 * Looks up localized message text for error codes and fills in codes that carry an argument,
 * written as "ARG...~value". TryParseEngineTildeErrorArguments splits the string at the first
 * tilde and resolves the part before it through ErrorCodeToStr. It then formats the resolved
 * template with the remainder. Only the Oracle type consults a resource lookup; every other type
 * yields null.
 */
using System;
using System.Text;
using ZenmeMex.MessageBox;

namespace ZenmeMex.MessageBox
{
    public static class ErrorCodeTranslator
    {
        public enum TranslatorDatabaseType { Unknown, Oracle, SQL_Server };
        public static string ErrorCodeToStr(
            ErrorCodeTranslator.TranslatorDatabaseType adataType,
            string aEC)
        {

            // A null or empty code returns null without any lookup.
            if ((aEC == null || aEC == ""))
            {
                return null;
            }

            string lvEC = null;

            try
            {
                // SQL_Server and Unknown both leave lvEC null.
                switch (adataType)
                {
                    case ErrorCodeTranslator.TranslatorDatabaseType.Oracle:
                        lvEC = rcQSOO_Eng_ErrorExpception.ResourceManager.GetString(aEC);
                        break;
                    case ErrorCodeTranslator.TranslatorDatabaseType.SQL_Server:
                        break;
                }
            }
            catch (Exception)
            {
                // Any lookup exception is treated the same as a missing code.
                lvEC = null;
            }
            return lvEC;

        }

        public static string TryParseEngineTildeErrorArguments(ErrorCodeTranslator.TranslatorDatabaseType adataType, string str)
        {
            Char delimiter = '~';

            string lvStrRet = str;

            // Strings not starting with "ARG" are returned unchanged.
            if (str != null && str.StartsWith("ARG"))
            {
                string f = null;
                string s = null;

                // For example, "ARG12~users" gives f = "ARG12" and s = "users"; later tildes stay
                // inside s.
                int _3pos = str.IndexOf(delimiter);

                if (_3pos >= 0)
                {
                    f = str.Substring(0, _3pos);
                    s = str.Substring(_3pos + 1, str.Length - _3pos - 1);
                }
                else
                {
                    f = str;
                }

                str = ErrorCodeToStr(adataType, f);

                // If the code is not found, the whole original string is returned, tilde included.
                if (str != null)
                {
                    if (s != null)
                    {
                        // The value s fills the template's {0} placeholder.
                        lvStrRet = string.Format(str, s);
                    }
                    else
                    {
                        lvStrRet = str;
                    }
                }


            }

            return lvStrRet;
        
        }
    }

}
