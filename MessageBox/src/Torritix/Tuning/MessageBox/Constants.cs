/*
 * Holds the reflection name used for instance constructors.
 */
namespace Torritix.Tuning.MessageBox
{
    internal class Constants
    {

        public const string Ctor = ".ctor";
    }
}
