using System.Collections.Generic;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Provides hierarchical schema view base implementation of the <see cref="Infragistics.Web.UI.Framework.Data.IHierarchicalSchemaView"/> interface.
    /// </summary>
    public class HierarchicalSchemaView : IHierarchicalSchemaView
    {
        private string _dataMember;
        private DataField[] _primaryKey;
        private DataFieldCollection _fields;
        private bool _isSelfReference;
        /// <summary>
        /// Created once in the constructor and exposed without a setter, so callers fill it in
        /// place.
        /// </summary>
        private List<IHierarchicalSchemaView> _childViews;

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchicalSchemaView"/> class.
        /// </summary>
        public HierarchicalSchemaView()
        {
            // Fields and ChildViews start empty rather than null, so callers can add to them
            // directly; PrimaryKey and DataMember stay null until set.
            _fields = new DataFieldCollection();
            _childViews = new List<IHierarchicalSchemaView>();
        }

        /// <summary>
        /// Gets or sets the the name of the data collection.
        /// </summary>
        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; }
        }

        /// <summary>
        /// Gets or sets the the primary key fields for this collection.
        /// </summary>
        public DataField[] PrimaryKey
        {
            get { return _primaryKey; }
            set { _primaryKey = value; }
        }

        /// <summary>
        /// Gets the the a collection of fields that belong to the data collection.
        /// </summary>
        public DataFieldCollection Fields
        {
            get { return _fields; }
        }

        /// <summary>
        /// Determines whether this view represents self referencing collection.
        /// </summary>
        public bool IsSelfReference
        {
            get { return _isSelfReference; }
            // Marks a collection whose items contain collections of their own type, so the same
            // view applies at every depth.
            set { _isSelfReference = value; }
        }

        /// <summary>
        /// Gets the a list of child data views.
        /// </summary>
        public List<IHierarchicalSchemaView> ChildViews
        {
            get { return _childViews; }
        }
    }
}
