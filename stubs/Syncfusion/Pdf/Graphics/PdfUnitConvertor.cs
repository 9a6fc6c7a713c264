// Stand-in for the missing third-party PDF library: PdfUnitConvertor (converts lengths between units, 96 pixels per inch).
namespace Syncfusion.Pdf.Graphics
{
    public class PdfUnitConvertor
    {
        private const float Dpi = 96f;

        public PdfUnitConvertor()
        {
        }

        /// <summary>
        /// Ignores dpi here and always uses 96 pixels per inch, unlike Syncfusion, which uses the
        /// given value.
        /// </summary>
        public PdfUnitConvertor(float dpi)
        {
        }

        private static float PointsPer(PdfGraphicsUnit unit)
        {
            switch (unit)
            {
                case PdfGraphicsUnit.Inch: return 72f;
                case PdfGraphicsUnit.Centimeter: return 72f / 2.54f;
                case PdfGraphicsUnit.Millimeter: return 72f / 25.4f;
                case PdfGraphicsUnit.Pica: return 12f;
                case PdfGraphicsUnit.Pixel: return 72f / Dpi;
                case PdfGraphicsUnit.Document: return 72f / 300f;
                default: return 1f;
            }
        }

        public float ConvertUnits(float value, PdfGraphicsUnit from, PdfGraphicsUnit to)
        {
            return value * PointsPer(from) / PointsPer(to);
        }

        public float ConvertToPixels(float value, PdfGraphicsUnit from)
        {
            return ConvertUnits(value, from, PdfGraphicsUnit.Pixel);
        }
    }
}
