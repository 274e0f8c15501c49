/*
 * Wraps a DataRecord as a WebHierarchyData node for a view and describes its fields through
 * ITypedList. The constructor keeps the field collection and its original schema as a DataTable.
 * GetItemProperties then builds one DataReaderItemPropertyDescriptor per field, in collection
 * order, pairing each field name with that schema table.
 */
using System.Data;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.DataSourceControls
{
	public class DataReaderWebHierarchyData : WebHierarchyData, ITypedList
	{
		private DataFieldCollection _schema;
        private DataTable _schemaTable;

		public DataReaderWebHierarchyData(DataRecord dataRecord, 
										string viewId, 
										WebHierarchicalDataSource ownerDataSource,
										DataFieldCollection schema) : base(dataRecord, viewId, ownerDataSource)
		{
			_schema = schema;
			// The as-cast leaves the table null when the original schema is not a DataTable, and
			// that null then reaches every descriptor.
			_schemaTable = schema.OriginalSchema as DataTable;
		}

		#region ITypedList Members

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
			foreach(DataField field in _schema)
			{
				props.Add(new DataReaderItemPropertyDescriptor(field.Name, _schemaTable));
			}

			return props;
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
            return null;
		}

		#endregion
	}
}
