/*
 * Makes a server control resizable in the browser by passing a client behavior its settings and by
 * keeping the target's size across postbacks. Each option is stored in ViewState and copied into a
 * ScriptBehaviorDescriptor when the base class builds script descriptors, but empty strings and
 * numbers equal to their defaults are left out. The current size is kept as a "width,height"
 * string in the inherited StateValue. The base class writes that string into a hidden field before
 * render and reads it back from the posted form in OnInit. TargetWidth reads and rewrites the
 * first half of the string, and TargetHeight the second.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI
{
    /// <summary>
    /// Web resizing extender.
    /// </summary>
    [NonVisualControl()]
    [ParseChildren(true)]
    [PersistChildren(false)]
    [ToolboxData("<{0}:WebResizingExtender runat=server></{0}:WebResizingExtender>")]
    [ToolboxBitmap(typeof(WebResizingExtender), "WebResizingExtender.png")]
    [TargetControlType(typeof(Control))]
    public class WebResizingExtender : ExtenderBase
    {
        /// <summary>
        /// These defaults are both the getters' fallback and the value AddProperty compares
        /// against. As a result, a limit left at its default, or set to it, is never sent to the
        /// client, and changing a default changes both uses.
        /// </summary>
        private const int MinimumWidthDefault = 0;
        private const int MinimumHeightDefault = 0;
        private const int MaximumWidthDefault = 10000;
        private const int MaximumHeightDefault = 10000;

        /// <summary>
        /// This is sentinel text, not a URL: when HandleImage equals it, the descriptor gets the
        /// URL of the handle image embedded in this assembly instead.
        /// </summary>
        private const string HandleImageDefault = "Default Image";

        /// <summary>
        /// Each name is the ViewState key of its property and, for properties passed to
        /// AddProperty, also the client behavior's property name. Renaming one therefore changes
        /// what the client receives, and values saved under the old key are no longer read.
        /// </summary>
        private const string HandleClassID = "handleClass";
        private const string HandleImageID = "handleImage";
        private const string ResizeBorderID = "resizeBorder";
        private const string ResizeOffsetLeftID = "offsetLeft";
        private const string ResizeOffsetTopID = "offsetTop";
        private const string ResizeOffsetRightID = "offsetRight";
        private const string ResizeOffsetBottomID = "offsetBottom";
        private const string MinimumWidthID = "minimumWidth";
        private const string MinimumHeightID = "minimumHeight";
        private const string MaximumWidthID = "maximumWidth";
        private const string MaximumHeightID = "maximumHeight";
        private const string ResizingParentTypeID = "parentType";
        private const string ToolTipID = "toolTip";
        /// <summary>
        /// The three border keys are used only for ViewState; the client receives a single combined
        /// resizeBorder string instead.
        /// </summary>
        internal const string ResizeBorderWidthID = "resizeBorderWidth";
        internal const string ResizeBorderStyleID = "resizeBorderStyle";
        internal const string ResizeBorderColorID = "resizeBorderColor";
        /// <summary>
        /// The client event entries send the strings from the OnClient* properties under these
        /// short names.
        /// </summary>
        private const string OnClientResizeID = "resize";
        private const string OnClientResizingID = "resizing";
        private const string OnClientMouseOverID = "mouseover";
        private const string OnClientMouseOutID = "mouseout";
        private const string OnClientInitializeID = "initialize";

        /// <summary>
        /// Constructor
        /// </summary>
        public WebResizingExtender()
        {
            // Turns on client state in the base class, which then adds the hidden state field in
            // OnPreRender and sends stateID and stateValue with the descriptor; TargetWidth and
            // TargetHeight depend on this.
            this.RequireClientState = true;
        }

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebResizingExtender_P_ToolTip")]
        [DefaultValue("")]
        /// <summary>
        /// The tooltip of the extender.
        /// </summary>
        public string ToolTip
        {
            get
            {
                // A missing or non-string entry reads as empty, and an empty tooltip is not sent.
                object stored = this.ViewState[ToolTipID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[ToolTipID] = value;
            }
        }

        /// <summary>
        /// The client event strings are passed through as they are, with no check that they name a
        /// script function.
        /// </summary>
        [LocalizedCategory("LC_ClientEvents")]
        [LocalizedDescription("LD_WebResizingExtender_P_OnClientResize")]
        [DefaultValue("")]
        /// <summary>
        /// The OnClientResize event of the extender.
        /// </summary>
        public string OnClientResize
        {
            get
            {
                object stored = this.ViewState[OnClientResizeID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[OnClientResizeID] = value;
            }
        }

        [LocalizedCategory("LC_ClientEvents")]
        [LocalizedDescription("LD_WebResizingExtender_P_OnClientResizing")]
        [DefaultValue("")]
        /// <summary>
        /// The OnClientResizing event of the extender.
        /// </summary>
        public string OnClientResizing
        {
            get
            {
                object stored = this.ViewState[OnClientResizingID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[OnClientResizingID] = value;
            }
        }

        [LocalizedCategory("LC_ClientEvents")]
        [LocalizedDescription("LD_WebResizingExtender_P_OnClientMouseOver")]
        [DefaultValue("")]
        /// <summary>
        /// The OnClientMouseOver event of the extender.
        /// </summary>
        public string OnClientMouseOver
        {
            get
            {
                object stored = this.ViewState[OnClientMouseOverID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[OnClientMouseOverID] = value;
            }
        }

        [LocalizedCategory("LC_ClientEvents")]
        [LocalizedDescription("LD_WebResizingExtender_P_OnClientMouseOut")]
        [DefaultValue("")]
        /// <summary>
        /// The OnClientMouseOut event of the extender.
        /// </summary>
        public string OnClientMouseOut
        {
            get
            {
                object stored = this.ViewState[OnClientMouseOutID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[OnClientMouseOutID] = value;
            }
        }

        [LocalizedCategory("LC_ClientEvents")]
        [LocalizedDescription("LD_WebResizingExtender_P_OnClientInitialize")]
        [DefaultValue("")]
        /// <summary>
        /// The OnClientInitialize event of the extender.
        /// </summary>
        public string OnClientInitialize
        {
            get
            {
                object stored = this.ViewState[OnClientInitializeID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[OnClientInitializeID] = value;
            }
        }

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebResizingExtender_P_HandleClass")]
        [DefaultValue("")]
        /// <summary>
        /// Gets/Sets the handle CSS class.
        /// </summary>
        public string HandleClass
        {
            get
            {
                object stored = this.ViewState[HandleClassID];
                return stored is String ? (String)stored : String.Empty;
            }
            set
            {
                this.ViewState[HandleClassID] = value;
            }
        }

        /// <summary>
        /// Because DefaultValue matches the sentinel, the designer treats "Default Image" as an
        /// unchanged value.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebResizingExtender_P_HandleImage")]
        [DefaultValue(HandleImageDefault)]
        /// <summary>
        /// The URL of the image for the resizing handle.
        /// </summary>
        public string HandleImage
        {
            get
            {
                object stored = this.ViewState[HandleImageID];
                // The getter falls back to the sentinel rather than to empty, so only an
                // explicitly stored empty string keeps the handle image out of the descriptor.
                return stored is string ? (String)stored : HandleImageDefault;
            }
            set
            {
                this.ViewState[HandleImageID] = value;
            }
        }

        /// <summary>
        /// The four offsets are sent only when they are nonzero; negative values are passed through
        /// unchanged.
        /// </summary>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeOffsetLeft")]
        [DefaultValue(0)]
        /// <summary>
        /// The resize offset from the left of the target element.
        /// </summary>
        public int ResizeOffsetLeft
        {
            get
            {
                object stored = this.ViewState[ResizeOffsetLeftID];
                return stored is int ? (int)stored : 0;
            }
            set
            {
                this.ViewState[ResizeOffsetLeftID] = value;
            }
        }

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeOffsetTop")]
        [DefaultValue(0)]
        /// <summary>
        /// The resize offset from the top of the target element.
        /// </summary>
        public int ResizeOffsetTop
        {
            get
            {
                object stored = this.ViewState[ResizeOffsetTopID];
                return stored is int ? (int)stored : 0;
            }
            set
            {
                this.ViewState[ResizeOffsetTopID] = value;
            }
        }

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeOffsetRight")]
        [DefaultValue(0)]
        /// <summary>
        /// The resize offset from the right of the target element.
        /// </summary>
        public int ResizeOffsetRight
        {
            get
            {
                object stored = this.ViewState[ResizeOffsetRightID];
                return stored is int ? (int)stored : 0;
            }
            set
            {
                this.ViewState[ResizeOffsetRightID] = value;
            }
        }

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeOffsetBottom")]
        [DefaultValue(0)]
        /// <summary>
        /// The resize offset from the bottom of the target element.
        /// </summary>
        public int ResizeOffsetBottom
        {
            get
            {
                object stored = this.ViewState[ResizeOffsetBottomID];
                return stored is int ? (int)stored : 0;
            }
            set
            {
                this.ViewState[ResizeOffsetBottomID] = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebResizingExtender_P_MinimumWidth")]
        [DefaultValue(MinimumWidthDefault)]
        /// <summary>
        /// The allowed minimum width.
        /// </summary>
        public int MinimumWidth
        {
            get
            {
                object stored = this.ViewState[MinimumWidthID];
                return stored is int ? (int)stored : MinimumWidthDefault;
            }
            set
            {
                this.ViewState[MinimumWidthID] = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebResizingExtender_P_MinimumHeight")]
        [DefaultValue(MinimumHeightDefault)]
        /// <summary>
        /// The allowed minimum height.
        /// </summary>
        public int MinimumHeight
        {
            get
            {
                object stored = this.ViewState[MinimumHeightID];
                return stored is int ? (int)stored : MinimumHeightDefault;
            }
            set
            {
                this.ViewState[MinimumHeightID] = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebResizingExtender_P_MaximumWidth")]
        [DefaultValue(MaximumWidthDefault)]
        /// <summary>
        /// The allowed maximum width.
        /// </summary>
        public int MaximumWidth
        {
            get
            {
                object stored = this.ViewState[MaximumWidthID];
                return stored is int ? (int)stored : MaximumWidthDefault;
            }
            set
            {
                this.ViewState[MaximumWidthID] = value;
            }
        }

        /// <summary>
        /// MaximumWidth and MaximumHeight fall back to 10000 when unset, and 10000 is also the
        /// value that keeps them out of the descriptor.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebResizingExtender_P_MaximumHeight")]
        [DefaultValue(MaximumHeightDefault)]
		/// <summary>
		/// The maximum height the target control can be resized to.
		/// </summary>
        public int MaximumHeight
        {
            get
            {
                object stored = this.ViewState[MaximumHeightID];
                return stored is int ? (int)stored : MaximumHeightDefault;
            }
            set
            {
                this.ViewState[MaximumHeightID] = value;
            }
        }

        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizingParentType")]
        [DefaultValue(ResizingParentType.Auto)]
        /// <summary>
        /// Indicates whether the resizing element is inside the resized element or not.
        /// </summary>
        public ResizingParentType ResizingParentType
        {
            get
            {
                object stored = this.ViewState[ResizingParentTypeID];
                // Stored as the enum but sent to the client as its integer (Auto 0, Embedded 1,
                // External 2), and Auto is omitted.
                return stored is ResizingParentType ? ((ResizingParentType)stored) : ResizingParentType.Auto;
            }
            set
            {
                this.ViewState[ResizingParentTypeID] = value;
            }
        }

        #region Resize Border

        /// <summary>
        /// Values above 9 are sent as 9, and a width of 0 or less turns the border off.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeBorderWidth")]
        [DefaultValue(0)]
        /// <summary>
        /// The width of the border that is drawn when resizing.
        /// To disable it set the ResizeBorderStyle to NotSet or None.
        /// </summary>
        public int ResizeBorderWidth
        {
            get
            {
                object stored = this.ViewState[ResizeBorderWidthID];
                return stored is int ? (int)stored : 0;
            }
            set
            {
                this.ViewState[ResizeBorderWidthID] = value;
            }
        }

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeBorderStyle")]
        [DefaultValue(BorderStyle.NotSet)]
        /// <summary>
        /// The style of the border that is drawn when resizing.
        /// Set it to None to disable it.
        /// </summary>
        public BorderStyle ResizeBorderStyle
        {
            get
            {
                object stored = this.ViewState[ResizeBorderStyleID];
                // NotSet is sent as Solid whenever the width is positive; only None, or a width of
                // 0 or less, keeps the border off.
                return stored is BorderStyle ? ((BorderStyle)stored) : BorderStyle.NotSet;
            }
            set
            {
                this.ViewState[ResizeBorderStyleID] = value;
            }
        }

        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebResizingExtender_P_ResizeBorderColor")]
        [DefaultValue(typeof(Color), "")]
        /// <summary>
        /// The color of the border rendered when resizing.
        /// </summary>
        public Color ResizeBorderColor
        {
            get
            {
                object stored = this.ViewState[ResizeBorderColorID];
                // Color.Empty leaves the color part of the border string blank, so the client gets
                // only the width and the style.
                return stored is Color ? ((Color)stored) : Color.Empty;
            }
            set
            {
                this.ViewState[ResizeBorderColorID] = value;
            }
        }
        #endregion // Resize Border

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WebResizingExtender_P_TargetWidth")]
        [DefaultValue("")]
        /// <summary>
        /// Returns/Sets the current width of the target.
        /// </summary>
        public string TargetWidth
        {
            get
            {
                // StateValue holds "width,height", and either half may be empty; the width is the
                // text before the first comma, so "300,200" gives "300" and ",200" gives empty.
                string state = this.StateValue;
                if (state != null && state.Length > 0)
                {
                    // Split keeps empty pieces, so a state of "," yields two empty halves and
                    // reads as no width.
                    string[] values = state.Split(new char[] { ',' });
                    if (values[0] != null &&
                        values[0].Length > 0)
                    {
                        return values[0];
                    }
                }
                return string.Empty;
            }
            set
            {
                // Only the leading digits are kept: "250px" becomes "250", while text that starts
                // with a non-digit, such as "auto" or "-5", becomes "0". Null or empty input
                // becomes empty, which clears the width.
                int charIndex = -1;
                int result = -1;
                int valueLength = value == null ? 0 : value.Length;
                if (valueLength > 0)
                {
                    result = 0;
                    // Example trace for "42px": '4' gives 4, '2' gives 42, and 'p' stops the loop,
                    // so the value becomes "42".
                    while (++charIndex < valueLength)
                    {
                        int nextDigit = value[charIndex] - '0';
                        if (nextDigit < 0 || nextDigit > 9)
                        {
                            break;
                        }
                        result = result * 10 + nextDigit;
                    }
                }
                // A result of -1 marks null or empty input; any parsed number, even 0, is written
                // in the invariant culture.
                value = result < 0
                    ? string.Empty
                    : result.ToString(CultureInfo.InvariantCulture);

                // Rebuilding keeps the height half: with state "300,200", setting "250px" stores
                // "250,200". Setting the same width returns early without touching ViewState.
                string oldState = this.StateValue;
                if (oldState.Length > 0)
                {
                    string[] values = oldState.Split(new char[] { ',' });
                    if (value.Equals(values[0]))
                    {
                        return;
                    }
                    // Without a second piece the new width stands alone, so a state of "300" set
                    // to "250" becomes "250".
                    if (values.Length > 1)
                    {
                        value = string.Format(CultureInfo.InvariantCulture, "{0},{1}", value, values[1]);
                    }
                }
                else
                {
                    // With no state, an empty width leaves StateValue unset instead of storing an
                    // empty string.
                    if (value.Length == 0)
                    {
                        return;
                    }
                }

                // Writing StateValue updates ViewState only; the base class copies it into the
                // hidden field in OnPreRender, so a change made after that point is not copied
                // into the field.
                this.StateValue = value;
            }
        }

        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_WebResizingExtender_P_TargetHeight")]
        [DefaultValue("")]
        /// <summary>
        /// Returns/Sets the current height of the target.
        /// </summary>
        public string TargetHeight
        {
            get
            {
                string state = this.StateValue;
                // The height is the text after the first comma, so a state with no comma, such as
                // "300", has no height. The length check skips states too short to hold both a
                // comma and a digit.
                if (state != null && state.Length > 1)
                {
                    string[] values = state.Split(new char[] { ',' });
                    if (values.Length > 1 &&
                        values[1] != null &&
                        values[1].Length > 0)
                    {
                        return values[1];
                    }
                }
                return string.Empty;
            }
            set
            {
                // Parses leading digits in the same way as the TargetWidth setter, so "120px"
                // becomes "120", and null or empty becomes empty.
                int charIndex = -1;
                int result = -1;
                int valueLength = value == null ? 0 : value.Length;
                if (valueLength > 0)
                {
                    result = 0;
                    while (++charIndex < valueLength)
                    {
                        int nextDigit = value[charIndex] - '0';
                        if (nextDigit < 0 || nextDigit > 9)
                        {
                            break;
                        }
                        result = result * 10 + nextDigit;
                    }
                }
                value = result < 0
                    ? string.Empty
                    : result.ToString(CultureInfo.InvariantCulture);


                string oldState = this.StateValue;
                if (oldState != null && oldState.Length > 0)
                {
                    string[] values = oldState.Split(new char[] { ',' });
                    // The early return happens only when a height half already exists; otherwise
                    // the width half is kept and the height is appended. For example, "300" with
                    // "150" becomes "300,150", and "300,200" with "" becomes "300,".
                    if (values.Length > 1 && value.Equals(values[1]))
                    {
                        return;
                    }
                    value = string.Format(CultureInfo.InvariantCulture, "{0},{1}", values[0], value);
                }
                else
                {
                    if (value.Length == 0)
                    {
                        return;
                    }
                    // The leading comma keeps the height in the second slot when no width is
                    // known, so "150" is stored as ",150".
                    value = "," + value;
                }

                this.StateValue = value;
            }
        }

        #region Base Class Overrides

        /// <summary>
        /// Gets teh serverside behavior for this extender.
        /// </summary>
        /// <param name="targetControl">The target control</param>
        /// <returns>The behavior script descriptor</returns>
        protected override ScriptBehaviorDescriptor GetExtenderScriptDescriptor(Control targetControl)
        {
            // The client behavior type is named here as a literal and attached to the target
            // control's rendered element; the base class calls this method only while Enabled is
            // true.
            ScriptBehaviorDescriptor descriptor = new ScriptBehaviorDescriptor("Infragistics.UI.WebResizingExtender", targetControl.ClientID);
            // Adds the resolved TargetHtmlElementID and, because client state is required, the
            // hidden field ID and the current "width,height" state.
            this.AddBaseProperties(descriptor);
            // Name is the behavior name "Resizing_", and ID is the client component ID, set to
            // this extender's ClientID so that client code can look the behavior up with $find.
            descriptor.Name = AssemblyRef.ResizingBehaviorID;
            descriptor.ID = this.ClientID;

            this.AddProperty(descriptor, HandleClassID, this.HandleClass);

            // The handle image is resolved in one of three ways. The sentinel maps to the embedded
            // resource URL; any other non-empty value is resolved relative to this control, with
            // spaces escaped as %20; and an empty value sends nothing.
            string handleImage = this.HandleImage;
            if (handleImage.Length > 0)
            {
                if (HandleImageDefault.Equals(handleImage))
                {
                    // This needs the control to be on a page, since the URL comes from
                    // Page.ClientScript.
                    handleImage = this.Page.ClientScript.GetWebResourceUrl(typeof(WebResizingExtender), AssemblyRef.ResizingHandleImage);
                }
                else
                {
                    handleImage = this.ResolveClientUrl(handleImage).Replace(" ", "%20");
                }
            }
            if (handleImage.Length > 0)
            {
                this.AddProperty(descriptor, HandleImageID, handleImage);
            }

            int borderWidth = this.ResizeBorderWidth;
            BorderStyle borderStyle = this.ResizeBorderStyle;
            // Example: width 3, style NotSet and no color give "3px Solid " with a trailing space;
            // width 12 with Dashed gives a string that starts with "9px Dashed"; width 0 or style
            // None sends no border at all.
            if (borderWidth > 0 && borderStyle != BorderStyle.None)
            {
                // NotSet is treated as Solid, so setting a width alone is enough to show a border.
                if (borderStyle == BorderStyle.NotSet)
                {
                    borderStyle = BorderStyle.Solid;
                }
                if (borderWidth > 9)
                {
                    borderWidth = 9;
                }
                Color resizeBorderColor = this.ResizeBorderColor;
                // ToHtml gives the color in HTML form, so the client receives a CSS border
                // shorthand with width, style and color in that order.
                string border = string.Format("{0}px {1} {2}",
                    borderWidth, borderStyle.ToString(),
                    resizeBorderColor.IsEmpty ? string.Empty : ColorTranslator.ToHtml(resizeBorderColor));

                this.AddProperty(descriptor, ResizeBorderID, border); ;
            }

            // Offsets are compared with 0, which matches the getters' fallback, so an unset offset
            // and an explicit 0 look the same to the client.
            this.AddProperty(descriptor, ResizeOffsetLeftID, this.ResizeOffsetLeft, 0);
            this.AddProperty(descriptor, ResizeOffsetTopID, this.ResizeOffsetTop, 0);
            this.AddProperty(descriptor, ResizeOffsetRightID, this.ResizeOffsetRight, 0);
            this.AddProperty(descriptor, ResizeOffsetBottomID, this.ResizeOffsetBottom, 0);
            this.AddProperty(descriptor, MinimumWidthID, this.MinimumWidth, MinimumWidthDefault);
            this.AddProperty(descriptor, MinimumHeightID, this.MinimumHeight, MinimumHeightDefault);
            this.AddProperty(descriptor, MaximumWidthID, this.MaximumWidth, MaximumWidthDefault);
            this.AddProperty(descriptor, MaximumHeightID, this.MaximumHeight, MaximumHeightDefault);
            this.AddProperty(descriptor, ResizingParentTypeID, (int)this.ResizingParentType, (int)ResizingParentType.Auto);

            this.AddProperty(descriptor, ToolTipID, this.ToolTip);

            // Each client event string is added only when it is non-empty, under the names resize,
            // resizing, mouseover, mouseout and initialize.
            this.AddProperty(descriptor, OnClientResizeID, this.OnClientResize);
            this.AddProperty(descriptor, OnClientResizingID, this.OnClientResizing);
            this.AddProperty(descriptor, OnClientMouseOverID, this.OnClientMouseOver);
            this.AddProperty(descriptor, OnClientMouseOutID, this.OnClientMouseOut);
            this.AddProperty(descriptor, OnClientInitializeID, this.OnClientInitialize);

            return descriptor;
        }

        /// <summary>
        /// Gets the static script reference for the client side part of the extender.
        /// </summary>
        /// <returns></returns>
        protected override ScriptReference GetExtenderScriptReference()
        {
            // The base class yields this reference after the shared base script, and only while
            // Enabled is true.
            return new ScriptReference() 
            { 
                Assembly = this.GetType().Assembly.FullName, 
                Name = AssemblyRef.ResizingJS 
            };
        }
        #endregion // Base Class Overrides
    }
}
