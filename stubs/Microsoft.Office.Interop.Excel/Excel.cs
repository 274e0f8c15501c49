// Stand-in for Microsoft Excel's interop assembly. Excel is a host program that cannot run here,
// so this is no spreadsheet engine: a workbook's cells are those of its .xls file (the Excel 97-2003
// format), read by Open and written by Save and SaveAs through NPOI; a workbook opens only if its
// file exists, and Calculate evaluates nothing, so a formula cell reads back empty.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }

        /// <summary>
        /// The workbook last opened or added.
        /// </summary>
        public Workbook ActiveWorkbook { get; internal set; }

        public object ActiveSheet
        {
            get { return ActiveWorkbook == null ? null : ActiveWorkbook.Worksheets[1]; }
        }

        public bool DisplayAlerts { get; set; }

        public void Calculate()
        {
        }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public Workbook Open(string filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null,
            object CorruptLoad = null)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("The workbook '" + filename + "' could not be found.", filename);
            using (FileStream file = File.OpenRead(filename))
                return application.ActiveWorkbook = new Workbook(new HSSFWorkbook(file), filename);
        }

        public Workbook Add(object Template = null)
        {
            return application.ActiveWorkbook = new Workbook(new HSSFWorkbook(), null);
        }

        public void Close()
        {
            application.ActiveWorkbook = null;
        }
    }

    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public class Workbook
    {
        private readonly HSSFWorkbook book;
        private string filename;

        internal Workbook(HSSFWorkbook book, string filename)
        {
            this.book = book;
            this.filename = filename;
            Worksheets = new Sheets(book);
        }

        public Sheets Worksheets { get; private set; }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
        }

        public void Save()
        {
            using (FileStream file = File.Create(filename))
                book.Write(file);
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            filename = Filename.ToString();
            Save();
        }
    }

    public class Sheets
    {
        private readonly HSSFWorkbook book;

        internal Sheets(HSSFWorkbook book)
        {
            this.book = book;
        }

        /// <summary>
        /// The sheet by number (1 = the first); a new workbook gets Sheet1, Sheet2 ... as they are asked for.
        /// </summary>
        public object this[object index]
        {
            get
            {
                while (book.NumberOfSheets < System.Convert.ToInt32(index))
                    book.CreateSheet("Sheet" + (book.NumberOfSheets + 1));
                return new Worksheet(book.GetSheetAt(System.Convert.ToInt32(index) - 1));
            }
        }
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public Range Cells
        {
            get { return new Range(sheet, -1, -1); }
        }

        public Range get_Range(object cell1, object cell2 = null)
        {
            CellReference cell = new CellReference(cell1.ToString());
            return new Range(sheet, cell.Row, cell.Col);
        }
    }

    public class Range
    {
        private readonly ISheet sheet;
        private readonly int row;
        private readonly int column;

        internal Range(ISheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        /// <summary>
        /// A number reads as a double, text as a string, a truth value as a bool; an empty or formula
        /// cell reads as null. Text is written as text, a number as a number.
        /// </summary>
        public object Value2
        {
            get
            {
                ICell cell = sheet.GetRow(row)?.GetCell(column);
                if (cell == null)
                    return null;
                switch (cell.CellType)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    default: return null;
                }
            }
            set
            {
                IRow cells = sheet.GetRow(row) ?? sheet.CreateRow(row);
                ICell cell = cells.GetCell(column) ?? cells.CreateCell(column);
                if (value == null)
                    cell.SetCellType(CellType.Blank);
                else if (value is string)
                    cell.SetCellValue((string)value);
                else
                    cell.SetCellValue(System.Convert.ToDouble(value));
            }
        }

        /// <summary>
        /// A cell of the sheet's Cells, by row and column number (1 = A); setting it sets the cell's value.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(sheet, System.Convert.ToInt32(RowIndex) - 1, System.Convert.ToInt32(ColumnIndex) - 1); }
            set { new Range(sheet, System.Convert.ToInt32(RowIndex) - 1, System.Convert.ToInt32(ColumnIndex) - 1).Value2 = value; }
        }
    }
}
