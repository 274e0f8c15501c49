/*
 * Extends the navigation item binding so that data-bound menu items also take an image URL from a
 * named data field. PreBind looks up the property descriptor for ImageUrlField and keeps it in a
 * field. BindValue reads that field for each bound record, so the image URL is set only when a
 * descriptor was found. ShouldBindToNextLevel answers true for every item, so child levels are
 * always bound.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI.Design;

namespace Infragistics.Web.UI.NavigationControls
{
    #region Datasource binding

    /// <summary>
    /// Represents a binding beetween a datasource(recordset or xml) and DataMenu items.
    /// </summary>
    [WebOnly( "LDP_DataMenu_WebOnly" )]
    public class DataMenuItemBinding : NavItemBinding
    {
        /// <summary>
        /// Passes the owning hierarchical control to the base binding.
        /// </summary>
        public DataMenuItemBinding(HierarchicalDataBoundControlMain control)
            : base(control)
        {
            
        }
        /// <summary>
        /// Parameterless form; the base binding is created without an owner.
        /// </summary>
        public DataMenuItemBinding()
            : base()
        {

        }
        #region ImageUrlField
        /// <summary>
        /// A string providing the field name of the Data item that contains the ImageUrl.
        /// </summary>
        #region Exclude From Docs
        [LocalizedDescription( "LD_MIB_P_ImageUrlField" )]
        #endregion
        [DefaultValue( "" )]
        [TypeConverter( "System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
        public string ImageUrlField
        {
            get
            {
                // An unset field name reads as an empty string, which makes PreBind skip the
                // descriptor lookup.
                return GetValue( ImageUrlFieldID, string.Empty );
            }
            set
            {
                SetValue( ImageUrlFieldID, value );
            }
        }
        #endregion
        /// <summary>
        /// Runs with the record's descriptors before values are bound, so the image field is
        /// resolved once rather than per item.
        /// </summary>
        protected override void PreBind( PropertyDescriptorCollection descriptors )
        {
            base.PreBind( descriptors );
            if ( !string.IsNullOrEmpty( this.ImageUrlField ) )
            {
                // Find is told to ignore case, so "imageurl" matches an "ImageUrl" column; an
                // unknown name gives null, and BindValue then leaves ImageUrl alone.
                _imageUrlDescriptor = descriptors.Find( this.ImageUrlField, true );
            }

        }

        protected override void BindValue( IDataObject webObject, object value )
        {
            // This binding only handles DataMenuItem, and any other object fails on this cast.
            DataMenuItem item = (DataMenuItem)webObject;
            if (_imageUrlDescriptor != null)
            {
                // A null field value yields an empty image URL.
                item.ImageUrl = Convert.ToString( _imageUrlDescriptor.GetValue( value ) );
            }
            // The image URL is written before the base binding runs.
            base.BindValue(webObject, value);
        }
        protected override bool ShouldBindToNextLevel(IHierarchicalDataObject webObject, IHierarchyData hierarchyData)
        {
            // Child levels are bound whatever the item or data level.
            return true;
        }
        #region Member vars
        /// <summary>
        /// Key under which the field name is stored in the binding's value bag.
        /// </summary>
        private const string ImageUrlFieldID = "item1";
        /// <summary>
        /// Holds the descriptor from PreBind for use by BindValue.
        /// </summary>
        private PropertyDescriptor _imageUrlDescriptor;
        #endregion
    }


    #endregion
}
