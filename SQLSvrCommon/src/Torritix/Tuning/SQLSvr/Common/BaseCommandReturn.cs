/*
 * Pairs a command of any type T with a ReturnType and an untyped argument in public fields, so a
 * scheduler can return all three as one object.
 */
namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Return from a scheduler, as a command.
    /// </summary>
    public class BaseCommandReturn<T>
    {
        public T Command;
        public ReturnType Type;
        public object Argument;
        /// <summary>
        /// constructor.
        /// </summary>
        public BaseCommandReturn(T aCommand, ReturnType aType, object aArgument)
        {
            Command = aCommand;
            Type = aType;
            Argument = aArgument;
        }

        public override string ToString()
        {
            // Convert.ToString turns a null member into an empty string, so a null Argument prints
            // as "[X | Y | ]" rather than throwing.
            return "BaseCommandReturn: [" + System.Convert.ToString(Command) + " | " + System.Convert.ToString(Type) + " | " + System.Convert.ToString(Argument) + "]";
        }
    }
}
