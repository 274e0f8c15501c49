using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Defines how a data source is bound to a hierarchial control.
    /// </summary>
    public class DataBinding : ObjectBase, IDataSourceViewSchemaAccessor, IDataBinding
    {
        /// <summary>
        /// DataSource View schema.
        /// </summary>
        protected const string DATASOURCE_VIEW_SCHEMA = "W2";

        /// <summary>
        /// These short keys are the state slots for the binding's properties; renaming one drops
        /// values that were saved under it.
        /// </summary>
        private const string DEPTH = "b1";
        private const string DATAMEMBER = "b2";
        private const string KEYTAG = "b3";

        private PropertyDescriptorCollection _descriptors;

        /// <summary>
        /// Creates a data binding object.
        /// </summary>
        public DataBinding() { }


        /// <summary>
        /// The data member to bind to.
        /// </summary>
        [LocalizedDescription("WebBinding_DataMember")]
        [DefaultValue("")]
        [LocalizedCategory("LC_DataCriteria")]
        public virtual string DataMember
        {
            get { return GetValue(DATAMEMBER, string.Empty); }
            set { SetValue(DATAMEMBER, value); }
        }

        /// <summary>
        /// Depth to perform binding at.
        /// </summary>
        [LocalizedCategory("LC_DataCriteria")]
        [DefaultValue(-1)]
        [LocalizedDescription("WebBinding_Depth")]
        public virtual int Depth
        {
            // -1 means no fixed depth; GetDefaultBinding looks for this value together with an
            // empty DataMember.
            get { return GetValue(DEPTH, -1); }
            set { SetValue(DEPTH, value); }
        }

        /// <summary>
        /// Field name to use as the key for building the data structure.
        /// </summary>
        [DefaultValue("")]
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("WebBinding_KeyField")]
        public virtual string KeyField
        {
            get { return GetValue(KEYTAG, string.Empty); }
            set { SetValue(KEYTAG, value); }
        }

        /// <summary>
        /// Collection of property descriptors for the DataBinding.
        /// </summary>
        protected System.ComponentModel.PropertyDescriptorCollection Descriptors
        {
            get { return _descriptors; }
        }

        #region IDataBinding Members

        void IDataBinding.PreBind(System.ComponentModel.PropertyDescriptorCollection descriptors)
        {
            // The descriptors are stored before the virtual PreBind runs, so overrides can already
            // read them through Descriptors.
            _descriptors = descriptors;
            PreBind(descriptors);
        }

        /// <summary>
        /// Pre bind step.
        /// </summary>
        protected virtual void PreBind(PropertyDescriptorCollection descriptors)
        {
        }

        void IDataBinding.BindValue(IDataObject webObject, object value)
        {
            BindValue(webObject, value);
        }

        /// <summary>
        /// Binds value to properties of a webobject.
        /// </summary>
        /// <param name="webObject">Web object to bind to.</param>
        /// <param name="value">Value to bind for a given property.</param>
        protected virtual void BindValue(IDataObject webObject, object value)
        {

        }

        bool IDataBinding.ShouldBindToNextLevel(IHierarchicalDataObject webObject, IHierarchyData hierarchyData)
        {
            return ShouldBindToNextLevel(webObject, hierarchyData);
        }

        /// <summary>
        /// Returns wether binding to the next level is valid.
        /// </summary>
        /// <param name="webObject"><see cref="IHierarchicalDataObject"/></param>
        /// <param name="hierarchyData"><see cref="IHierarchyData"/></param>
        /// <returns><see cref="System.Boolean"/></returns>
        protected virtual bool ShouldBindToNextLevel(IHierarchicalDataObject webObject, IHierarchyData hierarchyData)
        {
            // By default binding always goes on to child levels; overrides can stop it for each
            // item.
            return true;
        }

        #endregion

        #region IDataSourceViewSchemaAccessor Members

        object IDataSourceViewSchemaAccessor.DataSourceViewSchema
        {
            get
            {
                // The schema is kept in ViewState so it lasts across postbacks.
                return ViewState[DATASOURCE_VIEW_SCHEMA];
            }
            set
            {
                ViewState[DATASOURCE_VIEW_SCHEMA] = value;
            }
        }

        #endregion
    }
}
