// Stand-in for the missing third-party spreadsheet library: a rectangular cell range with text, style, merge and borders.
using System.Drawing;
using NPOI.SS.UserModel;

namespace Syncfusion.XlsIO
{
    internal sealed class XlsRange : IRange, IStyle, IFont
    {
        private readonly XlsWorksheet sheet;

        public XlsRange(XlsWorksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public int LastRow { get; private set; }

        public int LastColumn { get; private set; }

        /// <summary>Text of the first cell; setting writes every cell of the range.</summary>
        public string Text
        {
            get
            {
                XlsCell c = sheet.Find(Row, Column);
                return c != null ? c.Text : null;
            }
            set
            {
                ForEach(c => c.Text = value);
            }
        }

        /// <summary>
        /// Value here is only another name for Text, so a number or date is stored as plain text.
        /// Syncfusion's Value setter converts the string to the matching cell type instead.
        /// </summary>
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }

        public IStyle CellStyle
        {
            get { return this; }
        }

        public IFont Font
        {
            get { return this; }
        }

        public bool Bold
        {
            get
            {
                XlsCell c = sheet.Find(Row, Column);
                return c != null && c.Bold;
            }
            set
            {
                ForEach(c => c.Bold = value);
            }
        }

        public Color Color
        {
            get
            {
                XlsCell c = sheet.Find(Row, Column);
                return c != null ? c.Color : Color.Empty;
            }
            set
            {
                ForEach(c => c.Color = value);
            }
        }

        /// <summary>Kept for the range; the written file ignores error markers anyway as cells are text.</summary>
        public ExcelIgnoreError IgnoreErrorOptions { get; set; }

        public void Merge()
        {
            Rectangle r = Rectangle.FromLTRB(Column, Row, LastColumn + 1, LastRow + 1);
            sheet.Merges.RemoveAll(m => m.IntersectsWith(r));
            sheet.Merges.Add(r);
        }

        public void BorderAround()
        {
            BorderAround(ExcelLineStyle.Thin);
        }

        public void BorderAround(ExcelLineStyle style)
        {
            BorderStyle b = Map(style);
            for (int c = Column; c <= LastColumn; c++)
            {
                sheet.SetBorder(Row, c, 0, b);
                sheet.SetBorder(LastRow, c, 1, b);
            }
            for (int r = Row; r <= LastRow; r++)
            {
                sheet.SetBorder(r, Column, 2, b);
                sheet.SetBorder(r, LastColumn, 3, b);
            }
        }

        public void BorderInside()
        {
            BorderInside(ExcelLineStyle.Thin);
        }

        public void BorderInside(ExcelLineStyle style)
        {
            BorderStyle b = Map(style);
            for (int r = Row; r <= LastRow; r++)
            {
                for (int c = Column; c <= LastColumn; c++)
                {
                    if (r > Row)
                    {
                        sheet.SetBorder(r, c, 0, b);
                    }
                    if (r < LastRow)
                    {
                        sheet.SetBorder(r, c, 1, b);
                    }
                    if (c > Column)
                    {
                        sheet.SetBorder(r, c, 2, b);
                    }
                    if (c < LastColumn)
                    {
                        sheet.SetBorder(r, c, 3, b);
                    }
                }
            }
        }

        public void AutofitColumns()
        {
            for (int c = Column; c <= LastColumn; c++)
            {
                sheet.AutofitColumnsSet.Add(c);
            }
        }

        private void ForEach(System.Action<XlsCell> action)
        {
            for (int r = Row; r <= LastRow; r++)
            {
                for (int c = Column; c <= LastColumn; c++)
                {
                    action(sheet.Get(r, c));
                }
            }
        }

        private static BorderStyle Map(ExcelLineStyle style)
        {
            switch (style)
            {
                case ExcelLineStyle.None: return BorderStyle.None;
                case ExcelLineStyle.Medium: return BorderStyle.Medium;
                case ExcelLineStyle.Thick: return BorderStyle.Thick;
                case ExcelLineStyle.Dashed: return BorderStyle.Dashed;
                case ExcelLineStyle.Dotted: return BorderStyle.Dotted;
                case ExcelLineStyle.Double: return BorderStyle.Double;
                case ExcelLineStyle.Hair: return BorderStyle.Hair;
                default: return BorderStyle.Thin;
            }
        }
    }
}
