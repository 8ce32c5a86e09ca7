/*
 * Ratio helpers for decimal and double. Each one divides element by denominator, gives 0 when the
 * denominator is zero, and can scale the result by 100. The four-argument overloads also output
 * the unscaled ratio formatted with "p". The shorter overloads forward to them with aIsCentesimal
 * false by default and discard the string.
 */
namespace ZenmeMex.Common.Foundation.Utils
{
    /// <summary>
    /// Math運算的相關工具定義
    /// </summary>
    public static class MathUtils
    {
        /// <summary>
        /// 計算百分比
        /// </summary>
        /// <param name="aElement"></param>
        /// <param name="aDenominator"></param>
        /// <returns></returns>
        public static decimal GetPercent(decimal aElement, decimal aDenominator, bool aIsCentesimal, out string aPercentString)
        {
            decimal tPercent = 0;

            // A zero denominator leaves the ratio at 0 instead of throwing. Decimal division or
            // the later multiplication by 100 can still throw OverflowException when the result
            // exceeds the decimal range.
            if (aDenominator != decimal.Zero)
            {
                tPercent = aElement / aDenominator;
            }

            // "p" multiplies by 100 itself and uses the current culture, so the string is built
            // from the unscaled ratio. For example, 1 and 4 give 0.25, or 25 when aIsCentesimal is
            // true, and the string shows 25 percent either way.
            aPercentString = tPercent.ToString(CommonFoundationConsts.PercentStringFormat);

            if (aIsCentesimal)
            {
                return tPercent * 100;
            }

            return tPercent;
        }

        /// <summary>
        /// 計算百分比
        /// </summary>
        /// <param name="aElement"></param>
        /// <param name="aDenominator"></param>
        /// <returns></returns>
        public static decimal GetPercent(decimal aElement, decimal aDenominator, bool aIsCentesimal)
        {
            string tPercentString = string.Empty;

            return GetPercent(aElement, aDenominator, aIsCentesimal, out tPercentString);
        }

        /// <summary>
        /// 計算百分比
        /// </summary>
        /// <param name="aElement"></param>
        /// <param name="aDenominator"></param>
        /// <returns></returns>
        public static decimal GetPercent(decimal aElement, decimal aDenominator)
        {
            return GetPercent(aElement, aDenominator, false);
        }

        /// <summary>
        /// 計算百分比
        /// </summary>
        /// <param name="aElement"></param>
        /// <param name="aDenominator"></param>
        /// <returns></returns>
        public static double GetPercent(double aElement, double aDenominator, bool aIsCentesimal, out string aPercentString)
        {
            double tPercent = 0;

            // Only an exact zero denominator is caught. A very small one can give a huge quotient
            // or infinity.
            if (aDenominator != 0)
            {
                tPercent = aElement / aDenominator;
            }

            aPercentString = tPercent.ToString(CommonFoundationConsts.PercentStringFormat);

            if (aIsCentesimal)
            {
                return tPercent * 100;
            }

            return tPercent;
        }

        /// <summary>
        /// 計算百分比
        /// </summary>
        /// <param name="aElement"></param>
        /// <param name="aDenominator"></param>
        /// <returns></returns>
        public static double GetPercent(double aElement, double aDenominator, bool aIsCentesimal)
        {
            string tPercentString = string.Empty;

            return GetPercent(aElement, aDenominator, aIsCentesimal, out tPercentString);
        }

        /// <summary>
        /// 計算百分比
        /// </summary>
        /// <param name="aElement"></param>
        /// <param name="aDenominator"></param>
        /// <returns></returns>
        public static double GetPercent(double aElement, double aDenominator)
        {
            return GetPercent(aElement, aDenominator, false);
        }
    }
}
