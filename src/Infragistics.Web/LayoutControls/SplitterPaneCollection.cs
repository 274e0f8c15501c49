using System;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// This class represents collection of <see cref="SplitterPane"/> objects.
    /// </summary>
    public class SplitterPaneCollection : LayoutPaneCollection 
    {
        #region Properties

        /// <summary>
        /// Returns null if ControlMain is not a WebSplitter, rather than throwing.
        /// </summary>
        internal WebSplitter WebSplitter
        {
            get { return this.ControlMain as WebSplitter; }
        }

        #region Methods

        #region Add

        /// <summary>
        /// Creates and adds a <see cref="SplitterPane">SplitterPane</see> control to the collection.
        /// </summary>
        /// <returns>Returns a new <see cref="SplitterPane">SplitterPane</see> control.</returns>
        public SplitterPane Add()
        {
			// Assumes CreateLayoutPane produces a SplitterPane; any other pane type makes this
			// cast throw.
			SplitterPane pane = (SplitterPane)CreateLayoutPane();
            // Goes through the typed overload, so every add takes the same InternalAdd path.
            this.Add( pane ); 

			return pane;
        }

        /// <summary>
        /// Adds a <see cref="SplitterPane">SplitterPane</see> control to the specified collection.
        /// </summary>
        /// <param name="pane">The <see cref="SplitterPane">SplitterPane</see> control to add.</param>
        public void Add( SplitterPane pane )
        {
            this.InternalAdd( pane ); 
        }
        #endregion // Add

        #region Insert

        /// <summary>
        /// Inserts a <see cref="SplitterPane">SplitterPane</see> control to the specified collection.
        /// </summary>
        /// <param name="index">The index of the <see cref="SplitterPane">SplitterPane</see> control to insert.</param>
        /// <param name="pane">The <see cref="SplitterPane">SplitterPane</see> control to insert.</param>
        public void Insert( int index, SplitterPane pane )
        {
            this.InternalInsert( index, pane ); 
        }
        #endregion // Insert

        #region Remove

        /// <summary>
        /// Removes the specified <see cref="SplitterPane">SplitterPane</see> control from the collection.
        /// </summary>
        /// <param name="pane">The <see cref="SplitterPane">SplitterPane</see> control to remove.</param>
        public new void Remove( SplitterPane pane )
        {

            base.Remove( pane ); 
        }
        #endregion // Remove

        #region IndexOf

        /// <summary>
        /// Returns a zero-based index of a specified <see cref="SplitterPane">SplitterPane</see> control from the collection.
        /// </summary>
		/// <param name="pane">The <see cref="SplitterPane">SplitterPane</see> control to locate.</param>        
        /// <returns>Returns a zero-based index of a specified <see cref="SplitterPane">SplitterPane</see> control from the collection.</returns>
		public int IndexOf(SplitterPane pane)
        {
            return base.IndexOf( pane ); 
        }
        #endregion // IndexOf

        #region Contains

        /// <summary>
        /// Determines whether a specific <see cref="SplitterPane">SplitterPane</see> control belongs to the collection.
        /// </summary>
        /// <param name="pane">A <see cref="SplitterPane">SplitterPane</see> control.</param>
        /// <returns>Returns true if the specified <see cref="SplitterPane">SplitterPane</see> control is contained in the collection, otherwise false.</returns>
        public bool Contains(SplitterPane pane)
        {
            return base.Contains( pane );
        }

        #endregion // Contains

        #region Indexer

        /// <summary>
        /// Gets or sets specific item from the collection's list by index.
        /// </summary>
        public SplitterPane this[int index]
        {
            get
            {
                // This cast throws if a non-SplitterPane item was placed in the collection through
                // the base type.
                return (SplitterPane)base[index];
            }

            set
            {
                // The typed setter only accepts SplitterPane values, but the base indexer is still
                // reachable with other pane types.
                base[index] = value;
            }
        }
        #endregion // Indexer

        #endregion // Methods

        #endregion // Properties        
    } 
}
