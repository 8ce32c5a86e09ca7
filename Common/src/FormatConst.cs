using System;


namespace ZenmeMex.Common
{
    /// <summary>
    /// Holds .NET standard and custom numeric and date format strings.
    /// </summary>
    public static class FormatConst
    {
        /// <summary>
        /// HH gives a 24-hour clock. For example, 2:05 PM formats as "14:05".
        /// </summary>
        public const string DateTime_Short = "HH:mm";

        /// <summary>
        /// "HH:mm:ss.ff"
        /// </summary>
        public const string DateTime_Default = "HH:mm:ss.ff";

        /// <summary>
        /// Num - integer - #,#0
        /// N0
        /// </summary> 
        public const string Number_Integer = "N0";
        /// <summary>
        ///  Num - float - 
        ///  N
        /// </summary>
        public const string Number_Float = "N";
        /// <summary>
        ///  Num - float
        /// N3
        /// </summary>
        public const string Number_Float3 = "N3";
        /// <summary>
        ///  Num - float
        /// "#,#0.".
        /// </summary>
        public const string Number_Float_Optional_Prefix = "#,#0.";
        /// <summary>
        ///  Num - 
        /// "#,#0.##"
        /// </summary>
        public static string Number_Float_Optional = "#,#0.##";
        /// <summary>
        /// "G"
        /// </summary>
        public const string Number_General = "G";
        /// <summary>
        /// "d"
        /// d - Decimal
        /// </summary>
        public const string Number_Decimal = "d";
        /// <summary>
        /// "#"
        /// </summary>
        public const string Number_Optional = "#";
        /// <summary>
        /// Num - exponential notation
        /// E0
        /// </summary>
        public const string Number_Scientific = "E0";

        /// <summary>
        /// x
        /// </summary>
        public const string Hex = "x";
        /// <summary>
        /// "0x"
        /// </summary>
        public const string Hex_0x = "0x";
        /// <summary>
        /// "X2"
        /// X - Hex
        /// X2 - length
        /// </summary>
        public const string Hex_X2 = "X2";
        /// <summary>
        /// "X8"
        /// X - Hex
        /// X8 - length
        /// </summary>
        public const string Hex_X8 = "X8";
        /// <summary>
        /// p
        /// Percent
        /// </summary>
        public const string Percent = "p";
    }
}
