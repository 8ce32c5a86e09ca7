namespace ZenmeMex.Oracle.Common
{
    /// <summary>Runs a parameterless procedure (written from its callers, which hand it page refreshes).</summary>
    public static class ConciseInvoke
    {
        public delegate void Procedure();

        public static void Call(Procedure aProcedure)
        {
            aProcedure();
        }
    }
}
