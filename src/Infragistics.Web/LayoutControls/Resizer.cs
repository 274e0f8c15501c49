using System;

using System.Text;
using System.Web.UI;
using System.Security.Permissions;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.LayoutControls;

namespace Infragistics.Web.UI.LayoutControls
{
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI.Design;

    /// <summary>
    /// Represents the resize handle seen in the Split panes of the WebSplitter.
    /// </summary>
    /// <remarks>
    /// <p class="body">The Resizer object is used by the <see cref="Resizers"/> property of the <see cref="LayoutPane"/> object specifically to modify aspects of the Split panes' resize handle.</p>
    /// </remarks>
    public class Resizer : Infragistics.Web.UI.Framework.ObjectBase
    {
        #region Private Members
        
        /// <summary>
        /// Short keys keep the stored state small. Each key must stay unique within this object,
        /// and MaxWidthID and MaxHeightID must not collide with MinWidthID and MinHeightID.
        /// </summary>
        private const string ImageUrlID			= "I";
		private const string AltTextID			= "A";
		private const string EnabledID			= "E";
		private const string MinWidthID			= "W";
		private const string MinHeightID		= "H";
		private const string MaxWidthID			= "W2";
		private const string MaxHeightID		= "H2";
		private const string CssClassID			= "C";
		
		/// <summary>
		/// Acts as a sentinel rather than as display text: GetToolTip and IsEmpty both compare
		/// against it to decide whether AltText was set.
		/// </summary>
		internal const string DefaultAlt		= "[Default]";

        #endregion //Private Members

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="trackViewState"></param>
        public Resizer(bool trackViewState) : base(trackViewState)
        {
        }
        #endregion //Constructor

        #region Public Properties

        #region AltText
        /// <summary>
        /// Gets/Sets the AlternateText property for an out-of-box Resizer.
        /// </summary>
        [LocalizedDescription("LD_Resizer_P_AltText")]
		[DefaultValue(Resizer.DefaultAlt)]
        [NotifyParentProperty(true)]
        public string AltText
        {
			// Each getter's fallback must match its DefaultValue attribute and the value checked
			// in IsEmpty, or the designer will persist values it should treat as defaults.
			get { return this.GetValue<string>(AltTextID, Resizer.DefaultAlt); }
            set	{ this.SetValue(AltTextID, value);	}
        }
        #endregion //AltText
        
