/*
 * Defines English message texts and marker strings that RegistryKeyUtil copies into its static
 * fields: labels for logging key details, exception and default-loading messages, T and F for
 * stored booleans, and the _x suffix.
 */
namespace ZenmeMex.Common.Foundation
{
    public static class RegistryKeyUtilConst
    {
        #region messageconsts
        public const string BaseKey = "Base key";
        public const string KeyName = "Key name";
        public const string Value = "Value";
        /// <summary>
        /// RegistryKeyUtil writes F for false, but it reads any text other than T as false.
        /// </summary>
        public const string F = "F";
        public const string T = "T";
        /// <summary>
        /// Marks a pending string value that RegistryKeyUtil moves onto the plain name.
        /// </summary>
        public const string _x = "_x";
        public const string ErrorInWritingRegistry = "Error in writing registry.";
        public const string LoadingDefaultValueTo = "Loading default value to ";
        public const string ExceptionInTParaBaseFunctionGetKeyDecimalValue = "Exception in TParaBase function GetKeyDecimalValue";
        public const string ExceptionInTParaBaseFunctionGetKeyDoubleValue = "Exception in TParaBase function GetKeyDoubleValue";
        public const string ExceptionInTParaBaseFunctionGetKeyIntValue = "Exception in TParaBase function GetKeyIntValue";
        public const string ExceptionInTParaBaseFunctionGetKeyStringValue = "Exception in TParaBase function GetKeyStringValue";
        public const string ExceptionInTParaBaseFunctionGetKeyBoolValue = "Exception in TParaBase function GetKeyBoolValue";
        /// <summary>
        /// Takes three format arguments: the value, followed by two path parts.
        /// </summary>
        public const string LoadingDefaultValue0ToRegistryPath12 = "Loading default value {0} to Registry path {1}\\ {2}";
        public const string ExceptionInTParaBaseFunctionSetKey = "Exception in TParaBase function SetKey";
        public const string ExceptionInTParaBaseFunctionSetKeyValue = "Exception in TParaBase function SetKeyValue";
        #endregion
    }
}
