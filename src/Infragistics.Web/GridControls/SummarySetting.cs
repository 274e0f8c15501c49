using System;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Setting for individual summary.
    /// </summary>
    public class SummarySetting : ObjectBase, ICollectionObject
    {
        #region [IDs]

        /// <summary>
        /// Short view state keys; changing one breaks reading state saved under the old key.
        /// </summary>
        private const string SUMMARYTYPE        = "P0";
        private const string FORMATSTRING       = "P1";
        private const string SUMMARYNAME        = "P2";
        private const string CSSCLASS           = "P3";
        private const string SHOWOPTIONINDROPDOWN = "P4";
        
        #endregion //IDs
        #region [CONSTANTS]

        /// <summary>
        /// Two format items: {0} takes the summary text and {1} the value, e.g. "Sum = 42".
        /// </summary>
        internal const string DefaultFormatString = "{0} = {1}";
        #endregion // CONSTANTS

        #region [FIELDS]
        private SummarySettings  _ownerCollection;
        #endregion //FIELDS

        #region [CTOR]

        public SummarySetting()
        {
        }

        public SummarySetting( SummaryType summaryType )
        {
            // Goes through the property so the type lands in view state like any later assignment.
            this.SummaryType = summaryType;
        }

        public SummarySetting( SummaryType summaryType, string customSummaryName )
        {
            this.SummaryType = summaryType;
            this.CustomSummaryName = customSummaryName;
        }

        #endregion //CTOR

        #region [PROPERTIES]
        #region Public

        /// <summary>
        /// Gets/sets the type of summary the column will have.
        /// The default value is Count.
        /// </summary>
        [DefaultValue( typeof( SummaryType ), "Count" )]
        [LocalizedDescription("LD_P_SummaryType")]
        public SummaryType SummaryType
        {
            get
            {
                // Falls back to Count when no type has been stored.
                return (SummaryType)this.GetValue( SUMMARYTYPE, SummaryType.Count );
            }
            set
            {
                this.SetValue( SUMMARYTYPE, value );
            }
        }

        /// <summary>
        /// Gets/sets the format string for the summary row value.
        /// This should contain 2 format items. The first one represents the summary text (ex: Average),
        /// and the second one represents the summary value (ex: 20.368).
        /// The default value is &quot;{0} = {1}&quot;.
        /// </summary>
        [DefaultValue( DefaultFormatString )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_FSSumSet_FormatString")]
        public string FormatString
        {
            get
            {
                // Without a stored value the default format is used, so an unset setting still
                // renders "text = value".
                return this.GetValue( FORMATSTRING, DefaultFormatString );
            }
            set
            {
                this.SetValue( FORMATSTRING, value );
            }
        }

        /// <summary>
        /// Gets/sets the unique name of the custom summary. Has no effect unless <see cref="SummaryType"/> is set to Custom.
        /// </summary>
        [DefaultValue("")]
        [LocalizedDescription("LD_P_CustomSummaryName")]
        public string CustomSummaryName
        {
            get
            {
                // Compared in CustomSummaryByName only when SummaryType is Custom; for other types
                // the name is ignored in that lookup.
                return this.GetValue( SUMMARYNAME, string.Empty );
            }
            set
            {
                this.SetValue( SUMMARYNAME, value );
            }
        }

        /// <summary>
        /// Gets/sets the CSS class of the summary element.
        /// </summary>
        [DefaultValue( "" )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_FSSumSet_CssClass")]
        public string CssClass
        {
            get
            {
                return GetValue( CSSCLASS, "" );
            }
            set
            {
                SetValue( CSSCLASS, value );
            }
        }

        /// <summary>
        /// Gets/sets whether the summary option will be shown in the summaryrow dropdown list.
        /// Default value is true.
        /// </summary>
        [DefaultValue( true )]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_FSSumSet_ShowOptionInDropDown")]
        public bool ShowOptionInDropDown
        {
            get
            {
                // Defaults to true, so every summary is listed in the dropdown unless turned off.
                return this.GetValue( SHOWOPTIONINDROPDOWN, true );
            }
            set
            {
                this.SetValue( SHOWOPTIONINDROPDOWN, value );
            }
        }

        private SummarySettings OwnerCollection
        {
            get
            {
                return this._ownerCollection;
            }
        }
        #endregion //Public
        #endregion //PROPERTIES

        #region [INTERFACE METHODS]
        #region ICollectionObject
        string ICollectionObject.GetObjectType()
        {
            return "SummarySetting";
        }

        void ICollectionObject.OnRemovedFromCollection( ObjectCollection owner )
        {
            // Dropping the owner makes Index report -1 after removal.
            this._ownerCollection = null;
        }

        void ICollectionObject.OnAddedToCollection( ObjectCollection owner )
        {
            // The owner is kept only when it is a SummarySettings; any other collection leaves it
            // null and Index returns -1.
            this._ownerCollection = owner as SummarySettings;
            // When the owner already tracks view state, the item starts tracking and marks all its
            // keys dirty so values set before adding are saved.
            if (((IStateManager)owner).IsTrackingViewState)
            {
                this.TrackViewState();
                ((ICollectionObject)this).SetDirty();
            }
        }

        void ICollectionObject.SetDirty()
        {
            // Marks only keys already present in view state; unset properties stay at their
            // defaults and are not written.
            foreach (string key in this.ViewState.Keys)
            {
                ViewState.SetItemDirty(key, true);
            }
        }

        int ICollectionObject.Index
        {
            get
            {
                // The position comes from the owner each time, so it follows inserts and removals.
                if (this.OwnerCollection != null)
                    return this.OwnerCollection.IndexOf(this);

                return -1;
            }
        }
        #endregion //ICollectionObject
        #endregion //INTERFACE METHODS
    }
}
