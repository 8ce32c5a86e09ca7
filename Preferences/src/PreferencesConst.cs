/*
 * Declares a named quota record and two int-backed enums for node kinds and validation outcomes.
 */
namespace ZenmeMex.Preferences
{
    public struct IntLevel
    {
        public string Name;

        public double TotalQuota;
    }

    public enum TParaNodeType : int
    {
        /// <summary>
        /// The values are implicit (Set 0, Level 1, Section 2), so reordering the members changes
        /// them.
        /// </summary>
        Set,

        Level,

        Section
    }

    public enum ValidateResult : int
    {
        NoError,
        ErrorPopErrorWindow,
        ErrorDoNotPopErrorWindow
    }
}
