/*
 * Reads and writes typed settings as string values under an open RegistryKey, keeping numbers as
 * invariant-culture text and booleans as T or F. Each getter has a strict form, which lets every
 * failure reach the caller, and a form with a default. On a missing, unreadable or unparsable
 * value, that second form writes the default back and returns it, so a first read also seeds the
 * registry. The SetKeyValue overloads read the stored value first, write only when it differs, and
 * report failures as false. Overloads taking a suffix first call DropPreName, which moves a value
 * from the plain name to the suffixed one.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace ZenmeMex.Common.Foundation.Utils
{
    public sealed class RegistryKeyUtil
    {
        #region message consts
        /// <summary>
        /// Public static copies of the RegistryKeyUtilConst texts; as plain fields they can be
        /// reassigned, and the methods below then write and compare the new text.
        /// </summary>
        public static string ExceptionInTParaBaseFunctionSetKeyValue = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionSetKeyValue;
        public static string ExceptionInTParaBaseFunctionSetKey = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionSetKey;
        public static string LoadingDefaultValue0ToRegistryPath12 = RegistryKeyUtilConst.LoadingDefaultValue0ToRegistryPath12;
        public static string ExceptionInTParaBaseFunctionGetKeyBoolValue = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionGetKeyBoolValue;
        public static string ExceptionInTParaBaseFunctionGetKeyStringValue = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionGetKeyStringValue;
        public static string ExceptionInTParaBaseFunctionGetKeyIntValue = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionGetKeyIntValue;
        public static string ExceptionInTParaBaseFunctionGetKeyDoubleValue = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionGetKeyDoubleValue;
        public static string ExceptionInTParaBaseFunctionGetKeyDecimalValue = RegistryKeyUtilConst.ExceptionInTParaBaseFunctionGetKeyDecimalValue;
        public static string LoadingDefaultValueTo = RegistryKeyUtilConst.LoadingDefaultValueTo;
        public static string ErrorInWritingRegistry = RegistryKeyUtilConst.ErrorInWritingRegistry;

        /// <summary>
        /// Appended to a name to mark a pending string value, which the four-argument
        /// GetKeyStringValue moves onto the plain name.
        /// </summary>
        public static string KeyStringValue_X = RegistryKeyUtilConst._x;
        /// <summary>
        /// Only this exact, case-sensitive text reads as true; any other stored text reads as
        /// false.
        /// </summary>
        public static string Value_True = RegistryKeyUtilConst.T;
        public static string Value_False = RegistryKeyUtilConst.F;
        public static string Value = RegistryKeyUtilConst.Value;
        public static string KeyName = RegistryKeyUtilConst.KeyName;
        public static string BaseKey = RegistryKeyUtilConst.BaseKey;
        #endregion

        #region SetKey

        /// <summary>
        /// The catch rethrows unchanged, so failures reach the caller, for example a key opened
        /// without write access or a null value.
        /// </summary>
        public static void SetKey(RegistryKey aKey, string aName, string aValue)
        {
            try
            {
                aKey.SetValue(aName, aValue);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region GetKey
        /// <summary>
        /// A missing name yields an empty string, so callers cannot tell it apart from a stored
        /// empty string; any exception is rethrown.
        /// </summary>
        public static string GetKeyStringValue(RegistryKey aKey, string aName)
        {
            try
            {
                if (aKey.GetValue(aName) != null)
                    return aKey.GetValue(aName).ToString();
                else
                    return string.Empty;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A missing value, or any failure while reading, writes aDefault under aName and returns
        /// it; if that write also fails, the exception from SetKey escapes the catch block.
        /// </summary>
        public static string GetKeyStringValue(RegistryKey aKey, string aName, string aDefault)
        {
            try
            {
                if (aKey.GetValue(aName) == null)
                {
                    SetKey(aKey, aName, aDefault);
                    return aDefault;
                }
                else
                    return aKey.GetValue(aName).ToString();
            }
            catch
            {
                SetKey(aKey, aName, aDefault);
                return aDefault;
            }
        }
        /// <summary>
        /// Before the usual default logic, a value stored under aName plus _x is promoted: it is
        /// written to aName, the _x entry is deleted, and aName is read back. For example, Port_x =
        /// 8080 with Port = 80 leaves Port = 8080, removes Port_x and returns "8080".
        /// </summary>
        public static string GetKeyStringValue(RegistryKey aKey, string aName, string aDefault, bool bolCheck)
        {
            try
            {
                if (aKey.GetValue(aName + KeyStringValue_X) != null)
                {
                    SetKey(aKey, aName, aKey.GetValue(aName + KeyStringValue_X).ToString());
                    DeleteValue(aKey, aName + KeyStringValue_X);
                    return aKey.GetValue(aName).ToString();
                }
                else
                    if (aKey.GetValue(aName) == null)
                {
                    SetKey(aKey, aName, aDefault);
                    return aDefault;
                }
                else
                    return aKey.GetValue(aName).ToString();

            }
            catch
            {
                // Any failure, whether during promotion or the plain read, falls back to writing
                // and returning aDefault.
                SetKey(aKey, aName, aDefault);
                return aDefault;
            }
        }

        /// <summary>
        /// A missing value makes ToString throw NullReferenceException, which the rethrow passes
        /// on; F, an empty value or text such as "true" all return false.
        /// </summary>
        public static bool GetKeyBoolValue(RegistryKey aKey, string aName)
        {
            try
            {
                return aKey.GetValue(aName).ToString() == Value_True;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A missing value is seeded as T or F; an existing one goes through the strict reader, so
        /// stored text such as "true" returns false and is left in place.
        /// </summary>
        public static bool GetKeyBoolValue(RegistryKey aKey, string aName, bool aDefault)
        {
            try
            {
                if (aKey.GetValue(aName) == null)
                {
                    if (aDefault)
                        SetKey(aKey, aName, Value_True);
                    else
                        SetKey(aKey, aName, Value_False);
                    return (aDefault);
                }
                else
                    return GetKeyBoolValue(aKey, aName);
            }
            catch
            {
                // A failure while reading still writes the default, which can replace whatever was
                // stored; an exception from that write escapes.
                if (aDefault)
                    SetKey(aKey, aName, Value_True);
                else
                    SetKey(aKey, aName, Value_False);
                return (aDefault);
            }
        }

        /// <summary>
        /// A non-empty suffix runs DropPreName first; an empty suffix goes straight to the default
        /// read, and a null suffix throws NullReferenceException at Equals.
        /// </summary>
        public static bool GetKeyBoolValue(RegistryKey aKey, string aName, bool aDefault, string aSuffix)
        {
            if (!aSuffix.Equals(string.Empty))
                DropPreName(aKey, aName, aSuffix);
            return GetKeyBoolValue(aKey, aName, aDefault);
        }

        /// <summary>
        /// Invariant parsing rejects "1,000" and "1.5" with FormatException and "99999999999" with
        /// OverflowException; these errors and a missing value's NullReferenceException all reach
        /// the caller.
        /// </summary>
        public static int GetKeyIntValue(RegistryKey aKey, string aName)
        {
            try
            {
                return Convert.ToInt32(aKey.GetValue(aName).ToString(), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Parse failures are caught as well, so a stored "abc" is overwritten: with default 5, the
        /// value becomes "5" and 5 is returned.
        /// </summary>
        public static int GetKeyIntValue(RegistryKey aKey, string aName, int aDefault)
        {
            try
            {
                if (aKey.GetValue(aName) == null)
                {
                    SetKey(aKey, aName, aDefault.ToString(NumberFormatInfo.InvariantInfo));
                    return aDefault;
                }
                else
                    return Convert.ToInt32(aKey.GetValue(aName).ToString(), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                SetKey(aKey, aName, aDefault.ToString(NumberFormatInfo.InvariantInfo));
                return aDefault;
            }
        }

        /// <summary>
        /// Invariant culture takes a period as the decimal separator and accepts commas as group
        /// separators, so "2.5" gives 2.5 while "2,5" gives 25.
        /// </summary>
        public static double GetKeyDoubleValue(RegistryKey aKey, string aName)
        {
            try
            {
                return Convert.ToDouble(aKey.GetValue(aName).ToString(), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// An empty or unparsable stored string throws inside the try, so it is overwritten with
        /// aDefault just like a missing one.
        /// </summary>
        public static double GetKeyDoubleValue(RegistryKey aKey, string aName, double aDefault)
        {
            try
            {
                if (aKey.GetValue(aName) == null)
                {
                    SetKey(aKey, aName, aDefault.ToString(NumberFormatInfo.InvariantInfo));
                    return aDefault;
                }
                else
                    return Convert.ToDouble(aKey.GetValue(aName).ToString(), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                SetKey(aKey, aName, aDefault.ToString(NumberFormatInfo.InvariantInfo));
                return aDefault;
            }
        }


        /// <summary>
        /// A missing value throws NullReferenceException and an empty or malformed one throws
        /// FormatException, and the rethrow passes both to the caller.
        /// </summary>
        public static decimal GetKeyDecimalValue(RegistryKey aKey, string aName)
        {
            try
            {
                return Convert.ToDecimal(aKey.GetValue(aName).ToString(), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                throw;
            }
        }

        public static decimal GetKeyDecimalValue(RegistryKey aKey, string aName, decimal aDefault)
        {
            try
            {
                // An empty string is treated as missing here, so it is seeded without going
                // through the exception path.
                if ((aKey.GetValue(aName) == null) || (aKey.GetValue(aName).ToString() == ""))
                {
                    SetKey(aKey, aName, aDefault.ToString(NumberFormatInfo.InvariantInfo));
                    return aDefault;
                }
                else
                    return Convert.ToDecimal(aKey.GetValue(aName).ToString(), NumberFormatInfo.InvariantInfo);
            }
            catch
            {
                SetKey(aKey, aName, aDefault.ToString(NumberFormatInfo.InvariantInfo));
                return aDefault;
            }
        }

        /// <summary>
        /// Suffix handling matches the boolean overload: DropPreName runs only when the suffix is
        /// non-empty.
        /// </summary>
        public static decimal GetKeyDecimalValue(RegistryKey aKey, string aName, decimal aDefault, string aSuffix)
        {
            if (!aSuffix.Equals(string.Empty))
                DropPreName(aKey, aName, aSuffix);
            return GetKeyDecimalValue(aKey, aName, aDefault);
        }
        #endregion

        #region Delete Key Value
        /// <summary>
        /// RegistryKey.DeleteValue throws for a name that does not exist; that case, like any other
        /// failure, is reported as false.
        /// </summary>
        public static bool DeleteValue(RegistryKey aKey, string aSubKeyName)
        {
            try
            {
                aKey.DeleteValue(aSubKeyName);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Set Key Value
        /// <summary>
        /// A null aValue returns false before any registry access.
        /// </summary>
        public static bool SetKeyValue(RegistryKey aKey, string aName, string aValue)
        {
            if (aValue == null)
                return false;

            try
            {
                // The value is trimmed before comparing and writing, so setting " a " over a
                // stored "a" writes nothing. A missing name reads as empty, so an empty or
                // all-space aValue leaves it unwritten yet still returns true.
                aValue = aValue.Trim();
                string _temp = GetKeyStringValue(aKey, aName);
                if (_temp != aValue)
                    SetKey(aKey, aName, aValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The compare reads through the throwing GetKeyBoolValue only when a value exists, so a
        /// missing value is always written.
        /// </summary>
        public static bool SetKeyValue(RegistryKey aKey, string aName, bool aValue)
        {

            try
            {
                bool tempBool = aKey.GetValue(aName) == null ? !aValue : GetKeyBoolValue(aKey, aName);
                // Stored text other than T reads as false, so setting false leaves such text in
                // place, while setting true replaces it with T.
                if (tempBool != aValue)
                {
                    // Writes through RegistryKey.SetValue directly rather than through SetKey;
                    // either way a failure lands in the catch and returns false.
                    if (aValue == true)
                        aKey.SetValue(aName, Value_True);
                    else
                        aKey.SetValue(aName, Value_False);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// A missing value is always written; an unparsable existing value makes this return
        /// false without writing the new number.
        /// </summary>
        public static bool SetKeyValue(RegistryKey aKey, string aName, int aValue)
        {

            try
            {
                // Values are compared after parsing, so a stored "007" counts as equal to 7 and is
                // not rewritten.
                if (aKey.GetValue(aName) == null || GetKeyIntValue(aKey, aName) != aValue)
                    aKey.SetValue(aName, aValue.ToString(NumberFormatInfo.InvariantInfo));
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool SetKeyValue(RegistryKey aKey, string aName, double aValue)
        {
            try
            {
                // The comparison is exact: a stored "0.30000000000000004" differs from 0.3 and is
                // rewritten. An unparsable stored value makes the strict getter throw, so the
                // method returns false without writing.
                if (aKey.GetValue(aName) == null || GetKeyDoubleValue(aKey, aName) != aValue)
                    aKey.SetValue(aName, aValue.ToString(NumberFormatInfo.InvariantInfo));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool SetKeyValue(RegistryKey aKey, string aName, decimal aValue)
        {
            try
            {
                // Decimal equality ignores trailing zeros, so a stored "1.50" equals 1.5m and is
                // left alone. An empty stored value makes the strict getter throw, so the method
                // returns false without writing.
                if (aKey.GetValue(aName) == null || GetKeyDecimalValue(aKey, aName) != aValue)
                    aKey.SetValue(aName, aValue.ToString(NumberFormatInfo.InvariantInfo));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Copies aName's value to aName plus aSuffix and deletes aName, but only while the
        /// suffixed name is absent and the plain one exists, so once the value has moved, later
        /// calls change nothing. With suffix _v2, Flag = T becomes Flag_v2 = T. A failed write
        /// propagates from SetKey; a failed delete is ignored.
        /// </summary>
        private static void DropPreName(RegistryKey aKey, string aName, string aSuffix)
        {
            if ((aKey.GetValue(aName + aSuffix) == null) && (aKey.GetValue(aName) != null))
            {
                string _value = GetKeyStringValue(aKey, aName);
                SetKey(aKey, aName + aSuffix, _value);
                DeleteKey(aKey, aName);
            }
        }
        #endregion


        /// <summary>
        /// Passes throwOnMissingValue as true, so a missing name raises an exception that is
        /// reported as false, like any other failure.
        /// </summary>
        public static bool DeleteKey(RegistryKey aKey, string aName)
        {
            try
            {
                aKey.DeleteValue(aName, true);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static void LogKeyInfo(RegistryKey aBaseKey, string aKeyName, object aKeyValue)
        {
            string[] _keys = new string[] { BaseKey, KeyName, Value };
            string[] _values = new string[] { aBaseKey.ToString(), aKeyName, aKeyValue.ToString() };

        }
    }
}
