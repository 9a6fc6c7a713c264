// Stand-in for the missing third-party spreadsheet library: ExcelEngine (entry point that creates workbooks; files are written with NPOI).
using System;

namespace Syncfusion.XlsIO
{
    public class ExcelEngine : IDisposable
    {
        public ExcelEngine()
        {
            Excel = new XlsApplication();
        }

        public IApplication Excel { get; private set; }

        public void Dispose()
        {
        }

        private sealed class XlsApplication : IApplication, IWorkbooks
        {
            public IWorkbooks Workbooks
            {
                get { return this; }
            }

            public IWorkbook Create(int sheetCount)
            {
                return new XlsWorkbook(Math.Max(1, sheetCount));
            }
        }
    }
}
