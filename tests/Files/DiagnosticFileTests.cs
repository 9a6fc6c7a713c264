/*
 * Builds decoder templates from a temporary XML layout, decodes byte arrays with FileDecoder and
 * FdrFileDecoder, and checks the formatted values and the fields that run past the data.
 */
using System.IO;
using File = System.IO.File;
using DiagnosticsFileDecoder;
using Xunit;

namespace Tests.Files
{
    /// <summary>The Ethernet diagnostic and FDR files decode through their XML layout template (DiagnosticsFileDecoder).</summary>
    public class DiagnosticFileTests
    {
        /// <summary>
        /// Each spec is "Code Index NumberOfBytes CustomDataType", split on spaces, so no part may
        /// contain one. The XML is written to a temp file, loaded by EthernetDiagFileTemplate and
        /// deleted before the template is returned.
        /// </summary>
        private static IFileTemplate Template(params string[] fields)
        {
            string path = Path.GetTempFileName();
            string xml = "<FileDataFormat><File><FileName>Diag</FileName><ParametersCollection>";
            foreach (string field in fields)
            {
                string[] f = field.Split(' ');
                xml += "<ParameterDataStructure><Code>" + f[0] + "</Code><Index>" + f[1] + "</Index><NumberOfBytes>" + f[2]
                    + "</NumberOfBytes><CustomDataType>" + f[3] + "</CustomDataType></ParameterDataStructure>";
            }
            File.WriteAllText(path, xml + "</ParametersCollection></File></FileDataFormat>");
            EthernetDiagFileTemplate template = new EthernetDiagFileTemplate();
            template.CreateFileStructureTemplate(path);
            File.Delete(path);
            return template.GetFileTemplate();
        }

        [Fact]
        public void DiagnosticFile_DecodesItsFields_AndSkipsFieldsPastTheEnd()
        {
            // 16 data bytes; OUT starts at 14 and needs 4, ending at 18, past the end.
            IFileTemplate template = Template("MAC 0 6 MACAddress", "IP 6 4 IPAddress", "CNT 10 2 UInt16", "NAM 12 4 AsciiString", "OUT 14 4 UInt32");
            byte[] data = { 0, 0x80, 0xF4, 1, 2, 3, 192, 168, 1, 10, 1, 2, (byte)'D', (byte)'R', 0, 0 };
            var result = new FileDecoder(template, data).DecodeFileData();
            Assert.Equal("00-80-F4-01-02-03", result["MAC"]);
            Assert.Equal("192.168.1.10", result["IP"]);
            // Bytes 1 and 2 read big-endian: 0x0102 = 258.
            Assert.Equal((ushort)258, result["CNT"]);
            // The trailing zero bytes are dropped from the ASCII string.
            Assert.Equal("DR", result["NAM"]);
            Assert.False(result.ContainsKey("OUT"));
        }

        [Fact]
        public void FdrFile_GivesTheStatusTexts_AndUnknownForAnUnmappedTransferStatus()
        {
            IFileTemplate template = Template("ST 0 2 FDRStatus", "TR 2 2 FDRError", "TR2 4 2 FDRError");
            // TR2's bytes 0, 99 give 99, which has no status text, so it reads "Unknown".
            var result = new FdrFileDecoder(template, new byte[] { 0, 2, 0, 6, 0, 99 }).DecodeFileData();
            Assert.Contains("perational", (string)result["ST"]);
            Assert.Contains("CRC", (string)result["TR"]);
            Assert.Equal("Unknown", result["TR2"]);
        }
    }
}
