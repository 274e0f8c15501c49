using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.GridControls.Filters;
namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a object that specifies filtering features of a data bound column in a WebDataGrid.
	/// </summary>
	public class ColumnFilteringSetting : ColumnEditSetting
	{
		#region Private members

		/// <summary>
		/// These values are kept in plain fields, not in the property map.
		/// </summary>
		private string _beforeFilterAppliedImageUrl, _beforeFilterAppliedAltText, _afterFilterAppliedImageUrl;

		// Local Settings
		private const string FILTERSETTINGSDISABLEDCSSCLASS = "P0";
		/// <summary>
		/// Slots in the property map; each key must stay unique within this class.
		/// </summary>
		private const string UNIQUEVALUECASING = "P1";
		private const string NULLVALUESTRING = "P2";

		#endregion //Private members
	
		#region Constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ColumnFilteringSetting()
		{
		}

		public ColumnFilteringSetting(WebDataGrid grid)
			: base(grid)
		{
		}

		public ColumnFilteringSetting(WebDataGrid grid, string columnKey)
			: base(grid)
		{
			this.ColumnKey = columnKey;
		}
		#endregion //Constructor
        
		#region Properties

		#region Public Properties

		#region Necessary Public
		
		#region Enabled
		/// <summary>
		/// Gets or sets whether or not column filtering is enabled.
		/// </summary>
		[DefaultValue(true)]
		[LocalizedDescription("LD_P_CFS_Enabled")]
		public bool Enabled
		{
			get
			{
                // Enabled is the inverse of ReadOnly and shares its stored value. Setting either
                // one changes both.
                return !this.ReadOnly;
			}
			set
			{
                this.ReadOnly = !value;
			}
		}
        #endregion Enabled

        #region ReadOnly
        /// <summary>
        /// Gets or sets whether the column will be allowed for Filtering
        /// </summary>
        /// <remarks>
        ///  ReadOnly will take precedence over the Enabled property.
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LocalizedDescription("LD_P_ReadOnly")]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }
        #endregion ReadOnly	
		#endregion	// Necessary Public

		#region Additional Use
		#region BeforeFilterAppliedImageUrl
        /// <summary>
        /// Gets or sets the URL to the image used to indicate that the column
        /// has unapplied filter changes.
        /// </summary>
        /// <remarks>
        /// The default image is "igg_Filter.gif".  The WebDataGrid looks into an images application 
        /// resource folder for this image by default.
		/// </remarks>
        [DefaultValue("igg_Filter.gif")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_BeforeFilterAppliedImageUrl")]
        public string BeforeFilterAppliedImageUrl
        {
            get
            {
                // A null value falls back to the default image; an empty string is kept as given.
                if (this._beforeFilterAppliedImageUrl == null || this._beforeFilterAppliedImageUrl.Length < 0)
                {
                    this._beforeFilterAppliedImageUrl = "igg_Filter.gif";
                }
                return this._beforeFilterAppliedImageUrl;
            }
            set
            {
                this._beforeFilterAppliedImageUrl = value;
            }
        }
        #endregion //BeforeFilterAppliedImageUrl

        #region BeforeFilterAppliedAltText
        /// <summary>
        /// Gets or sets the alternate text for the image used indicating that the column
        /// has unapplied filter changes.
        /// </summary>
        [DefaultValue("Filter Not Applied")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_BeforeFilterAppliedAltText")]
        public string BeforeFilterAppliedAltText
        {
            get
            {
                // A null value falls back to the localized tooltip text.
                if (this._beforeFilterAppliedAltText == null || this._beforeFilterAppliedAltText.Length < 0)
                {
                    this._beforeFilterAppliedAltText = SR.GetString("LD_P_FilterNotAppToolTip");
                }
                return this._beforeFilterAppliedAltText;
            }
            set
            {
                this._beforeFilterAppliedAltText = value;
            }
        }
        #endregion //BeforeFilterAppliedAltText

        #region AfterFilterAppliedImageUrl
        /// <summary>
        /// Gets or sets the URL to the image used to indicate that a column has changes
        /// pending for a bound data source.
        /// </summary>
        /// <remarks>
        /// The default image is "igg_FilterApplied.gif".  The WebDataGrid looks into
        /// its application resouce folder for this image by default.
		/// </remarks>
        [DefaultValue("igg_FilterApplied.gif")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_AfterFilterAppliedImageUrl")]
        public string AfterFilterAppliedImageUrl
        {
            get
            {
                // A null value falls back to the default applied-filter image.
                if (this._afterFilterAppliedImageUrl == null || this._afterFilterAppliedImageUrl.Length < 0)
                {
                    this._afterFilterAppliedImageUrl = "igg_FilterApplied.gif";
                }
                return this._afterFilterAppliedImageUrl;
            }
            set
            {
                this._afterFilterAppliedImageUrl = value;
            }
        }
        #endregion //AfterFilterAppliedImageUrl
        			#region DisabledCssClass
			/// <summary>
			/// Gets or sets a css class that should be applied whenever a column is rendered
			/// </summary>
			[DefaultValue("")]
			[LocalizedDescription("LD_P_CFS_DisabledCssClass")]
			public string DisabledCssClass
			{
				get
				{
					return this.GetValue<string>(FILTERSETTINGSDISABLEDCSSCLASS, "");
				}
				set
				{
					this.SetValue(FILTERSETTINGSDISABLEDCSSCLASS, value);
				}
			}
			#endregion DisabledCssClass

		#endregion //Additional Use

		#region Unused Public

			#region UniqueValueCasing
			/// <summary>
			/// Gets/Sets the casing type for string and datetime types when a check list is loaded
			/// with the unique values for a column.
			/// </summary>
			[DefaultValue(typeof(UniqueValueCasing), "Lower")]
			[LocalizedCategory("LC_Appearance")]
			[LocalizedDescription("LD_P_UniqueValueCasing")]
			public UniqueValueCasing UniqueValueCasing
			{
				get
				{
					return this.GetValue<UniqueValueCasing>(UNIQUEVALUECASING, UniqueValueCasing.Lower);
				}
				set
				{
					this.SetValue(UNIQUEVALUECASING, value);
				}
			}
			#endregion // UniqueValueCasing

			#region NullValueString
			/// <summary>
			/// Gets/Sets the string to display for any null values in the check list.
			/// </summary>
			[DefaultValue(typeof(string), "Null")]
			[LocalizedCategory("LC_Appearance")] 
			[LocalizedDescription("LD_P_NullValueString")]
			public string NullValueText
			{
				get
				{
					return this.GetValue<string>(NULLVALUESTRING, "Null");
				}
				set
				{
					this.SetValue(NULLVALUESTRING, value);
				}
			}
			#endregion // NullValueString

			
		#endregion //Unused Pulbic
		#endregion //Public Properties

		#endregion //Properties

		#region Base Class Overrides

		#region SaveClientProperties
		/// <summary>
		/// Called to save client properties.
		/// </summary>
		protected override void SaveClientProperties()
		{
			// These go to the client on every render, whether or not client rendering is on.
			this.WriteClientOnlyProperty("fse", this.Enabled);
			this.WriteClientOnlyProperty("cfuvc", this.UniqueValueCasing);
			this.WriteClientOnlyProperty("fnvs", this.NullValueText);
                
			// The image settings are sent only when the grid renders on the client. Each image
			// URL goes through the style bot's ResolveImageUrl before it is written.
			if (this.Grid != null && this.Grid.EnableClientRendering)
			{
				this.WriteClientOnlyProperty("aftImg", this.Grid.RunBot.StyleBot.ResolveImageUrl(this.AfterFilterAppliedImageUrl));
				this.WriteClientOnlyProperty("befImg", this.Grid.RunBot.StyleBot.ResolveImageUrl(this.BeforeFilterAppliedImageUrl));
				this.WriteClientOnlyProperty("befAlt", this.BeforeFilterAppliedAltText);
			}

			// The base properties are written after the filtering ones.
			base.SaveClientProperties();
		}
		#endregion	// SaveClientProperties
		#endregion	// Base Class Overrides
	}

	/// <summary>
	/// Collection that contains ColumnFeatureSettings.
	/// </summary>
	public class ColumnFilteringSettings : ColumnSettingCollection
	{
		#region Constructor

		public ColumnFilteringSettings()
		{
		}

		public ColumnFilteringSettings(WebDataGrid grid)
			: base(grid)
		{
		}
		#endregion //Constructor
		
		#region Base class Overrides

		#region CreateCollectionObject

		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
			// The object type string is ignored; every deserialized item is a
			// ColumnFilteringSetting for this grid.
			return new ColumnFilteringSetting(this.Grid);
		}

		#endregion	// CreateCollectionObject
		#endregion	// Base class Overrides

		#region Method

		#region Public Methods

		#region Add
		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="item">The item to be added.</param>
		public void Add(ColumnFilteringSetting item)
		{
			this.InternalAdd(item);
			// Marks the collection dirty so the new setting is saved to view state.
			if (((IStateManager)this).IsTrackingViewState)
			{
				this.SetDirty();
			}
		}
		#endregion	// Add

		#region IndexOf
		/// <summary>
		/// Returns the index of the specified column filtering setting in the collection.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public int IndexOf(ColumnFilteringSetting item)
		{
			return base.IndexOf(item);
		}
        #endregion //IndexOf

        #region GetFilterSettings
        /// <summary>
        /// Returns a column feature setting for a given key or null if that column feature setting object isn't found.
        /// </summary>
        /// <param name="key">The key of the column feature setting object to retrieve.</param>
        /// <returns>The column feature setting specified by the column key.</returns>
        public ColumnFilteringSetting GetFilterSettings(string key)
        {
            foreach (ColumnFilteringSetting item in this.List)
            {
                // Matches keys ignoring case under the current culture. This differs from
                // ColumnFilters, which matches exactly.
                if (string.Equals(item.ColumnKey, key, StringComparison.CurrentCultureIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }
        #endregion	// GetFilterSettings

		#region Insert
		/// <summary>
		/// Inserts a item in the collection.
		/// </summary>
		/// <param name="index">Position where to insert the item.</param>
		/// <param name="item">Item to be inserted.</param>
		public void Insert(int index, ColumnFilteringSetting item)
		{
			this.InternalInsert(index, item);
		}
		#endregion	// Insert

		#region Contains
		/// <summary>
		/// Returns true if the specified column feature setting is in the collection.
		/// </summary>
		/// <param name="item">Column feature setting to lookup.</param>
		/// <returns>True if the column feature setting is contained within the collection.</returns>
		public bool Contains(ColumnFilteringSetting item)
		{
			return base.Contains(item);
		}
		#endregion	// Contains

		#region Remove
		/// <summary>
		/// Removes a specified column feature setting from the collection.
		/// </summary>
		/// <param name="item">The filter to remove.</param>
		public void Remove(ColumnFilteringSetting item)
		{
			this.InternalRemove(item);
		}
		#endregion	// Remove

		#endregion	// Public Methods

		#endregion	// Method

		#region Indexer
		/// <summary>
		/// Returns the column filter specified by the key or null.
		/// </summary>
		public ColumnFilteringSetting this[string columnKey]
		{
			get
			{
				// Uses the base key lookup and returns null when that item is not a
				// ColumnFilteringSetting.
				return base[columnKey] as ColumnFilteringSetting;
			}
		}

		/// <summary>
		/// Gets a column feature setting from the collection located at a specified index.
		/// </summary>
		/// <param name="index">The index of the column feature setting to retrieve from the collection.</param>
		/// <returns>The object that represents the column feature setting.</returns>
		/// <exception cref="ArgumentOutOfRangeException">Thrown when the specified index is not within the
		/// zero-based range of the collection.</exception>
		public ColumnFilteringSetting this[int index]
		{
			get
			{
				return (ColumnFilteringSetting)this.List[index];
			}
			set
			{
				// Assigning by index goes straight to the list with no type or key checks.
				this.List[index] = value;
			}
		}
		#endregion //Indexer
	}
}
