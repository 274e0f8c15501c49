using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace LWCSVParser
{
    /// <summary>
    /// Layouts of the result files: EXCEL (and Delimited) files name their columns in the first
    /// line; POSTSCRO lines are comma-separated values in a fixed order, without a header; POSTMCRO
    /// files hold one value per line.
    /// </summary>
    public enum FileFormat
    {
        Delimited,
        EXCEL,
        POSTSCRO,
        POSTMCRO
    }

    /// <summary>
    /// Reads a result file into a table of text columns. Values may be quoted ("a, b"; "" is a
    /// quote); empty lines are skipped. Columns without a header are named Column1, Column2 ...
    /// </summary>
    public class CSVParser
    {
        public DataTable Parse(TextReader reader, FileFormat fileFormat)
        {
            DataTable table = new DataTable();
            bool hasHeader = fileFormat == FileFormat.Delimited || fileFormat == FileFormat.EXCEL;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }

                List<string> values = fileFormat == FileFormat.POSTMCRO ? new List<string> { line.Trim() } : SplitLine(line);
                if (hasHeader)
                {
                    values.ForEach(name => table.Columns.Add(name.Trim().ToUpperInvariant()));
                    hasHeader = false;
                    continue;
                }

                while (table.Columns.Count < values.Count)
                {
                    table.Columns.Add("Column" + (table.Columns.Count + 1));
                }

                DataRow row = table.NewRow();
                for (int index = 0; index < values.Count; index++)
                {
                    row[index] = values[index].Trim();
                }

                table.Rows.Add(row);
            }

            return table;
        }

        private static List<string> SplitLine(string line)
        {
            List<string> values = new List<string>();
            StringBuilder value = new StringBuilder();
            bool quoted = false;
            for (int index = 0; index < line.Length; index++)
            {
                char character = line[index];
                if (character == '"' && quoted && index + 1 < line.Length && line[index + 1] == '"')
                {
                    value.Append('"');
                    index++;
                }
                else if (character == '"')
                {
                    quoted = !quoted;
                }
                else if (character == ',' && !quoted)
                {
                    values.Add(value.ToString());
                    value.Clear();
                }
                else
                {
                    value.Append(character);
                }
            }

            values.Add(value.ToString());
            return values;
        }
    }
}
