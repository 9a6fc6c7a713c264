/*
 * Wraps QRCoder so callers can encode text at a chosen error-correction level and later render it
 * as a bitmap, without naming QRCoder's level type. CreateQrCode builds the module data, and the
 * nested QRCode draws it on demand.
 */
using System.Drawing;

namespace CommonSafetyPanel
{
    /// <summary>The QR code of the safety report, drawn by the QRCoder package.</summary>
    public class QRCodeGenerator
    {
        /// <summary>
        /// Each member holds the numeric value of QRCoder's own level, so the cast in CreateQrCode
        /// maps them one to one.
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

        public class QRCode
        {
            private readonly QRCoder.QRCodeData data;

            public QRCode(QRCoder.QRCodeData data)
            {
                this.data = data;
            }

            public Bitmap GetGraphic(int pixelsPerModule)
            {
                using (QRCoder.QRCode code = new QRCoder.QRCode(data))
                {
                    return code.GetGraphic(pixelsPerModule);
                }
            }
        }
    }
}
