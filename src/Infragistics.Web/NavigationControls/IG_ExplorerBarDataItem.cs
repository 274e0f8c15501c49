namespace Infragistics.Web.UI.NavigationControls
{

	/// <summary>
	/// Collection class for <see cref="ExplorerBarItem"/>
	/// </summary>
    public class ExplorerBarItemCollection : ExplorerBarItemBaseCollection
	{

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public	ExplorerBarItemCollection( ExplorerBarItemBase owner ) 
		{
			_owner	=	owner;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns object which owns this collection.
		/// </summary>
        [System.ComponentModel.Browsable(false)]
		public	ExplorerBarItemBase Owner
        {
			get
			{
				return _owner as ExplorerBarItemBase;
			}
		}

		/// <summary>
		/// Indexer
		/// </summary>
		public new ExplorerBarItem this[int index]
		{
			get
			{
				return (ExplorerBarItem)base[index];
			}
			set
			{
				base[index] = value;
			}
		}

		#endregion // Properties	

		#region Methods

		#region Public Methods

		/// <summary>
        /// Adds an <see cref="ExplorerBarItem"/> to the collection and creates a corresponding node in the tree.
		/// </summary>
		public	void	Add( ExplorerBarItem item )
		{
			// The node joins the owner's tree before the item joins the collection, so if this
			// line throws, the collection is left unchanged. A null owner node or item fails here.
			Owner.TreeNode.Nodes.Add( item.TreeNode );
			base.Add ( item );		
		}
		/// <summary>
        /// Adds an <see cref="ExplorerBarItem"/> to the collection, specifying the text. It also creates a corresponding 
        /// node in the tree.
        /// </summary>
		/// <param name="text">Text displayed by the item.</param>
		public ExplorerBarItem Add( string text )
		{
			ExplorerBarItem item = new ExplorerBarItem( text );
			// Routing through Add(ExplorerBarItem) also creates the tree node.
			Add( item );	
			return item;
		}
		/// <summary>
        /// Adds an <see cref="ExplorerBarItem"/> to the collection, specifying the text and value. It also creates a corresponding 
        /// node in the tree.
		/// </summary>
		/// <param name="text">Text displayed by the item.</param>
		/// <param name="value">Value associated with the item.</param>
		public ExplorerBarItem Add( string text, string value )
		{
			ExplorerBarItem item = new ExplorerBarItem( text, value );
			Add( item );	
			return item;
		}
		/// <summary>
        /// Adds an <see cref="ExplorerBarItem"/> to the collection, specifying the text, value, linked URL, and the URL for the item's image. 
        /// It also creates a corresponding node in the tree.
		/// </summary>
		/// <param name="text">Text displayed by the item.</param>
		/// <param name="value">Value associated with the item.</param>
		/// <param name="navigateUrl">Linked URL.</param>
		/// <param name="imageUrl">URL for the item's image.</param>
		public ExplorerBarItem Add( string text, string value, string navigateUrl, string imageUrl )
		{
			ExplorerBarItem item = new ExplorerBarItem( text, value, navigateUrl, imageUrl );
			Add( item );	
			return item;
		}

		/// <summary>
        /// Removes the specified <see cref="ExplorerBarItemBase"/> from this collection. It also removes the node 
        /// associated with the item from the tree.
		/// </summary>
		public override bool Remove( ExplorerBarItemBase item )
		{
			// The node leaves the tree before the collection is changed; the returned result
			// reflects only the collection, and the node is removed even when the item was not in
			// it.
			Owner.TreeNode.Nodes.Remove( item.TreeNode );
			return base.Remove ( item );
		}

        #endregion // Public Methods

        #region Internal Methods

        /// <summary>
        /// Adds to the collection only and skips the tree step, so the caller must make sure the
        /// item's node is already under the owner's node, or the two fall out of step.
        /// </summary>
        internal void AddOnNodeBound(ExplorerBarItem item)
        {
            base.Add(item);
        }

        #endregion // Internal Methods

        #endregion // Methods


    }
}
