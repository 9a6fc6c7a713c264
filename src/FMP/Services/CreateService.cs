/*
 * Encodes and decodes the open request payload: one access-mode byte, which is the mode's index in
 * accessModeList, followed by the path's UTF-8 bytes. "w+" gives index 5, and an unlisted mode
 * gives IndexOf's -1, stored as 0xFF.
 */
using System;
using System.Text;
using DriveTransportServices;

namespace FMP.Services
{
    public static class CreateService
    {
        private static readonly string[] accessModeList = { string.Empty, "r", "w", "a", "r+", "w+", "a+" };

        public static byte[] EncodeRequestInNativeFormat(string path, string accessMode)
        {
            // Sized by the UTF-8 byte count of the path, so multi-byte characters are kept whole.
            byte[] pathBytes = new UTF8Encoding().GetBytes(path);
            byte[] ret = new byte[pathBytes.Length + 1];
            ret[0] = (byte)Array.IndexOf(accessModeList, accessMode);
            Array.Copy(pathBytes, 0, ret, 1, pathBytes.Length);
            return ret;
        }

        /// <summary>
        /// Maps the first byte back through accessModeList, so only indexes 0 to 6 decode.
        /// </summary>
        public static void DecodeRequestFromNativeFormat(byte[] frameToDecode, ref string path, ref string accessMode)
        {
            if (frameToDecode.Length > 0)
            {
                accessMode = accessModeList[frameToDecode[0]];
                byte[] filename = new byte[Convert.ToInt16(frameToDecode.Length - 1)];
                Array.Copy(frameToDecode, 1, filename, 0, frameToDecode.Length - 1);
                path = Utilities.ConvertBytesTabToStringHex(filename);
                path = Utilities.ConvertBytesTabToString(path);
            }
        }
    }
}
