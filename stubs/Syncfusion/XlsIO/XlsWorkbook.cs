// Stand-in for the missing third-party spreadsheet library: the in-memory workbook model, written to .xls or .xlsx with NPOI on SaveAs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Syncfusion.XlsIO
{
    internal sealed class XlsWorkbook : IWorkbook, IWorksheets
    {
        private readonly List<XlsWorksheet> sheets = new List<XlsWorksheet>();

        public XlsWorkbook(int sheetCount)
        {
            for (int i = 0; i < sheetCount; i++)
            {
                sheets.Add(new XlsWorksheet("Sheet" + (i + 1)));
            }
        }

        public IWorksheets Worksheets
        {
            get { return this; }
        }

        public int Count
        {
            get { return sheets.Count; }
        }

        public IWorksheet this[int index]
        {
            get { return sheets[index]; }
        }

        public IWorksheet this[string name]
        {
            get { return sheets.Find(s => s.Name == name); }
        }

        /// <summary>Writes the workbook; ".xlsx" gives the OOXML format, anything else the binary .xls format.</summary>
        public void SaveAs(string fileName)
        {
            bool xlsx = string.Equals(Path.GetExtension(fileName), ".xlsx", StringComparison.OrdinalIgnoreCase);
            NPOI.SS.UserModel.IWorkbook wb = xlsx ? (NPOI.SS.UserModel.IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            foreach (XlsWorksheet sheet in sheets)
            {
                Write(wb, sheet);
            }
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                wb.Write(fs, false);
            }
            wb.Close();
        }

        /// <summary>
        /// Close does nothing in this stub, unlike Syncfusion, where closing the workbook releases
        /// it.
        /// </summary>
        public void Close()
        {
        }

        private static void Write(NPOI.SS.UserModel.IWorkbook wb, XlsWorksheet model)
        {
            ISheet sheet = wb.CreateSheet(WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(model.Name) ? "Sheet" : model.Name));
            sheet.DisplayGridlines = model.IsGridLinesVisible;
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            int maxRow = model.MaxRow;
            int maxCol = model.MaxColumn;
            for (int r = 1; r <= maxRow; r++)
            {
                IRow row = sheet.CreateRow(r - 1);
                for (int c = 1; c <= maxCol; c++)
                {
                    XlsCell cell = model.Find(r, c);
                    BorderStyle top = model.BorderAt(r, c, 0);
                    BorderStyle bottom = model.BorderAt(r, c, 1);
                    BorderStyle left = model.BorderAt(r, c, 2);
                    BorderStyle right = model.BorderAt(r, c, 3);
                    bool hasBorder = top != BorderStyle.None || bottom != BorderStyle.None || left != BorderStyle.None || right != BorderStyle.None;
                    if (cell == null && !hasBorder)
                    {
                        continue;
                    }
                    ICell xc = row.CreateCell(c - 1);
                    if (cell != null && cell.Text != null)
                    {
                        xc.SetCellValue(cell.Text);
                    }
                    bool bold = cell != null && cell.Bold;
                    Color color = cell != null ? cell.Color : Color.Empty;
                    string key = bold + "|" + color.ToArgb() + "|" + top + bottom + left + right;
                    ICellStyle style;
                    if (!styles.TryGetValue(key, out style))
                    {
                        style = wb.CreateCellStyle();
                        if (bold)
                        {
                            NPOI.SS.UserModel.IFont font = wb.CreateFont();
                            font.IsBold = true;
                            style.SetFont(font);
                        }
                        if (!color.IsEmpty && color.A > 0)
                        {
                            SetFill(wb, style, color);
                        }
                        style.BorderTop = top;
                        style.BorderBottom = bottom;
                        style.BorderLeft = left;
                        style.BorderRight = right;
                        styles.Add(key, style);
                    }
                    xc.CellStyle = style;
                }
            }
            foreach (Rectangle m in model.Merges)
            {
                if (m.Width > 1 || m.Height > 1)
                {
                    sheet.AddMergedRegion(new CellRangeAddress(m.Top - 1, m.Bottom - 2, m.Left - 1, m.Right - 2));
                }
            }
            foreach (int c in model.AutofitColumnsSet)
            {
                sheet.AutoSizeColumn(c - 1, true);
            }
        }

        private static void SetFill(NPOI.SS.UserModel.IWorkbook wb, ICellStyle style, Color color)
        {
            style.FillPattern = FillPattern.SolidForeground;
            XSSFCellStyle xs = style as XSSFCellStyle;
            if (xs != null)
            {
                XSSFColor fill = new XSSFColor();
                fill.SetRgb(new byte[] { color.R, color.G, color.B });
                xs.SetFillForegroundColor(fill);
                return;
            }
            HSSFWorkbook hwb = (HSSFWorkbook)wb;
            HSSFPalette palette = hwb.GetCustomPalette();
            HSSFColor near = palette.FindColor(color.R, color.G, color.B);
            if (near == null)
            {
                try
                {
                    near = palette.FindSimilarColor(color.R, color.G, color.B);
                }
                catch (Exception)
                {
                    near = null;
                }
            }
            style.FillForegroundColor = near != null ? near.Indexed : HSSFColor.Grey25Percent.Index;
        }
    }
}
