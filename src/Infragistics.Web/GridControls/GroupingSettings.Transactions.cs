/*
 * Applies grouping changes sent from the client in a callback to one band of the hierarchical
 * grid. Each action type finds the target band from its underscore-separated address and asks the
 * grid through OnGroupedColumnsChanging whether to go ahead. Only when that call returns false
 * does it edit the band's GroupedColumns, reset the grid view so records are cleared and rebound,
 * and raise OnGroupedColumnsChanged. Some branches return a WHDG_CallBackAction holding a numeric
 * code and the band's index address, while the rest return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.UI.GridControls
{
	public partial class GroupingSettings 
	{
		#region ProcessCallBack

		/// <summary>
		/// Perform a specific action in response to a grouping callback.
		/// </summary>
		/// <param name="whdg">The WHDG control.</param>
		/// <param name="type">The type of grouping action performed</param>
		/// <param name="actionInfo">The action information.</param>
		/// <returns></returns>
		internal WHDG_CallBackAction ProcessCallBack(WebHierarchicalDataGrid whdg, string type, Dictionary<string, object> actionInfo)
		{
			//We should catch this action at the top level and perform the 
            //remove for all levels without posting back for each level.
			if (type == "removeGrpCol")
			{
				// The address is split on underscores. The first part stands for the grid itself,
				// and each later part indexes into the previous band's Bands, so "0_2_1" yields
				// whdg.Bands[2].Bands[1].
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				if (null != band)
				{
					string colKey = actionInfo["colKey"] as string;
					GroupedColumn gpColumn = band.GroupingSettings.GroupedColumns[colKey];
					// A null result from the key lookup ends the request without any change.
					if (null != gpColumn)
					{
						// A true result from the changing event cancels the change, so the
						// collection is edited only on false.
						if (!whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.Ungroup, new GroupedColumn[] { gpColumn }))
						{
							band.GroupingSettings.GroupedColumns.Remove(gpColumn);
							// The reset comes after the collection edit and before the changed
							// event, so that event's handlers see the new grouping with the view
							// already marked to clear and rebind.
							this.ResetGridViewForGrouping(whdg);
							whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.Ungroup);
						
							// fireEvnt must be present as a bool, because the dictionary indexer
							// throws on a missing key. Its value decides whether an action or null
							// is returned.
							if ((bool)actionInfo["fireEvnt"])
							{
								return new WHDG_CallBackAction(1, band.BandIndexAddress);
							}
						}
					}
				}
			}
			else if (type == "removeGrpColRng")
			{
				//We should catch this action at the top level and perform the 
				//remove for all levels without posting back for each level.
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				// If colKeys is missing as an object array, the cast yields null and the branch
				// does nothing.
				object[] cols = actionInfo["colKeys"] as object[];
				if (null != band && null != cols)
				{
					// get all the grouped columns
					var gColumns = new GroupedColumn[cols.Length];
					for (int i = 0; i < cols.Length; i++)
					{
						var key = (string)cols[i];
						// Every column is looked up before the event, so handlers get the whole
						// set together and can cancel it as one change.
						gColumns[i] = band.GroupingSettings.GroupedColumns[key];
					}
					// check if changing has been canceled by some depended action
					if (!whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.Ungroup, gColumns))
					{
						// ungroup the columns one by one
						for (int i = 0; i < gColumns.Length; i++)
							band.GroupingSettings.GroupedColumns.Remove(gColumns[i]);
						// since all g columns are removed, reset gridview
						this.ResetGridViewForGrouping(whdg);
						// notify so that other things, like group sorting, can go on
						whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.Ungroup);
					}
				}
			}
			else if (type == "addGrpCol")
			{
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				if (null != band)
				{
					GroupedColumn gc = new GroupedColumn(actionInfo["colKey"] as string);
					// sortDir is optional, and when it is absent or null the new column keeps its
					// default sort direction.
					if (actionInfo.ContainsKey("sortDir") && null != actionInfo["sortDir"])
						gc.SortDirection = (GroupingSortDirection)actionInfo["sortDir"];

					if (!whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.Group, new GroupedColumn[] { gc }))
					{
						band.GroupingSettings.GroupedColumns.Add(gc);
						this.ResetGridViewForGrouping(whdg);
						whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.Group);

						if ((bool)actionInfo["fireEvnt"])
						{
							// return the action
							return new WHDG_CallBackAction(0, band.BandIndexAddress);
						}
					}
				}
			}
			else if (type == "insertGrpCol")
			{
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				if (null != band)
				{
					GroupedColumn gc = new GroupedColumn(actionInfo["colKey"] as string);
					if (actionInfo.ContainsKey("sortDir") && null != actionInfo["sortDir"])
						gc.SortDirection = (GroupingSortDirection)actionInfo["sortDir"];

					// An index at or past Count appends instead of inserting. For example, with
					// Count 2 and colIdx 5 the column is added third.
					int index = (int)actionInfo["colIdx"];
					if (!whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.Group, new GroupedColumn[] { gc }))
					{
						if (index >= band.GroupingSettings.GroupedColumns.Count)
							band.GroupingSettings.GroupedColumns.Add(gc);
						else
							band.GroupingSettings.GroupedColumns.Insert(index, gc);

						// Unlike addGrpCol, this branch returns the action whenever the change is
						// not canceled, with no fireEvnt check.
						this.ResetGridViewForGrouping(whdg);
						whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.Group);

						// return the action
						return new WHDG_CallBackAction(0, band.BandIndexAddress);
					}
				}
			}
			else if (type == "moveGrpCol")
			{
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				if (null != band)
				{
					string key = actionInfo["colKey"] as string;
					GroupedColumn gc = band.GroupingSettings.GroupedColumns[key];
					int index = (int)actionInfo["colIdx"];

					if (!whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.Move, new GroupedColumn[] { gc }, index))
					{
						if (index >= band.GroupingSettings.GroupedColumns.Count)
						{
							band.GroupingSettings.GroupedColumns.Remove(gc);
							band.GroupingSettings.GroupedColumns.Add(gc);
						}
						else
						{
							// The column now at the target index is remembered, because removing
							// gc can shift it, and gc is then inserted in front of it. With
							// [A,B,C] and A moved to 2, C is remembered, removal gives [B,C], C
							// sits at 1, and insertion gives [B,A,C].
							GroupedColumn nonGCItem = band.GroupingSettings.GroupedColumns[index];
							band.GroupingSettings.GroupedColumns.Remove(gc);
							// When gc itself sits at the target index, the original index is
							// reused and the order stays the same.
							if (nonGCItem != gc)
								index = band.GroupingSettings.GroupedColumns.IndexOf(nonGCItem);
							band.GroupingSettings.GroupedColumns.Insert(index, gc);
						}
						this.ResetGridViewForGrouping(whdg);
						whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.Move);

						// return the action
						return new WHDG_CallBackAction(2, band.BandIndexAddress);
					}
				}
			}
			else if (type == "addGrpColRng")
			{
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				object[] cols = actionInfo["colInfo"] as object[];
				if (null != band && null != cols)
				{
					var gColumns = new GroupedColumn[cols.Length];
					for (int i = 0; i < cols.Length; i++)
					{
						// Each colInfo entry is a dictionary holding a colKey and an optional
						// sortDir.
						var d = cols[i] as Dictionary<string, object>;
						var gC = new GroupedColumn(d["colKey"] as string);
						if (d.ContainsKey("sortDir") && null != d["sortDir"])
							gC.SortDirection = (GroupingSortDirection)d["sortDir"];
						gColumns[i] = gC;
					}

					if (!whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.Group, gColumns))
					{
						// group the columns one by one
						for (int i = 0; i < gColumns.Length; i++)
							band.GroupingSettings.GroupedColumns.Add(gColumns[i]);
						// Range requests return no action, so after the changed event this branch
						// falls through to null.
						this.ResetGridViewForGrouping(whdg);
						whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.Group);
					}
				}
			}
			else if (type == "chngGrpColSortDir")
			{
				IBand band = GetBandFromStringAddress(whdg, actionInfo["bandAdr"] as string);
				if (null != band)
				{
					string colKey = actionInfo["colKey"] as string;
					GroupingSortDirection sort = (GroupingSortDirection)actionInfo["sortDir"];
					var g = band.GroupingSettings.GroupedColumns[colKey];
					// The null check runs first, so the changing event is raised only for a column
					// already in GroupedColumns.
					if (null != g && !whdg.OnGroupedColumnsChanging(band, GroupByChangeAction.ChangeSortDirection, new GroupedColumn[] { g }))
					{
						g.SortDirection = sort;
						this.ResetGridViewForGrouping(whdg);
						whdg.OnGroupedColumnsChanged(band, GroupByChangeAction.ChangeSortDirection);

						// return the action
						return new WHDG_CallBackAction(3, band.BandIndexAddress); 
					}
				}
			}
			// Reached for unknown types, missing bands, canceled changes and branches that return
			// no action.
			return null;
		}
		#endregion ProcessCallBack
	}
}
