namespace ZenmeMex.Oracle.Common
{
    /// <summary>A command's outcome as the controller hands it to the pages (on the model of SQL Server's BaseCommandReturn).</summary>
    public class BaseCommandReturn<T>
    {
        public T Command;
        public ReturnType Type;
        public object Argument;

        public BaseCommandReturn(T aCommand, ReturnType aType, object aArgument)
        {
            Command = aCommand;
            Type = aType;
            Argument = aArgument;
        }

        public override string ToString()
        {
            return "BaseCommandReturn: [" + Command + " | " + Type + " | " + Argument + "]";
        }
    }
}
