/*
 * Holds the grouped rows at one level of a ContainerGrid's group-by tree. The top level has no
 * parent row, and a nested level belongs to a GroupedRecord. Each instance acts as an
 * XPath-navigable node named "GroupedRows" whose parent is the parent row or, at the top, the
 * grid. Its attributes carry the span count, indent, indentation factor and button cell width used
 * for rendering. The constructors and CalculateGroupByExpansionTDWith keep the grid's
 * GroupByExpansionTDWith at least one more than the deepest indent seen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using Infragistics.Web.Shared;

namespace Infragistics.Web.UI.GridControls
{
	public class GroupedRecordCollection :
		ObjectCollection,
		IXPathDataNavigableChild,
		IXPathDataNavigableObject,
		IXPathDataNavigableParent

	{
		private GroupedRecord _parentRow;
		private ContainerGrid _owner;
		private IXPathDataNavigable _xml;
		/// <summary>
		/// -1 means not yet computed. SpanCount fills it on first read and keeps that value.
		/// </summary>
		private int _spanCount = -1;

		public GroupedRecordCollection( ContainerGrid owner ) : base()
		{
			_owner = owner;
			this.ControlMain = owner;
			// A top-level collection has indent 0, so it raises the grid's width to at least 1.
			CalculateGroupByExpansionTDWith( false );
		}

		public GroupedRecordCollection( ContainerGrid owner, GroupedRecord parentRow )
		{
			_parentRow = parentRow;
			_owner = owner;
			this.ControlMain = owner;
			CalculateGroupByExpansionTDWith( false );
		}

		public GroupedRecord ParentRow
		{
			get
			{
				return _parentRow;
			}
		}

		public new GroupedRecord this[ int index ]
		{
			get
			{
				return List[ index ] as GroupedRecord;
			}
		}

		public void Add( GroupedRecord item )
		{
			base.InternalAdd( item );
		}

		/// <summary>
		/// Gets the grouped rows that contains the passed row and all its parent grouped rows so far
		/// </summary>
		public GroupedRecord GetGroupedRow( ContainerGridRecord row )
		{
			// Rows of another grid give null. Otherwise the first group whose inclusive row range
			// contains the index is returned: a group spanning rows 5 to 9 matches row 7.
			if ( row != null && row.OwnerControl == Owner )
			{
				int rowIndex = row.Index;

				for ( int i = 0; i < Count; i++ )
				{
					if ( this[i].StartRowIndex <= rowIndex && rowIndex <= this[i].EndRowIndex )
						return this[i];
				}
			}

			return null;
		}

		#region Public Properties

			internal ContainerGrid Owner
			{
				get
				{
					return _owner;
				}
			}

			internal int Indent
			{
				get
				{
					if ( ParentRow == null )
						return 0;
					// The top level is 0 and each parent row's level adds 1.
					return ParentRow.OwnerCollection.Indent + 1;
				}
			}

		#endregion

		#region Public Methods

			internal int IndexOfSame( GroupedRecord item )
			{
				if ( item != null )
				{
					for ( int i = 0; i < Count; i++ )
					{
						// A match needs the same grouped column and equal values. Two nulls match
						// each other, a null never matches a value, and no match gives -1.
						if (item.ColumnGroupedBy == this[i].ColumnGroupedBy)
						{
							object thisValue = this[i].Value;

							if (item.Value == null || thisValue == null)
							{
								if ( System.Object.Equals( item.Value, thisValue ) )
									return i;
							}
							else if ( item.Value.Equals( thisValue ) )
							{
								return i;
							}
						}
					}
				}

				return -1;
			}

		#endregion Public Methods

		#region Private Properties

			private int IndentFactor
			{
				get
				{
					if (Owner != null && Owner.Band != null)
					{
						return Owner.Band.GroupingSettings.IndentationFactorResolved;
					}
					
					return 0;
				}
			}

			private int SpanCount
			{
				get
				{
					if ( _spanCount == -1 )
					{
						_spanCount = 0;
						// Visible fields, plus CellIndexOffIncrement, plus 1 for an enabled
						// row-selectors behavior. With 4 visible fields, an increment of 1 and
						// selectors on, the count is 6.
						foreach ( object @field in Owner.Fields )
						{
							if ( ! ( (GridField)@field ).Hidden )
							{
								_spanCount++;
							}
						}

						_spanCount += Owner.CellIndexOffIncrement;

						GridBehavior gb = (GridBehavior)Owner.Behaviors.GetBehaviorByInterface<IRowSelectorsBehavior>();
						if ( gb != null && gb.Enabled == true )
							_spanCount++;


					}

					return _spanCount;
				}
			}

		#endregion Private Properties

		#region Overrides

		protected internal override ICollectionObject CreateCollectionObject( string objectType )
		{
			return new GroupedRecord();
		}
		protected virtual void GenerateAttributes( Hashtable attributes )
		{
			attributes["spanCount"] = SpanCount.ToString();
			attributes["indent"] = Indent.ToString();
			attributes["indFact"]	= IndentFactor.ToString();

			// Set the width. If this test is not performed and the grouping is by two colunns 
			// the second col is the one without the +/- img.
			if ( IndentFactor == 0 )
			{
				// With an indentation factor of 0 the button cell is 20. Otherwise it is the grid
				// width times the factor, for example 2 × 15 = 30.
				attributes["btnTdWidth"] = 20.ToString();
			}
			else
			{
				attributes["btnTdWidth"] = ( Owner.GroupByExpansionTDWith * IndentFactor ).ToString();
			}
		}

		#endregion

		#region IXPathDataNavigable Members

		IXPathDataNavigable IXPathDataNavigableObject.Xml
		{
			get
			{
				// The navigable node is built once and reused until Reset clears it.
				if ( _xml == null )
				{
					ContainerGrid containerGrid = ControlMain as ContainerGrid;
					IXPathDataNavigableObject firstChild = ( this.Count > 0 ? this[0] : null );

					IXPathDataNavigableParent parent = containerGrid;
					if (this.ParentRow != null)
						parent = this.ParentRow;

					IXPathDataNavigableObject lastChild = parent.GetFirstChild() as IXPathDataNavigableObject;
					IXPathDataNavigableObject nextSibling = parent.GetNextSibling( this ) as IXPathDataNavigableObject;
					IXPathDataNavigableObject previousSibling = parent.GetPrevSibling( this ) as IXPathDataNavigableObject;

					_xml = new XPathDataNavigable( this, "GroupedRows",
						(IXPathDataNavigableObject)parent,// Grid
						firstChild,// FirstChild
						lastChild,// LastChild
						nextSibling,// NextSibling
						previousSibling,// PreviousSibling
						new XpathGenerateAttributes( GenerateAttributes ) );
				}

				return _xml;
			}
		}

		void IXPathDataNavigableObject.Reset()
		{
			_xml = null;
		}

		#endregion

		#region IXPathDataNavigableParent Members

		IXPathDataNavigableChild IXPathDataNavigableParent.GetFirstChild()
		{
			if ( Count > 0 )
				return this[ 0 ];

			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetNextSibling( IXPathDataNavigableChild item )
		{
			GroupedRecord groupedRow = item as GroupedRecord;

			if ( groupedRow != null )
			{
				// The item's ChildIndex is used when it is 0 or more, otherwise IndexOf. Past the
				// last row, or for items that are not GroupedRecord, the result is null.
				int i = item.ChildIndex;
				if ( i < 0 )
					i = IndexOf( groupedRow );

				if ( i < Count - 1 )
					return this[ i + 1 ];
			}

			return null;
		}

		IXPathDataNavigableChild IXPathDataNavigableParent.GetPrevSibling( IXPathDataNavigableChild item )
		{
			GroupedRecord groupedRow = item as GroupedRecord;

			if ( groupedRow != null )
			{
				// Mirrors GetNextSibling: index 0 or an item that is not a GroupedRecord gives
				// null.
				int i = item.ChildIndex;
				if ( i < 0 )
					i = IndexOf( groupedRow );

				if ( i > 0 )
					return this[ i - 1 ];
			}

			return null;
		}

		#endregion IXPathDataNavigableParent Members

		#region IXPathDataNavigableChild Members

		IXPathDataNavigableParent IXPathDataNavigableChild.Parent
		{
			get
			{
				// The parent is always derived from ParentRow or Owner, and the setter ignores any
				// assigned value.
				if ( ParentRow != null )
					return ParentRow;

				return Owner;
			}

			set
			{
			}
		}

		int IXPathDataNavigableChild.ChildIndex
		{
			get
			{
				// Always -1, so callers cannot use this collection's position among siblings.
				return -1;
			}
		}

		#endregion // IXPathDataNavigableChild Members

		internal void CalculateGroupByExpansionTDWith( bool recursively )
		{
			// When recursive, nested collections are processed before this one.
			if ( recursively )
			{
				foreach ( GroupedRecord row in this )
				{
					if ( row.HasChildGroupRows )
					{
						row.ChildGroupRows.CalculateGroupByExpansionTDWith( recursively );
					}
				}
			}

			// Example: indent 1 gives 2, which raises the grid's width from 1 to 2. The width is
			// never lowered.
			int indent = Indent + 1;
			if ( indent > Owner.GroupByExpansionTDWith )
			{
				Owner.GroupByExpansionTDWith = indent;
			}
		}
	}
}
