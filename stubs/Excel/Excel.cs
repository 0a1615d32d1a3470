// Stand-in for Microsoft Excel's automation library (Microsoft.Office.Interop.Excel): Excel is a
// host program that can't be had here. It keeps only the members that tippcalc calls and reads
// and writes the real .xlsx file through ClosedXML.
using System;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        // Excel's Open takes fourteen optional arguments after the file name; none changes how
        // the file is read here.
        public Workbook Open(string Filename, params object[] options)
        {
            return new Workbook(new XLWorkbook(Filename));
        }
    }

    public class Workbook
    {
        readonly XLWorkbook workbook;

        public Workbook(XLWorkbook workbook)
        {
            this.workbook = workbook;
            Worksheets = new Sheets(workbook);
        }

        public Sheets Worksheets { get; }

        public void Save()
        {
            workbook.Save();
        }

        // SaveChanges 0 (false) leaves the file as it was last saved.
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges != null && SaveChanges != Type.Missing && Convert.ToBoolean(SaveChanges))
                workbook.Save();
            workbook.Dispose();
        }
    }

    public class Sheets
    {
        readonly XLWorkbook workbook;

        public Sheets(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        // 1-based, as in Excel.
        public Worksheet this[int index] => new Worksheet(workbook.Worksheet(index));
    }

    public class Worksheet
    {
        public Worksheet(IXLWorksheet sheet)
        {
            Cells = new Range(sheet, null);
        }

        public Range Cells { get; }
    }

    public class Range
    {
        readonly IXLWorksheet sheet;
        readonly IXLCell cell;

        public Range(IXLWorksheet sheet, IXLCell cell)
        {
            this.sheet = sheet;
            this.cell = cell;
        }

        // Cells[row, "column letter"]: reading gives the cell's Range, assigning sets its value.
        public object this[object row, object column]
        {
            get { return new Range(sheet, sheet.Cell(Convert.ToInt32(row), column.ToString())); }
            set { new Range(sheet, sheet.Cell(Convert.ToInt32(row), column.ToString())).Value = value; }
        }

        // Empty cells read as null, numbers as double, anything else as its text.
        public object Value
        {
            get
            {
                XLCellValue v = cell.Value;
                if (v.IsBlank) return null;
                if (v.IsNumber) return v.GetNumber();
                return v.ToString();
            }
            set { cell.Value = XLCellValue.FromObject(value); }
        }
    }
}
