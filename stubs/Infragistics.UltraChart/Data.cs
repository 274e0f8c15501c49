// Stand-in for the data side of the absent chart engine (Infragistics.UltraChart.Data): the data a chart
// reads at DataBind, kept as rows of numbers with row and column labels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Data
{
    /// <summary>
    /// Marks the namespace for the designer's type lookups.
    /// </summary>
    public class _PlaceHolder
    {
    }

    public interface IChartData
    {
        int GetRowCount();
        int GetColumnCount();
        double GetDataMinColumn(int column);
        double GetDataMaxColumn(int column);
    }

    /// <summary>
    /// Data whose rows and columns were filtered or swapped, mapping them back to the source's.
    /// </summary>
    public interface IChartDataFilter
    {
        bool GetSwapRowsAndColumns();
        int GetRealRowNumber(int row);
        int GetRealColumnNumber(int column);
    }

    /// <summary>
    /// The numbers a chart draws. A bound table gives one row per table row, labelled by its first text
    /// column, and one column per numeric column, labelled by the column's name. Empty values are NaN.
    /// </summary>
    public class ChartData : IChartData
    {
        private readonly List<string> rowLabels = new List<string>();
        private readonly List<string> columnLabels = new List<string>();
        private readonly List<double[]> rows = new List<double[]>();

        /// <summary>
        /// Reads a chart's data source: a data set (its DataMember table, else its first), a table, a view
        /// or other list of table rows, or an array of numbers. Anything else gives no data.
        /// </summary>
        public static ChartData Read(object source, string dataMember)
        {
            DataSet set = source as DataSet;
            if (set != null)
                source = string.IsNullOrEmpty(dataMember) ? (set.Tables.Count > 0 ? set.Tables[0] : null) : set.Tables[dataMember];
            DataTable table = source as DataTable;
            if (table != null)
                source = table.DefaultView;
            Array array = source as Array;
            if (array != null)
                return new ArrayToChartAdapter(array);

            ChartData data = new ChartData();
            IEnumerable items = source as IEnumerable;
            if (items == null)
                return data;
            List<DataColumn> numericColumns = null;
            DataColumn labelColumn = null;
            foreach (object item in items)
            {
                DataRowView row = item as DataRowView;
                if (row == null)
                    continue;
                if (numericColumns == null)
                {
                    numericColumns = new List<DataColumn>();
                    foreach (DataColumn column in row.Row.Table.Columns)
                    {
                        if (IsNumeric(column.DataType))
                        {
                            numericColumns.Add(column);
                            data.columnLabels.Add(column.ColumnName);
                        }
                        else if (labelColumn == null)
                            labelColumn = column;
                    }
                }
                double[] values = new double[numericColumns.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = row[numericColumns[i].ColumnName] is DBNull ? double.NaN : Convert.ToDouble(row[numericColumns[i].ColumnName]);
                data.AddRow(labelColumn == null ? string.Empty : Convert.ToString(row[labelColumn.ColumnName]), values);
            }
            return data;
        }

        private static bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
                case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }

        protected void AddRow(string label, double[] values)
        {
            rowLabels.Add(label);
            rows.Add(values);
        }

        public int GetRowCount()
        {
            return rows.Count;
        }

        public int GetColumnCount()
        {
            int count = columnLabels.Count;
            foreach (double[] row in rows)
                count = Math.Max(count, row.Length);
            return count;
        }

        public string GetRowLabel(int row)
        {
            return row >= 0 && row < rowLabels.Count ? rowLabels[row] : string.Empty;
        }

        public string GetColumnLabel(int column)
        {
            return column >= 0 && column < columnLabels.Count ? columnLabels[column] : string.Empty;
        }

        /// <summary>
        /// Gets the smallest value of a column, NaN when it has none.
        /// </summary>
        public double GetDataMinColumn(int column)
        {
            return Aggregate(column, Math.Min);
        }

        /// <summary>
        /// Gets the largest value of a column, NaN when it has none.
        /// </summary>
        public double GetDataMaxColumn(int column)
        {
            return Aggregate(column, Math.Max);
        }

        private double Aggregate(int column, Func<double, double, double> pick)
        {
            double result = double.NaN;
            foreach (double[] row in rows)
                if (column >= 0 && column < row.Length && !double.IsNaN(row[column]))
                    result = double.IsNaN(result) ? row[column] : pick(result, row[column]);
            return result;
        }
    }

    /// <summary>
    /// Chart data read from an array of numbers: a one-dimensional array is one row, a two-dimensional
    /// array is read by rows and columns.
    /// </summary>
    public class ArrayToChartAdapter : ChartData
    {
        public ArrayToChartAdapter(Array array)
        {
            if (array.Rank == 2)
            {
                for (int row = 0; row < array.GetLength(0); row++)
                {
                    double[] values = new double[array.GetLength(1)];
                    for (int column = 0; column < values.Length; column++)
                        values[column] = Convert.ToDouble(array.GetValue(row, column));
                    AddRow(string.Empty, values);
                }
            }
            else
            {
                double[] values = new double[array.Length];
                for (int column = 0; column < values.Length; column++)
                    values[column] = Convert.ToDouble(array.GetValue(column));
                AddRow(string.Empty, values);
            }
        }
    }

    /// <summary>
    /// The series of a composite chart.
    /// </summary>
    public class SeriesCollection : ChartAppearance
    {
        /// <summary>
        /// Series here hold no data views, so there are no handlers on them to remove.
        /// </summary>
        public void RemoveDataViewEventHandlers()
        {
        }
    }
}

namespace Infragistics.UltraChart.Data.Series
{
    /// <summary>
    /// Names the data columns one series of a composite chart reads.
    /// </summary>
    public class SeriesDataAppearance : ChartAppearance
    {
        public SeriesDataAppearance(IChartComponent chartComponent) : base(chartComponent) { }
    }
}
