using System;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Resources;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Represents a single <see cref="ContentPane">ContentPane</see> that creates a <see cref="WebSplitter">WebSplitter</see> content area.
	/// </summary>
	public class SplitterPane : ContentPane
	{
        /// <summary>
        /// Ids 0 to 4 are used by ContentPane. These continue from 5, and PropCount must cover the
        /// highest id.
        /// </summary>
        private const int CollapsedID = 5;
        private const int CollapsedDirectionID = 6;
        private const int LockedID = 7;
        private const int MaxSizeID = 8;
        private const int MinSizeID = 9;
        private const int SizeID = 10;

        private string _initialSize = String.Empty;
        /// <summary>
        /// When greater than zero, it is written to the browser as "margin". It is not kept in view
        /// state.
        /// </summary>
        internal int MarginFlag = 0;

		/// <summary>
		/// Initializes a new instange of the <strong>SplitterPane</strong> class.
		/// </summary>
		public SplitterPane()
		{
		}

        #region Base Class Overrides

        /// <summary>
		/// Overriden. Gets or sets a value, indicating if the the pane is visible.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Visible	
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		/// <summary>
		/// Overriden. Gets or sets a value, indicating a css class to be applied to the read-only representation of the pane.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_SplitterPane_P_CssClass")]
		public string CssClass
		{
			get
			{
				return base.CssClass;
			}
			set
			{
				base.CssClass = value;
			}
		}

        #endregion //Base Class Overrides

        #region Public Properties

        #region Collapsed

        /// <summary>
		/// Gets or sets a boolean value indicating, if the pane is currently collapsed or needs to be collapsed. 
		/// By default the value is <strong>False</strong>
		/// </summary>
		[LocalizedDescription("LD_SplitterPane_P_Collapsed")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		public bool Collapsed
		{
			get
			{
				// Falls back to false when nothing is stored, which matches DefaultValue(false).
				return this.GetValue(CollapsedID, false);
			}
			set
			{
				this.SetValue(CollapsedID, value);
			}
		}

        #endregion // Collapsed

        #region CollapsedDirection

        /// <summary>
        /// Gets or sets values according to which a pane is collapsed when the collapse button is pressed.
        /// </summary>
        [LocalizedDescription("LD_SplitterPane_P_CollapsedDirection")]
		[NotifyParentProperty(true)]
		[DefaultValue(CollapseDirection.None)]
		public CollapseDirection CollapsedDirection
		{
			get
			{
				// The enum is stored as its int value, so the default is also passed as an int
				// before being cast back.
				return (CollapseDirection)this.GetValue( CollapsedDirectionID, (int)(CollapseDirection.None ) );
			}
			set
			{
				this.SetValue( CollapsedDirectionID, value);
			}
		}

        #endregion // CollapsedDirection

        #region Locked

        /// <summary>
		/// Gets or sets a boolean value. 
		/// If it is true the pane size stays constant when the browser is resized and if the splitter bar is dragged the preview is deactivated.
		/// </summary>
		[LocalizedDescription("LD_SplitterPane_P_Locked")]
		[NotifyParentProperty(true)]
		[DefaultValue(false)]		
		public bool Locked
		{
			get
			{
				return this.GetValue(LockedID, false);
			}
			set
			{
				this.SetValue(LockedID,value);
			}
		}

        #endregion // Locked

        #region MaxSize

        /// <summary>
		/// Gets or sets the maximum size of the pane. The value can be specified in pixels or percentages.
		/// </summary>
		[LocalizedDescription("LD_SplitterPane_P_MaxSize")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "")]
		public Unit MaxSize
		{
			get
			{
				// Falls back to Unit.Empty when unset. An empty value means no maximum size has
				// been given.
				return this.GetValue(MaxSizeID, Unit.Empty, false);
			}
			set
			{
                // An empty Unit skips validation and is stored as an empty string, which clears
                // the value.
                if (!value.IsEmpty)
                {
                    // Zero is allowed; only values below zero are rejected.
                    if (value.Value < 0)
                    {
                        // Falls back to a fixed English message if the resource lookup returns
                        // null or an empty string.
                        String text = SR.GetString("LS_SplitterPane_MaxSizeNegativeException");
                        if (text == null || text.Length == 0)
                            text = "SplitterPane.MaxSize property can not be set to negative value";

                        throw new ArgumentException(text);
                    }

                    // Only pixel and percentage units are accepted. For example, "2em" or "3pt"
                    // throw.
                    if (!value.Type.Equals(UnitType.Pixel))
                    {
                        if (!value.Type.Equals(UnitType.Percentage))
                        {
                            String text = SR.GetString("LS_SplitterPane_MaxSizeUnitException");
                            if (text == null || text.Length == 0)
                                text = "SplitterPane.MaxSize property can be set only to UnitType Pixel or Percentage";

                            throw new ArgumentException(text);
                        }
                    }
                }
 
				// Stored with the invariant culture, so a fractional value keeps "." as the
				// decimal separator on any server locale. For example, 12.5 pixels is stored as
				// "12.5px".
				this.SetValue(MaxSizeID, value.IsEmpty ? string.Empty : value.ToString( CultureInfo.InvariantCulture ));
			}			
		}

        #endregion // MaxSize

        #region MinSize

        /// <summary>
		/// Gets or sets the minimal size of the pane. The value can be specified in pixels or percentages.
		/// </summary>
		[LocalizedDescription("LD_SplitterPane_P_MinSize")]
		[NotifyParentProperty(true)]
		[DefaultValue( typeof( Unit ), "10px" )]
		public Unit MinSize
		{
			get
			{
				// When unset, the minimum is 10 pixels, matching the DefaultValue attribute.
				// Storing an empty value therefore makes the getter return this default again.
				return this.GetValue(MinSizeID, Unit.Pixel(10), false);
			}
			set
			{
                // Uses the same checks as MaxSize: not negative, and pixel or percentage only.
                if (!value.IsEmpty)
                {
                    if (value.Value < 0)
                    {
                        String text = SR.GetString("LS_SplitterPane_MinSizeNegativeException");
                        if (text == null || text.Length == 0)
                            text = "SplitterPane.MinSize property can not be set to negative value";

                        throw new ArgumentException(text);
                    }

                    if (!value.Type.Equals(UnitType.Pixel))
                    {
                        if (!value.Type.Equals(UnitType.Percentage))
                        {
                            String text = SR.GetString("LS_SplitterPane_MinSizeUnitException");
                            if (text == null || text.Length == 0)
                                text = "SplitterPane.MinSize property can be set only to UnitType Pixel or Percentage";

                            throw new ArgumentException(text);
                        }
                    }
                }

				this.SetValue(MinSizeID, value.IsEmpty ? string.Empty : value.ToString( CultureInfo.InvariantCulture ));
			}			
		}

        #endregion // MinSize

        #region Size

        /// <summary>
		/// Gets or sets the initial size of the pane in pixles or percentages. 
		/// If the property is not set the default size is 50% of the size of the splitter's content area.
		/// </summary>
		[LocalizedDescription("LD_SplitterPane_P_Size")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Unit), "")]
		public Unit Size
		{
			get
			{
				// Falls back to Unit.Empty when unset. The summary above describes what happens to
				// the pane size in that case.
				return this.GetValue(SizeID, Unit.Empty, false);
			}
			set
			{
                // Uses the same validation rules as MinSize and MaxSize.
                if (!value.IsEmpty)
                {
                    if (value.Value < 0)
                    {
                        String text = SR.GetString("LS_SplitterPane_SizeNegativeException");
                        if (text == null || text.Length == 0)
                            text = "SplitterPane.Size property can not be set to negative value";

                        throw new ArgumentException(text);
                    }

                    if (!value.Type.Equals(UnitType.Pixel))
                    {
                        if (!value.Type.Equals(UnitType.Percentage))
                        {
                            String text = SR.GetString("LS_SplitterPane_SizeUnitException");
                            if (text == null || text.Length == 0)
                                text = "SplitterPane.Size property can be set only to UnitType Pixel or Percentage";

                            throw new ArgumentException(text);
                        }
                    }
                }

				this.SetValue(SizeID, value.IsEmpty ? string.Empty  : value.ToString(CultureInfo.InvariantCulture));
			}
		}
        #endregion // Size

        #endregion // Public Properties

        #region Private Properties

        /// <summary>
        /// Get the number (capacity) of properties to be stored in the viewstate.
        /// </summary>
        protected override int PropCount
        {
            // Ids 0 to 10 give 11 slots. Raise this when adding an id above SizeID (10).
            get { return 11; }
        }
                
		/// <summary>
		/// This value is held only in a field, not in view state, so it has to be set again on each
		/// request before the client properties are saved.
		/// </summary>
		internal string InitialSize
		{
			get
			{
				return this._initialSize;
			}
			set
			{
				this._initialSize = value;
			}
		}
        #endregion //Private Properties	

        #region Overrides

        /// <summary>
        /// Saves client only properties.
        /// </summary>
        protected override void SaveClientProperties()
        {
            // An empty size is not written, so the browser-side pane receives no "size" entry.
            if (this.InitialSize.Length > 0)
                this.WriteClientOnlyProperty("size", this.InitialSize);

            if (MarginFlag > 0)
                this.WriteClientOnlyProperty("margin", MarginFlag);

            // The client-only values are written before the base properties.
            base.SaveClientProperties();
        }
       

        #endregion //Overrides
    }
}