        #region ImageUrl
        /// <summary>
        /// Specifies the url and name of the image that will be used as the Resizer
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>ImageUrl</b> property of the <see cref="Resizer"/> object, representing the resize handle visible in split panes, to modify the resize handle used in the WebSplitter control.</p>
        /// </remarks>
        [LocalizedDescription("LD_Resizer_P_ImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string ImageUrl
        {
            // Unset means an empty string, never null, so IsEmpty can read Length without a null
            // check.
            get { return this.GetValue<string>(ImageUrlID, string.Empty); }
			set { this.SetValue(ImageUrlID, value);}
        }
        #endregion // ImageUrl
        
        #region Enabled
        /// <summary>
        /// Determines whether the Resizer is visible.
        /// </summary>
        [LocalizedDescription("LD_Resizer_P_Enabled")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool Enabled
        { 
            // Defaults to false, so a new Resizer is not enabled until this is set.
            get	{ return this.GetValue<bool>(EnabledID, false); }
            set	{ this.SetValue(EnabledID, value); }
        }
        #endregion // Enabled
        
        #region MinWidth
        /// <summary>
        /// Specifies the minimum width that a pane can be resized to.
        /// </summary>
        [LocalizedDescription("LD_Resizer_P_MinWidth")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
		public int MinWidth
        {
            // Zero means no minimum width.
            get	{ return this.GetValue<int>(MinWidthID, 0); }
            set	{ this.SetValue(MinWidthID, value); }
        }
        #endregion // MinWidth
        
        #region MinHeight
        /// <summary>
        /// Specifies the minimum height that the pane can be resized to.
        /// </summary>
        [LocalizedDescription("LD_Resizer_P_MinHeight")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
		public int MinHeight
        {
            get	{ return this.GetValue<int>(MinHeightID, 0); }
            set	{ this.SetValue(MinHeightID, value); }
        }
        #endregion // MinHeight
        
        #region MaxWidth
        /// <summary>
		/// Gets/Sets the value that represents the maximum width in pixels for the WebSplitter pane.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>MaxWidth</b> property of the <see cref="Resizer"/> object, representing the resize handle visible in split panes, to modify the resize handle used in the WebSplitter control.</p>
        /// </remarks>
        [LocalizedDescription("LD_Resizer_P_MaxWidth")]
        [DefaultValue(2000)]
        [NotifyParentProperty(true)]
        public int MaxWidth
        {
            // Unset means 2000. IsEmpty repeats this literal, so a change here must be made there
            // too.
            get { return this.GetValue<int>(MaxWidthID, 2000); }
            set { this.SetValue(MaxWidthID, value); }
        }
        #endregion //MaxWidth

        #region MaxHeight
        /// <summary>
		/// Gets/Sets the maximum height that the WebSplitter pane can be resized to.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use the <b>MaxHeight</b> property of the <see cref="Resizer"/> object, representing the resize handle visible in split panes, to modify the resize handle used in the WebSplitter control.</p>
        /// </remarks>
        [LocalizedDescription("LD_Resizer_P_MaxHeight")]
        [DefaultValue(2000)]
        [NotifyParentProperty(true)]
        public int MaxHeight
        {
            // Like MaxWidth, the 2000 fallback is also hard-coded in IsEmpty.
            get	{ return this.GetValue<int>(MaxHeightID, 2000); }
            set	{ this.SetValue(MaxHeightID, value); }
        }
        #endregion // MaxHeight

        #region CssClass 
        /// <summary>
		/// Gets/Sets the name of the CSS class used to style the resize handle.
        /// </summary>
        /// <remarks>
		/// <p class="body">Use CssClass property of the <see cref="Resizer"/> object, representing the resize handle visible in split panes, to modify the resize handle used in the WebSplitter control.</p>
        /// </remarks>
        [LocalizedDescription("LD_Resizer_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            // Unset means an empty string, which IsEmpty checks by its Length.
            get	{ return this.GetValue<string>(CssClassID, string.Empty); }
            set	{ this.SetValue(CssClassID, value);	}
        }
        #endregion //CssClass
        #endregion //Public Properties


        #region Internal

        /// <summary>
        /// Turns the sentinel into readable tooltip text. Any other value, including an empty
        /// string, is returned unchanged.
        /// </summary>
        internal string GetToolTip()
        {
            string altText = this.AltText;
            // AltText falls back to DefaultAlt when unset, so this check covers both the unset
            // case and an explicit "[Default]".
            if (altText.Equals(Resizer.DefaultAlt))
            {
                // Fixed English text, not a localized string.
                return "Resize Handle";
            }

            return altText;
        }
		#endregion //Internal Code

        #region Overrides
        /// <summary>
        /// Implementation of ObjectBase.IsEmpty for purpose of persisting properties during design time
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                // When the object cannot hold data it always counts as empty, whatever its
                // properties return.
                if (!this.IsDataPossible)
                    return true;
                // Empty only when every property equals its default. A newly added property must
                // be added here, or its value will not persist at design time.
                return this.AltText.Equals(Resizer.DefaultAlt) &&
                    this.ImageUrl.Length == 0 &&
                    this.Enabled == false &&
                    this.MinHeight == 0 &&
                    this.MinWidth == 0 &&
                    this.MaxHeight == 2000 &&
                    this.MaxWidth == 2000 &&
                    this.CssClass.Length == 0;
            }
        }

        /// <summary>
        /// String to display in the property browser
        /// </summary>
        public override String ToString()
        {
            // An empty object shows as blank in the property browser.
            if (this.IsEmpty)
                return string.Empty;
            else
            {
                string str = SR.GetString("LD_HasData");
                // Falls back to the literal when the localized resource is missing or empty.
                if (str != null && str.Length > 0)
                    return str;
                return "(Has Data)";
            }									
        }
        #endregion //Overrides
    }
}
