/*
 * Protects or unprotects a string with Windows DPAPI (ProtectedData). Encryption turns the text
 * into UTF-16 bytes, protects them using the key as optional entropy, and returns Base64.
 * Decryption reverses these steps; if that fails, it retries with the key and the plaintext read
 * as ASCII bytes instead.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ZenmeMex.Common.Foundation
{
    /// <summary>
    /// 描述解/加密的類別
    /// </summary>
    public class Encrypt
    {
        /// <summary>
        /// 解/加密的作業
        /// </summary>
        /// <param name="AsInput">要作業的內容</param>
        /// <param name="aKey">進行作業的密碼</param>
        /// <param name="Encrypt">True表示加密，否則反向作業</param>
        /// <returns></returns>
        public static string Encryption(string AsInput, string aKey, bool Encrypt, DataProtectionScope aProtectionScope)
        {
            // Null and empty input are returned as they are, without calling DPAPI.
            if (AsInput == null) return null;

            if (AsInput == string.Empty) return string.Empty;

            byte[] bytes;

            byte[] pbKey = null;

            string resultString;

            UnicodeEncoding unc = new UnicodeEncoding();

            // The key becomes DPAPI entropy, so unprotecting needs the same key (or null again) as
            // protecting did.
            if (aKey != null)
            {
                pbKey = unc.GetBytes(aKey);
            }

            if (Encrypt)
            {
                bytes = ProtectedData.Protect(unc.GetBytes(AsInput), pbKey, aProtectionScope);

                resultString = Convert.ToBase64String(bytes);
            }
            else
            {
                try
                {
                    bytes = ProtectedData.Unprotect(Convert.FromBase64String(AsInput), pbKey, aProtectionScope);

                    resultString = unc.GetString(bytes);
                }
                catch (CryptographicException)
                {
                    // Fallback for data protected with ASCII bytes. If this try also fails, the
                    // exception is rethrown to the caller.
                    try
                    {
                        ASCIIEncoding enc = new ASCIIEncoding();

                        if (aKey != null)
                        {
                            pbKey = enc.GetBytes(aKey);
                        }

                        bytes = ProtectedData.Unprotect(Convert.FromBase64String(AsInput), pbKey, aProtectionScope);

                        resultString = enc.GetString(bytes);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            return resultString;
        }
    }
}
