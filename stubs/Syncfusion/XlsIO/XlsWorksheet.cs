// Stand-in for the missing third-party spreadsheet library: the in-memory worksheet (cells, merges, borders, autofit columns).
using System;
using System.Collections.Generic;
using System.Drawing;
using NPOI.SS.UserModel;

namespace Syncfusion.XlsIO
{
    internal sealed class XlsWorksheet : IWorksheet, IRanges
    {
        private readonly Dictionary<long, XlsCell> cells = new Dictionary<long, XlsCell>();
        // Borders per cell side: 0 top, 1 bottom, 2 left, 3 right.
        private readonly Dictionary<long, BorderStyle[]> borders = new Dictionary<long, BorderStyle[]>();

        public XlsWorksheet(string name)
        {
            Name = name;
            IsGridLinesVisible = true;
            Merges = new List<Rectangle>();
            AutofitColumnsSet = new HashSet<int>();
        }

        public string Name { get; set; }

        public bool IsGridLinesVisible { get; set; }

        public List<Rectangle> Merges { get; private set; }

        public HashSet<int> AutofitColumnsSet { get; private set; }

        public IRanges Range
        {
            get { return this; }
        }

        public IRange this[int row, int column]
        {
            get { return new XlsRange(this, row, column, row, column); }
        }

        public IRange this[int row, int column, int lastRow, int lastColumn]
        {
            get { return new XlsRange(this, Math.Min(row, lastRow), Math.Min(column, lastColumn), Math.Max(row, lastRow), Math.Max(column, lastColumn)); }
        }

        /// <summary>The rectangle from A1... to the last written cell (row/column 1-based).</summary>
        public IRange UsedRange
        {
            // This range always starts at A1, unlike Syncfusion, whose UsedRange starts at the
            // first used row and column.
            get { return new XlsRange(this, 1, 1, Math.Max(1, MaxRow), Math.Max(1, MaxColumn)); }
        }

        public int MaxRow
        {
            get
            {
                int max = 0;
                foreach (XlsCell c in cells.Values)
                {
                    max = Math.Max(max, c.Row);
                }
                foreach (Rectangle m in Merges)
                {
                    max = Math.Max(max, m.Bottom - 1);
                }
                return max;
            }
        }

        public int MaxColumn
        {
            get
            {
                int max = 0;
                foreach (XlsCell c in cells.Values)
                {
                    max = Math.Max(max, c.Column);
                }
                foreach (Rectangle m in Merges)
                {
                    max = Math.Max(max, m.Right - 1);
                }
                return max;
            }
        }

        private static long Key(int row, int column)
        {
            return ((long)row << 20) | (uint)column;
        }

        public XlsCell Find(int row, int column)
        {
            XlsCell cell;
            return cells.TryGetValue(Key(row, column), out cell) ? cell : null;
        }

        public XlsCell Get(int row, int column)
        {
            long key = Key(row, column);
            XlsCell cell;
            if (!cells.TryGetValue(key, out cell))
            {
                cell = new XlsCell(row, column);
                cells.Add(key, cell);
            }
            return cell;
        }

        public void SetBorder(int row, int column, int side, BorderStyle style)
        {
            long key = Key(row, column);
            BorderStyle[] b;
            if (!borders.TryGetValue(key, out b))
            {
                b = new BorderStyle[4];
                borders.Add(key, b);
            }
            b[side] = style;
        }

        public BorderStyle BorderAt(int row, int column, int side)
        {
            BorderStyle[] b;
            return borders.TryGetValue(Key(row, column), out b) ? b[side] : BorderStyle.None;
        }
    }

    internal sealed class XlsCell
    {
        public XlsCell(int row, int column)
        {
            Row = row;
            Column = column;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public string Text { get; set; }

        public bool Bold { get; set; }

        public Color Color { get; set; }
    }
}
