/*
 * A cell format proxy for a merged cell region that resolves its worksheet through its owner, not
 * through the format data.
 */
namespace Infragistics.Documents.Excel
{
    internal sealed class WorksheetMergedRegionOwnedCellFormatProxy : WorksheetCellFormatProxy
    {
        public WorksheetMergedRegionOwnedCellFormatProxy( GenericCachedCollectionEx<WorksheetCellFormatData> data, IWorksheetCellFormatProxyOwner owner )
            : base( data, owner )
        { }

		protected internal override Worksheet Worksheet
		{
			get 
			{ 
				// The as-cast gives null for any owner that is not a merged region, so Worksheet
				// returns null rather than throwing.
				WorksheetMergedCellsRegion region = this.Owner as WorksheetMergedCellsRegion;

                if (region != null)
                    return region.Worksheet;

				return null;
			}
		}
    }
}
