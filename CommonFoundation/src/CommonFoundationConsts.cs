/*
 * Shared string constants: the "p" percent format that MathUtils uses, and the element names Key,
 * Value and Item.
 */
namespace ZenmeMex.Common.Foundation
{
    internal class CommonFoundationConsts
    {
        public const string PercentStringFormat = "p";

        public const string C_StartElement_Key = "Key";
        public const string C_StartElement_Value = "Value";
        public const string C_StartElement_Item = "Item";
    }
}
