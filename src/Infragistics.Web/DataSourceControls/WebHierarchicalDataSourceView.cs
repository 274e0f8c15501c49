using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using Infragistics.Web.UI.Framework.Data;


namespace Infragistics.Web.UI.DataSourceControls
{
    /// <summary>
    /// Represents a view from a <see cref="WebHierarchicalDataSource" /> control, containing hierarchical data for display by data-bound controls on an ASP.NET Web page.
    /// </summary>
    public class WebHierarchicalDataSourceView : HierarchicalDataSourceView
    {

        #region Fields

        private string _viewPath;
        private string _viewId;
        private WebHierarchicalDataSource _ownerDataSource;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebHierarchicalDataSourceView"/> class. 
        /// <param name="ownerDataSource">The data source instance that will use the view.</param>
        /// <param name="viewPath">The relative or absolute <see cref="IHierarchyData"/> for the <paramref name="viewId"/>.</param>
        /// <param name="viewId">The root view id to use when <paramref name="viewId"/> is not specified.</param>
        /// </summary>
        public WebHierarchicalDataSourceView(WebHierarchicalDataSource ownerDataSource, string viewPath, string viewId)
        {
            _viewPath = viewPath;
            _viewId = viewId;
            _ownerDataSource = ownerDataSource;
        }

        #endregion Constructors

        #region Base Class Overrides

        /// <summary>
        /// Gets an enumerable set of nodes that form the next level of a data hierarchy.
        /// </summary>
        /// <returns>
        /// An <see cref="IHierarchicalEnumerable"/> that contains the nodes that constitute the next level of a hierarchy.
        /// </returns>
        public override System.Web.UI.IHierarchicalEnumerable Select()
        {
            // Every hierarchical select starts from an empty cache, so records are reloaded from
            // the data sources each time. They are shared only within this select.
            _ownerDataSource.ClearCache();

            // A non-empty path returns the children of the node it names instead of the root
            // level.
            if (!string.IsNullOrEmpty(_viewPath))
            {
                return new WebHierarchyData(_viewPath, _ownerDataSource).GetChildren();
            }
            else
            {
                // If we are connected to a valid data source and binding to an actual grid construct we begin the process of gathering the data.
                List<string> rootDataViewIDs;

                // An explicit view ID restricts the top level to that one view, and an unknown ID
                // throws. Otherwise every computed root view contributes.
                if (!string.IsNullOrEmpty(_viewId))
                {
                    DataView dataView = _ownerDataSource.DataViews.FindByID(_viewId);
                    if (dataView == null)
                    {
                        throw new Exception(string.Format("DataView {0} cannot be found in the DataViews collection of this datasource control.", _viewId));
                    }

                    rootDataViewIDs = new List<string>(1);
                    rootDataViewIDs.Add(dataView.ID);
                }
                else
                {
                    // When the default value of the ViewPath property is used, we need to figure out which root views to return.         
                    rootDataViewIDs = this._ownerDataSource.GetRootDataViewIDs();
                }

                WebHierarchicalEnumerable webHierarchicalDataEnum = new WebHierarchicalEnumerable();

                foreach (string rootDataViewID in rootDataViewIDs)
                {
                    DataRecordCollection records = _ownerDataSource.GetCached(rootDataViewID);
                    // The first self-referencing relation of this root view, if any. When one
                    // exists, only records whose child columns are all empty start the tree.
                    var cr = _ownerDataSource.DataRelations.FindByParentDataViewID(rootDataViewID).Find(dr => dr.IsSelfReferencing);

                    // Records from a data reader adapter are wrapped together with that adapter's
                    // schema.
                    if (records.OwnerAdapter is DataReaderDataSourceAdapter)
                    {
                        foreach (DataRecord r in records)
                        {
                            if (cr == null || (cr != null && IsRootRecord(r, cr.ChildColumns)))
                                webHierarchicalDataEnum.Add(new DataReaderWebHierarchyData(r, rootDataViewID, _ownerDataSource, records.OwnerAdapter.Schema));
                        }
                    }
                    else
                    {
                        foreach (DataRecord r in records)
                        {
                            if (cr == null || (cr != null && IsRootRecord(r, cr.ChildColumns)))
                                webHierarchicalDataEnum.Add(new WebHierarchyData(r, rootDataViewID, _ownerDataSource));
                        }
                    }
                }

                return webHierarchicalDataEnum;
            }
        }

        #endregion Base Class Overrides

        /// <summary>
        /// True when every child column is null or DBNull. With no child columns at all, every
        /// record counts as a root.
        /// </summary>
        private bool IsRootRecord(DataRecord dr, string[] childColumns)
        {
            foreach(string childColumn in childColumns)
            {
                Object val = dr.GetValue(childColumn);

                if (val != null && val != DBNull.Value)
                    return false;
            }
            return true;
        }
    }
}
