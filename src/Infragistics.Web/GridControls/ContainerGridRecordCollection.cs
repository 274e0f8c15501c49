using System;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A collection of <see cref="ContainerGridRecord"/> objects
	/// </summary>
	public class ContainerGridRecordCollection : GridRecordCollection
	{
		#region Indexers

		/// <summary>
		/// Retrieve a <see cref="ContainerGridRecord"/> object from the collection by index.
		/// </summary>
		public new ContainerGridRecord this[int index]
		{
			get { return GetItem(index) as ContainerGridRecord; }
		}
		#endregion Indexers

		#region Methods

		/// <summary>
		/// Returns an instance of <see cref="ContainerGridRecord"/> . 
		/// Overridden to create the new recrord using the virtual method on the grid.
		/// </summary>
		/// <returns></returns>
		public override ControlDataRecord CreateRecord()
		{
			ContainerGridRecord record = this.Grid.CreateRecord() as ContainerGridRecord;

		    // A record created while the collection is tracking must track too, so that its
		    // changes reach view state.
		    if(((System.Web.UI.IStateManager)this).IsTrackingViewState)
				((System.Web.UI.IStateManager)record).TrackViewState();

			record.ControlMain = this.ControlMain;
			((Framework.CollectionUIObject)record).Owner = this;

			return record;
        }

        /// <summary>
        /// Returns the owning <see cref="ContainerGrid"/>
        /// </summary>
        protected ContainerGrid Grid
        {
            get { return this.ControlMain; }
        }

		/// <summary>
		/// Returns the ContainerGridRecord with the specifed key.
		/// </summary>
		/// <param name="dataKey"></param>
		/// <returns></returns>
		public new ContainerGridRecord FromKey(object[] dataKey)
		{
			return base.FromKey(dataKey) as ContainerGridRecord;
		}

		/// <summary>
		/// Returns the ContainerGridRecord associated with the specified IDPair.
		/// </summary>
		public new ContainerGridRecord FromIDPair(IDPair idPair)
		{
			return base.FromIDPair(idPair) as ContainerGridRecord;
		}

		#endregion Methods

		#region Properties

        /// <summary>
        /// Gets the control that owns this instance.
        /// </summary>
        public new ContainerGrid ControlMain
        {
            get { return (ContainerGrid)base.ControlMain; }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override void ClearChildControls()
        {
            // Templates are cleared only when data-bound item-template columns exist.
            bool haveTemplatizedColumns = Grid != null && Grid.HasDataSource && Grid.Columns.HasItemTemplates;

            for (int i = 0; i < InnerList.Count; i++)
            {
                ContainerGridRecord container = InnerList[i] as ContainerGridRecord;

                if (container != null)
                {
                    if (container.HasRowIslands)
                    {
                        // Child islands are cleared first so that their controls are removed from
                        // the owner grid.
                        container.RowIslands.Clear();
                    }

                    if (haveTemplatizedColumns)
                    {
                        ClearTemplates(container);
                    }
                }
            }
        }

        /// <summary>
		/// Overridden to clear out the sub-rows, if there are any.
		/// </summary>
		/// <param name="index"></param>
		public override void RemoveAt(int index)
		{
            bool haveTemplatizedColumns = Grid != null && Grid.HasDataSource && Grid.Columns.HasItemTemplates;

            // An index past the end skips the cleanup but is still passed to base.RemoveAt.
            if (index < InnerList.Count)
			{
				ContainerGridRecord grr = InnerList[index] as ContainerGridRecord;
				if (null != grr)
				{
                    if (grr.HasRowIslands)
					{
						grr.RowIslands.Clear();
					}

                    if (haveTemplatizedColumns)
                    {
                        ClearTemplates(grr);
                    }
				}
			}
			base.RemoveAt(index);
			// Every remaining record's index is reset to -1 so that it is recomputed, because
			// records after the removed one have shifted.
			this.InvalidateIndices() ; // index may change due to the add and subsequent layout. 
		}

		#endregion Properties

		private void InvalidateIndices()
		{
			foreach (ContainerGridRecord row in this.InnerList)
				row.SetIndex(-1);
		}
    }
}
