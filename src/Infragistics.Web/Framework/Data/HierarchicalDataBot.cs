using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


#pragma warning disable 1591
namespace Infragistics.Web.UI.Framework.Data
{

    /// <summary>
    /// Binds a hierarchical data source or enumerable as a tree: each level picks a binding by
    /// depth and data type, then recurses into children.
    /// </summary>
    public class HierarchicalDataBot : EnumDataBot
    {

        IHierarchicalDataSource _currentHierarchicalDataSource;
        IHierarchicalEnumerable _hEnum;
        int _designTimeNodeCount = 0;

        public HierarchicalDataBot(WebControl control, object data, DataBindingManager dataBindingManager)
            : base(control, data, dataBindingManager)
        {
            // Only one of these is normally set; GetData uses the data source and
            // GetHierarchicalData falls back to the enumerable.
            _currentHierarchicalDataSource = data as IHierarchicalDataSource;
            _hEnum = data as IHierarchicalEnumerable;
        }

        public virtual object GetEmptyData(string dataPath)
        {
            return new List<IHierarchyData>();
        }


        public virtual IHierarchicalEnumerable GetData(string dataPath, bool customBinding)
        {

            // A plain IHierarchicalEnumerable has no views, so null tells GetHierarchicalData to
            // use _hEnum instead.
            if (_currentHierarchicalDataSource == null)
            {
                // we have a hierarchicalEnumerable.  Return null
                return null;
            }


            HierarchicalDataSourceView DSView;

            // This data source gets RootDataMember too; other sources are asked by path alone.
            if (_currentHierarchicalDataSource is UI.DataSourceControls.WebHierarchicalDataSource)
            {
                DSView = (_currentHierarchicalDataSource as UI.DataSourceControls.WebHierarchicalDataSource).
                            GetHierarchicalView(dataPath, RootDataMember);
            }
            else
            {
                DSView = _currentHierarchicalDataSource.GetHierarchicalView(dataPath);
            }
            if (DSView == null)
            {
                throw new InvalidOperationException(SR.GetString("HierarchicalDataBot_ViewNotFound", Control.ID));
            }
            return DSView.Select();
        }

        /// <summary>
        /// Priority: an exact DataMember and type match at this depth wins at once; then a depth -1
        /// binding whose DataMember matches the type (rank 2); then a binding at this depth with an
        /// empty DataMember (rank 1); else the default binding.
        /// </summary>
        protected DataBinding SelectBinding(IHierarchicalEnumerable hEnumerable, object dataObject, int level)
        {
            string dataType = hEnumerable.GetHierarchyData(dataObject).Type;
            DataBinding chosenBinding = null;
            int matchRank = 0;

            // An empty type is treated as null so it never matches a binding with an empty
            // DataMember through the exact-match test.
            if (dataType != null && dataType.Length == 0)
            {
                dataType = null;
            }

            foreach (DataBinding binding in this.DataBindingManager.DataBindings)
            {
                if (binding.Depth == level)
                {
                    // if the datamember and type match then use this binding
                    if (string.Equals(binding.DataMember, dataType, StringComparison.CurrentCultureIgnoreCase))
                        return binding;

                    // The matchRank guard keeps a type match at depth -1 from being replaced by a
                    // generic binding found later.
                    if ((matchRank < 1) && (binding.DataMember.Length == 0))
                    {
                        // we found a totally generic binding. 
                        chosenBinding = binding;
                        matchRank = 1;
                    }
                    continue;
                }
                if ((string.Equals(binding.DataMember, dataType, StringComparison.CurrentCultureIgnoreCase) && (matchRank < 2)) && (binding.Depth == -1))
                {
                    chosenBinding = binding;
                    matchRank = 2;
                }
            }
            if (chosenBinding == null)
            {
                chosenBinding = this.DataBindingManager.GetDefaultBinding();
            }
            return chosenBinding;
        }

