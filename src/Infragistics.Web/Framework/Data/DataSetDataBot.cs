/*
 * Binds a DataSet as hierarchical data. The base class gets a DataSetHierarchicalEnumerable built
 * from the DataSet and the control's root data member, and the DataSet is kept for later lookups.
 * GetData returns the children of the DataSetNode at a path, and GetEmptyData copies one table's
 * columns into a new, empty table.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

#pragma warning disable 1591
namespace Infragistics.Web.UI.Framework.Data
{
    public class DataSetDataBot : HierarchicalDataBot
    {
        DataSet _dataSet;
        public DataSetDataBot(WebControl control, object data, DataBindingManager dataBindingManager)
            : base(control, new DataSetHierarchicalEnumerable((DataSet)data, GetRootDataMember(control)),
               dataBindingManager)
        {
            _dataSet = (System.Data.DataSet)data;
        }

        public override object GetEmptyData(string dataPath)
        {
            string[] parts = dataPath.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            // The last path segment names the table, so "a/b/Orders" gives "Orders", and an empty
            // path gives "".
            string rootMember = parts.Length > 0 ? parts[parts.Length - 1] : "";

            DataTable dt = _dataSet.Tables[rootMember];
            if (dt == null)
                dt = _dataSet.Tables[0];

            DataTable emptyDt = new DataTable();
            foreach (DataColumn col in dt.Columns)
            {
                // The column constructor takes no caption, so the caption is copied on the next
                // line. Rows are not copied.
                emptyDt.Columns.Add(new DataColumn(col.ColumnName, col.DataType, col.Expression, col.ColumnMapping));
                emptyDt.Columns[emptyDt.Columns.Count - 1].Caption = col.Caption;
            }
            return emptyDt;
        }

        /// <summary>
        /// safe way to get the root data member
        /// </summary>
        static string GetRootDataMember(WebControl control)
        {
            // This is static so that it can be called in the constructor's base initializer.
            if (control is HierarchicalDataBoundControlMain)
            {
                return (control as HierarchicalDataBoundControlMain).RootDataMember;
            }
            else return string.Empty;
        }

        public override IHierarchicalEnumerable GetData(string dataPath, bool customBinding)
        {
            // A null result lets the base GetHierarchicalData fall back to the constructor's
            // enumerable when that enumerable is an IHierarchicalEnumerable.
            if (string.IsNullOrEmpty(dataPath))
            {
                return null;
            }
            return (new DataSetNode(_dataSet, dataPath, customBinding)).GetChildren();
        }

    }
}
#pragma warning restore 1591
