namespace ZenmeMex.Oracle.Common
{
    /// <summary>
    /// One conversion the engine made to a statement before analysing it (the Oracle SQL conversion), kept as the
    /// engine's Conversion XML (written from Analyze Impact's reader, AIMXML).
    /// </summary>
    public class TConversion
    {
        public readonly string XML;

        public TConversion(string aXML)
        {
            XML = aXML;
        }
    }

    public static class C_Conversion
    {
        public const string Conversion = "Conversion";
    }
}
