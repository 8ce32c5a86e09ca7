namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Helpers for commands that arrive either directly or wrapped in a TCommandWithCallerID.
    /// </summary>
    public static class TSQLSvrCommonUtil
    {
        /// <summary>
        /// Check the type of an object agaisnst special command.
        /// Extracting is taken care of by ExtractCommand.
        /// </summary>
        public static bool IsCommand<T>(object aCommand)
        {
            // A direct match is checked first, so a command that is itself of type T is never
            // unwrapped.
            if (aCommand is T)
            {
                return true;
            }
            // try extracting
            if (aCommand is ZenmeMex.Common.TCommandWithCallerID)
            {
                return ((ZenmeMex.Common.TCommandWithCallerID)aCommand).ActionCommand is T;
            }
            return false;
        }

        /// <summary>
        /// Extract a command out of an object that is either an enum or an enum inside a TCommandWithCallerID.
        /// Cast This to your expected type;
        /// </summary>
        public static T ExtractCommand<T>(object aCommandThatIsEitherAnEnumOrAnEnumInsideTCommandWithCallerID)
        {
            if (aCommandThatIsEitherAnEnumOrAnEnumInsideTCommandWithCallerID is ZenmeMex.Common.TCommandWithCallerID)
            {
                // The value is boxed to object first so it can be unboxed to the generic type T.
                return (T)(object)((ZenmeMex.Common.TCommandWithCallerID)aCommandThatIsEitherAnEnumOrAnEnumInsideTCommandWithCallerID).ActionCommand;
            }
            // Throws InvalidCastException if the object is neither T nor a wrapper. Call IsCommand
            // first to check.
            return (T)aCommandThatIsEitherAnEnumOrAnEnumInsideTCommandWithCallerID;
        }
    }
}
