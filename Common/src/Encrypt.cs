/*
 * String protection helpers built on Windows DPAPI. Encryption protects or unprotects a UTF-16
 * string with an optional entropy key, returns Base64 text, and turns every failure into an empty
 * string. On decrypt, if the UTF-16 attempt raises a CryptographicException, it retries with ASCII
 * bytes and logs the first error when the retry succeeds. BMFEncrypt calls CryptProtectData
 * through TWin32API on ASCII bytes, pinning the input and entropy buffers for the duration of the
 * call.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common
{
    public class Encrypt
    {
        public Encrypt()
        {
        }

        /// <summary>
        /// Encrypts a string using uses the Windows DPAPI.  NOTE that there is no 
        /// salt, so this method is not "secure".  An unsecure encryption 
        /// can be useful when you need the machine to be able to decrypt the string.
        /// </summary>
        /// <param name="AsInput">ASCII or Unicode String to encrypt.</param>
        /// <param name="Encrypt">True/False to Encrypt/Decrypt the string.</param>
        /// <param name="aKey">Set this properly if you dont want the key wrote into the source code.</param>
        /// <param name="aProtectionScope"></param>
        /// <returns>Encrypted string.</returns>
        public static string Encryption(string AsInput, string aKey, bool Encrypt, DataProtectionScope aProtectionScope)
        {
            // Null and empty input both return an empty string without calling DPAPI.
            if (AsInput == null) return "";
            if (AsInput == "") return "";
            byte[] tmpByte;
            byte[] tmpKey = null;
            string tmpResult;
            UnicodeEncoding LoUE = new UnicodeEncoding();
            // A null key means no entropy. Otherwise the key's bytes must match those used when
            // protecting, or unprotect fails.
            if(aKey != null) tmpKey = LoUE.GetBytes(aKey);
            if (Encrypt)
            {
                try
                {
                    tmpByte = ProtectedData.Protect(LoUE.GetBytes(AsInput), tmpKey, aProtectionScope);
                    // The ciphertext is returned as Base64 text, which is the form the decrypt
                    // branch expects as input.
                    tmpResult = Convert.ToBase64String(tmpByte);
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                try
                {
                    // Invalid Base64 throws FormatException, which skips the ASCII retry and lands
                    // in the general catch.
                    tmpByte = ProtectedData.Unprotect(Convert.FromBase64String(AsInput), tmpKey, aProtectionScope);
                    tmpResult = LoUE.GetString(tmpByte);
                }
                catch (CryptographicException ce)
                {
                    // The retry encodes both key and plaintext as ASCII, which fits data produced
                    // by BMFEncrypt, since that method also uses ASCII for both.
                    try
                    {
                        //原代码加解密串时采用Unicode，结果加密(思路)无误，但加解密后自动解释中文串出现乱码，故改为ASCII
                        ASCIIEncoding LoUE2 = new ASCIIEncoding();
                        if (aKey != null) tmpKey = LoUE2.GetBytes(aKey);
                        tmpByte = ProtectedData.Unprotect(Convert.FromBase64String(AsInput), tmpKey, aProtectionScope);
                        tmpResult = LoUE2.GetString(tmpByte);

                        // Logged only after the ASCII retry succeeds. If the retry fails, the
                        // caller just gets an empty string.
                        TBaseLogMessage.SendException(LogCategory.TuningSuite, ce);//记录当BMF解密时采用Unicode，导致的失败，接着又将其改为ASCII，抛出异常的情况
                    }
                    catch
                    {
                        return "";
                    }
                }
                catch
                {
                    return "";
                }
            }
            return tmpResult;
        }

        public static string BMFEncrypt(string AsInput, string aKey)
        {
            TWin32API.DATA_BLOB tmpDataIn = new TWin32API.DATA_BLOB();
            TWin32API.DATA_BLOB tmpDataEntroy = new TWin32API.DATA_BLOB();
            TWin32API.DATA_BLOB tmpDataOut = new TWin32API.DATA_BLOB();
            Encoding tmpEncoding = System.Text.Encoding.ASCII;

            byte[] tmpSub = tmpEncoding.GetBytes(AsInput);
            // Pinned so the addresses stored in the DATA_BLOBs stay valid while native code reads
            // them. The finally block unpins both handles.
            GCHandle tmpHandle = GCHandle.Alloc(tmpSub, GCHandleType.Pinned);
            tmpDataIn.cbData = (uint)tmpSub.Length;
            tmpDataIn.pbData = tmpHandle.AddrOfPinnedObject();

            // The key's ASCII bytes become the entropy, so the same key must be supplied to
            // unprotect.
            tmpSub = tmpEncoding.GetBytes(aKey);
            GCHandle tmpKeyHandle = GCHandle.Alloc(tmpSub, GCHandleType.Pinned);
            tmpDataEntroy.cbData = (uint)tmpSub.Length;
            tmpDataEntroy.pbData = tmpKeyHandle.AddrOfPinnedObject();
            try
            {
                // With UI_FORBIDDEN, the call fails instead of showing a prompt.
                TWin32API.CryptProtectFlags tmpCryptProtectFlags = TWin32API.CryptProtectFlags.CRYPTPROTECT_UI_FORBIDDEN;
                if (TWin32API.CryptProtectData(ref tmpDataIn, "SQO_DESC"
                    , ref tmpDataEntroy, IntPtr.Zero, IntPtr.Zero
                    , tmpCryptProtectFlags, ref tmpDataOut))
                {
                    tmpSub = new byte[tmpDataOut.cbData];
                    // The native output buffer is copied into a managed array before Base64
                    // encoding.
                    Marshal.Copy(tmpDataOut.pbData, tmpSub, 0, (int)tmpDataOut.cbData);
                    return Convert.ToBase64String(tmpSub);
                }
                else
                {
                    // A false return from CryptProtectData yields an empty string, matching how
                    // Encryption reports failure.
                    return string.Empty;
                }
            }
            finally
            {
                tmpHandle.Free();
                tmpKeyHandle.Free();
            }
        }
    }
}
