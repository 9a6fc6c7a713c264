/*
 * Derives from FileEncoder: EncodeContent returns an empty byte array, CanWriteData returns true
 * for any input, and WriteInFile takes no action.
 */
using ParametersManager.Valorizations.Files;

namespace PrmFileEncoder
{
    public class LanratraPrmFileEncoder : FileEncoder
    {
        private byte[] encodedData;

        public override byte[] EncodeContent(IFileContent fileToEncode)
        {
            return new byte[0];
        }

        public override bool CanWriteData(IFileContent fileToWriteOn, byte[] fileData)
        {
            return true;
        }

        public override void WriteInFile(IFileContent fileToEncode, byte[] fileData)
        {
           
        }
    }
}
