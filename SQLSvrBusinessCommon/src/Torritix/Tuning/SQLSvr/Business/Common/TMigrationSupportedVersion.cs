namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Migration mode.....
    /// </summary>
    public enum TMigrationSupportedVersion
    {
        /// <summary>
        /// database is 6.5.
        /// </summary>
        QSOSS650,
        /// <summary>
        /// database is 6.5.1
        /// </summary>
        QSOSS651,
        /// <summary>
        /// database is 6.5 or 6.6
        /// </summary>
        QSOSS65Or66,
        /// <summary>
        /// database is 6.6
        /// </summary>
        QSOSS660,
        /// <summary>
        /// database is 6.6.1
        /// </summary>
        QSOSS661,
        /// <summary>
        /// database is 7.0
        /// </summary>
        QSOSS700,
        /// <summary>
        /// database is 7.1
        /// </summary>
        QSOSS710,
        /// <summary>
        /// database is 7.5
        /// </summary>
        QSOSS750,
        /// <summary>
        /// database is 2000
        /// </summary>
        QSOSS800,
        /// <summary>
        /// database is 2005
        /// </summary>
        QSOSS850,
        /// <summary>
        /// database is 2008.
        /// </summary>
        QSOSS900,
        /// <summary>
        /// database is 2008R2
        /// </summary>
        QSOSS950,
        /// <summary>
        /// database is 2012
        /// </summary>
        QSOSS960,
        /// <summary>
        /// database is 2014
        /// </summary>
        QSOSS100,
        /// <summary>
        /// database is larger than 2012
        /// </summary>
        QSOSSX00 = 100

    }
}
