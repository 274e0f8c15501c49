using System;
using System.Text;
using System.ComponentModel;
using System.Data;

namespace Infragistics.Web.UI.DataSourceControls
{
    /// <summary>Extends <see cref="PropertyDescriptor"/> to provide a simple wrapper over a column in a DataRow.</summary>
    public class DataReaderItemPropertyDescriptor : PropertyDescriptor
    {
        #region PropertyDescriptor overrides
                
        /// <summary>Returns whether resetting an object changes its value.</summary>
        /// <param name="o">The component to test for reset capability.</param>
        /// <returns>Returns false since the column value is readonly and cannot be changed.</returns>
        public override bool CanResetValue(object o)
        {
            return false;
        }
        
        /// <summary>Gets the type of the component this property is bound to.</summary>
        /// <value>Returns the type of <see cref="DataReaderWebHierarchyData"/></value>
        public override Type ComponentType
        {
            get { return typeof(DataReaderWebHierarchyData); }
        }

        /// <summary>Gets the current value of the property on a component.</summary>
        /// <param name="o">The component with the property for which to retrieve the value.</param>
        /// <returns>Returns the current value by looking up the corrct column</returns>
        public override object GetValue(object o)
        {
            // Only DataReaderWebHierarchyData items resolve; any other object or null returns
            // null.
            DataReaderWebHierarchyData item = o as DataReaderWebHierarchyData;

            if (o == null || item == null)
                return null;

            // loop through the metadata of the results to find the column for the current property descriptor
            int index = 0;
            // A column's position in the schema rows is assumed to match its position in the
            // item's object[] row, so the schema table must come from the same reader.
            foreach (DataRow metaData in _schemaTable.Rows)
            {
                // Names are compared with ==, so the match is case-sensitive and the first
                // matching column wins.
                if (_fieldName == (string)metaData["ColumnName"])
                {
                    return ((object[])item.Item)[index];
                }
                index++;
            }
            return null;
        }

        /// <summary>Gets a value indicating whether this property is read-only.</summary>
        /// <value> Since the data is a read only DataReader the property is read-only.</value>
        public override bool IsReadOnly
        {
            get { return true; }
        }

        
        /// <summary>Gets the type of the property.</summary>
        /// <value>
        /// Returns the type of the column over which the property is bound based on the schema of the data reader.
        /// </value>
        public override Type PropertyType
        {
            get
            {
                // Returns null when the field is missing from the schema.
                foreach (DataRow metaData in _schemaTable.Rows)
                {
                    if (_fieldName == (string)metaData["ColumnName"])
                    {
                        return (Type)metaData["DataType"];
                    }
                }
                return null;
            }
        }
        
        
        /// <summary>Resets the value for this property of the component.</summary>
        /// <param name="o">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue(object o)
        {
            // The rows come from a forward-only reader, so resetting or setting a value is always
            // rejected.
            throw new System.NotSupportedException(SR.GetString("DA_EX_DataReaderUpdatingRecordNotSupport"));
        }


        /// <summary>Sets the value of the component to a different value.</summary>
        /// <param name="o">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        /// <remarks>
        /// The data is read from a results set (DataReader) so no changes can be made to the underlying data.
        /// </remarks>
        public override void SetValue(object o, object value)
        {
            throw new System.NotSupportedException(SR.GetString("DA_EX_DataReaderUpdatingRecordNotSupport"));
        }


        /// <summary>Determines a value indicating whether the value of this property needs to be persisted.</summary>
        /// <param name="o">The component with the property to be examined for persistence.</param>
        /// <returns> Since the data is read only we will not persist the value of the property</returns>
        public override bool ShouldSerializeValue(object o)
        {
            return false;
        }

        #endregion
        
        #region Constructor

        /// <summary>Creates a new PropertyDescriptor binding to a column in the provided SchemaTable.</summary>
        /// <param name="fieldName">The name of data column.</param>
        /// <param name="schemaTable">DataTable containing the schema over the target data.</param>
        public DataReaderItemPropertyDescriptor(string fieldName, DataTable schemaTable)
            : base(fieldName, null)
        {
            _fieldName = fieldName;
            _schemaTable = schemaTable;
        }

        private string _fieldName;
        private DataTable _schemaTable;

        #endregion
    }
}
