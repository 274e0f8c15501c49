/*
 * Data bot for IEnumerable sources. It wraps the data in a list-based hierarchical enumerable, the
 * ITyped variant when the source is an ITypedList, carrying the key fields per data member.
 * GetData resolves a path into a node's children. GetEmptyData walks the raw source along a path
 * by reflection to find a child collection, and falls back to the base when nothing is found.
 */
using System;
using System.Web.UI;
using System.Collections;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.Collections.Generic;
using System.Reflection;
using Infragistics.Web.UI.Framework.Data;


namespace Infragistics.Web.UI.GridControls
{
	public class HierarchicalGridEnumDataBot : EnumHierarchicalDataBot
	{
		WebHierarchicalDataGrid _mainGrid;
        Dictionary<string, string> _keyFields;
		object _data;
		public HierarchicalGridEnumDataBot(WebControl control, object data, Dictionary<string, string> keyFields, DataBindingManager dataBindingManager)
			: base(control, data is ITypedList ? new WHDGListHierarchicalEnumerableITyped(data as IEnumerable, keyFields)
					: new WHDGListHierarchicalEnumerable(data as IEnumerable, keyFields), dataBindingManager )
		{
			_mainGrid = control as WebHierarchicalDataGrid;
			_keyFields = keyFields;
			_data = data;
		}

        public override IHierarchicalEnumerable GetData(string dataPath, bool customBinding)
        {
            // An empty path yields null.
            if (string.IsNullOrEmpty(dataPath))
                return null;
            if (this.Data is WHDGListHierarchicalEnumerableITyped)
                return new WHDGListNodeITyped(new WHDGListHierarchicalEnumerableITyped(this.Data, _keyFields), dataPath).GetChildren();
            return new WHDGListNode(new WHDGListHierarchicalEnumerable(this.Data, _keyFields), dataPath).GetChildren();
        }

		public override object GetEmptyData(string dataPath)
		{
			// An empty path returns the whole source.
			if (string.IsNullOrEmpty(dataPath) && _data != null)
				return _data;
			if (_data != null && _data is IEnumerable)
			{
				// Segments alternate key value and child property, for example "5/Orders/7/Lines".
				string[] paths = dataPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
				IEnumerable enumData = _data as IEnumerable;
				object foundData = FindObject(enumData, paths, 0);
				if (foundData != null)
					return foundData;
			}
			return base.GetEmptyData(dataPath);
		}

		/// <summary>
		/// At level i, the key property named by the key fields (the empty key at the root, else
		/// the member paths[2i-1]) must equal paths[2i]. The value property paths[2i+1] is then
		/// either returned or searched next. With "5/Orders", the item keyed 5 yields its Orders
		/// value. Properties come from the first item's type, and a missing one returns null.
		/// </summary>
		private object FindObject(IEnumerable enumData, string[] paths, int i)
		{
			if (enumData == null)
				return null;
			Type objType = null;
			PropertyInfo valueProp = null;
			PropertyInfo nameProp = null;
			foreach (object o in enumData)
			{
				if (objType == null)
				{
					objType = o.GetType();
					nameProp = objType.GetProperty(_keyFields[i == 0 ? "" : paths[2 * i - 1]]);
					valueProp = objType.GetProperty(paths[2 * i + 1]);
					if (nameProp == null || valueProp == null)
						return null;
				}
				if (DataBot.Compare(nameProp.GetValue(o, null), paths[i * 2]) == 0)
				{
					// Reached the last key/property pair.
					if (i + 1 == paths.Length / 2)
						return valueProp.GetValue(o, null);
					return FindObject(valueProp.GetValue(o, null) as IEnumerable, paths, i + 1);
				}
			}
			return null;
		}
	}
}
