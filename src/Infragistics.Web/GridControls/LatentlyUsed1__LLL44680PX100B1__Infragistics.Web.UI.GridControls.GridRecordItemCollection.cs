/*
 * Holds the cells of one grid record. It picks a cell item class for each field, gives its cells
 * one shared template renderer and finds cells by column key.
 */
namespace Infragistics.Web.UI.GridControls
{
	public class GridRecordItemCollection : ControlDataItemCollection
	{
		public GridRecordItemCollection(GridRecord record)
			: base(record)
		{
		}

		protected override ControlDataItem CreateControlDataItem(int index)
		{
			// UnboundCheckBoxField is tested before UnboundField, so checkbox fields get their own
			// item type.
			if (this.Grid.Fields[index] is UnboundCheckBoxField)
			{
				return new UnboundCheckBoxGridRecordItem(this);
			}

			if (this.Grid.Fields[index] is UnboundField)
			{
				return new UnboundGridRecordItem(this);
			}

			return new GridRecordItem(this);
		}

		#region Handle templates

		private TemplateControlRender _tmlRender;

		internal TemplateControlRender TemplateRender
		{
			get
			{
				if (_tmlRender == null)
				{
					_tmlRender = new TemplateControlRender();
				}

				return _tmlRender;
			}
		}

		#endregion Handle templates

		public new GridRecordItem this[int index]
		{
			get
			{
				return base[index] as GridRecordItem;
			}
		}

		public GridRecordItem FindItemByKey(string columnKey)
		{
			// A linear scan that returns the first cell whose column key matches by ordinal,
			// case-sensitive equality, or null when no cell matches.
			for (int i = 0; i < this.Count; i++)
			{
				GridRecordItem cell = this[i];
				if (cell.Column.Key == columnKey)
				{
					return cell;
				}
			}

			return null;
		}
	}
}
