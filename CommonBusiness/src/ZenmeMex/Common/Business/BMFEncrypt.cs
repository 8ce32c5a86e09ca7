/*
 * Encrypts a string through CryptProtectData, passing a second string as extra entropy, and
 * returns the protected bytes as Base64. Both strings are ASCII-encoded and pinned so native code
 * can read them by address. Empty string is returned when the call fails.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// This class make the connection string encrpted in the Registriing table.
    /// </summary>
    public class BMFEncrypt
    {
        /// <summary>
        /// Encrypts the input with the Windows data protection API and returns it as Base64.
        /// </summary>
        /// <param name="AsInput"></param>
        /// <param name="aKey"></param>
        /// <returns></returns>
        public static string BMFEncryption(string AsInput, string aKey)
        {
            TWin32API.DATA_BLOB dataIn = new TWin32API.DATA_BLOB();
            TWin32API.DATA_BLOB dataKey = new TWin32API.DATA_BLOB();
            TWin32API.DATA_BLOB dataOut = new TWin32API.DATA_BLOB();
            // Encoding.ASCII turns each non-ASCII character into '?', so "é" and "?" give the same
            // byte.
            Encoding buff = System.Text.Encoding.ASCII;
            byte[] BinArray = buff.GetBytes(AsInput);

            // Pinning keeps the garbage collector from moving the array while dataIn holds its raw
            // address.
            GCHandle hArray = GCHandle.Alloc(BinArray, GCHandleType.Pinned);
            dataIn.cbData = (uint)BinArray.Length;
            dataIn.pbData = hArray.AddrOfPinnedObject();

            // Reusing BinArray is harmless: hArray still pins the first array.
            BinArray = buff.GetBytes(aKey);
            GCHandle hKey = GCHandle.Alloc(BinArray, GCHandleType.Pinned);
            dataKey.cbData = (uint)BinArray.Length;
            dataKey.pbData = hKey.AddrOfPinnedObject();
            try
            {
                // With this flag the call fails instead of showing a prompt.
                TWin32API.CryptProtectFlags flags = TWin32API.CryptProtectFlags.CRYPTPROTECT_UI_FORBIDDEN;
                // dataKey is the entropy, so unprotecting needs the same key string.
                if (TWin32API.CryptProtectData(ref dataIn,
                    CommonBusinessConsts.BMFEncrypt_SQO_DESC, ref dataKey, IntPtr.Zero,
                    IntPtr.Zero, flags, ref dataOut))
                {
                    // Data was successfully encrypted
                    BinArray = new byte[dataOut.cbData];
                    Marshal.Copy(dataOut.pbData, BinArray, 0, (int)dataOut.cbData);
                    return Convert.ToBase64String(BinArray);
                }
                else
                {
                    // Failure yields an empty string rather than an exception, so callers must
                    // check for it.
                    return string.Empty;
                }
            }
            finally
            {
                // Runs on every exit from the try, including an exception from Marshal.Copy.
                hArray.Free();
                hKey.Free();
            }
        }
    }
}
