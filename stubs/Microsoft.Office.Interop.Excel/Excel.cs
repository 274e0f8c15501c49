// Stand-in for Microsoft Excel's interop assembly. Excel is a host program that cannot run here,
// so this is no spreadsheet engine: a workbook opens only if its file exists, its cells keep what
// is written into them, and Calculate evaluates nothing, so a formula cell reads back empty.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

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
        public Workbook Open(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("The workbook '" + filename + "' could not be found.", filename);
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new Sheets();
        }

        public Sheets Worksheets { get; private set; }

        public void Close(bool saveChanges)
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
        public object Value2 { get; set; }
    }
}
