/*
 * Wraps the QRCoder package so callers never touch its types. The generator turns text into QR
 * data, and QRCode keeps that data and draws it to a bitmap on request.
 */
using System.Drawing;

namespace MiviRia.InformationTopologyPanel
{
    /// <summary>QR code of a reference, drawn by the QRCoder package.</summary>
    public class QRCodeGenerator
    {
        /// <summary>
        /// Each member has the same value as its QRCoder level, so the cast in CreateQrCode maps
        /// one onto the other directly.
        /// </summary>
        public enum ECCLevel
        {
            L = QRCoder.QRCodeGenerator.ECCLevel.L,
            M = QRCoder.QRCodeGenerator.ECCLevel.M,
            Q = QRCoder.QRCodeGenerator.ECCLevel.Q,
            H = QRCoder.QRCodeGenerator.ECCLevel.H
        }

        public QRCode CreateQrCode(string text, ECCLevel level)
        {
            using (QRCoder.QRCodeGenerator generator = new QRCoder.QRCodeGenerator())
            {
                return new QRCode(generator.CreateQrCode(text, (QRCoder.QRCodeGenerator.ECCLevel)level));
            }
        }
    }

    /// <summary>A QR code ready to draw.</summary>
    public class QRCode
    {
        private readonly QRCoder.QRCodeData data;

        public QRCode(QRCoder.QRCodeData data)
        {
            this.data = data;
        }

        public Bitmap GetGraphic(int pixelsPerModule)
        {
            // A renderer is created and disposed on every call. The returned bitmap belongs to the
            // caller, who disposes it.
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(pixelsPerModule);
            }
        }
    }
}
