using Infragistics.Web.UI.GridControls;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Represents a collection of GroupField objects.
    /// </summary>
    public class GroupFieldCollection : FieldCollection
    {
        /// <summary>
        /// Creates an instance of the GroupFieldCollection class.
        /// </summary>
        public GroupFieldCollection() { }

        /// <summary>
        /// Creates an instance of the GroupFieldCollection class using the specified owner grid.
        /// </summary>
        public GroupFieldCollection(BaseGrid ownerGrid) : base(ownerGrid) { }

        /// <summary>
        /// Creates an instance of the GroupFieldCollection class using the specified owner groupfield.
        /// </summary>
        public GroupFieldCollection(GroupField grpField) : base(grpField) { }

        /// <summary>
        /// Creates an instance of the GroupFieldCollection class using the specified owner groupfield and grid.
        /// </summary>
        public GroupFieldCollection(GroupField grpField, BaseGrid ownerGrid) : base(grpField, ownerGrid) { }
    }
}
