using System;
using System.Collections;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Caching;

using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;



namespace Infragistics.Web.UI.EditorControls
{
    #region WebRating

    [ToolboxData("<{0}:WebRating runat=\"server\" ></{0}:WebRating>")]
    [System.Drawing.ToolboxBitmap(typeof(WebRating), "WebRating.png")]
    [ParseChildren(true)]
    [Designer("Infragistics.Web.UI.Design.WebRatingDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [PersistChildren(false)]
    [UltraLicense("WebRating")]
    
    
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class WebRating : ControlMain
    {
        #region Member Variables

        /// <summary>
        /// The postback flags, base image and custom image collection are created lazily;
        /// SaveViewState writes null for any that was never touched.
        /// </summary>
        RatingAutoPostBackFlags _autoPostBackFlags;
        RatingBaseImage _baseImage;
        WebRatingImageCollection _images;
        #region ViewState Indexes
        /// <summary>
        /// String keys (R0 to R10) and integer slots (1 to 7) are two separate key spaces on the
        /// RunBot; renaming or renumbering either breaks state saved by earlier requests.
        /// </summary>
        private const string OrientationID             = "R0";
        private const string ItemCountID               = "R1";
        private const string ImageHeightID             = "R2";
        private const string ImageWidthID              = "R3";
        private const string FillDirectionID           = "R4";
        private const string MinValueID                = "R5";
        private const string EnableAnimationsID        = "R6";
        private const string EnableFocusOnClickID      = "R7";
        private const string EnableHtml5ID             = "R8";
        private const string PrecisionZeroVoteID       = "R10";

        private const int ValueID                      = 1;
        private const int ReadOnlyID                   = 2;
        private const int AverageID                    = 3;
        private const int VoteCountID                  = 4;
        private const int PrecisionID                  = 5;
        private const int EnableContinuousSelectionID  = 6;
        private const int EnableShowSelectionOnHoverID = 7;
        #endregion

        #region Event Flags
        /// <summary>
        /// Shares the "R" prefix with the view-state keys but lives in the Events list, so it never
        /// collides with them.
        /// </summary>
        private const string RatedEventID = "R9";
        #endregion

        #endregion

        #region Public Defaults...

        /// <summary>
        /// The default height for a rating element.
        /// </summary>
        internal const int DefaultImageHeight = 20;

        /// <summary>
        /// The default width for a rating element.
        /// </summary>
        internal const int DefaultImageWidth = 20;

        /// <summary>
        /// The default value for a rating item.
        /// </summary>
        internal const double DefaultValue = 0.0;

        /// <summary>
        /// The default item count for a rating control.
        /// </summary>
        internal const int DefaultItemCount = 5;

        /// <summary>
        /// The default unselected image.
        /// </summary>
        internal const string DefaultEmptyImage = "igr_Empty.png";

        /// <summary>
        /// The default selected image.
        /// </summary>
        internal const string DefaultSelectedImage = "igr_Selected.png";

        /// <summary>
        /// The default hovered image.
        /// </summary>
        internal const string DefaultHoveredImage = "igr_Hovered.png";

        #endregion



        /// <summary>
        /// Creates a new instance of the <see cref="WebRating"/> object.
        /// </summary>
        public WebRating() : base()
        {
            // Set explicitly although the getter already falls back to Horizontal, so the value is
            // stored from construction on.
            this.Orientation = Orientation.Horizontal;
        }

        /// <summary>
        /// Gets or sets the orientation of the WebRating control.
        /// </summary>
        [DefaultValue(Orientation.Horizontal)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WR_P_Orientation")]
        public Orientation Orientation
        {
            get
            {
                return (Orientation)this.RunBot.GetValue(OrientationID, Orientation.Horizontal);
            }
            set
            {
                this.RunBot.SetValue(OrientationID, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of rating elements displayed (selected/unselected image pairs).
        /// </summary>
        [DefaultValue(DefaultItemCount)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_ItemCount")]
        public int ItemCount
        {
            get
            {
                return this.RunBot.GetValue(ItemCountID, DefaultItemCount);
            }
            set
            {
                this.RunBot.SetValue(ItemCountID, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the rating. It can be a number from 0 to <see cref="ItemCount" /> inclusive.
        /// </summary>
        [DefaultValue(DefaultValue)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_WR_P_Value")]
        public double Value
        {
            get
            {
                return (double)this.RunBot.GetValue(ValueID, DefaultValue);
            }

            set
            {
                this.RunBot.SetValue(ValueID, value);
            }
        }

        /// <summary>
        /// Gets or sets the overall rating.
        /// </summary>
        [DefaultValue(0.0)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_WR_P_Average")]
        public double Average
        {
            get
            {
                return this.RunBot.GetValue(AverageID, 0.0);
            }
            set
            {
                this.RunBot.SetValue(AverageID, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of votes taken to get the overall rating.
        /// </summary>
        [DefaultValue(0)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_WR_P_VoteCount")]
        public int VoteCount
        {
            get
            {
                return this.RunBot.GetValue(VoteCountID, 0);
            }
            set
            {
                this.RunBot.SetValue(VoteCountID, value);
            }
        }


        /// <summary>
        /// Length of the filled part measured in items, clamped to 0..ItemCountResolved. Plain
        /// mode: MinimumValue 1, Value 3.5 gives 2.5. Custom mode interpolates inside the segment
        /// holding Value: with MinimumValue 0 and custom values 2, 5, 10, Value 7 falls in segment
        /// 2 (5..10), giving 2 + 0.4 = 2.4.
        /// </summary>
        protected internal double ValueForLength
        {
            get
            {
                double l = 0;
                if (!IsCustom)
                {
                    l = Value - MinimumValue;
                }
                else
                {
                    // When no segment contains Value (below the minimum or above the last custom
                    // value), l stays 0; a Value above the range therefore yields 0, not the full
                    // length.
                    for (int i = 0; i < CustomImages.Count; i++)
                    {
                        double x1 = i == 0 ? MinimumValue : CustomImages[i-1].Value;
                        double x2 = CustomImages[i].Value;
                        if (Value >= x1 && Value <= x2)
                        {
                            // Divides by zero when two neighbouring bounds are equal; the result
                            // is then NaN or infinite and the clamps below do not catch NaN.
                            double rem = (Value - x1) / (x2 - x1);
                            l = i + rem;
                            break;
                        }
                    }
                }
                // Clamp so the rendered fill never goes negative or past the last item.
                if (l < 0)
                {
                    l = 0;
                }
                if (l > ItemCountResolved)
                {
                    l = ItemCountResolved;
                }
                return l;
            }
        }

        /// <summary>
        /// Controls whether mouse clicks and keystrokes will adjust the <see cref="Value" /> by
        /// individual units or to a corresponding value in addition to the item count.
        /// </summary>
        [DefaultValue(RatingPrecision.Whole)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_Precision")]
        public RatingPrecision Precision
        {
            get
            {
                return (RatingPrecision)this.RunBot.GetValue(PrecisionID, RatingPrecision.Whole);
            }
            set
            {
                this.RunBot.SetValue(PrecisionID, value);
            }
        }

        /// <summary>
        /// Controls whether moving the mouse will automatically select more or less rating elements.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_EnableContinuousSelection")]
        public bool EnableContinuousSelection
        {
            get
            {
                return (bool)this.RunBot.GetValue(EnableContinuousSelectionID, true);
            }
            set
            {
                this.RunBot.SetValue(EnableContinuousSelectionID, value);
            }
        }

        /// <summary>
        /// Controls whether to shown the rating elements up to where the mouse hovers.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_SelectionOnHover")]
        public bool EnableShowSelectionOnHover
        {
            get
            {
                return (bool)this.RunBot.GetValue(EnableShowSelectionOnHoverID, true);
            }
            set
            {
                this.RunBot.SetValue(EnableShowSelectionOnHoverID, value);
            }
        }


        /// <summary>
        /// Controls whether keyboard focus should be placed on the widget by clicking within its bounds.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_EnableFocusOnClick")]
        public bool EnableFocusOnClick
        {
            get
            {
                return (bool)this.RunBot.GetValue(EnableFocusOnClickID, false);
            }
            set
            {
                this.RunBot.SetValue(EnableFocusOnClickID, value);
            }
        }


        /// <summary>
        /// Gets or sets the Read-only status of the WebRating.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_ReadOnly")]
        public bool ReadOnly
        {
            get
            {
                return (bool)this.RunBot.GetValue(ReadOnlyID, false);
            }
            set
            {
                this.RunBot.SetValue(ReadOnlyID, value);
            }
        }

        /// <summary>
        /// Gets or sets the animation behavior of the widget with respect similar to the Slider widget behaviors.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_EnableAnimation")]
        public bool EnableAnimations
        {
            get
            {
                return (bool)this.RunBot.GetValue(EnableAnimationsID, false);
            }
            set
            {
                this.RunBot.SetValue(EnableAnimationsID, value);
            }
        }


        /// <summary>
        /// Gets or sets the minimum rating <see cref="Value" /> of the WebRating control.
        /// </summary>
        /// <remarks>
        /// The maximum value of the widget is calculated in such a way that the increment between two
        /// consecutive values is one. The minimum value can also be a floating point if custom
        /// values are used (in this case the item count must be at least 2).
        /// </remarks>
        [DefaultValue(0.0)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_WR_P_MinimumValue")]
        public double MinimumValue
        {
            get
            {
                return (double)this.RunBot.GetValue(MinValueID, 0.0);
            }
            set
            {
                this.RunBot.SetValue(MinValueID, value);
            }
        }

        /// <summary>
        /// Returns the maximum rating Value of the WebRating control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double MaximumValue
        {
            get
            {
                // In custom mode the maximum is the last image's value; Value NaN means it was
                // never set, so missing values are filled from CalculatedValue before reading
                // again.
                if (IsCustom)
                {
                    // Only reached when IsCustom is true, so the collection has at least one item
                    // here.
                    double r = CustomImages[CustomImages.Count - 1].Value;
                    if (double.IsNaN(r))
                    {
                        CustomImages.RecalculateValues();
                        r = CustomImages[CustomImages.Count - 1].Value;
                    }
                    return r;
                }
                else
                {
                    // Every step is one unit wide: MinimumValue 0.5 with ItemCount 5 gives 5.5.
                    return MinimumValue + ItemCount;
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the stars in the widget.
        /// </summary>
        [DefaultValue(DefaultImageHeight)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WR_P_ImageHeight")]
        public int ImageHeight
        {
            get
            { return this.RunBot.GetValue(ImageHeightID, DefaultImageHeight); }
            set
            { this.RunBot.SetValue(ImageHeightID, value); }
        }

        /// <summary>
        /// Gets or sets the width of the stars in the widget.
        /// </summary>
        [DefaultValue(DefaultImageWidth)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WR_P_ImageWidth")]
        public int ImageWidth
        {
            get
            { return this.RunBot.GetValue(ImageWidthID, DefaultImageWidth); }
            set
            { this.RunBot.SetValue(ImageWidthID, value); }
        }

        /// <summary>
        /// Gets or sets the direction in which the rating elements fill depending on the value.
        /// </summary>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WR_P_FillDirection")]
        [DefaultValue(RatingFillDirection.FromLeftOrTop)]
        public RatingFillDirection FillDirection
        {
            get
            { return (RatingFillDirection)this.RunBot.GetValue(FillDirectionID, RatingFillDirection.FromLeftOrTop); }
            set
            { this.RunBot.SetValue(FillDirectionID, value); }
        }
        /// <summary>
        /// Gets a set of images which are displayed when the this option is selected
        /// </summary>
        /// <remarks>
        /// Defines a set of images which will be used for each rating element.
        /// </remarks>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WR_P_BaseImage")]
        public RatingBaseImage RatingImage
        {
            get
            {
                if (this._baseImage == null)
                {
                    this._baseImage = new RatingBaseImage();

                    // A sub-object created after tracking has begun must start tracking itself, or
                    // its changes would be left out of view state.
                    if (this.IsTrackingViewState)
                    {
                        ((IStateManager)this._baseImage).TrackViewState();
                    }
                }
                return this._baseImage;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeCustomImages()
        {
            return this._images != null && this._images.Count > 0;
        }
        /// <summary>
        /// Images which will be used as items.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WR_P_Items")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Editor("Infragistics.Web.UI.Design.CustomRatingImagesItemCollectionEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public WebRatingImageCollection CustomImages
        {
            get
            {
                if (this._images == null)
                {
                    this._images = new WebRatingImageCollection(this);

                    // Same rule as for RatingImage: a late-created collection joins view-state
                    // tracking at once.
                    if (this.IsTrackingViewState)
                    {
                        ((IStateManager)this._images).TrackViewState();
                    }
                }
                return this._images;
            }
        }

        /// <summary>
        /// Custom images, when present, replace ItemCount as the number of rendered items.
        /// </summary>
        protected internal int ItemCountResolved
        { 
            get
            {
                return IsCustom ? CustomImages.Count : ItemCount;
            }
        }

        /// <summary>
        /// Reading CustomImages always creates the collection, so the null check never fails; an
        /// empty collection means plain mode.
        /// </summary>
        protected internal bool IsCustom
        { 
            get
            {
                return CustomImages != null && CustomImages.Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets the height of the control. Hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Unit Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the control. Hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            return this._autoPostBackFlags != null && !this._autoPostBackFlags.IsEmpty;
        }
        /// <summary>
        /// The AutoPostBackFlags specify the automatic postback settings for the <see cref="WebRating"/> elements.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_AutoPostBackFlags")]
        public RatingAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (this._autoPostBackFlags == null)
                {
                    // Passes the current tracking state so flags created after tracking begins
                    // still record changes.
                    this._autoPostBackFlags = new RatingAutoPostBackFlags(this.IsTrackingViewState);
                }
                return this._autoPostBackFlags;
            }
            set
            {
                this._autoPostBackFlags = value;
            }
        }

        /// <summary>
        /// Forces HTML5 rendering when set to true, no HTML4 check is performed to determine the default state
        /// </summary>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_Html5")]
        public bool EnableHtml5Rendering
        {
            get
            {
                return (bool)this.RunBot.GetValue(EnableHtml5ID, false);
            }
            set
            {
                this.RunBot.SetValue(EnableHtml5ID, value);
            }
        }

        internal bool EnableHtml5RenderingResolved
        {
            get
            {
                // HTML5 rendering is turned off for Internet Explorer below version 9 even when
                // the property is set.
                return !(RunBot.UserAgent.IsIE && RunBot.UserAgent.Version < 9) && EnableHtml5Rendering;
            }
        }

        /// <summary>
        /// Gets or sets the threshold for taking a zero vote when the user clicks somewhere between two rating images.
        /// </summary>
        [DefaultValue(0.25)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WR_P_PrecisionZeroVote")]
        public double PrecisionZeroVote
        {
            get
            {
                return (double)this.RunBot.GetValue(PrecisionZeroVoteID, 0.25);
            }
            set
            {
                this.RunBot.SetValue(PrecisionZeroVoteID, value);
            }
        }

        #region Events
        /// <summary>
        /// Handlers live in the shared Events list under RatedEventID rather than in a field.
        /// </summary>
        [LocalizedDescription("LD_WR_E_Rated")]
        public event Infragistics.Web.UI.EditorControls.RatingRatedEventHandler Rated
        {
            add
            {
                this.Events.AddHandler(RatedEventID, value);
            }
            remove
            {
                this.Events.RemoveHandler(RatedEventID, value);
            }
        }
        /// <summary>
        /// Functions as the on event creator for the <see cref="Rated"/> event
        /// </summary>
        protected internal virtual void OnRated(RatingRatedEventArgs e)
        {
            RatingRatedEventHandler handler = this.Events[RatedEventID] as RatingRatedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ClientEvents")]
        public RatingClientEvents ClientEvents
        {
            get
            {
                return (RatingClientEvents)this.GetClientEventsObject();
            }
        }

        #region Overrides...

        /// <summary>
        /// Derived classes should override this method to return a BaseClientEvents derived class.
        /// </summary>
        /// <returns></returns>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new RatingClientEvents(this, this.IsTrackingViewState);
        }
        /// <summary>
        /// Derived classes should override this method to return a RunBot derived class.
        /// </summary>
        /// <returns></returns>
        protected override RunBot CreateRunBot()
        {
            return new RatingBot(this);
        }

        protected override RendererBase CreateRenderer()
        {
            return new RatingRenderer();
        }

        /// <summary>
        /// Adds the current value, the CSS classes of the rating image, the average, the vote count
        /// and the read-only state to the callback response.
        /// </summary>
        protected override void CallbackRender(CallbackObject callbackObject)
        {
            // The client reads this list by position; keep the order in step with the client
            // script.
            callbackObject.ReturnList.Add(Value);
            callbackObject.ReturnList.Add(RatingImage.ImageCssClass);
            callbackObject.ReturnList.Add(RatingImage.SelectedImageCssClass);
            callbackObject.ReturnList.Add(RatingImage.HoveredImageCssClass);
            callbackObject.ReturnList.Add(Average);
            callbackObject.ReturnList.Add(VoteCount);
            callbackObject.ReturnList.Add(ReadOnly);
        }
        protected override void TrackViewState()
        {
            // The base tracks first, then each sub-object that already exists; sub-objects created
            // later begin tracking in their getters.
            base.TrackViewState();

            if (this._baseImage != null)
            {
                ((IStateManager)this._baseImage).TrackViewState();
            }
            if (this._images != null)
            {
                ((IStateManager)this._images).TrackViewState();
            }
            if (this._autoPostBackFlags != null)
            {
                ((IStateManager)this._autoPostBackFlags).TrackViewState();
            }
        }

        protected override object SaveViewState()
        {
            // Slot order is fixed: 0 base, 1 custom images, 2 rating image, 3 postback flags.
            // LoadViewState reads the same positions.
            ArrayList alState = new ArrayList();

            alState.Add(base.SaveViewState());
            alState.Add(this._images != null ? ((IStateManager)this._images).SaveViewState() : null);
            alState.Add(this._baseImage != null ? ((IStateManager)this._baseImage).SaveViewState() : null);
            alState.Add(this._autoPostBackFlags != null ? ((IStateManager)this._autoPostBackFlags).SaveViewState() : null);

            return alState;
        }

        protected override void LoadViewState(object savedState)
        {
            ArrayList alState = (ArrayList)savedState;

            base.LoadViewState(alState[0]);

            // Null slots are skipped so unused sub-objects are not created just to load nothing;
            // non-null ones are created by their getters.
            if (alState[1] != null)
            {
                ((IStateManager)this.CustomImages).LoadViewState(alState[1]);
            }
            if (alState[2] != null)
            {
                ((IStateManager)this.RatingImage).LoadViewState(alState[2]);
            }
            if (alState[3] != null)
            {
                ((IStateManager)this.AutoPostBackFlags).LoadViewState(alState[3]);
            }
        }

        #endregion
    }
    #endregion
}
