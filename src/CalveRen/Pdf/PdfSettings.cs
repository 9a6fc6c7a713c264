using System;

namespace CalveRen.Pdf
{
    /// <summary>
    /// Input for HtmlToPdfConverter. Header and Footer start as null, which the converter treats as
    /// no header and no footer.
    /// </summary>
    public class PdfSettings
    {
        /// <summary>
        /// Gets or sets the HTML content.
        /// </summary>
        /// <value>The html content.</value>
        public string Html { get; set; }

        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the Document Header.
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets the Document footer.
        /// </summary>
        public string Footer { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfSettings" /> class.
        /// </summary>
        /// <param name="html">The html content</param>
        public PdfSettings(string html)
        {
            this.Html = html;
            // Date is taken as local time at construction, not at conversion.
            this.Date = DateTime.Now;
        }
    }
}
