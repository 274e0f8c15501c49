/*
 * Holds a table's primary key column names in order, in a mutable list that starts empty and can
 * be replaced through the setter.
 */
namespace LWDbSchemaCompare
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    public class TablePrimaryColumns
    {
        private IList<string> _columns;

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IList<string> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }

        public TablePrimaryColumns()
        {
            this.Columns = new List<string>();
        }
    }
}
