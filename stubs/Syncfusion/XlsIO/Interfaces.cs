// Stand-in for the missing third-party spreadsheet library: the interfaces callers type their variables with.
using System.Drawing;

namespace Syncfusion.XlsIO
{
    public interface IApplication
    {
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int sheetCount);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        void SaveAs(string fileName);

        void Close();
    }

    public interface IWorksheets
    {
        int Count { get; }

        IWorksheet this[int index] { get; }

        IWorksheet this[string name] { get; }
    }

    public interface IWorksheet
    {
        string Name { get; set; }

        bool IsGridLinesVisible { get; set; }

        IRanges Range { get; }

        IRange UsedRange { get; }
    }

    public interface IRanges
    {
        IRange this[int row, int column] { get; }

        IRange this[int row, int column, int lastRow, int lastColumn] { get; }
    }

    /// <summary>
    /// Syncfusion's IRange declares many more members, such as Borders and NumberFormat. This stub
    /// declares only the ones listed here.
    /// </summary>
    public interface IRange
    {
        int Row { get; }

        int Column { get; }

        int LastRow { get; }

        int LastColumn { get; }

        string Text { get; set; }

        string Value { get; set; }

        IStyle CellStyle { get; }

        ExcelIgnoreError IgnoreErrorOptions { get; set; }

        void Merge();

        void BorderAround();

        void BorderAround(ExcelLineStyle style);

        void BorderInside();

        void BorderInside(ExcelLineStyle style);

        void AutofitColumns();
    }

    public interface IStyle
    {
        IFont Font { get; }

        Color Color { get; set; }
    }

    public interface IFont
    {
        bool Bold { get; set; }
    }
}
