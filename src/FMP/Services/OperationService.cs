/*
 * Converts paths to and from the operation payload, which is plain UTF-8 with no terminator added;
 * callers append NUL themselves. An empty frame leaves filePath unchanged.
 */
using System.Text;

namespace FMP.Services
{
    public static class OperationService
    {
        public static byte[] EncodeRequestInNativeFormat(string path)
        {
            return new UTF8Encoding().GetBytes(path);
        }

        public static void DecodeRequestFromNativeFormat(byte[] frameToDecode, ref string filePath)
        {
            if (frameToDecode.Length > 0)
            {
                filePath = DriveTransportServices.Utilities.ConvertBytesTabToStringHex(frameToDecode);
                filePath = DriveTransportServices.Utilities.ConvertBytesTabToString(filePath);
            }
        }
    }
}
