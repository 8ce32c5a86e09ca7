/*
 * Holds RTF control-word fragments, line-break strings, replacement markers and whole RTF
 * documents used as templates. Callers build rich text by concatenating fragments or substituting
 * into templates. The @ markers appear verbatim inside the index templates, so replacing them
 * fills those documents.
 */
namespace ZenmeMex.Common
{
    public static class RTFConst
    {
        public const string CSharpCRLFDouble = "\r\n\r\n";
        /// <summary>
        /// Verbatim, so this is a backslash followed by n (two characters), unlike the CRLF
        /// constants above, which hold real control characters.
        /// </summary>
        public const string CSharpLF = @"\n";
        public const string CSharpCRLFSingle = "\r\n";
        public const string CSharpCRLFSingleWithSpace = "\r\n ";

        public const string Par = @"\par ";
        public const string ParLine = @" \par\line ";
        public const string FontSize = @"\fs";
        /// <summary>
        /// RTF \fs counts half-points, so \fs16 is 8 pt, \fs17 8.5 pt and \fs18 9 pt.
        /// </summary>
        public const string FontSize16 = @"\fs16";
        public const string FontSize17 = @"\fs17";
        public const string FontSize18 = @"\fs18";
        public const string FontSize20 = @" \fs20 ";
        public const string Line = @" \line ";
        public const string Tab = @" \tab ";
        /// <summary>
        /// Backslash-escaped braces render as literal braces in RTF instead of opening or closing a
        /// group.
        /// </summary>
        public const string BraceLeft = @"\{";
        public const string BraceRight = @"\}";
        public const string N = @"N";
        public const string ArgN = @"\{N\}";
        /// <summary>
        /// Replacing N with a colour-table index, e.g. 2, yields \cf2 \{0\}\cf0, which colours the
        /// slot and then returns to colour 0, the default.
        /// </summary>
        public const string ColorN = @"\cfN \{0\}\cf0 ";
        public const string Bullet = @" \tab - \tab ";
        public const string BoldBegin = @" \b ";
        public const string BoldEnd = @" \b0 ";

        /// <summary>
        /// \pard resets paragraph formatting before the detail text, and the second half indents
        /// the following lines by 178 twips.
        /// </summary>
        public const string Fragment_ErrorDetail_FirstHalf = @"\par\pard\nowidctlpar\f0\par\cf0\i0 ";
        public const string Fragment_ErrorDetail_SecondHalf = @"\par\pard\nowidctlpar\li178 ";

        public const string ReplaceString_ColumnList = "@COLUMNLIST";
        public const string ReplaceString_IndexName = "@INDEXNAME";
        public const string ReplaceString_IndexOptions = "@INDEXOPTION";
        public const string ReplaceString_IndexType = "@INDEXTYPE";
        public const string ReplaceString_TableName = "@TABLENAME";

        /// <summary>
        /// Colour entry 1 is grey (128,128,128) under \cf1. The table name is 9 pt at a 180-twip
        /// indent and the columns 8 pt at 360 twips. The highlight variant below swaps in white.
        /// </summary>
        public const string Template_IndexContent = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red128\green128\blue128;}{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard\li180\cf1\f0\fs18 @TABLENAME\par\pard\li360\fs16 @COLUMNLIST\par\pard\li180 @INDEXTYPE @INDEXOPTION\par}";
        public const string Template_IndexContentHighlight = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red255\green255\blue255;}{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard\li180\cf1\f0\fs18 @TABLENAME\par\pard\li360\fs16 @COLUMNLIST\par\pard\li180 @INDEXTYPE @INDEXOPTION\par}";
        /// <summary>
        /// Slots \{0\} to \{4\} appear in the order 0, 4, 1, 2, 3, and slot 3 is bold in colour 2
        /// inside parentheses.
        /// </summary>
        public const string Template_IndexInformation = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red31\green73\blue125;\red84\green141\blue226;}\viewkind4\uc1\pard\sa50\cf1\f0\fs16\{0\}\par\{4\}\b\par\b0\{1\}.\b\{2\}\b0\par\pard\li270\sa50 (\cf2\b\{3\}\cf1\b0 )\par}";
        public const string Template_BlueTitle_BlackText = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}{\f1\fswiss\fcharset0 Tahoma;}}{\colortbl ;\red0\green51\blue153;}{\stylesheet{ Normal;}{\s1 heading 1;}}\viewkind4\uc1\pard\s1\sb100\sa100\cf1\b\f0\fs20\{0\}\cf0\b0  \par\pard\li120\sb120\sa120\{1\} \f1\par}";
        public const string Template_DarkBlueTitle_BlackText = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red0\green0\blue128;}{\stylesheet{ Normal;}{\s1 heading 1;}}{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard\s1\sb100\sa100\cf1\kerning36\b\f0\fs20 \{0\}\par\pard\sb100\sa100\cf0\kerning0\b0\fs16 \{1\}\par}";
        /// <summary>
        /// These four differ only in colour-table entry 1. The slot is written under \cf0 and \cf1
        /// comes after it, so the slot text keeps the default colour.
        /// </summary>
        public const string Template_Black = @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red0\green0\blue0;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}";
        public const string Template_BlackBlue = @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red65\green105\blue225;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}";
        public const string Template_BlackDodgerBlue = @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red30\green144\blue255;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}";
        public const string Template_BlackGrey = @"{\rtf1\fbidis\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red105\green105\blue105;}\viewkind4\uc1\pard\ltrpar\cf0\f0\fs17 \{0\} \cf1\par}";
        /// <summary>
        /// Here \cf1 precedes the slot, so its text is drawn in table colour 1, pure red.
        /// </summary>
        public const string Template_Red = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red255\green0\blue0;}{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard\cf1\f0\fs17\{0\} \par}";
    }
}
