namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// T Index Type
    /// </summary>
    public enum TIndexType
    {
        /// <summary>
        /// Nonclustered
        /// </summary>
        Nonclustered,
        /// <summary>
        /// Clustered
        /// </summary>
        Clustered,
        /// <summary>
        /// Unique Nonclustered
        /// </summary>
        UniqueNonclustered,
        /// <summary>
        /// Unique Clustered
        /// </summary>
        UniqueClustered,
        /// <summary>
        /// Primary Index(PK)
        /// </summary>
        PrimaryXml,
        /// <summary>
        /// Secondary Index(Secondary Xml)
        /// </summary>
        SecondaryXml,
        /// <summary>
        /// SPATIAL
        /// </summary>
        Spatial,
        /// <summary>
        /// Initial State
        /// </summary>
        None
    }
}
