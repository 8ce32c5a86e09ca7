/*
 * EnumCompare is true only for a non-null enum value whose numeric value is above zero; zero or
 * negative members give false.
 */
using System;

namespace ZenmeMex.Common.Foundation.Utils
{
    public static class EnumUtils
    {
        public static bool EnumCompare(object obj)
        {
            bool tValue = false;

            if (obj != null && obj.GetType().IsEnum && Convert.ToDouble(obj) > 0)
            {
                tValue = true;
            }

            return tValue;
        }
    }
}
