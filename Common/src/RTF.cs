/*
 * Builds RTF strings. It turns CRLF line breaks into RTF breaks, wraps text in a one-paragraph
 * Tahoma document whose color table has a single color, and wraps chosen escaped-brace
 * placeholders such as \{1\} in color switches. The WrapInHeader variants call ColorArgument
 * first, then RTFEscape, then put the result into the document's own \{0\} slot. Fixed templates
 * are read from rcRTF.
 */
using System;

namespace ZenmeMex.Common
{
    #region class RTF
    public static class RTF
    {
        /// <summary>
        /// obj: 공백문자를 RTF에서 사용 되는 문자로 변환 
        /// return: RTF String
        /// ※ \n=\line, \n\n=\par
        /// </summary>
        public static string RTFEscape(this string str)
        {
            // The double CRLF is replaced first; replacing single CRLFs first would leave no pair
            // to become \par\line. A lone \n or \r is left unchanged.
            return DevExpressRichTextEdit.EscapeUnicodeText(str.Replace("\r\n\r\n", " \\par\\line ").Replace("\r\n", " \\line "));
        }

        #region Template

        /// <summary>
        /// Placeholders are written with escaped braces, \{0\}, because bare braces delimit RTF
        /// groups.
        /// </summary>
        public static string Arg0 = @"\{N\}".Replace("N", "0");
        public static string Arg1 = @"\{N\}".Replace("N", "1");
        public static string Color1 = @"\cfN \{0\}\cf0 ".Replace("N", "1");

        public static string WrapInHeader(string str)
        {
            // \fs17 is in half-points, i.e. 8.5 pt. \cf0 is the default color, and color 1 is the
            // only entry in the color table.
            return @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red0\green0\blue0;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}"
                        .Replace(Arg0, RTFEscape(str));
        }

        public static string WrapInHeaderBlackBlue(string str, params int[] arguments)
        {
            // Placeholders listed in arguments come out in table color 1; unlisted ones keep the
            // default color. Replace is single-pass, so the placeholders inside str remain in the
            // result.
            return @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red65\green105\blue225;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}"
                            .Replace(Arg0, RTFEscape(ColorArgument(str, 1, arguments)));
        }

        public static string WrapInHeaderBlackDodgerBlue(string str, params int[] arguments)
        {
            return @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red30\green144\blue255;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}"
                            .Replace(Arg0, RTFEscape(ColorArgument(str, 1, arguments)));
        }

        public static string WrapInHeaderBlackGrey(string str, params int[] arguments)
        {
            return @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red105\green105\blue105;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}"
                            .Replace(Arg0, RTFEscape(ColorArgument(str, 1, arguments)));
        }

        #endregion

        public static string ColorArgument(string rtf, int colorIndex, params int[] arguments)
        {
            // For example, colorIndex 1 gives \cf1 \{0\}\cf0 ; for argument 2 its inner \{0\}
            // becomes \{2\}, and every \{2\} in rtf is wrapped as \cf1 \{2\}\cf0 . An empty
            // arguments array returns rtf unchanged.
            string rtfArg = @"\cfN \{0\}\cf0 ".Replace("N", colorIndex.ToString());
            string ret = rtf;
            foreach (int argumentIndex in arguments)
            {
                string src = @"\{N\}".Replace("N", argumentIndex.ToString());
                ret = ret.Replace(src, rtfArg.Replace(Arg0, src));
            }
            return ret;
        }

        #region RTF Template
        /// <summary>
        /// These are static initializers: each resource text is read once, when RTF is first
        /// initialized, and the public fields can be reassigned later.
        /// </summary>
        public static string Template_Plan_Notes = rcRTF.RTF_Template_Plan_Notes;

        public static string Template_Plan_Message_Info = rcRTF.RTF_Template_Plan_Message_Info;

        public static string Template_Plan_Message_Warning = rcRTF.RTF_Template_Plan_Message_Warning;

        public static string Template_Popup_Info = rcRTF.RTF_Template_Popup_Info;

        public static string Template_Popup_Error = rcRTF.RTF_Template_Popup_Error;

        public static string Template_Popup_Unlink = rcRTF.RTF_Template_Popup_Unlink;

        public static string Template_Popup_Warning = rcRTF.RTF_Template_Popup_Warning;

        public static string Template_Popup_Incomplete = rcRTF.RTF_Template_Popup_Incomplete;

        #endregion


    }
    #endregion 
}
