#region using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Specialized;
using Infragistics.Web.UI.Framework;
using System.Text.RegularExpressions;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Globalization;
using Infragistics.Web.UI.Shared;

#endregion //using directives

namespace Infragistics.Web.UI.DisplayControls
{
    #region WebProgressBar
    /// <summary>
    /// WebProgressBar adds O2/Excel style progress bar functionality to the user's workflow, allowing you to see when 
    /// something reaches its goal and how much has been accomplished. 
    /// </summary>
    /// <remarks>
    /// <para />
    /// <b>WebProgressBar</b> essentially acts as either a count-up or count-down without any time limits placed on its 
    /// animations. Users have the ability to configure it to fill from either side or top or bottom and change the animation 
    /// behavior for each possible scenario --cell data changing completely, return from server, etc.
    /// <para /> 
    /// Since the concern of the server may vary significantly from when data has changed on the client and should be pushed
    /// back to the server, the control provides for various properties to allow for anywhere between the entire range of the 
    /// control to just the last 5% to be animated. This allows for quick changes to happen quickly and near instantaneously while
    /// more subtle changes, such as the periodic increments, are animated without significantly distracting users.
    /// <para />
    /// Even if users didn't configure the desired scenario two themes are included with the control by default -- Figure and Expose 
    /// (to signify legacy "fill" and "countdown" display behaviors).
    /// <para />
    /// WebProgressBar also includes support for localization and displaying differing information within the control through 
    /// tokens and configuration of the control, allowing for up to 4 sets of data that could be configured to accommodate each user 
    /// preferences. Possible values provided by default are validation that is applied to a string provided providing graceful 
    /// exception handling if a bad string is provided, the original string the developer provides is presented to the user.
    /// </remarks>
    /// <example>
    /// <b>ASPX Code Snippet:</b>
    /// <br/>
    /// <code>&lt;ig:WebProgressBar ID="WebProgressBar1" runat="server"/&gt;</code>
    /// <br/><br/><b>Visual Basic Code Snippet:</b>
    /// <br/>
    /// <code>Dim instance as New WebProgressBar()</code>
    /// <br/><br/><b>C# Code Snippet:</b>
    /// <br/>
    /// <code>WebProgressBar instance = new WebProgressBar();</code>
    /// </example>
    [ParseChildren(true), PersistChildren(false)]
    [ToolboxBitmap(typeof(WebProgressBar), "WebProgressBar.png")]
    [UltraLicense("WebProgressBar")]
    [Designer("Infragistics.Web.UI.Design.WebProgressBarDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    public class WebProgressBar : ControlMain
	{
        #region Field Variables

        /// <summary>
        /// Each key is the localized token text in braces and each value is its composite
        /// placeholder; TokenizeFormatString uses the keys as regex patterns, so duplicate keys
        /// would throw in Add.
        /// </summary>
        ListDictionary _tokens = new ListDictionary();

        #endregion //Field Variables

        #region Constructor

        /// <summary>
        /// Creates a new WebProgressBar with its label tokens and default size and orientation.
        /// </summary>
        public WebProgressBar()
        {
            //progressValue
            _tokens.Add("{" + SR.GetString("LD_ProgressValue") + "}", "{0}");
            //percentComplete
            _tokens.Add("{" + SR.GetString("LD_PercentProgress") + "}", "{1}");
            //remainingcomplete
            _tokens.Add("{" + SR.GetString("LD_RemainingProgress") + "}", "{2}");
            _tokens.Add("{" + SR.GetString("LD_PercentageRemaining") + "}", "{3}");
            _tokens.Add("{" + SR.GetString("LD_Min") + "}", "{4}");
            _tokens.Add("{" + SR.GetString("LD_Max") + "}", "{5}");

            //Respective Defaults
            Height = Unit.Pixel(30);
            Width = Unit.Pixel(100);
            Orientation = System.Web.UI.WebControls.Orientation.Horizontal;
        }

        #endregion //Constructor

        #region Public properties


        /// <summary>
        /// Specifies the orientation of the control, either horizontal or vertical
        /// </summary>
        [DefaultValue(typeof(System.Web.UI.WebControls.Orientation), "Horizontal")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_P_Orientation")]
        public System.Web.UI.WebControls.Orientation Orientation
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (System.Web.UI.WebControls.Orientation)RunBot.GetValue((int)ProgressBarProperty.Orientation, System.Web.UI.WebControls.Orientation.Horizontal);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.Orientation, value);
            }
        }

        /// <summary>
        /// Specifies the direction from which the fill originates, from left/top or from right/bottom
        /// </summary>
        [DefaultValue(typeof(ProgressBarFillDirection), "FromLeftOrTop")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_P_FillDirection")]
        public ProgressBarFillDirection FillDirection
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (ProgressBarFillDirection)RunBot.GetValue((int)ProgressBarProperty.FillDirection, ProgressBarFillDirection.FromLeftOrTop);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.FillDirection, value);
            }
        }

        /// <summary>
        /// Specifies a format string to apply to the label in the middle of the progress bar.
        /// Allows you to set static text that won't change with the label as well as configure
        /// the layout of the label text.
        /// </summary>
        [DefaultValue("{1}%")]
        [LocalizedCategory("LC_Label")]
        [LocalizedDescription("LD_P_LabelFormatString")]
        public string LabelFormatString
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return RunBot.GetValue((int)ProgressBarProperty.LabelFormatString, "{1}%");
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.LabelFormatString, value);

                // The tokenized form is stored along with the raw string, while readers below
                // rebuild it from the raw value on each get.
                RunBot.SetValue((int)ProgressBarProperty.TokenizedLabelFormatString, TokenizeFormatString(value));
            }
        }

        /// <summary>
        /// Gets the formatted label -- formatted with tokens applied -- that will signify the percent label of the control.
        /// </summary>
        [Browsable(false)]
        public string FormattedLabel
        {
            get
            {
                return this.Format(this.TokenizedLabelFormatString);
            }
        }

        /// <summary>
        /// Exposes the tokenized format string  --format string containing tokens -- of the internal label of WebProgressBar.
        /// </summary>
        [Browsable(false)]
        [DefaultValue("{1}%")]
        private string TokenizedLabelFormatString
        {
            get
            {
                // Rebuilt from the raw string on every read, so it follows the current _tokens
                // even if the stored tokenized copy is stale.
                return TokenizeFormatString(RunBot.GetValue((int)ProgressBarProperty.LabelFormatString, "{1}%"));
            }
        }

        /// <summary>
        /// Allows a developer to set the string of the tooltip of the progress bar which applies information formatted
        /// in an apply string -- developer can set where the information will appear in the string as well as what that
        /// information will be.
        /// </summary>
        [DefaultValue("{1}%")]
        [LocalizedCategory("LC_Label")]
        [LocalizedDescription("LC_ToolTip")]
        public override string ToolTip
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return RunBot.GetValue((int)ProgressBarProperty.ToolTip, "{1}%");
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.ToolTip, value);

                RunBot.SetValue((int)ProgressBarProperty.TokenizedToolTip, TokenizeFormatString(value));
            }
        }

        /// <summary>
        /// Exposes the tokenized format string  --format string containing tokens -- of the tooltip of WebProgressBar.
        /// </summary>  
        [Browsable(false)]
        private string TokenizedTooltipFormatString
        {
            get
            {
                // An unset tooltip gives an empty string here instead of "{1}%", so
                // FormattedTooltip is empty and the renderer falls back to the label.
                return TokenizeFormatString(RunBot.GetValue((int)ProgressBarProperty.ToolTip, String.Empty));
            }
        }

        /// <summary>
        /// Gets the formatted label -- formatted with tokens applied -- that will signify the tooltip of the control.
        /// </summary>
        [Browsable(false)]
        public string FormattedTooltip
        {
            get
            {
                return this.Format(this.TokenizedTooltipFormatString);
            }
        }

        /// <summary>
        /// Specifies how the progress bar aligns its label. 
        /// Can be at the far left, center, or far right
        /// </summary>
        [DefaultValue(typeof(ProgressBarLabelAlignment), "LeftOrTop")]
        [LocalizedCategory("LC_Label")]
        [LocalizedDescription("LD_P_InnerLabelAlignment")]
        public ProgressBarLabelAlignment LabelAlignment
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (ProgressBarLabelAlignment)RunBot.GetValue((int)ProgressBarProperty.LabelAlignment, ProgressBarLabelAlignment.LeftOrTop);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.LabelAlignment, value);
            }
        }

        /// <summary>
        /// Specifies the current value of the progress bar, should not have a value below the minimum or above the maximum
        /// as that will yield improper results.
        /// </summary>
        [DefaultValue(0d)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_P_Value")]
        public double Value
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (double)RunBot.GetValue((int)ProgressBarProperty.Value, 0d);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.Value, value);
            }
        }

        /// <summary>
        /// Value clamped into [Minimum, Maximum]; all rendering and formatting use this, so an
        /// out-of-range Value shows as empty or full. Example: Value 150 with Maximum 100 gives
        /// 100.
        /// </summary>
        internal double FixedValue
        {
            get
            {
                double newVal = this.Value;
                return Math.Max(this.Minimum, Math.Min(this.Maximum, newVal));
            }
        }

        /// <summary>
        /// Specifies the minimum value of the progress bar. 
        /// This defaults to zero.
        /// </summary>
        [DefaultValue(0d)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_P_Minimum")]
        public double Minimum
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (double)RunBot.GetValue((int)ProgressBarProperty.Minimum, 0d);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.Minimum, value);
            }
        }

        /// <summary>
        /// Specifies the maximum value of the progress bar. 
        /// This defaults to one hundred.
        /// </summary>
        [DefaultValue(100d)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_P_Maximum")]
        public double Maximum
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (double)RunBot.GetValue((int)ProgressBarProperty.Maximum, 100d);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.Maximum, value);
            }
        }

        /// <summary>
        /// Gets and sets the height of the progress bar. 
        /// </summary>
        [DefaultValue(typeof(Unit), "30")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_P_Height")]
        public override Unit Height
        {
            get
            {
                //changed default
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Gets and sets the width of the progress bar. 
        /// </summary>
        [DefaultValue(typeof(Unit), "100")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_P_Width")]
        public override Unit Width
        {
            get
            {
                //changed default
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Specifies at what time intervals the label of the control should update and snap, at 0 it's a fluid movement that may
        /// move slowly, at 1 percentage and it's just movement in 1 percentage increments, 5 percentages allows for 5% movements --
        /// can be any percentage 0-100.
        /// </summary>
        [DefaultValue(typeof(Unit), "0")]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_P_SnapInterval")]
        public Unit SnapInterval
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (Unit)RunBot.GetValue((int)ProgressBarProperty.SnapInterval, Unit.Parse("0px", CultureInfo.CurrentCulture));
            }
            set
            {
                RunBot.SetValue((int)ProgressBarProperty.SnapInterval, value);
            }
        }

        /// <summary>
        /// Specifies fill mode for control.  Determines whether it moves its internal fill bar in the same manner as the countermovement of the
        /// label (Expose) or moves them in tandem fashion (Fill).
        /// </summary>
        [DefaultValue(typeof(ProgressBarFillMode), "Expose")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_P_FillMode")]
        public ProgressBarFillMode FillMode
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (ProgressBarFillMode)RunBot.GetValue((int)ProgressBarProperty.FillMode, ProgressBarFillMode.Expose);
            }
            set
            {
                RunBot.SetValue((int)ProgressBarProperty.FillMode, value);
            }
        }

        /// <summary>
        /// Percentage of control that a value must cross before it animates.  Prevents animation in situations where server and client
        /// have no collison and the animation can be minute.
        /// </summary>
        [DefaultValue(5d)]
        [LocalizedCategory("LC_Animation")]
        [LocalizedDescription("LD_P_AnimationThreshold")]
        public double AnimationThreshold
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (int)RunBot.GetValue((int)ProgressBarProperty.AnimationThreshold, 5d);
            }
            set
            {
                RunBot.SetValue((int)ProgressBarProperty.AnimationThreshold, value);
            }
        }

        /// <summary>
        /// Specifies the type of animation used when the value of the progress bar changes.
        /// </summary>
        [DefaultValue(AnimationEquationType.EaseIn)]
        [LocalizedCategory("LC_Animation")]
        [LocalizedDescription("LD_P_AnimationType")]
        public AnimationEquationType AnimationType
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return (AnimationEquationType)RunBot.GetValue((int)ProgressBarProperty.AnimationType, AnimationEquationType.EaseIn);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.AnimationType, value);
            }
        }
        
        /// <summary>
        /// Specifies the speed of animation 
        /// </summary>
        [DefaultValue(200)]
        [LocalizedCategory("LC_Animation")]
        [LocalizedDescription("LD_P_AnimationDuration")]
        public int AnimationDuration
        {
            get
            {
                // This call to RunBot.GetValue does validation of the value coming from the mapped property as 
                // well as the value coming from ViewState (via UIState).
                return RunBot.GetValue((int)ProgressBarProperty.AnimationDuration, 200);
            }
            set
            {
                // This call to RunBot.SetValue does validation of the value, stores the value into the property's
                // mapped property (if there is one) and either stores it into ViewState (via UIState) or into
                // the property's local store.
                RunBot.SetValue((int)ProgressBarProperty.AnimationDuration, value);
            }
        }

        /// <summary>
        /// Specifies the available events and their handlers that are defined for this control. 
        /// </summary>
        /// <remarks>
        /// <p class="note">
        /// <b>Note:</b> If setting the javascript methods to handle events, make sure that you surround the method names with quotes.
        /// </p>
        /// </remarks>
        [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        [PersistenceModeAttribute(PersistenceMode.InnerProperty)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ClientEvents")]
        public ProgressBarClientEvents ClientEvents
        {
            get
            {
                return (ProgressBarClientEvents)this.GetClientEventsObject();
 
            }
        }
        #endregion //Public properties

        #region Base class overrides

        /// <summary>
        /// Creates and returns the ClientEvents object that is used to expose the client-side events for this component.
        /// </summary>
        /// <returns></returns>
        protected override ClientEventsBase CreateClientEvents()
        {
            return new ProgressBarClientEvents(this, this.IsTrackingViewState);
        }

        protected override RunBot CreateRunBot()
        {
            return new ProgressBarBot(this);
        }

        protected override RendererBase CreateRenderer()
        {
            return new ProgressBarRenderer();
        }

        #endregion //Base class overrides

        #region Private methods
        /// <summary>
        /// Provides a textual version of the value -- tokenized format string -- formatted with information to show the value.
        /// </summary>
        /// <param name="tokenizedFormatString">Tokenized format string -- format string that can contain formatting tags you wish to format against such as formatted value or fixed value.</param>
        /// <returns>
        /// String that takes format string containing relevant tokens and applies the tokens to return a string with the relevant information displayed.
        /// </returns>
        protected string Format(string tokenizedFormatString)
        {
            string formattedText = tokenizedFormatString;
            double maximum = this.Maximum;
            double minimum = this.Minimum;
            double fixedValue = this.FixedValue;
            // The cast truncates, so 99.9% shows as 99; percentRemaining is 100 minus that, so the
            // two always add up to 100.
            int percentComplete = (int)((100.0 * (fixedValue - minimum)) / (maximum - minimum));
            double remaining = maximum - fixedValue;
            int percentRemaining = 100 - percentComplete;
            // Uses the current culture, so numbers such as the remaining amount follow the
            // request's culture; unescaped braces in the template make string.Format throw.
            formattedText = string.Format(CultureInfo.CurrentCulture, formattedText, new object[] { fixedValue, percentComplete, remaining, percentRemaining, minimum, maximum });
            return formattedText;
        }

        private string TokenizeFormatString(string originalFormatString)
        {
            string tokenizedFormatString = originalFormatString;

            // Each key is matched as a case-insensitive pattern, so "{Min}" and "{min}" both
            // become "{4}".
            foreach (DictionaryEntry tokenEntry in _tokens)
            {
                Regex r = new Regex(tokenEntry.Key.ToString(), RegexOptions.IgnoreCase);
                tokenizedFormatString = r.Replace(tokenizedFormatString, tokenEntry.Value.ToString());
            }

            return tokenizedFormatString;
        }
        #endregion //Private methods
    }
    #endregion //WebProgressBar
}
