/*
 * Holds the header settings of a parent web control: caption text and alignment, a visibility
 * flag, three header appearances for the expanded, hover and collapsed states, and a two-state
 * image button used as the expansion indicator. Simple values live directly in the inherited
 * ViewState. The appearances and the indicator are created lazily on first access, each receiving
 * the parent control and the current tracking flag. The flat color, font, image, border, cursor,
 * padding and height properties all forward to the expanded appearance's style, so that style
 * serves as the default look. SaveViewState and LoadViewState pack the base state and the four
 * child states into a Pair, while ShouldSerialize and the Reset methods support designer
 * persistence.
 */
namespace Infragistics.WebUI.Misc
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Infragistics.WebUI.Shared;
    using WebControls = Infragistics.WebUI.WebControls;

    /// <summary>
    /// Defines a PanelHeader
    /// </summary>
    public class PanelHeader : WebComponentBase
    {
        /// <summary>
        /// These backing fields stay null until the matching property getter first runs. The
        /// ShouldSerialize, Reset and TrackViewState methods test the fields directly rather than
        /// the properties, so asking about or resetting a child never forces it into existence.
        /// </summary>
        private HeaderAppearance expandedAppearance;
        private HeaderAppearance hoverAppearance;
        private HeaderAppearance collapsedAppearance;
        /// <summary>
        /// Backs ExpansionIndicator and is created lazily like the appearances. The parent is
        /// passed through an as-cast, so the button receives null when the parent lacks the
        /// image-directory resolution interface.
        /// </summary>
        private TwoStateImageButton buttonImage;
        /// <summary>
        /// Handed to every lazily created appearance and used by UpdateDesigner to reach the
        /// designer host. It may be null, in which case UpdateDesigner does nothing.
        /// </summary>
        private WebControl parentControl;

        /// <summary>
        /// Constructs a new PanelHeader
        /// </summary>
        public PanelHeader(WebControl parentControl)
            : this(parentControl, false) { }

        /// <summary>
        /// Constructs a new PanelHeader and optionally start tracking viewstate changes on it
        /// </summary>
        public PanelHeader(WebControl parentControl, bool isTrackingViewState)
        {
            this.parentControl = parentControl;
            // When true, ViewState changes made from here on are recorded. Each lazy getter also
            // copies IsTrackingViewState into the child it creates, so children built later start
            // out tracking too.
            if (isTrackingViewState)
                TrackViewState();
        }

        /// <summary>
        /// Private accessor used by the lazy getters. It reads and writes the same field the
        /// constructor sets.
        /// </summary>
        private WebControl ParentControl
        {
            get { return parentControl; }
            set { parentControl = value; }
        }

        #region Text, TextAlignment

        /// <summary>
        /// Gets or sets the Text for the PanelHeader
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(string), "")]
        [LocalizedDescription("LD_PanelHeader_P_Text")]
        [Localizable(true)]
        public string Text
        {
            get
            {
                // A missing key means Text was never assigned, so an empty string is returned.
                // Assigning any value, even an empty string, adds a key, and ShouldSerialize then
                // reports true.
                object text = ViewState["Text"];
                return (text == null) ? string.Empty : (string)text;
            }
            set
            {
                ViewState["Text"] = value;
            }
        }

        /// <summary>
        /// Gets or sets the TextAlignment for the PanelHeader
        /// </summary>
        [NotifyParentProperty(true)]
        [DefaultValue(TextAlignment.Center)]
        [LocalizedDescription("LD_PanelHeader_P_TextAlignment")]
        public TextAlignment TextAlignment
        {
            get
            {
                object textAlignment = ViewState["TextAlignment"];
                // Returns Center when no value is stored, which matches the DefaultValue
                // attribute, so an unset alignment and an explicit Center look the same to
                // callers.
                return (textAlignment == null) ? TextAlignment.Center : (TextAlignment)textAlignment;
            }
            set
            {
                ViewState["TextAlignment"] = value;
            }
        }
        #endregion Text, TextAlignment

        #region Appearances

        /// <summary>
        /// Gets the ExpandedAppearance
        /// </summary>
        [LocalizedCategory("LC_Appearances")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_PanelHeader_P_ExpandedAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeaderAppearance ExpandedAppearance
        {
            get
            {
                // The appearance is created on first read with the parent and the current tracking
                // state, so changes made to it after tracking began are recorded and later saved.
                if (expandedAppearance == null)
                    expandedAppearance = new HeaderAppearance(ParentControl, this.IsTrackingViewState);
                return expandedAppearance;
            }
        }

        #region ShouldSerialize|ResetExpandedAppearance
        /// <summary>
        /// Returns a boolean value that indicates whether the ExpandedAppearance or any of its properties should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeExpandedAppearance()
        {
            // The field is checked first, so an appearance that was never touched counts as having
            // nothing to persist and is not created just to answer the question.
            return (expandedAppearance != null && ExpandedAppearance.ShouldSerialize());
        }

        /// <summary>
        /// Resets the <see cref="ExpandedAppearance"/>
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetExpandedAppearance()
        {
            // Nothing is created in order to be reset. An appearance that does not exist yet
            // already has no settings to clear.
            if (expandedAppearance != null)
                ExpandedAppearance.Reset();
        }

        #endregion ShouldSerialize|ResetExpandedAppearance

        /// <summary>
        /// Gets the HoverAppearance
        /// </summary>
        [LocalizedCategory("LC_Appearances")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_PanelHeader_P_HoverAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeaderAppearance HoverAppearance
        {
            get
            {
                // Built the same way as the expanded appearance. It only exists once something
                // reads this property, for example LoadViewState restoring a saved hover state.
                if (hoverAppearance == null)
                    hoverAppearance = new HeaderAppearance(ParentControl, this.IsTrackingViewState);
                return hoverAppearance;
            }
        }

        #region ShouldSerialize|ResetHoverAppearance
        /// <summary>
        /// Returns a boolean value that indicates whether the HoverAppearance or any of its properties should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeHoverAppearance()
        {
            // The null check on the field avoids creating the hover appearance merely to ask
            // whether it should be persisted.
            return (hoverAppearance != null && HoverAppearance.ShouldSerialize());
        }

        /// <summary>
        /// Resets the <see cref="HoverAppearance"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetHoverAppearance()
        {
            if (hoverAppearance != null)
                HoverAppearance.Reset();
        }

        #endregion ShouldSerialize|ResetHoverAppearance

        /// <summary>
        /// Gets the CollapsedAppearance
        /// </summary>
        [LocalizedCategory("LC_Appearances")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_PanelHeader_P_CollapsedAppearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public HeaderAppearance CollapsedAppearance
        {
            get
            {
                // Built lazily like the other two appearances, using the same parent and tracking
                // flag.
                if (collapsedAppearance == null)
                    collapsedAppearance = new HeaderAppearance(ParentControl, this.IsTrackingViewState);
                return collapsedAppearance;
            }
        }

        #region ShouldSerialize|ResetCollapsedAppearance
        /// <summary>
        /// Returns a boolean value that indicates whether the CollapsedAppearance or any of its properties should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeCollapsedAppearance()
        {
            // This returns false when the collapsed appearance was never created, without creating
            // it.
            return (collapsedAppearance != null && CollapsedAppearance.ShouldSerialize());
        }

        /// <summary>
        /// Resets the <see cref="CollapsedAppearance"/>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetCollapsedAppearance()
        {
            if (collapsedAppearance != null)
                CollapsedAppearance.Reset();
        }
        #endregion ShouldSerialize|ResetCollapsedAppearance
        #endregion Appearances Collection

        #region Default AppearanceStyle Properties

        #region BackColor
        /// <summary>
        /// Gets or sets the AppearanceStyle's BackColor
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_BackColor")]
        public Color BackColor
        {
            // This property is hidden from designer serialization. Its value is stored in
            // ExpandedAppearance.Style, which is persisted as inner content, so the value is
            // written once through the appearance. The same holds for the other forwarding
            // properties below.
            get
            {
                // Reading this goes through the ExpandedAppearance getter, so even a plain read
                // creates the expanded appearance if it does not exist yet.
                return ExpandedAppearance.Style.BackColor;
            }
            set
            {
                ExpandedAppearance.Style.BackColor = value;
            }
        }

        /// <summary>
        /// Resets the Backcolor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetBackColor()
        {
            // Color.Empty is the unset color. The field test keeps a reset from creating the
            // expanded appearance.
            if (expandedAppearance != null)
                ExpandedAppearance.Style.BackColor = System.Drawing.Color.Empty;
        }
        #endregion BackColor

        #region ForeColor
        /// <summary>
        /// Gets or sets the AppearanceStyle's ForeColor
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_ForeColor")]
        public Color ForeColor
        {
            get
            {
                // Same forwarding as BackColor. The value is the expanded style's fore color, so
                // changing it here changes the expanded appearance.
                return ExpandedAppearance.Style.ForeColor;
            }
            set
            {
                ExpandedAppearance.Style.ForeColor = value;
            }
        }

        /// <summary>
        /// Resets the Forecolor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetForeColor()
        {
            // This clears the fore color to Color.Empty only when the expanded appearance already
            // exists.
            if (expandedAppearance != null)
                ExpandedAppearance.Style.ForeColor = System.Drawing.Color.Empty;
        }
        #endregion ForeColor

        #region Font
        /// <summary>
        /// Gets or Sets the font of the PanelHeader
        /// </summary>
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_Font")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public FontInfo Font
        {
            get
            {
                // There is no setter. Callers modify the returned FontInfo in place, and those
                // changes land directly in the expanded appearance's style.
                return ExpandedAppearance.Style.Font;
            }
        }
        #endregion Font

        #region BackgroundImage
        /// <summary>
        /// Gets or sets the AppearanceStyle's BackgroundImage
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [Editor("Infragistics.WebUI.Design.FilePathUIEditor, Infragistics35.WebUI.Misc.v11.1.Design, Version=11.1.20111.2238, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_BackgroundImage")]
        public string BackgroundImage
        {
            get
            {
                // The value is a path string stored in the expanded style. The design-time editor
                // attribute above supplies a file picker for it.
                return ExpandedAppearance.Style.BackgroundImage;
            }
            set
            {
                ExpandedAppearance.Style.BackgroundImage = value;
            }
        }

        /// <summary>
        /// Resets the background image
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetBackgroundImage()
        {
            // String.Empty serves as the unset path here, in place of null.
            if (expandedAppearance != null)
                ExpandedAppearance.Style.BackgroundImage = string.Empty;
        }
        #endregion BackgroundImage

        #region BorderStyle

        /// <summary>
        /// Gets or sets the AppearanceStyle's BorderStyle
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_BorderStyle")]
        [DefaultValue( BorderStyle.NotSet )]
        public BorderStyle BorderStyle
        {
            get
            {
                // NotSet is the declared default, and the reset method restores it.
                return ExpandedAppearance.Style.BorderStyle;
            }
            set
            {
                ExpandedAppearance.Style.BorderStyle = value;
            }
        }

        /// <summary>
        /// Resets the border style
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetBorderStyle()
        {
            if (expandedAppearance != null)
                ExpandedAppearance.Style.BorderStyle = BorderStyle.NotSet;
        }
        #endregion BorderStyle

        #region BorderColor

        /// <summary>
        /// Gets or sets the AppearanceStyle's BorderColor (this property has no affect if the BorderStyle or BorderWidth is not set)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_BorderColor")]
        public Color BorderColor
        {
            get
            {
                // The value is stored in the expanded style. Per the summary above, a border color
                // only shows once a border style or width is also set.
                return ExpandedAppearance.Style.BorderColor;
            }
            set
            {
                ExpandedAppearance.Style.BorderColor = value;
            }
        }

        /// <summary>
        /// Resets the border color 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetBorderColor()
        {
            if (expandedAppearance != null)
                ExpandedAppearance.Style.BorderColor = System.Drawing.Color.Empty;
        }
        #endregion BorderColor

        #region BorderWidth

        /// <summary>
        /// Gets or sets the AppearanceStyle's BorderWidth (this property has no affect if the BorderStyle is not set)
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_BorderWidth")]
        public Unit BorderWidth
        {
            get
            {
                // A Unit value stored on the expanded style. Unit.Empty, restored by
                // ResetBorderWidth, means no width was given.
                return ExpandedAppearance.Style.BorderWidth;
            }
            set
            {
                ExpandedAppearance.Style.BorderWidth = value;
            }
        }

        /// <summary>
        /// Resets the border width
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetBorderWidth()
        {
            if (expandedAppearance != null)
                ExpandedAppearance.Style.BorderWidth = Unit.Empty;
        }

        #endregion BorderWidth

        #region Cursor

        /// <summary>
        /// Gets or sets the cursor
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_Cursor")]
        [DefaultValue(Cursors.Default)]
        public Cursors Cursor
        {
            get
            {
                // Cursors.Default is both the declared default value and the reset value.
                return ExpandedAppearance.Style.Cursor;
            }
            set
            {
                ExpandedAppearance.Style.Cursor = value;
            }
        }

        /// <summary>
        /// Resets the Cursor
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetCursor()
        {
            if (expandedAppearance != null)
                ExpandedAppearance.Style.Cursor = Cursors.Default;

        }
        #endregion Cursor

        #region Padding

        /// <summary>
        /// Gets the Padding
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_Padding")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Padding Padding
        {
            get
            {
                // There is no setter. The Padding object is shared with the expanded style and is
                // changed in place.
                return ExpandedAppearance.Style.Padding;
            }
        }

        /// <summary>
        /// Resets the padding
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetPadding()
        {
            // Padding is cleared with its own Reset rather than by being replaced, because this
            // property cannot be assigned.
            if (expandedAppearance != null)
                ExpandedAppearance.Style.Padding.Reset();
        }
        #endregion Padding

        #region Height
        /// <summary>
        /// Gets or sets the AppearanceStyle's Height
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_Height")]
        public Unit Height
        {
            get
            {
                // The height is stored on the expanded style, and Unit.Empty, set by ResetHeight,
                // means no height was specified.
                return ExpandedAppearance.Style.Height;
            }
            set
            {
                ExpandedAppearance.Style.Height = value;
            }
        }

        /// <summary>
        /// Resets the Height
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetHeight()
        {
            if (expandedAppearance != null)
                ExpandedAppearance.Style.Height = Unit.Empty;
        }
        #endregion Height

        #region Visible
        /// <summary>
        /// Gets or sets the PanelHeader's Visible state
        /// </summary>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Default Appearance")]
        [LocalizedDescription("LD_PanelHeader_P_Visible")]
        public bool Visible
        {
            get
            {
                // Unlike the style properties above, Visible is kept in this object's own
                // ViewState. A missing key means visible, matching DefaultValue(true).
                object visible = ViewState["Visible"];
                return (visible == null) ? true : (bool)visible;
            }
            set
            {
                ViewState["Visible"] = value;
            }
        }
        #endregion Visible
        #endregion Default AppearanceStyle Properties

        #region ExpansionIndicator

        /// <summary>
        /// Gets the ExpansionIndicator
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedDescription("LD_PanelHeader_P_ExpansionIndicator")]
        public TwoStateImageButton ExpansionIndicator
        {
            get
            {
                // Created lazily with the current tracking flag. If the parent does not implement
                // IProvideImageDirectoryResolution, the as-cast passes null to the button.
                if (buttonImage == null)
                    buttonImage = new TwoStateImageButton(ParentControl as WebControls.IProvideImageDirectoryResolution, this.IsTrackingViewState);
                return buttonImage;
            }
        }

        #region ShouldSerialize|ResetExpansionIndicator

        /// <summary>
        /// Returns a boolean value that indicates whether the <see cref="ExpansionIndicator"/> should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerializeExpansionIndicator()
        {
            // The indicator is reported as persistable only if it was already created and reports
            // data of its own.
            return (buttonImage != null && ExpansionIndicator.ShouldSerialize());
        }

        /// <summary>
        /// Resets the <see cref="ExpansionIndicator"/> 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ResetExpansionIndicator()
        {
            if (buttonImage != null)
                ExpansionIndicator.Reset();
            // This runs even when no indicator exists, so a reset of the indicator always reports
            // a change of the parent control to the designer host.
            this.UpdateDesigner();
        }

        private void UpdateDesigner()
        {
            // Both a parent and a site are needed to reach the component change service. Without
            // either one, the method returns without doing anything.
            if (this.parentControl != null && this.parentControl.Site != null)
            {
                IComponentChangeService changeSvc = this.parentControl.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                if (changeSvc != null)
                    changeSvc.OnComponentChanged(this.parentControl, null, null, null);
            }
        }

        #endregion ShouldSerialize|ResetExpansionIndicator

        #endregion ExpansionIndicator

        #region ViewState

        /// <summary>
        /// Saves the values as a <see cref="Pair"/> containing the subproperty values
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override object SaveViewState()
        {
            // The base state becomes the first half of the Pair, and LoadViewState hands
            // pair.First back to the base unchanged.
            object obj = base.SaveViewState();

            // The slot order is fixed: 0 is expanded, 1 is hover, 2 is collapsed, 3 is the
            // indicator. LoadViewState reads the same indices and only accepts an array of exactly
            // four entries.
            object[] objs = new object[4];

            // A slot stays null when its child was never created or has nothing to persist. For
            // example, if only HoverAppearance reports data, the array is {null, hoverState, null,
            // null}, and loading creates only the hover appearance.
            objs[0] = this.ShouldSerializeExpandedAppearance() ? ((IStateManager)this.ExpandedAppearance).SaveViewState() : null;
            objs[1] = this.ShouldSerializeHoverAppearance() ? ((IStateManager)this.HoverAppearance).SaveViewState() : null;
            objs[2] = this.ShouldSerializeCollapsedAppearance() ? ((IStateManager)this.CollapsedAppearance).SaveViewState() : null;
            objs[3] = this.ShouldSerializeExpansionIndicator() ? ((IStateManager)this.ExpansionIndicator).SaveViewState() : null;

            // A Pair is returned even when every slot is null. LoadViewState then loads the base
            // state and skips all four children.
            return new Pair(obj, objs);
        }

        /// <summary>
        /// Loads the PanelHeader from a <see cref="Pair"/> containing the values for the subproperties
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override void LoadViewState(object state)
        {
            // Any state that is not a Pair, including null, is ignored completely, and nothing is
            // loaded.
            Pair pair = state as Pair;
            if (pair != null)
            {
                base.LoadViewState(pair.First);

                // If the second half is missing or has the wrong length, the child states are
                // skipped, but the base state loaded just above stays in effect.
                object[] objs = pair.Second as object[];
                if (objs != null && objs.Length == 4)
                {
                    if (objs[0] != null)
                        ((IStateManager)this.ExpandedAppearance).LoadViewState(objs[0]);
                    if (objs[1] != null)
                        ((IStateManager)this.HoverAppearance).LoadViewState(objs[1]);
                    if (objs[2] != null)
                        ((IStateManager)this.CollapsedAppearance).LoadViewState(objs[2]);
                    if (objs[3] != null)
                        ((IStateManager)this.ExpansionIndicator).LoadViewState(objs[3]);
                }
            }
        }

        /// <summary>
        /// Begins tracking changes to the view state of the PanelHeader
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override void TrackViewState()
        {
            // Children that already exist are switched to tracking here. Children created later
            // pick up the flag through their getters, which pass IsTrackingViewState.
            base.TrackViewState();

            // The fields are tested rather than the properties, so this method never creates a
            // child just to start tracking it.
            if (this.expandedAppearance != null)
                ((IStateManager)this.ExpandedAppearance).TrackViewState();
            if (this.hoverAppearance != null)
                ((IStateManager)this.hoverAppearance).TrackViewState();
            if (this.collapsedAppearance != null)
                ((IStateManager)this.collapsedAppearance).TrackViewState();
            if (this.buttonImage != null)
                ((IStateManager)this.buttonImage).TrackViewState();
        }

        #endregion ViewState

        #region Design-time Behavior

        #region ShouldSerialize|Reset

        /// <summary>
        /// Returns a boolean value that indicates whether the PanelHeader should be persisted
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool ShouldSerialize()
        {
            // This is true if any key is present in this object's ViewState or any child reports
            // data. A key stored with a default value, such as Text set to an empty string, still
            // counts.
            return (this.ViewState.Count > 0 ||
                this.ShouldSerializeCollapsedAppearance() ||
                this.ShouldSerializeExpandedAppearance() ||
                this.ShouldSerializeHoverAppearance() ||
                this.ShouldSerializeExpansionIndicator());
        }

        /// <summary>
        /// Resets all properties on this instance
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override void Reset()
        {
            // The base reset comes first, then each child is reset. The three appearance resets
            // skip children that were never created.
            base.Reset();

            this.ResetCollapsedAppearance();
            this.ResetExpandedAppearance();
            this.ResetHoverAppearance();
            // This last step also runs UpdateDesigner, so a full reset notifies the designer host
            // when the parent is sited.
            this.ResetExpansionIndicator();

        }

        #endregion ShouldSerialize|Reset

        /// <summary>
        /// Returns a string indicating whether any of its properties are set (string.Empty if no properties are set)
        /// </summary>
        public override string ToString()
        {
            // Returns a localized marker string when ShouldSerialize finds anything to persist,
            // and an empty string otherwise, so the text shows whether the header holds settings.
            return (ShouldSerialize() ? SR.GetString("LS_HasData") : string.Empty);
        }

        #endregion Design-time Behavior
    }
}
