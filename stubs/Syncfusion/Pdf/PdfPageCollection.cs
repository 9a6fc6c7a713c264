// Stand-in for the missing third-party PDF library: PdfPageCollection (the pages of a document).
using System.Collections;
using System.Collections.Generic;

namespace Syncfusion.Pdf
{
    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        private readonly List<PdfPage> pages = new List<PdfPage>();
        private readonly PdfDocument document;

        internal PdfPageCollection(PdfDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public PdfPage this[int index]
        {
            get { return pages[index]; }
        }

        public PdfPage Add()
        {
            PdfPage page = new PdfPage(document);
            pages.Add(page);
            return page;
        }

        public int IndexOf(PdfPage page)
        {
            return pages.IndexOf(page);
        }

        public IEnumerator<PdfPage> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return pages.GetEnumerator();
        }
    }
}
