// Stand-in for Jet's Excel driver (a Jet connection with Extended Properties "Excel 8.0"), part of
// the OLE DB stand-in: the .xls file is read and written by NPOI. It takes the one statement the
// code sends it (086's export), INSERT INTO [Sheet1$] ([column], ...) VALUES (?, ...): as with
// HDR=YES, the first row of the sheet's used range holds the column names, and each insert adds a
// row under the last used one, an Integer parameter as a number, others as text. The file is
// written when the connection closes.
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    internal sealed class OleDbExcel
    {
        private static readonly Regex Insert = new Regex(@"^\s*INSERT\s+INTO\s+\[(?<sheet>[^\]]+)\$\]\s*\((\s*\[(?<column>[^\]]+)\]\s*,?)+\)\s*VALUES\s*\(",
            RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

        private readonly string path;
        private readonly HSSFWorkbook book;

        internal OleDbExcel(string path)
        {
            this.path = path;
            using (FileStream file = File.OpenRead(path))
            {
                book = new HSSFWorkbook(file);
            }
        }

        internal int Execute(string sql, DbParameterCollection parameters)
        {
            Match insert = Insert.Match(sql ?? "");
            ISheet sheet = insert.Success ? book.GetSheet(insert.Groups["sheet"].Value) : null;
            if (sheet == null)
            {
                throw new NotSupportedException("The OLE DB stand-in's Excel connection takes INSERT INTO [<sheet of " + path + ">$] ([column], ...) VALUES (?, ...) only, not: " + sql);
            }
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
            for (int index = 0; index < insert.Groups["column"].Captures.Count; index++)
            {
                string column = insert.Groups["column"].Captures[index].Value;
                ICell named = header.Cells.FirstOrDefault(cell => cell.CellType == CellType.String && string.Equals(cell.StringCellValue, column, StringComparison.OrdinalIgnoreCase));
                if (named == null)
                {
                    throw new ArgumentException("The header row of " + path + " has no column '" + column + "'.");
                }
                object value = parameters[index].Value;
                if (parameters[index].DbType == DbType.Int32)
                {
                    row.CreateCell(named.ColumnIndex).SetCellValue(Convert.ToDouble(value));
                }
                else
                {
                    row.CreateCell(named.ColumnIndex).SetCellValue(Convert.ToString(value));
                }
            }
            return 1;
        }

        internal void Close()
        {
            using (FileStream file = File.Create(path))
            {
                book.Write(file);
            }
        }
    }
}
