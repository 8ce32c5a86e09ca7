using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Torritix.Tuning.Common.Business
{
    public class BMFEncrypt
    {
        /// <summary>
        /// Protects the ASCII bytes of the input with DPAPI using the key as extra entropy and
        /// returns Base64, or an empty string if the call fails. Characters outside ASCII become
        /// '?', so they cannot round-trip.
        /// </summary>
        public static string BMFEncryption(string AsInput, string aKey)
        {
            TWin32API.DATA_BLOB localEntropy = new TWin32API.DATA_BLOB();  
            TWin32API.DATA_BLOB dataIn = new TWin32API.DATA_BLOB();  
            TWin32API.DATA_BLOB dataOut = new TWin32API.DATA_BLOB();

            //Encode our string to byte array.
            byte[] inputData = ASCIIEncoding.ASCII.GetBytes(AsInput);

            //Setup our DATA_BLOB structure with the input data.  
            GCHandle pbDataInput = GCHandle.Alloc(inputData, GCHandleType.Pinned);
            // The buffers stay pinned until the finally block, because the native call reads them
            // through raw pointers.
            dataIn.cbData = (uint)(inputData.Length);
            dataIn.pbData = pbDataInput.AddrOfPinnedObject();

            inputData = ASCIIEncoding.ASCII.GetBytes(aKey);
            GCHandle pbDataEntropy = GCHandle.Alloc(inputData, GCHandleType.Pinned);
            localEntropy.cbData = (uint)(inputData.Length);
            localEntropy.pbData = pbDataEntropy.AddrOfPinnedObject();

            try
            {
                // UI_FORBIDDEN makes the call fail instead of showing a prompt.
                TWin32API.CryptProtectFlags flags = TWin32API.CryptProtectFlags.CRYPTPROTECT_UI_FORBIDDEN;
                bool retVal = TWin32API.CryptProtectData(ref dataIn, "SQO_DESC", ref localEntropy, 
                    IntPtr.Zero, IntPtr.Zero, flags, ref dataOut);

                if (retVal)
                {
                    //Setup our buffer and copy the data from unmanaged to managed
                    byte[] arrayData = new byte[(int)dataOut.cbData];
                    // The output buffer is allocated by DPAPI and is not released here.
                    Marshal.Copy(dataOut.pbData, arrayData, 0, (int)dataOut.cbData);
                    return Convert.ToBase64String(arrayData);
                }
                return String.Empty;
            }
            finally
            {
                //Release unmanaged memory allocated in DllImports.  Done in finally statement to ensure no memory leaks.
                pbDataEntropy.Free();
                pbDataInput.Free();
            }
        }
    }
}
