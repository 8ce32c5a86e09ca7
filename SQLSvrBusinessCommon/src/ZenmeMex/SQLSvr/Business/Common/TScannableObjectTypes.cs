/*
 * Lists the object kinds the scanner handles, plural except Trigger; InlineFunctions is zero.
 */
namespace ZenmeMex.SQLSvr.Business.Common
{
    public enum TScannableObjectTypes
    {
        InlineFunctions,

        //Procedures
        Procedures,

        //ScalarFunctions
        ScalarFunctions,

        //TableFunctions
        TableFunctions,

        Trigger,

        //Views
        Views,
    }
}