        public virtual IHierarchicalEnumerable GetHierarchicalData(IHierarchicalDataObject dataObject, bool customBinding)
        {

            IHierarchicalEnumerable h = GetData(dataObject.DataPath, customBinding);
            if (h == null && _hEnum != null)
            {
                h = _hEnum;
            }
            return h;
        }

        /// <summary>
        /// A null root view is an error, not an empty tree.
        /// </summary>
        protected override void PerformDataBinding()
        {
            IHierarchicalDataObject RootDataObject = this.DataBindingManager.RootWebObject;
            IHierarchicalEnumerable Node = GetHierarchicalData(RootDataObject, false);
            if (Node == null)
            {
                throw new InvalidOperationException(SR.GetString("TreeView_DataSourceReturnedNullView", Control.ID));
            }
            //This is a hack that we have to do.
            //When bound to an ObjectDataSource with MemberType = DataSet or Datatable the node can be null.
            //This doesn't show any items, which is correct, but we always have a default node and
            //can't verify if nothing is bound.  This hack checks it in Design Time only.
            if (this.DataBindingManager.DesignMode)
            {
                bool xNoData = true;
                // Only checks that at least one item exists; the loop stops at the first one.
                foreach (object o in Node)
                {
                    xNoData = false;
                    break;
                }
                if (xNoData)
                    throw new Exception(SR.GetString("InvalidDataSource"));
            }

            // Children of the root start one level below it.
            BindChildren(RootDataObject, Node, RootDataObject.Level + 1);
        }

        protected virtual void BindChildren(IHierarchicalDataObject dataObject, IHierarchicalEnumerable hEnumerable, int level)
        {
            // No HttpContext means design time; after about 100 calls the rest of the tree is
            // skipped.
            if (HttpContext.Current == null)
            {
                // this is a safety precaution for design-time only.   We dont want 
                // long loops or exceptions in design-time.   So we limit the number of nodes loaded
                // in design-time.
                if (_designTimeNodeCount > 100)
                    return;
                else _designTimeNodeCount++;
            }

            IDataBinding dataBinding = null;
            IList dataCollection = this.DataBindingManager.CreateCollection(dataObject);
            if (dataCollection == null)
            {
                throw new InvalidOperationException(SR.GetString("DataBot_CollectionIsNull", Control.ID));
            }
            // limit the depth of data binding.
            if (this.DataBindingManager.MaxDataBindDepth != -1 && level > this.DataBindingManager.MaxDataBindDepth)
                return;

            // Marks the object as loaded so its children are not fetched again.
            dataObject.Populated = true;
            string dataType = null;
            foreach (object dataItem in hEnumerable)
            {
                IHierarchyData hierarchyData = hEnumerable.GetHierarchyData(dataItem);
                // The binding is chosen and PreBind run again only when the type changes from the
                // previous item; consecutive items of one type share it.
                if (dataBinding == null || dataType != hierarchyData.Type)
                {
                    dataBinding = SelectBinding(hEnumerable, dataItem, level);
                    dataBinding.PreBind(TypeDescriptor.GetProperties(dataItem));
                    dataType = hierarchyData.Type;
                }

                IHierarchicalDataObject webObject = (IHierarchicalDataObject)BindItem(dataCollection, dataItem, (DataBinding)dataBinding);
                if (hierarchyData.HasChildren)
                {
                    // Set DataPath before calling ShouldBindToNextLevel, as DataPath is potentially used there.
                    webObject.DataPath = hierarchyData.Path;
                    // Children are bound only if the chosen binding allows it, so deep levels can
                    // be left to load on demand.
                    if (dataBinding.ShouldBindToNextLevel(webObject, hierarchyData))
                    {
                        IHierarchicalEnumerable childHEnumerable = hierarchyData.GetChildren();
                        BindChildren(webObject, childHEnumerable, level + 1);
                    }
                }
            }
        }


    }
}
#pragma warning restore 1591
