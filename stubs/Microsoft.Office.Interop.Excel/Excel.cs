// Stand-in for Microsoft Excel's interop assembly. Excel is a host program that cannot run here,
// so this is no spreadsheet engine: a workbook opens only if its file exists, its cells keep what
// is written into them, and Calculate evaluates nothing, so a formula cell reads back empty.
// Nothing is written to disk: Save and SaveAs keep no file (there is no spreadsheet writer here).
using System.Collections.Generic;
using System.IO;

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
            return application.ActiveWorkbook = new Workbook();
        }

        public Workbook Add(object Template = null)
        {
            return application.ActiveWorkbook = new Workbook();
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
        public Workbook()
        {
            Worksheets = new Sheets();
        }

        public Sheets Worksheets { get; private set; }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
        }

        public void Save()
        {
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
        }
    }

    public class Sheets
    {
        private readonly Dictionary<object, Worksheet> sheets = new Dictionary<object, Worksheet>();

        public object this[object index]
        {
            get
            {
                Worksheet sheet;
                if (!sheets.TryGetValue(index, out sheet))
                    sheets[index] = sheet = new Worksheet();
                return sheet;
            }
        }
    }

    public class Worksheet
    {
        private readonly Dictionary<string, Range> cells = new Dictionary<string, Range>();

        public Range Cells
        {
            get { return new Range(this); }
        }

        public Range get_Range(object cell1, object cell2 = null)
        {
            string address = cell1.ToString().Replace("$", string.Empty).ToUpperInvariant();
            Range range;
            if (!cells.TryGetValue(address, out range))
                cells[address] = range = new Range();
            return range;
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;

        public Range()
        {
        }

        internal Range(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public object Value2 { get; set; }

        /// <summary>
        /// A cell of the sheet's Cells, by row and column number (1 = A); setting it sets the cell's value.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return sheet.get_Range(Address(RowIndex, ColumnIndex)); }
            set { sheet.get_Range(Address(RowIndex, ColumnIndex)).Value2 = value; }
        }

        private static string Address(object row, object column)
        {
            string letters = string.Empty;
            for (int number = System.Convert.ToInt32(column); number > 0; number = (number - 1) / 26)
                letters = (char)('A' + (number - 1) % 26) + letters;
            return letters + System.Convert.ToInt32(row);
        }
    }
}
