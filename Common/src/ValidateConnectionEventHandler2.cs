/*
 * Void event-handler delegate receiving ValidateConnectionEventArgs2 for connection validation.
 */
namespace ZenmeMex.Common
{
    public delegate void ValidateConnectionEventHandler2(
                object sender,
                ValidateConnectionEventArgs2 e
         );

}
