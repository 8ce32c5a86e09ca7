/*
 * Holds shared default values and a lenient parser that turns common spellings of a boolean into a
 * bool, falling back to a caller-supplied default for anything it does not recognise.
 */
using System;

namespace ZenmeMex.SQLWorkload
{
internal class SQLWorkloadCommon
{
    /// <summary>
    /// Sentinel for numbers; -1 is outside the range of counts and indexes, which start at zero.
    /// </summary>
    public static int DEFAULT_NUMBER = -1;
    /// <summary>
    /// A parameterless DateTime equals DateTime.MinValue, so it can serve as an unset marker.
    /// </summary>
    public static DateTime DEFAULT_DATETIME = new DateTime();

    /// <summary>
    /// Matching is exact and case-sensitive: only TRUE, True, true, T and t give true, and only the
    /// five matching false spellings give false, so "tRUE", " true" or "yes" give AsDefault. The
    /// result is both stored in outResult and returned, so callers may use either one.
    /// </summary>
    public static bool VagueParseBool(string aValue, out bool outResult, bool AsDefault)
    {
        if (aValue != null)
        {
            switch (aValue)
            {
                case "TRUE":
                    {
                        outResult = true;
                        break;
                    }

                case "True":
                    {
                        outResult = true;
                        break;
                    }

                case "true":
                    {
                        outResult = true;
                        break;
                    }

                case "T":
                    {
                        outResult = true;
                        break;
                    }

                case "t":
                    {
                        outResult = true;
                        break;
                    }

                case "FALSE":
                    {
                        outResult = false;
                        break;
                    }

                case "False":
                    {
                        outResult = false;
                        break;
                    }

                case "false":
                    {
                        outResult = false;
                        break;
                    }

                case "F":
                    {
                        outResult = false;
                        break;
                    }

                case "f":
                    {
                        outResult = false;
                        break;
                    }

                default:
                    {
                        // It did not match any string
                        outResult = AsDefault;
                        break;
                    }
            }
        }
        else
        {
            // A null input takes the default without going through the switch.
            outResult = AsDefault;
        }

        return outResult;
    }
}
}
