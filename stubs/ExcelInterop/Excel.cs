// Stand-in for Excel through COM (a host program that cannot run here): the members csExcelHandler
// calls. The workbook is kept in memory as a ClosedXML workbook, its sheets are ordered as Excel
// orders them, and SaveAs writes the .xlsx through ClosedXML.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlFileFormat { xlOpenXMLWorkbook = 51 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Add(object Template) => new Workbook();
    }

    public class Workbook
    {
        internal readonly XLWorkbook Book = new XLWorkbook();
        internal readonly List<Worksheet> Order = new List<Worksheet>();
        internal Worksheet Active;
        int sheetsMade;

        /// <summary>A new workbook holds one sheet, Sheet1, which is active.</summary>
        public Workbook()
        {
            Active = Sheets.Add();
        }

        public Worksheet ActiveSheet => Active;
        public Sheets Sheets => new Sheets(this);
        public Sheets Worksheets => Sheets;

        internal Worksheet NewSheet() => new Worksheet(this, Book.Worksheets.Add("Sheet" + ++sheetsMade));

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
                           XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            for (int i = 0; i < Order.Count; i++) Order[i].Sheet.Position = i + 1;
            Active.Sheet.SetTabActive();
            Book.SaveAs((string)Filename);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook) => Book.Dispose();
    }

    /// <summary>The workbook's sheets in their order, counted from 1.</summary>
    public class Sheets
    {
        readonly Workbook book;

        internal Sheets(Workbook book) { this.book = book; }

        public int Count => book.Order.Count;
        public Worksheet this[object Index] => book.Order[(int)Index - 1];

        /// <summary>A new sheet before or after the given one; with neither, before the active sheet.</summary>
        public Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            Worksheet sheet = book.NewSheet();
            book.Order.Insert(After is Worksheet after ? book.Order.IndexOf(after) + 1 : Before is Worksheet before ? book.Order.IndexOf(before) : Math.Max(book.Order.IndexOf(book.Active), 0), sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        readonly Workbook book;
        internal readonly IXLWorksheet Sheet;

        internal Worksheet(Workbook book, IXLWorksheet sheet)
        {
            this.book = book;
            Sheet = sheet;
        }

        public string Name { get => Sheet.Name; set => Sheet.Name = value; }

        /// <summary>The whole sheet: Cells[row, column] and Range[cell1, cell2] give its ranges.</summary>
        public Range Cells => new Range(Sheet, 1, 1, 1, 1);
        public Range Range => Cells;

        public void Move(object Before, object After)
        {
            book.Order.Remove(this);
            book.Order.Insert(After is Worksheet after ? book.Order.IndexOf(after) + 1 : book.Order.IndexOf((Worksheet)Before), this);
        }

        public void Activate() => book.Active = this;

        /// <summary>Places the clipboard's image at the destination's top left cell, where there is one.</summary>
        public void Paste(object Destination)
        {
            System.Drawing.Image image = Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
            if (image == null) return;
            var stream = new MemoryStream();
            image.Save(stream, ImageFormat.Png);
            Range cell = (Range)Destination;
            Sheet.AddPicture(stream).MoveTo(Sheet.Cell(cell.Row1, cell.Column1));
        }
    }

    public class Range
    {
        readonly IXLWorksheet sheet;
        internal readonly int Row1, Column1, Row2, Column2;
        readonly bool entireRow;

        internal Range(IXLWorksheet sheet, int row1, int column1, int row2, int column2, bool entireRow = false)
        {
            this.sheet = sheet;
            Row1 = row1; Column1 = column1; Row2 = row2; Column2 = column2;
            this.entireRow = entireRow;
        }

        public Range this[int RowIndex, int ColumnIndex] => new Range(sheet, Row1 + RowIndex - 1, Column1 + ColumnIndex - 1, Row1 + RowIndex - 1, Column1 + ColumnIndex - 1);

        public Range this[object Cell1, object Cell2]
        {
            get
            {
                Range first = (Range)Cell1, last = (Range)Cell2;
                return new Range(sheet, first.Row1, first.Column1, last.Row2, last.Column2);
            }
        }

        IXLStyle Style => entireRow ? sheet.Rows(Row1, Row2).Style : sheet.Range(Row1, Column1, Row2, Column2).Style;

        /// <summary>
        /// Takes one row of values (a one-dimensional array) or rows of them (a two-dimensional
        /// one); text that reads as a number is stored as a number, as Excel does.
        /// </summary>
        public object Value2
        {
            set
            {
                var values = (Array)value;
                for (int i = 0; i < (values.Rank == 2 ? values.GetLength(0) : 1); i++)
                    for (int j = 0; j < values.GetLength(values.Rank - 1); j++)
                    {
                        string text = Convert.ToString(values.Rank == 2 ? values.GetValue(i, j) : values.GetValue(j));
                        sheet.Cell(Row1 + i, Column1 + j).Value = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : (XLCellValue)text;
                    }
            }
        }

        public Font Font => new Font(Style);
        public Borders Borders => new Borders(Style);
        public Range EntireRow => new Range(sheet, Row1, Column1, Row2, Column2, true);
        public Range EntireColumn => this;

        /// <summary>Widens the range's columns to their contents.</summary>
        public void AutoFit() => sheet.Columns(Column1, Column2).AdjustToContents();
    }

    public class Font
    {
        readonly IXLStyle style;

        internal Font(IXLStyle style) { this.style = style; }

        public object Size { set => style.Font.FontSize = Convert.ToDouble(value); }
        public object Bold { set => style.Font.Bold = (bool)value; }
    }

    /// <summary>The edges of every cell of a range.</summary>
    public class Borders
    {
        static readonly Dictionary<int, XLBorderStyleValues> weights = new Dictionary<int, XLBorderStyleValues>
        {
            [1] = XLBorderStyleValues.Hair, [2] = XLBorderStyleValues.Thin, [-4138] = XLBorderStyleValues.Medium, [4] = XLBorderStyleValues.Thick,
        };
        readonly IXLStyle style;
        XLBorderStyleValues weight = XLBorderStyleValues.Thin;

        internal Borders(IXLStyle style) { this.style = style; }

        /// <summary>xlContinuous, the one line style the report sets.</summary>
        public object LineStyle { set => Draw(); }

        public object Weight
        {
            set
            {
                weight = weights[Convert.ToInt32(value)];
                Draw();
            }
        }

        void Draw()
        {
            style.Border.OutsideBorder = weight;
            style.Border.InsideBorder = weight;
        }
    }
}
