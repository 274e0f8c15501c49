/*
 * Defines two EventArgs subclasses, each holding a previous and a current value that are set once
 * in the constructor and exposed only through getters: one for GridRecordItem cells, one for
 * GroupedRecord rows.
 */
namespace Infragistics.Web.UI.GridControls
{
    using System;
	public class ActiveCellEventArgs : EventArgs
    {
		private GridRecordItem previousActiveCell;
		private GridRecordItem currentActiveCell;

		/// <summary>
		/// Neither argument is checked, so a null previous or current cell is stored as is and
		/// handlers must allow for it.
		/// </summary>
		public ActiveCellEventArgs(GridRecordItem previousActiveCell, GridRecordItem currentActiveCell)
		{
			this.previousActiveCell = previousActiveCell;
			this.currentActiveCell = currentActiveCell;
		}
		
		public GridRecordItem PreviousActiveCell
		{
			get
			{
				return previousActiveCell;
			}
		}

		public GridRecordItem CurrentActiveCell
		{
			get
			{
				return currentActiveCell;
			}
		}
	}

	public class ActiveGroupedRowEventArgs : EventArgs
	{
		/// <summary>
		/// These fields are written only by the constructor, so every handler sees the same pair.
		/// </summary>
		private GroupedRecord previousActiveGroupedRow;
		private GroupedRecord currentActiveGroupedRow;

		public ActiveGroupedRowEventArgs(GroupedRecord previousActiveGroupedRow, GroupedRecord currentActiveGroupedRow)
		{
			this.previousActiveGroupedRow = previousActiveGroupedRow;
			this.currentActiveGroupedRow = currentActiveGroupedRow;
		}
		
		public GroupedRecord PreviousActiveGroupedRow
		{
			get
			{
				return previousActiveGroupedRow;
			}
		}

		public GroupedRecord CurrentActiveGroupedRow
		{
			get
			{
				return currentActiveGroupedRow;
			}
		}
	}
}
