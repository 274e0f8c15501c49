#region Using directives

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Shared;
using Infragistics.UniversalProvider;
using Infragistics.UniversalProvider.Exchange;
using System.ComponentModel.Design;
#endregion



namespace Infragistics.Web.UI.EditorControls
{
    #region WebSlider

    /// <summary>
    ///   <para>
    /// This control is <strong>WebSlider - UltraWebSlider</strong>.
    /// </para>
    ///
    ///   <para>
    ///     The data entry control that provides a slider-ruler interface. 
    ///   </para>
    /// </summary>
    [ToolboxData("<{0}:WebSlider runat=\"server\" ></{0}:WebSlider>")]
    [ToolboxBitmapAttribute(typeof(WebSlider), "WebSlider.png")]
    [UltraLicense("WebSlider")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [Designer(WebSlider.DesignerNamespace + "SliderDesigner," + WebSlider.DesignerAssembly)]
    public class WebSlider : ControlMain
    {
        #region Protected/internal members

        private SliderButton _plusButton;
        private SliderButton _minusButton;
        private SliderThumb _thumb1;
        private SliderThumb _thumb2;
        private SliderTrack _track;
        private SliderTickmarks _tickmarks;
        private SliderValueLabel _valueLabel;
        private SliderAutoPostBackFlags _autoPostBackFlags;
        private SliderFormatTickmarkLabelEventArgs _labelFormatter;
        /// <summary>
        /// Focus sets this flag instead of moving focus at once, because focus can only be applied
        /// when the control renders.
        /// </summary>
        internal bool setFocus = false;

        #endregion //Protected/internal members

        #region Private members

        private  double _min;
        private  double _max;
        private  double _range;
        /// <summary>
        /// NaN means "not set". The getters then substitute the minimum for this field and the
        /// maximum for _value2.
        /// </summary>
        private double _value1 = double.NaN;
        private double _value2 = double.NaN;
        private string _val1PercentString = "0%";
        private string _val2PercentString = "0%";
        private string _thumb1PercentString = "0%";
        private string _thumb2PercentString = "0%";
        /// <summary>
        /// The clamped working copies of the values. Only CalculateRenderValues assigns them; _val2
        /// only when a second thumb is enabled.
        /// </summary>
        private  double _val1;
        private  double _val2;
        private  double _val1Percent;
        private  double _val2Percent;
        private  double _firstTick;
        private  double _lastTick;
        /// <summary>
        /// This flag keeps CalculateRenderValues from running twice per request outside the
        /// designer.
        /// </summary>
        private  bool _calculated;
        private  string _valueLabelFormatString;
        private  string _valueFormatString;
        private bool _twoValueLabels;
        /// <summary>
        /// This flag is set in OnInit. Until then, changing the type does not convert values, and
        /// parsing uses the state before init.
        /// </summary>
        private bool _afterInit;
        private const SliderThumbsInteractionMode DefaultThumbsInteractionMode = SliderThumbsInteractionMode.Free;
        private const SliderMarginClickAction DefaultMarginClickAction = SliderMarginClickAction.LargeChange;
        private const SliderMarginClickAction DefaultMarginDoubleClickAction = SliderMarginClickAction.MoveToEnd;
        private const SliderValueType DefaultValueType = SliderValueType.Double;
        private const SliderContentAlignment DefaultContentAlignment = SliderContentAlignment.TrackCenter;

        /// <summary>
        /// These are the keys under which the RunBot store holds each property. Each must stay
        /// unique, and changing one changes the key that holds the stored value.
        /// </summary>
        private const string LargeChangeID = "S1";
        private const string SmallChangeID = "S2";
        private const string MinValueID = "S3";
        private const string MaxValueID = "S4";
        private const string OrientationID = "S5";
        private const string ValueTypeID = "S6";
        private const string FirstTickmarkValueID = "S7";
        private const string LastTickmarkValueID = "S8";
        private const string ContentAlignmentID = "S9";
        private const string EnableSecondaryValueID = "SA";
        private const string SnapToSmallChangeID = "SB";
        private const string ThumbsHolderCssClassID = "SD";
        private const string ThumbsInteractionModeID = "SE";
        private const string MarginClickActionID = "SH";
        private const string MarginDoubleClickActionID = "SK";
        private const string FocusableID = "SL";
        private const string HoverCssClassID = "SM";
        private const string FocusCssClassID = "SN";
        private const string DisabledCssClassID = "SO";
        private const string ShowPlusMinusButtonsID = "SP";
        private const string EnsureRelativePositionOfContainerInIEID = "SR";

        #endregion //Private members

        #region Public properties

        /// <summary>
        /// Gets or sets the value of the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Value determines the current <see cref="Value"/> of slider thumb. Setting the value causes the thumb to change its position on the slider.
        /// <br /> The value of slider thumb changes after user moves the thumb, clicks either <see cref="WebSlider.MinusButton">MinusButton</see> 
        /// or <see cref="WebSlider.PlusButton">PlusButton</see> or uses hot keys. Changing thumb position fires <see cref="WebSlider.ValueChanged">ValueChanged</see> 
        /// event. Initial value of slider can be set in HTML like this: &lt;ig:WebSlider Value="45" ...&gt;
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SecondaryValue"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object Value 
        {
            set
            {
                // The value goes through its string form so that an object of any supported type
                // is parsed under the current ValueType. A DateTime, a TimeSpan, a number or text
                // all end up as the same double.
                SetStringProp("ValueAsString", value, true);
            }
            get
            {
                // Passing true returns the type ValueType names, for example an int on an Int
                // slider or a DateTime on a DateTime slider.
                return DoubleToObject(ValueAsDouble, true);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Value property)
        /// </summary>
        /// <seealso cref="WebSlider.Value">Value Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeValue()
        {
            // This tests the raw field, not ValueAsDouble, because the getter would turn NaN into
            // the minimum and the value would always look set.
            return !double.IsNaN(_value1);
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Value property)
        /// </summary>
        /// <seealso cref="WebSlider.Value">Value Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetValue()
        {
            // The empty string parses to NaN, which returns Value to its unset state.
            SetStringProp("ValueAsString", String.Empty, true);
        }

        /// <summary>
        /// Gets or sets the value of the slider as <see cref="double"/>.
        /// </summary>
        /// <seealso cref="WebSlider.SecondaryValueAsDouble"/>
        /// <seealso cref="WebSlider.Value"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(Double.NaN)]
        public double ValueAsDouble
        {
            set
            {
                _value1 = value;
            }
            get
            {
                double val = _value1;
                // An unset Value reads as the minimum at run time. The designer still sees NaN
                // here, so the unset state stays visible there and is not written to markup.
                return double.IsNaN(val) && !this.DesignMode ? GetMinVal(ValueType) : val;
            }
        }

        /// <summary>
        /// Gets or sets the value of the slider as string.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// ValueAsString gets a valid number converted to the string if the relevant internal property was correctly initialized. Otherwise it returns an empty string. 
        /// It also lets you to set the value of slider thumb as string. Forms are also acceptable such as "2004-09-04 15:24:30" for slider of the <see cref="WebSlider.ValueType">ValueType</see> <code>DateTime</code> or "1.2:12:30:45.678" for the <code>TimeSpan</code>.
        /// </p>
        ///
        /// <p class="body">
        /// In case of the <code>DateTime</code> the result is the number of milliseconds since midnight of January 1 of the year 1, while for the <code>TimeSpan</code> the resulting number is the time interval in the millisecond units.
        /// </p>
        ///
        /// <p class="body">
        /// For the <code>TimeSpan</code>, a format is used which is acceptable by the standard <code>TimeSpan.Parse()</code> method (see document for the <code>TimeSpan</code> structure), but with the "." instead of ":" before milliseconds.
        /// </p>
        /// </remarks>
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.SecondaryValueAsString"/>
        /// <seealso cref="WebSlider.Value"/>
        [TypeConverter(typeof(ValueStringConverter))]
        [LocalizedCategory("LC_Behavior")]
        [DisplayName("Value")]
        [LocalizedDescription("LD_WebSlider_P_Value")]
        [EditorBrowsable(EditorBrowsableState.Never)] 
        [NotifyParentProperty(true)]
        public string ValueAsString 
        {
            get
            {
                return ObjectToString(ValueAsDouble, true);
            }
            set
            {
                // NaN is stored for an empty string, so clearing the text clears the value.
                _value1 = StringToDouble(value, true);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Value property)
        /// </summary>
        /// <seealso cref="WebSlider.Value">Value Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeValueAsString()
        {
            return ShouldSerializeValue();
        }

        /// <summary>
        /// Gets or sets the value of the secondary thumb if <see cref="WebSlider.EnableSecondaryValue">EnableSecondaryValue</see>
        /// property is true.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If you use a range selector with two thumbs then SecondaryValue determines the current position of 
        /// <b>secondary thumb</b>. Setting the SecondaryValue causes the thumb to change its position on the slider. <br />By default the next object is 
        /// used as SecondaryValue: data type is double for all settings except for TimeSpan = TimeSpan object,
        /// DateTime = DateTime object. If slider range is determined with MinValue and MaxValue, then relevant values of MinValue or MaxValue will be used.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.Value"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SecondaryValue
        {
            set
            {
                SetStringProp("SecondaryValueAsString", value, true);
            }
            get
            {
                return DoubleToObject(SecondaryValueAsDouble, true);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SecondaryValue property)
        /// </summary>
        /// <seealso cref="WebSlider.SecondaryValue">SecondaryValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeSecondaryValue()
        {
            return !double.IsNaN(_value2);
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SecondaryValue property)
        /// </summary>
        /// <seealso cref="WebSlider.SecondaryValue">SecondaryValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSecondaryValue()
        {
            SetStringProp("SecondaryValueAsString", String.Empty, true);
        }

        /// <summary>
        /// Gets or sets the value of the secondary thumb as double if <see cref="WebSlider.EnableSecondaryValue">EnableSecondaryValue</see>
        /// property is true.
        /// </summary>
        /// <seealso cref="WebSlider.ValueAsDouble"/>
        /// <seealso cref="WebSlider.SecondaryValue"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(Double.NaN)]
        public double SecondaryValueAsDouble
        {
            set
            {
                _value2 = value;
            }
            get
            {
                double val = _value2;
                // An unset SecondaryValue reads as the maximum at run time, so by default a range
                // selector spans the full range.
                return double.IsNaN(val) && !DesignMode ? GetMaxVal(ValueType) : val;
            }
        }

        /// <summary>
        /// Gets or sets the value of the secondary thumb as string if <see cref="WebSlider.EnableSecondaryValue">EnableSecondaryValue</see>
        /// property is true.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// SecondaryValueAsString gets a valid number converted to the string if the relevant internal property was correctly initialized. Otherwise it returns an empty string. 
        /// It also lets you to set the value of the secondary thumb of slider as string. Forms are also acceptable such as "2004-09-04 15:24:30" for slider of the <see cref="WebSlider.ValueType">ValueType</see> <code>DateTime</code> or "1.2:12:30:45.678" for the <code>TimeSpan</code>.
        /// </p>
        ///
        /// <p class="body">
        /// In case of the <code>DateTime</code> the result is the number of milliseconds since midnight of January 1 of the year 1, while for the <code>TimeSpan</code> the resulting number is the time interval in the millisecond units.
        /// </p>
        ///
        /// <p class="body">
        /// For the <code>TimeSpan</code>, a format is used which is acceptable by the standard <code>TimeSpan.Parse()</code> method (see document for the <code>TimeSpan</code> structure), but with the "." instead of ":" before milliseconds.
        /// </p>
        /// </remarks>
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.ValueAsString"/>
        /// <seealso cref="WebSlider.SecondaryValue"/>
        [TypeConverter(typeof(ValueStringConverter))]
        [LocalizedCategory("LC_Behavior")]
        [DisplayName("SecondaryValue")]
        [LocalizedDescription("LD_WebSlider_P_SecondaryValue")] 
        [EditorBrowsable(EditorBrowsableState.Never)] 
        [NotifyParentProperty(true)]
        public string SecondaryValueAsString 
        {
            get
            {
                return ObjectToString(SecondaryValueAsDouble, true);
            }
            set
            {
                _value2 = StringToDouble(value, true);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SecondaryValue property)
        /// </summary>
        /// <seealso cref="WebSlider.SecondaryValue">SecondaryValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeSecondaryValueAsString()
        {
            return ShouldSerializeSecondaryValue();
        }

        /// <summary>
        /// Gets or sets the <strong>LargeChange</strong> parameter, which changes the slider value by clicking the
        /// <see cref="WebSlider.PlusButton">PlusButton</see> or
        /// <see cref="WebSlider.MinusButton">MinusButton</see> or by using the hot keys with the bigger step or by clicking on the
        /// <see cref="WebSlider.Track">Track</see> when the
        /// <see cref="WebSlider.MarginClickAction">MarginClickAction</see> property equals <b>LargeChange</b> or
        /// <b>LargePlusSmallChange</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// LargeChange on mouse clicks on <see cref="WebSlider.Thumb">a thumb</see> by the width amount (in pixels) which equals <code>Right-Left</code>.<br />
        /// Setting of LargeChange, which has default setting of <b>NaN</b> to the <b>positive</b> value enables its using.
        /// </p>
        ///
        /// <p class="note">
        /// Note that the range between <code>MinValue</code> and <code>MaxValue</code> is divided into <code>100</code> small pixels, and a LargeChange unit is the range <code>(MaxValue-MinValue) / 10</code>. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.LargeChangeAsString"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.SmallChange"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object LargeChange
        {
            set
            {
                // Passing false stores a change on a DateTime slider as a duration, not a date.
                SetStringProp("LargeChangeAsString", value, false);
            }
            get
            {
                return StringToObject(LargeChangeAsString, false);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use LargeChange property)
        /// </summary>
        /// <seealso cref="WebSlider.LargeChange">LargeChange Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeLargeChange()
        {
            // An empty stored string means the change is unset and is not written to markup.
            return LargeChangeAsString.Length > 0;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use LargeChange property)
        /// </summary>
        /// <seealso cref="WebSlider.LargeChange">LargeChange Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        public void ResetLargeChange()
        {
            SetStringProp("LargeChangeAsString", String.Empty, false);
        }

        /// <summary>
        /// Gets or sets the <strong>LargeChange</strong> parameter, which changes the slider value by clicking the
        /// <see cref="WebSlider.PlusButton">PlusButton</see> or
        /// <see cref="WebSlider.MinusButton">MinusButton</see> or by using the hot keys with the bigger step or by clicking on the
        /// <see cref="WebSlider.Track">Track</see> when the
        /// <see cref="WebSlider.MarginClickAction">MarginClickAction</see> property equals <b>LargeChange</b> or
        /// <b>LargePlusSmallChange</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// LargeChangeAsDouble has setting NaN,  and also accepts <code>double</code> values.
        /// The returning value is double NaN if the underlying property was not properly initialized. Setting the large change to the <code>NaN</code> disables large changes.
        /// </p>
        ///
        /// <p class="note">
        /// Note that the range between <code>MinValue</code> and <code>MaxValue</code> is divided into <code>100</code> small pixels, and a LargeChange unit is the range <code>(MaxValue-MinValue) / 10</code>. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.LargeChange"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.SmallChangeAsDouble"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(Double.NaN)]
        public double LargeChangeAsDouble
        {
            set
            {
                SetStringProp("LargeChangeAsString", value, false);
            }
            get
            {
                return StringToDouble(LargeChangeAsString, false);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>LargeChange</strong> parameter, which changes the slider value by clicking the
        /// <see cref="WebSlider.PlusButton">PlusButton</see> or
        /// <see cref="WebSlider.MinusButton">MinusButton</see> or by using the hot keys with the bigger step or by clicking on the
        /// <see cref="WebSlider.Track">Track</see> when the
        /// <see cref="WebSlider.MarginClickAction">MarginClickAction</see> property equals <b>LargeChange</b> or
        /// <b>LargePlusSmallChange</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// LargeChangeAsString gets a valid number converted to the string if the relevant internal property was correctly initialized. Otherwise it returns an empty string. 
        /// It lets you set the value of LargeChange property as string.
        /// Forms are also acceptable such as "2004-09-04 15:24:30" for slider of the <see cref="WebSlider.ValueType">ValueType</see> <code>DateTime</code> or "1.2:12:30:45.678" for the <code>TimeSpan</code>.
        /// </p>
        ///
        /// <p class="body">
        /// In case of the <code>DateTime</code> the result is the number of milliseconds since midnight of January 1 of the year 1, while for the <code>TimeSpan</code> the resulting number is the time interval in the millisecond units.
        /// </p>
        ///
        /// <p class="body">
        /// For the <code>TimeSpan</code>, a format is used which is acceptable by the standard <code>TimeSpan.Parse()</code> method (see document for the <code>TimeSpan</code> structure), but with the "." instead of ":" before milliseconds.
        /// </p>
        ///
        /// <p class="note">
        /// Note that the range between <code>MinValue</code> and <code>MaxValue</code> is divided into <code>100</code> small pixels, and a LargeChange unit is the range <code>(MaxValue-MinValue) / 10</code>. 
        /// </p>
        /// </remarks>
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.LargeChange"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.SmallChangeAsString"/>
        [DefaultValue("")]
        [TypeConverter(typeof(ValueStringConverter))]
        [EditorBrowsable(EditorBrowsableState.Never)] 
        [LocalizedCategory("LC_Behavior")]
        [DisplayName("LargeChange")]
        [LocalizedDescription("LD_WebSlider_P_LargeChange")]
        [NotifyParentProperty(true)]
        public string LargeChangeAsString 
        {
            get
            {
                // SmallChange, LargeChange, MinValue, MaxValue and the tick bounds are kept as
                // strings under short keys in the RunBot store. The double and object properties
                // all read and write through these strings.
                return RunBot.GetValue(LargeChangeID,String.Empty);
            }
            set
            {
                RunBot.SetValue(LargeChangeID,value);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>SmallChange</strong> parameter, by which the slider value changes by clicking the
        /// <see cref="WebSlider.PlusButton">PlusButton</see> or
        /// <see cref="WebSlider.MinusButton">MinusButton</see> or by using the hot keys.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The SmallChange set to the positive value enables a slider value to have that small change on mouse clicks on the margin of a slider limb.
        /// </p>
        ///
        /// <p class="body">
        /// The SmallChange gives the minimal slider change which the WebSlider control can provide. If it is not set, the SmallChange is the range (MaxValue-MinValue) / 50.
        /// </p>
        ///
        /// <p class="body">
        /// Changing the small value of slider, is provided by clicking the <see cref="WebSlider.PlusButton">PlusButton</see> or <see cref="WebSlider.MinusButton">MinusButton</see> or by using hot keys by the amount of small change.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SmallChangeAsDouble"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.LargeChange"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SmallChange 
        {
            set
            {
                SetStringProp("SmallChangeAsString", value, false);
            }
            get
            {
                return StringToObject(SmallChangeAsString, false);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SmallChange property)
        /// </summary>
        /// <seealso cref="WebSlider.SmallChange">SmallChange Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeSmallChange()
        {
            return SmallChangeAsString.Length > 0;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SmallChange property)
        /// </summary>
        /// <seealso cref="WebSlider.SmallChange">SmallChange Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        public void ResetSmallChange()
        {
            SetStringProp("SmallChangeAsString", String.Empty, false);
        }

        /// <summary>
        /// Gets or sets the <strong>SmallChange</strong> parameter, by which the slider value changes by clicking the
        /// <see cref="WebSlider.PlusButton">PlusButton</see> or
        /// <see cref="WebSlider.MinusButton">MinusButton</see> or by using the hot keys.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The SmallChangeAsDouble default setting is NaN. It accepts <code>double</code> values, and returns the double NaN if the underlying property has not been properly initialized.
        /// </p>
        ///
        /// <p class="body">
        /// The SmallChange set to the positive value enables a slider value to have that small change on mouse clicks on the margin of a slider limb.
        /// </p>
        ///
        /// <p class="body">
        /// The SmallChange gives the minimal slider change which the WebSlider control can provide. If it is not set, the SmallChange is the range (MaxValue-MinValue) / 50.
        /// </p>
        ///
        /// <p class="body">
        /// Changing the small value of slider, is provided by clicking the <see cref="WebSlider.PlusButton">PlusButton</see> or <see cref="WebSlider.MinusButton">MinusButton</see> or by using hot keys by the amount of small change.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SmallChange"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.LargeChangeAsDouble"/>
        /// <seealso cref="WebSlider.SnapToSmallChange"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(Double.NaN)]
        public double SmallChangeAsDouble
        {
            set
            {
                SetStringProp("SmallChangeAsString", value, false);
            }
            get
            {
                return StringToDouble(SmallChangeAsString, false);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>SmallChange</strong> parameter, by which the slider value changes by clicking the
        /// <see cref="WebSlider.PlusButton">PlusButton</see> or
        /// <see cref="WebSlider.MinusButton">MinusButton</see> or by using the hot keys.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// SmallChangeAsString gets a valid number converted to the string if the relevant internal property was correctly initialized. Otherwise it returns an empty string. 
        /// It also lets you to set the value of SmallChangeAsString property as string. Forms are also acceptable such as "2004-09-04 15:24:30" for slider of the <see cref="WebSlider.ValueType">ValueType</see> <code>DateTime</code> or "1.2:12:30:45.678" for the <code>TimeSpan</code>.
        /// </p>
        ///
        /// <p class="body">
        /// In case of the <code>DateTime</code> the result is the number of milliseconds since midnight of January 1 of the year 1, while for the <code>TimeSpan</code> the resulting number is the time interval in the millisecond units.
        /// </p>
        ///
        /// <p class="body">
        /// For the <code>TimeSpan</code>, a format is used which is acceptable by the standard <code>TimeSpan.Parse()</code> method (see document for the <code>TimeSpan</code> structure), but with the "." instead of ":" before milliseconds.
        /// </p>
        ///
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// </remarks>
        /// <seealso cref="WebSlider.SmallChange"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.LargeChangeAsString"/>
        [DefaultValue("")]
        [TypeConverter(typeof(ValueStringConverter))]
        [EditorBrowsable(EditorBrowsableState.Never)] 
        [LocalizedCategory("LC_Behavior")]
        [DisplayName("SmallChange")]
        [LocalizedDescription("LD_WebSlider_P_SmallChange")]
        [NotifyParentProperty(true)]
        public string SmallChangeAsString 
        {
            get
            {
                return RunBot.GetValue(SmallChangeID,String.Empty);
            }
            set
            {
                RunBot.SetValue(SmallChangeID,value);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>MinValue</strong> parameter, the minimal value on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// MinValue has meaning only together with MaxValue, and its setting depends on the 
        /// <see cref="WebSlider.ValueType">ValueType</see> property. If these parameters are omitted, then between MinValue and MaxValue we have the next values: numeric types = 0:100, DateTime = midnight of the first day of the current year : midnight December 31 of the current year, TimeSpan = 1 hour : 2 hours. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object MinValue 
        {
            set
            {
                SetStringProp("MinValueAsString", value, true);
            }
            get
            {
                return StringToObject(MinValueAsString, true);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use MinValue property)
        /// </summary>
        /// <seealso cref="WebSlider.MinValue">MinValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeMinValue()
        {
            return MinValueAsString.Length > 0;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use MinValue property)
        /// </summary>
        /// <seealso cref="WebSlider.MinValue">MinValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMinValue()
        {
            SetStringProp("MinValueAsString", String.Empty, true);
        }

        /// <summary>
        /// Gets or sets the <strong>MinValue</strong> parameter, the minimal value on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// MinValue has meaning only together with <see cref="WebSlider.MaxValue">MaxValue</see> and has setting depending on the <see cref="WebSlider.ValueType">ValueType</see> property. The default setting is NaN and if these parameters are omitted then between MinValue and MaxValue we have the next values: numeric types = 0:100, <code>DateTime</code> = midnight of the first day of the current year : midnight December 31 of the current year, <code>TimeSpan</code> = 1 hour : 2 hours. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.MaxValueAsDouble"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(Double.NaN)]
        public double MinValueAsDouble
        {
            set
            {
                SetStringProp("MinValueAsString", value, true);
            }
            get
            {
                return StringToDouble(MinValueAsString, true);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>MinValue</strong> parameter, the minimal value on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// MinValueAsString gets a valid number converted to the string if the relevant internal property was correctly initialized. Otherwise it returns an empty string. 
        /// It also lets you to set the <code>MinValue</code> property as string. Forms are also acceptable such as "2004-09-04 15:24:30" for slider of the <see cref="WebSlider.ValueType">ValueType</see> <code>DateTime</code> or "1.2:12:30:45.678" for the <code>TimeSpan</code>, otherwise <code>MinValue</code> has meaning only together with <see cref="WebSlider.MaxValue">MaxValue</see> and has setting depending on the <see cref="WebSlider.ValueType">ValueType</see> property. If these parameters are omitted then between MinValue and MaxValue we have the next values: numeric types = 0:100, <code>DateTime</code> = midnight of the first day of the current year : midnight December 31 of the current year, <code>TimeSpan</code> = 1 hour : 2 hours. 
        /// </p>
        ///
        /// <p class="body">
        /// In case of the <code>DateTime</code> the result is the number of milliseconds since midnight of January 1 of the year 1, while for the <code>TimeSpan</code> the resulting number is the time interval in the millisecond units.
        /// </p>
        ///
        /// <p class="body">
        /// For the <code>TimeSpan</code>, a format is used which is acceptable by the standard <code>TimeSpan.Parse()</code> method (see document for the <code>TimeSpan</code> structure), but with the "." instead of ":" before milliseconds.
        /// </p>
        ///
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// </remarks>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.MaxValueAsString"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DefaultValue("")]
        [TypeConverter(typeof(ValueStringConverter))]
        [EditorBrowsable(EditorBrowsableState.Never)] 
        [LocalizedCategory("LC_Behavior")]
        [DisplayName("MinValue")]
        [LocalizedDescription("LD_WebSlider_P_MinValue")]
        [NotifyParentProperty(true)]
        public string MinValueAsString 
        {
            get
            {
                return RunBot.GetValue(MinValueID,String.Empty);
            }
            set
            {
                RunBot.SetValue(MinValueID,value);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>MaxValue</strong> parameter, the maximal value on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// If these parameters are omitted, then between MinValue and MaxValue we have the next values: numeric types = <code>0:100</code>, <code>DateTime</code> = <code>midnight of the first day of the current year : midnight December 31 of the current year</code>, <code>TimeSpan</code> = <code>1 hour : 2 hours</code>. This parameter has meaning only together with <see cref="WebSlider.MinValue">MinValue</see>.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.MinValueAsDouble"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object MaxValue 
        {
            set
            {
                SetStringProp("MaxValueAsString", value, true);
            }
            get
            {
                return StringToObject(MaxValueAsString, true);
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use MaxValue property)
        /// </summary>
        /// <seealso cref="WebSlider.MaxValue">MaxValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        protected bool ShouldSerializeMaxValue()
        {
            return MaxValueAsString.Length > 0;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use MaxValue property)
        /// </summary>
        /// <seealso cref="WebSlider.MaxValue">MaxValue Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)] 
        public void ResetMaxValue()
        {
            SetStringProp("MaxValueAsString", String.Empty, true);
        }

        /// <summary>
        /// Gets or sets the <strong>MaxValue</strong> parameter, the maximal value on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The default setting is <code>NaN</code> and if these parameters are omitted, then between MinValue and MaxValue we have the next values: numeric types = <code>0:100</code>, <code>DateTime</code> = <code>midnight of the first day of the current year : midnight December 31 of the current year</code>, <code>TimeSpan</code> = <code>1 hour : 2 hours</code>. This parameter has meaning only together with <see cref="WebSlider.MinValueAsDouble">MinValue</see>.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValueAsDouble"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(Double.NaN)]
        public double MaxValueAsDouble
        {
            set
            {
                SetStringProp("MaxValueAsString", value, true);
            }
            get
            {
                return StringToDouble(MaxValueAsString, true);
            }
        }

        /// <summary>
        /// Gets or sets the <strong>MaxValue</strong> parameter, the maximal value on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// MaxValueAsString gets a valid number converted to the string if the relevant internal property was correctly initialized. Otherwise it returns an empty string. 
        /// It also lets you set the MaxValue parameter as string. Forms are also acceptable such as "2004-09-04 15:24:30" for slider of the <see cref="WebSlider.ValueType">ValueType</see> <code>DateTime</code> or "1.2:12:30:45.678" for the <code>TimeSpan</code>. If these parameters are omitted, then between MinValue and MaxValue we have the next values: numeric types = <code>0:100</code>, <code>DateTime</code> = <code>midnight of the first day of the current year : midnight December 31 of the current year</code>, <code>TimeSpan</code> = <code>1 hour : 2 hours</code>. This parameter has meaning only together with <see cref="WebSlider.MinValueAsString">MinValue</see>.
        /// </p>
        ///
        /// <p class="body">
        /// In case of the <code>DateTime</code> the result is the number of milliseconds since midnight of January 1 of the year 1, while for the <code>TimeSpan</code> the resulting number is the time interval in the millisecond units.
        /// </p>
        ///
        /// <p class="body">
        /// For the <code>TimeSpan</code>, a format is used which is acceptable by the standard <code>TimeSpan.Parse()</code> method (see document for the <code>TimeSpan</code> structure), but with the "." instead of ":" before milliseconds.
        /// </p>
        ///
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// </remarks>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValueAsString"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DefaultValue("")]
        [TypeConverter(typeof(ValueStringConverter))]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [LocalizedCategory("LC_Behavior")]
        [DisplayName("MaxValue")]
        [LocalizedDescription("LD_WebSlider_P_MaxValue")]
        [NotifyParentProperty(true)]
        public string MaxValueAsString 
        {
            get
            {
                return RunBot.GetValue(MaxValueID,String.Empty);
            }
            set
            {
                RunBot.SetValue(MaxValueID,value);
            }
        }

        /// <summary>
        /// This property is currently <strong>OBSOLETE</strong> and is hidden.
        /// </summary>
        /// <b>NOTE:</b> This property is no longer supported
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.FirstTickmarkValueAsString"/>
        /// <seealso cref="WebSlider.LastTickmarkValueAsDouble"/>
        [DefaultValue(Double.NaN)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double FirstTickmarkValueAsDouble
        {
            set
            {
                SetStringProp("FirstTickmarkValueAsString", value, true);
            }
            get
            {
                return StringToDouble(FirstTickmarkValueAsString, true);
            }
        }

        /// <summary>
        /// This property is currently <strong>OBSOLETE</strong> and is hidden.
        /// </summary>
        /// <b>NOTE:</b>This property is no longer supported
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.FirstTickmarkValueAsDouble"/>
        /// <seealso cref="WebSlider.LastTickmarkValueAsString"/>
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string FirstTickmarkValueAsString 
        {
            get
            {
                return RunBot.GetValue(FirstTickmarkValueID,String.Empty);
            }
            set
            {
                RunBot.SetValue(FirstTickmarkValueID,value);
            }
        }

        /// <summary>
        /// This property is currently <strong>OBSOLETE</strong> and is hidden.
        /// </summary>
        /// <b>NOTE:</b>This property is no longer supported
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.LastTickmarkValueAsString"/>
        /// <seealso cref="WebSlider.FirstTickmarkValueAsDouble"/>
        [DefaultValue(Double.NaN)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double LastTickmarkValueAsDouble
        {
            set
            {
                SetStringProp("LastTickmarkValueAsString", value, true);
            }
            get
            {
                return StringToDouble(LastTickmarkValueAsString, true);
            }
        }

        /// <summary>
        /// This property is currently <strong>OBSOLETE</strong> and is hidden.
        /// </summary>
        /// <b>NOTE:</b>This property is no longer supported
        /// <p class="note">Please note that this property is only supplied for internal use and should not be used.</p>
        /// <seealso cref="WebSlider.FirstTickmarkValueAsString"/>
        /// <seealso cref="WebSlider.LastTickmarkValueAsDouble"/>
        [DefaultValue("")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string LastTickmarkValueAsString 
        {
            get
            {
                return RunBot.GetValue(LastTickmarkValueID,String.Empty);
            }
            set
            {
                RunBot.SetValue(LastTickmarkValueID,value);
            }
        }

        /// <summary>
        /// Gets or sets the value, 'type' of the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// WebSlider control provides accurate values between values, and allows slider thumbs to have any values between the minimum and the maximum.
        /// <br/>ValueType is a general parameter in which the most basic characteristic of the slider behavior is contained. It sets which type of object is used for coding the slider values. For instance, in the case of ValueType = <code>Float</code>, the WebSlider control provides values which are floating point numbers. And, in the consideration of WebSlider control, these numbers represent integers with respect to the <code>SmallChange</code>. (The range from <code>MinValue</code> to <code>MaxValue</code> is divided into 100 instead into <code>101</code> <code>SmallChanges</code>.)
        /// <br/>Setting ValueType (e.g. <see cref="WebSlider.TimeSpan">TimeSpan</see>) has also the effect of the provided accuracy. Note that for coding the TimeSpan type, the smallest element is the <b>millisecond</b>, (which means that there are more than <code title="even if 1zillion mistakes in the numbers are made">zillium</code>, about a <code title="you may express &quot;thousandillion&quot; instead">thousandillion</code>, <code title="such it would take more than a lifetime to access">SmallChanges</code>!)
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SmallChange"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DefaultValue(WebSlider.DefaultValueType)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_ValueType")]
        [NotifyParentProperty(true)]
        public SliderValueType ValueType 
        {
            get
            {
                return (SliderValueType)RunBot.GetValue(ValueTypeID,(int)DefaultValueType);
            }
            set
            {
				SliderValueType oldValueType = ValueType;
				double val = double.NaN;
				double sec = double.NaN;
				double min = double.NaN;
				double max = double.NaN;
				double first = double.NaN;
				double last = double.NaN;
				double smallch = double.NaN;
				double largech = double.NaN;

				// The type conversion runs only after OnInit, that is, after the markup attributes
				// are applied. While markup is being parsed, the order of attributes is arbitrary,
				// and converting then would read stored strings under a type they were not written
				// for. Setting the same type again also does nothing beyond storing it.
				if (_afterInit && oldValueType != value)
				{
					// All stored values are kept as strings whose format depends on ValueType.
					// When the type moves across this enum boundary in either direction, the old
					// strings would be read wrongly under the new type. So each one is decoded to
					// a double under the old type here, and encoded again under the new type once
					// the new type is stored.
					if ((int)oldValueType >= 7 ||
						(int)value >= 7)
					{
						//Need to update internal property if changed from/to 7 & more
						//to keep proper internal value.
						if (DesignMode)
						{
							val = _value1;
							sec = _value2;
						}
						min = MinValueAsDouble;
						max = MaxValueAsDouble;
						first = FirstTickmarkValueAsDouble;
						last = LastTickmarkValueAsDouble;
						// SmallChange and LargeChange are re-encoded only when one side of the
						// change is below the boundary. Between two types that are both on or
						// above it, the string form of a change does not differ.
						if ((int)oldValueType < 7 ||
							(int)value < 7)
						{
							smallch = SmallChangeAsDouble;
							largech = LargeChangeAsDouble;
						}
					}
				}
                // The new type must be stored after every value was read under the old type and
                // before any of them is written again. If this line moved up, the values would be
                // read under the new type. If it moved down, they would be written under the old
                // one.
                RunBot.SetValue(ValueTypeID,(int)value);

				// NaN marks a value that was not read or was never set. Such values are left alone
				// rather than written as empty strings.
				if (!double.IsNaN(val))
					SetStringProp("ValueAsString", val, true);

				if (!double.IsNaN(sec))
					SetStringProp("SecondaryValueAsString", sec, true);

				if (!double.IsNaN(min))
					MinValueAsDouble = min;

				if (!double.IsNaN(max))
					MaxValueAsDouble = max;

				if (!double.IsNaN(first))
					FirstTickmarkValueAsDouble = first;

				if (!double.IsNaN(last))
					LastTickmarkValueAsDouble = last;

				if (!double.IsNaN(smallch))
					SmallChangeAsDouble = smallch;

				if (!double.IsNaN(largech))
					LargeChangeAsDouble = largech;
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the slider: Horizontal or Vertical.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The slider orientation is determined by relative dimensions and its position of the minimal and maximal values. 
        /// We note that the slider is automatically a vertical or a horizontal slider as soon as the height is greater than 1.5 times the width.
        /// </p>
        ///
        /// <p class="body">
        /// The numbers typed in the <code>MinValue</code> and <code>MaxValue</code> fields of those values that are to appear on the slider, are of the type that are determined by the type of the slider, and are coordinated by the slider orientation. 
        /// </p>
        ///
        /// <p class="body">
        /// For instance, in a horizontal slider, typing <code>(20, 1000)</code> will specify the range between 20 and 1000, where the left end of the slider equals 20 and right end is 1000. Setting <code>SnapToSmallChange</code> instructs the WebSlider control to put slider thumb right at the end of current place: LargeChange, SmallChange etc.
        /// </p>
        ///
        /// <p class="body">
        /// The vertical position of the slider, using the same convention, is specified by the order <code>(1000, 20)</code>, where <code>1000</code> corresponds to the top, while <code>20</code> corresponds to the bottom. <code>400</code> is in the middle of the slider.
        /// </p>
        ///
        /// <p class="body">
        /// Generalization to slider behavior: 
        /// </p>
        /// <li>
        /// <p>Slider range is set by entering values into the two field min and max </p>
        /// </li>
        /// <li>
        /// <p>Values on horizontal sliders may be entered in an increasing sequence: (left, right), or (top, bottom) for vertical sliders. 
        /// </p>
        /// </li>
        /// <li>
        /// <p>The range of a slider always goes from left to right, (or top to bottom) in the increasing order. In this way a horizontal slider may be constructed using the order (right, left), or (20, 500).
        /// </p>
        /// </li>
        /// <li>
        /// <p>Also, in this way every tick mark shows a value in an increasing order from left to right, or from top to bottom. This enables maintaining general sliding conventions, because the value that is coded by the left end of a horizontal slider is always smaller than the value which is located at its right end. For vertical sliders, the bottom value is a lower value, while the top end designates the greatest value.
        /// </p>
        /// </li>
        /// </remarks>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_Orientation")]
        [DefaultValue(Orientation.Horizontal)]
        [NotifyParentProperty(true)]
        public Orientation Orientation
        {
            set
            {
                RunBot.SetValue(OrientationID, (int)value);
            }
            get 
            {
                return (Orientation)RunBot.GetValue(OrientationID, (int)Orientation.Horizontal);
            }
        }

        /// <summary>
        /// Gets or sets whether the value range selector mode (two thumbs) is enabled.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Use EnableSecondaryValue=true to change thumb's position depending on the value of the second thumb.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SecondaryValue"/>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_EnableSecondaryValue")] 
        [NotifyParentProperty(true)]
        public bool EnableSecondaryValue
        {
            set
            {
                RunBot.SetValue(EnableSecondaryValueID,value);
            }
            get
            {
                return RunBot.GetValue(EnableSecondaryValueID,false);
            }
        }

        /// <summary>
        /// Gets or sets whether the plus and minus buttons are shown.
        /// </summary>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        [DefaultValue(true)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_ShowPlusMinusButtons")] 
        [NotifyParentProperty(true)]
        public bool ShowPlusMinusButtons
        {
            set
            {
                RunBot.SetValue(ShowPlusMinusButtonsID, value);
            }
            get
            {
                return RunBot.GetValue(ShowPlusMinusButtonsID, true);
            }
        }

        /// <summary>
        /// Gets or sets how the slider thumbs can be rearranged.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The SliderThumbsInteractionMode property determines whether and how the thumbs can be rearranged. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.ValueType"/>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [DefaultValue(WebSlider.DefaultThumbsInteractionMode)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_ThumbsInteractionMode")] 
        [NotifyParentProperty(true)]
        public SliderThumbsInteractionMode ThumbsInteractionMode
        {
            set
            {
                RunBot.SetValue(ThumbsInteractionModeID,(int)value);
            }
            get
            {
                return (SliderThumbsInteractionMode)RunBot.GetValue(ThumbsInteractionModeID,(int)DefaultThumbsInteractionMode);
            }
        }

        /// <summary>
        /// Gets or sets whether and how slider thumbs are moved on mouse click on the slider track.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The MarginClickAction property determines the action following a mouse click on either side of the thumb, i.e. on the slider track. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.Track"/>
        [DefaultValue(WebSlider.DefaultMarginClickAction)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_MarginClickAction")] 
        [NotifyParentProperty(true)]
        public SliderMarginClickAction MarginClickAction
        {
            set
            {
                RunBot.SetValue(MarginClickActionID,(int)value);
            }
            get
            {
                return (SliderMarginClickAction)RunBot.GetValue(MarginClickActionID,(int)DefaultMarginClickAction);
            }
        }

        /// <summary>
        /// Gets or sets whether and how slider thumbs are moved on mouse double click on the slider track.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The MarginClickAction property determines the action following a mouse double click on either side of the thumb, i.e. on the slider track. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.MarginClickAction"/>
        [DefaultValue(WebSlider.DefaultMarginDoubleClickAction)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_MarginDoubleClickAction")] 
        [NotifyParentProperty(true)]
        public SliderMarginClickAction MarginDoubleClickAction
        {
            set
            {
                RunBot.SetValue(MarginDoubleClickActionID,(int)value);
            }
            get
            {
                return (SliderMarginClickAction)RunBot.GetValue(MarginDoubleClickActionID,(int)DefaultMarginDoubleClickAction);
            }
        }

        /// <summary>
        /// Gets or sets whether the thumb will instantly snap to 'step' when dragging it.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// SnapToSmallChange changes the thumb's position continuously as the user drags it in case setil is false.<br />
        /// SnapToSmallChange moves the thumb to the value that is multiple of SmallChange distance when the user releases the thumb.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SmallChange"/>
        /// <seealso cref="WebSlider.MaxValue"/>
        /// <seealso cref="WebSlider.MinValue"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        /// <seealso cref="WebSlider.EnableSecondaryValue"/>
        /// <seealso cref="WebSlider.ValueType"/>
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_SnapToSmallChange")] 
        [NotifyParentProperty(true)]
        public bool SnapToSmallChange
        {
            set
            {
                RunBot.SetValue(SnapToSmallChangeID,value);
            }
            get
            {
                return RunBot.GetValue(SnapToSmallChangeID,false);
            }
        }
  
        /// <summary>
        /// Gets or sets whether focus can be placed on the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Setting Focusable to <code>true</code> gives a possibility for the keyboard button to act. For instance, using the right arrow button moves slider right (if orientation is horizontal) by the amount of small change.<br />
        /// If Focusable is set to <code>false</code>, then the slider cannot obtain focus, (and keyboard input will go to a control in the back) and other keyboard operations are also not operative.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.SmallChange"/>
        /// <seealso cref="WebSlider.ThumbsInteractionMode"/>
        [DefaultValue(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_Focusable")] 
        [NotifyParentProperty(true)]
        public bool Focusable
        {
            set
            {
                RunBot.SetValue(FocusableID,value);
            }
            get
            {
                return RunBot.GetValue(FocusableID,true);
            }
        }

        /// <summary>
        /// Whether main div should have style='position:relative' in IE.
        /// </summary>
        /// <p class="note">This is a workaround for <a href="http://support.microsoft.com/kb/927917/en-us">this MSHTML bug</a>. Default is false. Please note that if you have another relative positioned element and move WebSlider in that container then you must set this to true.</p>
        [DefaultValue(false)]
        [Browsable(false)]
        public bool EnsureRelativePositionOfContainerInIE
        {
            set
            {
               RunBot.SetValue(EnsureRelativePositionOfContainerInIEID, value);
            }
            get
            {
               return RunBot.GetValue(EnsureRelativePositionOfContainerInIEID, false);
            }
        }

        /// <summary>
        /// Determines the name of cascading style sheet class that define the appearance of the thumbs holder element.
        /// </summary>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_ThumbsHolderCssClass")] 
        [NotifyParentProperty(true)]
        public string ThumbsHolderCssClass 
        {
            set
            {
                RunBot.SetValue(ThumbsHolderCssClassID,value);
            }
            get
            {
                return RunBot.GetValue(ThumbsHolderCssClassID,String.Empty);
            }
        }

        /// <summary>
        /// Determines if contents should float or follow the thumb(s) when EnableSecondaryValue is true.
        /// </summary>
        [DefaultValue(WebSlider.DefaultContentAlignment)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_ContentAlignment")] 
        [NotifyParentProperty(true)]
        public SliderContentAlignment ContentAlignment
        {
            set
            {
                RunBot.SetValue(ContentAlignmentID,(int)value);
            }
            get
            {
                return (SliderContentAlignment)RunBot.GetValue(ContentAlignmentID,(int)DefaultContentAlignment);
            }
        }

        /// <summary>
        /// Gets or sets the name of the cascading style sheet (CSS) class rendered by the Web server control on the client.
        /// </summary>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_CssClass")] 
        [NotifyParentProperty(true)]
        public override string CssClass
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

        /// <summary>
        /// Gets or sets the name of the cascading style sheet (CSS) class rendered by the Web server control on the client when a mouse is hovering over any part except parts specified by DisabledCssClass.
        /// </summary>
        /// <seealso cref="WebSlider.DisabledCssClass"/>
        /// <seealso cref="WebSlider.HoverCssClass"/>
        /// <seealso cref="WebSlider.FocusCssClass"/>
        /// <seealso cref="WebSlider.CssClass"/>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_HoverCssClass")] 
        [NotifyParentProperty(true)]
        public string HoverCssClass
        {
            set
            {
                RunBot.SetValue(HoverCssClassID,value);
            }
            get
            {
                return RunBot.GetValue(HoverCssClassID,String.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the name of the cascading style sheet (CSS) class rendered by the Web server control on the client when a button gets focus.
        /// </summary>
        /// <seealso cref="WebSlider.HoverCssClass"/>
        /// <seealso cref="WebSlider.FocusCssClass"/>
        /// <seealso cref="WebSlider.CssClass"/>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_FocusCssClass")] 
        [NotifyParentProperty(true)]
        public string FocusCssClass
        {
            set
            {
                RunBot.SetValue(FocusCssClassID,value);
            }
            get
            {
                return RunBot.GetValue(FocusCssClassID,String.Empty);
            }
        }
        
        /// <summary>
        /// Gets or sets the name of the cascading style sheet (CSS) class rendered by the Web server control on the client if any part of the widget (input or button) is disabled.
        /// </summary>
        /// <seealso cref="WebSlider.HoverCssClass"/>
        /// <seealso cref="WebSlider.FocusCssClass"/>
        /// <seealso cref="WebSlider.CssClass"/>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_DisabledCssClass")] 
        [NotifyParentProperty(true)]
        public string DisabledCssClass
        {
            set
            {
                RunBot.SetValue(DisabledCssClassID,value);
            }
            get
            {
                return RunBot.GetValue(DisabledCssClassID,String.Empty);
            }
        }

        /// <summary>
        /// Specifies the background color of the Web server control.
        /// </summary>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        [Editor(WebSlider.EditorNamespace + "ColorUITypeEditor," + WebSlider.EditorAssembly, typeof(UITypeEditor))]
        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        
        /// <summary>
        /// Specifies the foreground color of the Web server control.
        /// </summary>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        [Editor(WebSlider.EditorNamespace + "ColorUITypeEditor," + WebSlider.EditorAssembly, typeof(UITypeEditor))]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the border color of the Web server control.
        /// </summary>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        [Editor(WebSlider.EditorNamespace + "ColorUITypeEditor," + WebSlider.EditorAssembly, typeof(UITypeEditor))]
        public override System.Drawing.Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                base.BorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the border width of the outer border of the Web server control.
        /// </summary>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        public override System.Web.UI.WebControls.Unit BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
            set
            {
                base.BorderWidth = value;
            }
        }
        
        /// <summary>
        /// Specifies the border style of the outer border of the Web server control.
        /// </summary>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        public override System.Web.UI.WebControls.BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Specifies the width of the Web server control.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The height and width of slider give the slider orientation and its effective range of values.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        public override System.Web.UI.WebControls.Unit Width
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

        /// <summary>
        /// Specifies the height of the Web server control.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The height and width of slider give the slider orientation and its effective range of values.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.CssClass"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Track"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ValueLabel"/>
        /// <seealso cref="WebSlider.Tickmarks"/>
        [NotifyParentProperty(true)]
        public override System.Web.UI.WebControls.Unit Height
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
        /// Determines various properties of interval tick marks (may be major or minor tick marks).
        /// </summary>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.BackColor"/>
        /// <seealso cref="WebSlider.ForeColor"/>
        /// <seealso cref="WebSlider.BorderColor"/>
        /// <seealso cref="WebSlider.BorderWidth"/>
        /// <seealso cref="WebSlider.BorderStyle"/>
        /// <seealso cref="WebSlider.Width"/>
        /// <seealso cref="WebSlider.Height"/>
        /// <seealso cref="WebSlider.Orientation"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_Tickmarks")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderTickmarks Tickmarks
        {
            get
            {
                // Each sub-object is created on first access and passed the current tracking
                // state. An object created after tracking began still records its changes in view
                // state.
                if (_tickmarks == null)
                    _tickmarks = new SliderTickmarks(this, IsTrackingViewState);
                return _tickmarks;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Tickmarks property)
        /// </summary>
        /// <seealso cref="WebSlider.Tickmarks">Tickmarks Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeTickmarks()
        {
            return _tickmarks != null && !_tickmarks.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Tickmarks property)
        /// </summary>
        /// <seealso cref="WebSlider.Tickmarks">Tickmarks Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTickmarks()
        {
            // Reset is called only when the object exists and holds settings, so resetting never
            // creates an empty object.
            if (ShouldSerializeTickmarks())
                Tickmarks.Reset(); 
        }

        /// <summary>
        /// Determines various appearance details of the main slider thumb.
        /// </summary>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.SecondaryThumb"/>
        /// <seealso cref="WebSlider.Track"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_Thumb")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderThumb Thumb
        {
            get
            {
                if (_thumb1 == null)
                    _thumb1 = new SliderThumb(IsTrackingViewState);
                return _thumb1;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Thumb property)
        /// </summary>
        /// <seealso cref="WebSlider.Thumb">Thumb Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeThumb()
        {
            return _thumb1 != null && !_thumb1.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Thumb property)
        /// </summary>
        /// <seealso cref="WebSlider.Thumb">Thumb Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetThumb()
        {
            if (ShouldSerializeThumb())
                Thumb.Reset(); 
        }

        /// <summary>
        /// Determines various appearance details of the secondary slider thumb, if any.
        /// </summary>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Thumb"/>
        /// <seealso cref="WebSlider.Track"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_SecondaryThumb")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderThumb SecondaryThumb
        {
            get
            {
                if (_thumb2 == null)
                    _thumb2 = new SliderThumb(IsTrackingViewState);
                return _thumb2;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SecondaryThumb property)
        /// </summary>
        /// <seealso cref="WebSlider.SecondaryThumb">SecondaryThumb Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSecondaryThumb()
        {
            return _thumb2 != null && !_thumb2.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use SecondaryThumb property)
        /// </summary>
        /// <seealso cref="WebSlider.SecondaryThumb">SecondaryThumb Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSecondaryThumb()
        {
            if (ShouldSerializeSecondaryThumb())
                SecondaryThumb.Reset(); 
        }

        /// <summary>
        /// Determines various appearance details of slider track.
        /// </summary>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.Thumb"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_Track")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderTrack Track
        {
            get
            {
                if (_track == null)
                    _track = new SliderTrack(IsTrackingViewState);
                return _track;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Track property)
        /// </summary>
        /// <seealso cref="WebSlider.Track">Track Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeTrack()
        {
            return _track != null && !_track.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use Track property)
        /// </summary>
        /// <seealso cref="WebSlider.Track">Track Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTrack()
        {
            if (ShouldSerializeTrack())
                Track.Reset(); 
        }
        
        /// <summary>
        /// Determines what small button does when the user clicks it and determines appearance parameters of the plus button.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the control places to button like this: MinusButton.. S, PlusButton..E, but you can place the buttons separately from the WebSlider slider track by adjusting object's properties: MinusButton.Left=70 will place this button farther towards minus side. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.ShowPlusMinusButtons"/>
        /// <seealso cref="WebSlider.MinusButton"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_PlusButton")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderButton PlusButton
        {
            get
            {
                if (_plusButton == null)
                    _plusButton = new SliderButton(IsTrackingViewState);
                return _plusButton;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use PlusButton property)
        /// </summary>
        /// <seealso cref="WebSlider.PlusButton">PlusButton Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializePlusButton()
        {
            return _plusButton != null && !_plusButton.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use PlusButton property)
        /// </summary>
        /// <seealso cref="WebSlider.PlusButton">PlusButton Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPlusButton()
        {
            if (ShouldSerializePlusButton())
                PlusButton.Reset(); 
        }

        /// <summary>
        /// Determines what small button does when user clicks it and determines appearance parameters of the minus button.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the control places to button like this: MinusButton.. S, PlusButton..E, but you can place the buttons separately from the WebSlider slider track by adjusting object's properties: MinusButton.Left=70 will place this button farther towards minus side. 
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.ShowPlusMinusButtons"/>
        /// <seealso cref="WebSlider.PlusButton"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_MinusButton")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderButton MinusButton
        {
            get
            {
                if (_minusButton == null)
                    _minusButton = new SliderButton(IsTrackingViewState);
                return _minusButton;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use MinusButton property)
        /// </summary>
        /// <seealso cref="WebSlider.MinusButton">MinusButton Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeMinusButton()
        {
            return _minusButton != null && !_minusButton.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use MinusButton property)
        /// </summary>
        /// <seealso cref="WebSlider.MinusButton">MinusButton Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetMinusButton()
        {
            if (ShouldSerializeMinusButton())
                MinusButton.Reset(); 
        }
        
        /// <summary>
        /// Determines various properties of the <code>ValueLabel</code>, which may be shown above/below of the slider thumb.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The ValueLabel is positioned above or below the WebSlider control depending on the <see cref="WebSlider.Orientation">Orientation</see> property of the control.
        /// </p>
        /// </remarks>
        /// <seealso cref="WebSlider.Orientation"/>
        /// <seealso cref="WebSlider.ThumbsHolderCssClass"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WebSlider_P_ValueLabel")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public SliderValueLabel ValueLabel
        {
            get
            {
                if (_valueLabel == null)
                    _valueLabel = new SliderValueLabel(IsTrackingViewState);
                return _valueLabel;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use ValueLabel property)
        /// </summary>
        /// <seealso cref="WebSlider.ValueLabel">ValueLabel Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeValueLabel()
        {
            return _valueLabel != null && !_valueLabel.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use ValueLabel property)
        /// </summary>
        /// <seealso cref="WebSlider.ValueLabel">ValueLabel Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetValueLabel()
        {
            if (ShouldSerializeValueLabel())
                ValueLabel.Reset(); 
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_ClientEvents")]
        [NotifyParentProperty(true)]
        public virtual SliderClientEvents ClientEvents
        {
            get
            {
                // The events object comes from the base class, which builds it through
                // CreateClientEvents below.
                return (SliderClientEvents)GetClientEventsObject();
            } 
        }

        protected override ClientEventsBase CreateClientEvents()
        {
            return new SliderClientEvents(this, IsTrackingViewState);
        }

        /// <summary>
        /// Determines when the control should cause postback of the web page.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the WebInput implements the Ignite UI Postback Architecture where all the events are stored by the client-side code and then transmitted back to the server upon clicking some specified element (<code>WebDataGrid</code> control does not postpone the events but posts the page back every time an event occurs). This may happen when the user submits the form by clicking the submit button, or by hitting "Enter" when the focus is on the input element of GWebInput/GWebSlider. Also, postback may occur when focus goes to some other location on the page, e.g. clicking a native non-Infragistics button. This different postback occurrence is determined by this class.
        /// </p>
        ///
        /// <p class="body">If you need real-time postback on user actions (such as pressing a button, typing text into the box), you may determine in this object which events should cause an immediate postback.
        /// </p>
        /// </remarks>
        /// <example>To cause postback on every change in the value of WebInput from the client, you may set in declaration:
        /// <p>&lt;ig:WebInput ... &gt;</p>
        /// <p>&nbsp;&nbsp;&lt;ClientEvents ValueChanged="onValueChanged" /&gt;</p>
        /// <p>&lt;/ig:WebInput ...&gt;</p>
        /// 
        /// to set some JavaScript code to run in a client-side event you may edit the
        /// HTML code in VWD's source area:
        /// <listing>
        /// &lt;script type="text/javascript"&gt;
        /// 	function onValueChanged(sender, value) {
        /// 		if (!event) event = window.event;
        /// 		//event.returnValue = false;
        /// 		//event.cancelValue = true;
        /// 	}
        /// &lt;/script&gt;
        /// </listing>
        /// 
        /// </example>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebSlider_P_AutoPostBackFlags")]
        [NotifyParentProperty(true)]
        public SliderAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (_autoPostBackFlags == null)
                    _autoPostBackFlags = new SliderAutoPostBackFlags(IsTrackingViewState);
                return _autoPostBackFlags;
            }
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use AutoPostBackFlags property)
        /// </summary>
        /// <seealso cref="WebSlider.AutoPostBackFlags">AutoPostBackFlags Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            return _autoPostBackFlags != null && !_autoPostBackFlags.IsEmpty;
        }

        /// <summary>
        /// This method is not intended to be used directly from your code. (Use AutoPostBackFlags property)
        /// </summary>
        /// <seealso cref="WebSlider.AutoPostBackFlags">AutoPostBackFlags Property</seealso>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAutoPostBackFlags()
        {
            if (ShouldSerializeAutoPostBackFlags())
                AutoPostBackFlags.Reset(); 
        }
        #endregion //Public properties

        #region Public methods
        /// <summary>
        /// Requests that focus is set to the WebSlider when it is rendered.
        /// </summary>
        public override void Focus()
        {
            // This only sets a flag. The request to focus is applied when the control renders.
            this.setFocus = true;
        }

        #endregion //Public methods

        #region Protected/Private methods

        /// <summary>
        /// Called to create an instance of the <b>SliderRunBot</b> that will keep the WebSlider's state.
        /// </summary>
        /// <returns></returns>
        protected override Infragistics.Web.UI.Framework.RunBot CreateRunBot()
        {
            return new SliderRunBot(this);
        }       
        
        /// <summary>
        /// Called to create an instance of the renderer object that will render this the WebSlider's HTML.
        /// </summary>
        /// <returns></returns>
        protected override RendererBase CreateRenderer()
        {
            return new SliderRenderer();
        }

        /// <summary>
        /// When MinValue is unset, the default depends on the type. DateTime uses midnight on
        /// January 1 of the current year in milliseconds. TimeSpan uses one hour, 3,600,000 ms.
        /// Every other type uses 0.
        /// </summary>
        private double GetMinVal(SliderValueType type)
        {
            // Passing false keeps the result a double while still clamping it to the limits of the
            // type. NaN passes through unchanged, so the test below can see "unset".
            double val = (double)DoubleToObject(MinValueAsDouble,false);
            if (!double.IsNaN(val))
                return val;
            if (type == SliderValueType.DateTime)
            {
                DateTime now = DateTime.Today;
                now = new DateTime(now.Year,1,1);
                // Ticks are 100 ns units, so dividing by 10000 gives milliseconds, the unit this
                // class uses for every date value.
                return now.Ticks / 10000;
            }
            if (type == SliderValueType.TimeSpan)
            {
                return TimeSpan.FromHours(1.0).Ticks / 10000;
            }
            return 0.0;
        }

        /// <summary>
        /// This mirrors GetMinVal. The DateTime default is midnight at the start of December 31 of
        /// the current year, the TimeSpan default is two hours (7,200,000 ms), and every other type
        /// uses 100.
        /// </summary>
        private double GetMaxVal(SliderValueType type)
        {
            double val = (double)DoubleToObject(MaxValueAsDouble,false);
            if (!double.IsNaN(val))
                return val;
            if (type == SliderValueType.DateTime)
            {
                DateTime now = DateTime.Today;
                // This is midnight at the start of December 31, not its end, so the default range
                // stops one day short of the full year.
                now = new DateTime(now.Year,12,31);
                return now.Ticks / 10000;
            }
            if (type == SliderValueType.TimeSpan)
            {
                return TimeSpan.FromHours(2.0).Ticks / 10000;
            }
            return 100.0;
        }

        /// <summary>
        /// This method works out everything the renderer and the client script need: the range,
        /// clamped values, percent positions, tick bounds and format strings. Outside the designer
        /// it runs only once per instance, so the values it caches reflect the properties as they
        /// were at the first call. In the designer it runs again on every call, so property edits
        /// show up.
        /// </summary>
        internal void CalculateRenderValues()
        {
            if (_calculated)
                return;
            if (!this.DesignMode)
                _calculated = true;

            SliderValueType type = ValueType;
            _min = GetMinVal(type);
            _max = GetMaxVal(type);
            // MinValue and MaxValue may be given in either order. The smaller one always becomes
            // _min, so for example (1000, 20) gives _min = 20 and _max = 1000.
            if (_max < _min)
            {
                double swap = _min;
                _min = _max;
                _max = swap;
            }
            // A zero range would make every percent below a division by zero. At run time this is
            // rejected with an exception. In the designer the range is widened to one unit
            // instead, so the preview still draws.
            if (_min == _max)
            {
                if (!this.DesignMode)
                {
                    // <summary>
                    // Slider maximum and minimal values should be different. This exception is designated to the WebSlider control's input parameters: when MinValue and MaxValue are the same
                    // the slider control with the thumb placed in the middle of this slider is unable to populate all of the slider limb, because of the zero effective range between these ends.
                    // </summary>
                    //Slider_MaxMinValuesException
                    string fmt = SR.GetString("LS_Slider_MaxMinValuesException");
                    // Check that resource string wasn't broken and doesn't contain {0} and {1}
                    if (fmt == null || fmt.IndexOf("{1}") < 0)
                    {
                        // For information only
                        fmt = "The MaxValue={0} and MinValue={1} of WebSlider should not have same values";
                    }
                    // The values are formatted with the invariant culture, so the message shows
                    // '.' as the decimal separator on any server.
                    fmt = string.Format(CultureInfo.InvariantCulture, fmt, _max, _min);
                    throw new ArgumentException(fmt);
                }
                else
                    _max = _min + 1.0;
            }
            _range = _max - _min;

            // An unset Value starts at the minimum, and any Value outside the range is pulled to
            // the nearer end. The stored _value1 itself stays unchanged.
            _val1 = _value1;
            if (double.IsNaN(_val1))
                _val1 = _min;
            if (_val1 < _min)
                _val1 = _min;
            if (_val1 > _max)
                _val1 = _max;
            // This is the position along the track in percent. For example, with min 20, max 1000
            // and value 510, (510 - 20) / 980 * 100 gives 50. The clamps below only guard against
            // rounding just past 0 or 100.
            _val1Percent = (_val1 - _min) / _range * 100.0;
            if (_val1Percent > 100.0)
                _val1Percent = 100.0;
            if (_val1Percent < 0.0)
                _val1Percent = 0.0;
            // With one thumb, the second percent mirrors the first, so anything that reads both
            // gets matching positions.
            _val2Percent = _val1Percent;

            bool enableSecondaryValue = EnableSecondaryValue;
            if (enableSecondaryValue)
            {
                // An unset SecondaryValue starts at the maximum, so by default the two thumbs span
                // the whole range.
                _val2 = _value2;
                if (double.IsNaN(_val2))
                    _val2 = _max;
                if (_val2 < _min)
                    _val2 = _min;
                if (_val2 > _max)
                    _val2 = _max;

                SliderThumbsInteractionMode mode = ThumbsInteractionMode;
                // Outside Free mode, the thumbs may not cross. A SecondaryValue below Value is
                // therefore rejected here rather than rendered in a state the thumbs could not
                // reach. Equal values are allowed.
                if (_val2 < _val1 && mode != SliderThumbsInteractionMode.Free)
                {
                    // <summary>
                    // The value of SecondaryValue should be larger than the value of the Value when ThumbsInteractionMode is not Free.
                    // </summary>
                    //LS_Slider_NotFreeValuesException
                    string fmt = SR.GetString("LS_Slider_NotFreeValuesException");
                    // Check that resource string wasn't broken and contains {1}
                    if (fmt == null || fmt.IndexOf("{1}") < 0)
                    {
                        // For information only
                        fmt = "If ThumbsInteractionMode property of WebSlider is not Free, then SecondaryValue [{0}] should be larger than Value [{1}]";
                    }
                    fmt = string.Format(CultureInfo.InvariantCulture, fmt, _val2, _val1);
                    throw new ArgumentException(fmt);
                }

                _val2Percent = (_val2 - _min) / _range * 100.0;
                if (_val2Percent > 100.0)
                    _val2Percent = 100.0;
                if (_val2Percent < 0.0)
                    _val2Percent = 0.0;
            }

            // Tick bounds default to the value range when unset, and they are put in order in the
            // same way as MinValue and MaxValue.
            _firstTick = FirstTickmarkValueAsDouble;
            _lastTick = LastTickmarkValueAsDouble;
            if (double.IsNaN(_firstTick))
                _firstTick = _min;
            if (double.IsNaN(_lastTick))
                _lastTick = _max;
            if (_lastTick < _firstTick)
            {
                double swap = _firstTick;
                _firstTick = _lastTick;
                _lastTick = swap;
            }

            // Every percent string is rendered with the invariant culture, so a style value such
            // as "left:50%" never gets a comma.
            _val1PercentString = PercentToString(_val1Percent);
            _val2PercentString = PercentToString(_val2Percent);
            _thumb1PercentString = _val1PercentString;
            _thumb2PercentString = _val2PercentString;
            // On a vertical slider the largest value sits at the top, and the thumb offset is
            // measured from the top edge. So the offset is the complement. For example, 30% of the
            // range gives a thumb string of 70%.
            if (Orientation == Orientation.Vertical)
            {
                _thumb1PercentString = PercentToString(100.0 - _val1Percent);
                _thumb2PercentString = PercentToString(100.0 - _val2Percent);
            }

            _twoValueLabels = false;
            // The '|' characters are removed from the format used here. The raw ValueLabel.Format
            // is used again below when {1} has to be stripped.
            _valueLabelFormatString = ValueLabel.Format.Replace("|", ""); //For H-Tag
            if (_valueLabelFormatString.IndexOf("{0}") < 0)
            {
                // When no {0} placeholder is given, a default is chosen. There is a single {0}
                // when each thumb gets its own outside label and the track fill does not show a
                // range. Otherwise "{0}:{1}" shows both values in one label.
                if (enableSecondaryValue &&
                    ValueLabel.Location >= ValueLabelLocation.OutsideLeftOrTop &&
                    Track.FillValueMode != SliderTrackFillValueMode.Range)
                    _valueLabelFormatString = "{0}";
                else
                    _valueLabelFormatString = enableSecondaryValue ? "{0}:{1}" : "{0}";
            }
            // This check uses enum order, so any location at or after OutsideLeftOrTop counts as
            // outside. Adding a new inner location after it in the enum would change the outcome
            // here.
            if (enableSecondaryValue &&
                _valueLabelFormatString.IndexOf("{1}") < 0 &&
                ValueLabel.Location >= ValueLabelLocation.OutsideLeftOrTop)
                _twoValueLabels = true;
            // With one thumb, or with one label per thumb, {1} is removed from the format so that
            // no second value appears in a single label. When ValueLabel.Format holds {0}, this
            // starts again from it, so any '|' in it is kept in this case.
            if (!enableSecondaryValue || _twoValueLabels)
                _valueLabelFormatString = (ValueLabel.Format.Replace("|", "").IndexOf("{0}") < 0 ? _valueLabelFormatString : ValueLabel.Format).Replace("{1}", "");

            // This call must come after _range is set above, because the date and time format
            // codes are picked by the size of the range.
            CalculateValueFormatString();
        }

        /// <summary>
        /// This method builds a short code string for the client script. The first character tells
        /// the kind of value and the rest carries the detail. Numeric types send "12" followed by
        /// the decimal separator of the current culture.
        /// </summary>
        private void CalculateValueFormatString()
        {
            SliderValueType type = ValueType;
            CultureInfo ci = System.Threading.Thread.CurrentThread == null ? null : System.Threading.Thread.CurrentThread.CurrentCulture;
            string localDec = null;
            // This relies on enum order: every type at or below Decimal is treated as plain
            // numeric.
            if ((int)type <= (int)SliderValueType.Decimal)
            {
                if (ci != null)
                {
                    localDec = ci.NumberFormat.NumberDecimalSeparator;
                    // The separator is reduced to its first character. An empty separator or one
                    // starting with ':' is replaced by '.', because ':' is used as a delimiter in
                    // the other codes.
                    if (localDec == null || localDec.Length == 0 || localDec[0] == ':')
                        localDec = null;
                    else
                        localDec = "12" + localDec.Substring(0, 1);
                }
                if (localDec == null)
                    localDec = "12.";
                _valueFormatString = localDec;
                return;
            }
            // Types after Decimal and before DateTime get the bare code "2".
            if ((int)type < (int)SliderValueType.DateTime)
            {
                _valueFormatString = "2";
                return;
            }

            // The range is held in milliseconds. Dividing by 1000 gives seconds, which these
            // thresholds are written in. For example, a one-day DateTime range of 86,400,000 ms
            // gives r = 86400, which selects "3h:m:s".
            double r = Get_Range / 1000.0; //sec
            if (type == SliderValueType.DateTime)
            {
                // The wider the range, the coarser the units shown, so labels stay short. For
                // example, a range of up to 60 seconds shows seconds and fractions, and a range
                // above 31,536,000 seconds shows only the year.
                if (r <= 1.0) //Up to second
                    localDec = "3f";
                else if (r <= 60.0) //Up to minute
                    localDec = "3s.f";
                else if (r <= 3600.0) //Up to hour
                    localDec = "3m:s";
                else if (r <= 86400.0) //up to day
                    localDec = "3h:m:s";
                else if (r <= 278400.0) //up to week
                    localDec = "3d h:m";
                else if (r <= 2678400.0) //Up to Month
                    localDec = "3M/d h";
                else if (r <= 31536000.0) //Up to Year
                    localDec = "3M/d/y";
                else
                    localDec = "3yy";
                _valueFormatString = localDec;
                return;
            }

            // TimeSpan ranges pick one of five levels in the same way. The digit after '4' grows
            // with the range.
            if (r <= 1.0) //Up to second
                localDec = "41:";
            else if (r <= 60.0) //Up to minute
                localDec = "42:";
            else if (r <= 3600.0) //Up to hour
                localDec = "43:";
            else if (r <= 278400.0) //up to day
                localDec = "44:";
            else
                localDec = "45:";
            _valueFormatString = localDec;
        }

        /// <summary>
        /// The property is looked up by name through TypeDescriptor. The string must therefore
        /// match an existing property name exactly, or pd is null and the call throws. The value is
        /// turned into its string form first, under the current ValueType.
        /// </summary>
        internal void SetStringProp(string prop, object val, bool keepType)
        {
            PropertyDescriptor pd = TypeDescriptor.GetProperties(this)[prop];
            pd.SetValue(this, ObjectToString(val, keepType));
        }

        /// <summary>
        /// The value is formatted with the invariant culture and cut to 12 characters, so long
        /// fractions stay short. For example, 33.33333333333333 becomes "33.333333333%". Cutting
        /// can drop digits, but for values from 0 to 100 it never cuts into the integer part.
        /// </summary>
        internal string PercentToString(double val)
        {
            string res = val.ToString(CultureInfo.InvariantCulture);
            return (res.Length > 12 ? res.Substring(0, 12) : res) + "%";
        }

        internal double ObjectToDouble(object val)
        {
            return ObjectToDouble(val, ValueType, _afterInit);
        }

        /// <summary>
        /// The result is always a plain double. DateTime and TimeSpan are given as whole
        /// milliseconds. A null input and the MinValue markers of DateTime and TimeSpan, which mean
        /// "unset" throughout this class, give NaN.
        /// </summary>
        internal static double ObjectToDouble(object val, SliderValueType type, bool afterInit)
        {
            if (val == null)
                return double.NaN;
            if (val is string)
                val = StringToObject((string)val, type, true, afterInit);
            if (val is System.DateTime)
            {
                DateTime d = (DateTime)val;
                if (d.Equals(DateTime.MinValue))
                    return double.NaN;
                // Integer division of ticks by 10000 drops sub-millisecond precision. For example,
                // 15,000 ticks gives 1 ms.
                return (double)(d.Ticks / 10000);
            }
            if (val is System.TimeSpan)
            {
                TimeSpan t = (TimeSpan)val;
                if (t.Equals(TimeSpan.MinValue))
                    return double.NaN;
                return (double)(t.Ticks / 10000);
            }
            return NumberToDouble(val);
        }

        /// <summary>
        /// This turns a stored double into the type ValueType names. When convert is true it
        /// returns that type, for example an int or a DateTime. When convert is false it returns a
        /// double clamped to the limits of that type. For Double nothing changes, NaN included.
        /// </summary>
        internal object DoubleToObject(double val, bool convert)
        {
            SliderValueType e = ValueType;
            if (e == SliderValueType.Double)
                return val;
            bool nan = double.IsNaN(val);
            // When convert is false, NaN passes through so that callers can still tell "unset".
            // When convert is true, NaN becomes a zero or MinValue of the target type further
            // down.
            if (nan && !convert)
                return double.NaN;
            double vall = val;
            if (!nan)
            {
                // Adding 0.49999 before truncation rounds half away from zero. For example, 2.6
                // gives 3.09999 and becomes 3, 2.4 gives 2.89999 and becomes 2, and -2.6 becomes
                // -3. Values from -0.49999 to 0.49999 skip the offset and truncate to 0.
                if (val > 0.49999)
                    vall += 0.49999;
                if (val < -0.49999)
                    vall -= 0.49999;
            }
            switch (e)
            {
                case SliderValueType.Float: //F
                    {
                        if (nan)
                            return float.NaN;
                        // Float is not rounded. Only values beyond the float range are clamped,
                        // and the original val is used rather than the offset one.
                        if (val > (double)float.MaxValue)
                            return convert ? float.MaxValue : (double)float.MaxValue;
                        if (val < (double)float.MinValue)
                            return convert ? float.MinValue : (double)float.MinValue;
                        return convert ? (object)((float)val) : (object)val;
                    }
                case SliderValueType.Long: //I8
                    {
                        if (nan)
                            return (long)0;
                        if (vall > (double)long.MaxValue)
                            return convert ? long.MaxValue : (double)long.MaxValue;
                        if (vall < (double)long.MinValue)
                            return convert ? long.MinValue : (double)long.MinValue;
                        // When convert is false, the original unrounded val is returned, not vall.
                        // Only out-of-range values come back changed, as the clamped limit.
                        return convert ? (object)((long)vall) : (object)val;
                    }
                case SliderValueType.Int: //I4
                    {
                        if (nan)
                            return (int)0;
                        if (vall > (double)int.MaxValue)
                            return convert ? int.MaxValue : (double)int.MaxValue;
                        if (vall < (double)int.MinValue)
                            return convert ? int.MinValue : (double)int.MinValue;
                        return convert ? (object)((int)vall) : (object)val;
                    }
                case SliderValueType.Decimal: //I
                    {
                        if (nan)
                            return (decimal)0;
                        // Decimal has no range check. A value outside the decimal range makes the
                        // cast throw OverflowException.
                        return convert ? (object)((decimal)vall) : (object)val;
                    }
                case SliderValueType.Short: //I2
                    {
                        if (nan)
                            return (short)0;
                        if (vall > (double)short.MaxValue)
                            return convert ? (short)short.MaxValue : (double)short.MaxValue;
                        if (vall < (double)short.MinValue)
                            return convert ? (short)short.MinValue : (double)short.MinValue;
                        return convert ? (object)((short)vall) : (object)val;
                    }
                case SliderValueType.Byte: //I1
                    {
                        if (nan)
                            return(byte)0;
                        if (vall > (double)byte.MaxValue)
                            return convert ? (byte)byte.MaxValue : (double)byte.MaxValue;
                        if (vall < (double)byte.MinValue)
                            return convert ? (byte)byte.MinValue : (double)byte.MinValue;
                        return convert ? (object)((byte)vall) : (object)val;
                    }
                case SliderValueType.DateTime: //U8
                    {
                        // NaN gives DateTime.MinValue, the same "unset" marker that ObjectToDouble
                        // turns back into NaN.
                        if (nan)
                            return DateTime.MinValue;
                        // The value is clamped to the millisecond span a DateTime can hold, so the
                        // tick constructor below cannot throw. When convert is false, the clamped
                        // value is what gets returned.
                        if (vall < DateTime.MinValue.Ticks / 10000)
                            val = vall = DateTime.MinValue.Ticks / 10000;
                        else if (vall > DateTime.MaxValue.Ticks / 10000)
                            val = vall = DateTime.MaxValue.Ticks / 10000;
                        return convert ? (object)( new DateTime((long)vall*10000) ): val;
                    }
                case SliderValueType.TimeSpan: //U8
                    {
                        // NaN gives TimeSpan.MinValue, the "unset" marker. The clamping below
                        // keeps the tick count within the TimeSpan range.
                        if (nan)
                            return TimeSpan.MinValue;
                        if (vall < TimeSpan.MinValue.Ticks / 10000)
                            val = vall = TimeSpan.MinValue.Ticks / 10000;
                        else if (vall > TimeSpan.MaxValue.Ticks / 10000)
                            val = vall = TimeSpan.MaxValue.Ticks / 10000;
                        return convert ? (object)(new TimeSpan((long)vall * 10000)) : val;
                    }
            }
            return val;
        }

        private string ObjectToString(object val, bool keepType)
        {
            return ObjectToString(val, ValueType, keepType);
        }

        /// <summary>
        /// This produces the stored string form for each type: dates as text, spans as
        /// "d.h:m:s.fff", and numbers in invariant form. Null and values that cannot be parsed give
        /// an empty string.
        /// </summary>
        private static string ObjectToString(object val, SliderValueType type, bool keepType)
        {
            if (val == null)
                return String.Empty;
            if (type == SliderValueType.DateTime)
            {
                // When keepType is false, a DateTime slider stores the value as a TimeSpan. That
                // is how SmallChange and LargeChange are stored, since on a date slider a step is
                // a length of time and not a point in time.
                if (keepType)
                    return ObjectToDateString(val);
                type = SliderValueType.TimeSpan;
            }
            if (type == SliderValueType.TimeSpan)
            {
                return ObjectToTimeSpanString(val);
            }
            double conv = NumberToDouble(val);
            if (double.IsNaN(conv))
            {
                // Only a string can still be parsed once NumberToDouble fails. Any other object
                // type, such as a bool, gives an empty string.
                if (!(val is string))
                    return String.Empty;
                // The invariant culture is tried first. If it fails, the current culture is tried,
                // so "1,5" can still parse on a server whose decimal separator is a comma. Parse
                // errors are swallowed here, and an empty string is the only signal of failure.
                try
                {
                    conv = double.Parse((string)val, CultureInfo.InvariantCulture);
                }
                catch (System.FormatException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.OverflowException)
                {
                }
                if (double.IsNaN(conv))
                {
                    try
                    {
                        conv = double.Parse((string)val);
                    }
                    catch (System.FormatException)
                    {
                    }
                    catch (System.ArgumentException)
                    {
                    }
                    catch (System.OverflowException)
                    {
                    }
                }
                if (double.IsNaN(conv))
                    return String.Empty;
            }
            // Numbers are stored in invariant form, so the stored string reads back the same
            // whatever the culture of a later request.
            return conv.ToString(CultureInfo.InvariantCulture);
        }

        private static string ObjectToTimeSpanString(object val)
        {
            TimeSpan sp = TimeSpan.MinValue;
            if (val is TimeSpan)
                sp = (TimeSpan)val;
            else if (val is string)
                sp = StringToTimeSpan((string)val);
            else
            {
                double dd = NumberToDouble(val);
                // Numbers below 1 give an empty string. Zero and negative durations therefore
                // cannot be stored from a number. For example, 3,723,004 ms is stored as
                // "0.1:2:3.004".
                if (!double.IsNaN(dd) && dd >= 1.0)
                    sp = new TimeSpan((long)dd * 10000L);
            }
            if (sp.Equals(TimeSpan.MinValue))
                return String.Empty;
            // The milliseconds always take three digits, so the part after the last '.' reads as a
            // fraction of a second. For example, 5 ms becomes ".005".
            return String.Format(CultureInfo.InvariantCulture, "{0}.{1}:{2}:{3}.{4}", sp.Days, sp.Hours, sp.Minutes, sp.Seconds, sp.Milliseconds.ToString("D3", CultureInfo.InvariantCulture));
        }

        private static string ObjectToDateString(object val)
        {
            DateTime dt = DateTime.MinValue;
            if (val is DateTime)
                dt = (DateTime)val;
            else if (val is string)
                dt = StringToDate((string)val);
            else
            {
                double dd = NumberToDouble(val);
                // Numbers at or below 100000 ms give an empty string, so small counts such as 0 or
                // 50 are not taken as dates near year 1.
                if (!double.IsNaN(dd) && dd > 100000.0)
                    dt = new DateTime((long)dd * 10000L);
            }
            if (dt.Equals(DateTime.MinValue))
                return String.Empty;
            // The year always comes first in this form, and the culture is invariant. StringToDate
            // reads it back whatever the culture of the server.
            return dt.ToString("yyyy-M-d H:m:s.fff", CultureInfo.InvariantCulture);
        }

        internal object StringToObject(string val, bool keepType)
        {
            return StringToObject(val, ValueType, keepType, _afterInit);
        }

        /// <summary>
        /// This parses a stored string into an object of the type ValueType names. DateTime and
        /// TimeSpan use their own parsers. The numeric types go through double, with the same
        /// rounding and clamping as DoubleToObject.
        /// </summary>
        private static object StringToObject(string val, SliderValueType type, bool keepType, bool afterInit)
        {
            if (type == SliderValueType.DateTime)
            {
                if (keepType)
                    return StringToDate(val);
                type = SliderValueType.TimeSpan;
            }
            if (type == SliderValueType.TimeSpan)
            {
                return StringToTimeSpan(val);
            }
            double conv = double.NaN;
            // An empty or null string gives NaN, which means "unset". Text that can be parsed
            // under neither the invariant nor the current culture throws FormatException, so
            // unlike ObjectToString this path reports bad input.
            if (val != null && val.Length > 0)
            {
                try
                {
                    conv = double.Parse(val, CultureInfo.InvariantCulture);
                }
                catch (System.FormatException)
                {
                }
                catch (System.ArgumentException)
                {
                }
                catch (System.OverflowException)
                {
                }
                if (double.IsNaN(conv))
                {
                    try
                    {
                        conv = double.Parse(val);
                    }
                    catch (System.FormatException)
                    {
                    }
                    catch (System.ArgumentException)
                    {
                    }
                    catch (System.OverflowException)
                    {
                    }
                }
                if (double.IsNaN(conv))
                    throw new System.FormatException("Failure to convert string value \"" + val + "\" to numeric object.");
            }
            // Both sides are cast to int so that the test compares the enum values as numbers.
            if ((int)type == (int)SliderValueType.Double)
                return conv;

            bool nan = double.IsNaN(conv);

            if (type == SliderValueType.Float) //F
            {
                if (nan)
                    return float.NaN;
                if (conv > (double)float.MaxValue)
                    return float.MaxValue;
                if (conv < (double)float.MinValue)
                    return float.MinValue;
                return (float)conv;
            }

            // For other types force an integer first
            double vall = conv;
            // Half away from zero, as in DoubleToObject. For example, 7.5 gives 7.99999 and
            // becomes 7, while 7.6 becomes 8. Values exactly at a half are therefore rounded down
            // in magnitude.
            if (conv > 0.49999)
                vall += 0.49999;
            if (conv < -0.49999)
                vall -= 0.49999;
            switch (type)
            {
                case SliderValueType.Long: //I8
                    {
                        if (nan)
                            return (long)0;
                        if (vall > (double)long.MaxValue)
                            return long.MaxValue;
                        if (vall < (double)long.MinValue)
                            return long.MinValue;
                        return (long)vall;
                    }
                case SliderValueType.Int: //I4
                    {
                        if (nan)
                            return (int)0;
                        if (vall > (double)int.MaxValue)
                            return int.MaxValue;
                        if (vall < (double)int.MinValue)
                            return int.MinValue;
                        return (int)vall;
                    }
                case SliderValueType.Decimal: //I
                    {
                        if (nan)
                            return (decimal)0;
                        // Decimal has no range check. A value outside the decimal range makes the
                        // cast throw OverflowException.
                        return (decimal)vall;
                    }
                case SliderValueType.Short: //I2
                    {
                        if (nan)
                            return (short)0;
                        if (vall > (double)short.MaxValue)
                            return (short)short.MaxValue;
                        if (vall < (double)short.MinValue)
                            return (short)short.MinValue;
                        return (short)vall;
                    }
                case SliderValueType.Byte: //I1
                    {
                        if (nan)
                            return(byte)0;
                        if (vall > (double)byte.MaxValue)
                            return (byte)byte.MaxValue;
                        if (vall < (double)byte.MinValue)
                            return (byte)byte.MinValue;
                        return (byte)vall;
                    }

            }
            // Any type that no case above handles gets the raw parsed double.
            return conv;
        }

        private static DateTime StringToDate(string val)
        {
            if (val == null || val.Length == 0)
                return DateTime.MinValue;
            // The hand-split path runs only when the first '-' comes after the first ':', or when
            // there is a '-' and no ':' at all (IndexOf gives -1). If no '-' is present, the
            // comparison is always false. Every other string goes straight to DateTime.Parse
            // further down.
            if (val.IndexOf('-') > val.IndexOf(':'))
            {
                try
                {
                    // Every one of '-', ' ', ':', '.' and '/' separates fields, so year, month,
                    // day, hour, minute, second and millisecond come out in that order as pieces.
                    // Two separators side by side give an empty piece, and the loop below skips
                    // it.
                    string[] pieces = val.Split(new char[] { '-', ' ', ':', '.', '/' });
                    DateTime now = DateTime.Now;
                    // Process pieces from left to right
                    int[] numbers = new int[7] { now.Year, now.Month, now.Day, 0, 0, 0, 0 };
                    int skipped = 0;
                    // A piece that is empty or does not start with a digit is skipped, and the
                    // skipped count moves the later pieces left, so they still fill the slots in
                    // order. int.Parse throws FormatException on a piece such as "5a", and the
                    // handlers below catch it, so the method falls back to DateTime.Parse.
                    for (int i = 0; i < pieces.Length; i++)
                    {
                        if (pieces[i].Length == 0 || !Char.IsDigit(pieces[i][0]))
                        {
                            skipped++;
                            continue;
                        }
                        numbers[i-skipped] = int.Parse(pieces[i], CultureInfo.InvariantCulture);
                    }
                    // If year is less than 37 and is 
                    // expressed in 2 symbols, add two thousand
                    if (numbers[0] < 37 && pieces[0].Length < 3)
                        numbers[0] += 2000;
                    // Check if month and date are swapped
                    if (numbers[1] > 12 && numbers[2] < 13)
                    {
                        // The skipped variable is reused here only as the temporary for the swap.
                        // Its count is not needed after the loop.
                        skipped = numbers[1];
                        numbers[1] = numbers[2];
                        numbers[2] = skipped;
                    }
                    // The DateTime constructor throws ArgumentOutOfRangeException for an
                    // impossible date such as February 30. That is an ArgumentException, so the
                    // handler below catches it and parsing falls back to the next step.
                    return new DateTime(numbers[0], numbers[1], numbers[2], numbers[3], numbers[4], numbers[5], numbers[6]);
                }
                catch(System.FormatException)
                {
                }
                catch(System.ArgumentException)
                {
                }
                catch(System.OverflowException)
                {
                }
            }
            // The invariant culture is tried before the current culture. This way the "yyyy-M-d
            // H:m:s.fff" text that ObjectToDateString writes reads back the same on a server with
            // any culture.
            try
            {
                return DateTime.Parse(val, CultureInfo.InvariantCulture);
            }
            catch (System.FormatException)
            {
            }
            try
            {
                return DateTime.Parse(val);
            }
            catch (System.FormatException)
            {
            }
            // Last resort: the string is taken as a plain number of milliseconds since January 1
            // of year 1. Non-numeric text throws FormatException inside StringToObject before the
            // NaN test below is reached.
            double conv = (double)StringToObject(val, SliderValueType.Double, false, true);
            if (double.IsNaN(conv))
            {
                string str = SR.GetString("LS_Slider_NotDateTimeException");
                if (str == null || str.IndexOf("{0}") < 0)
                {
                    str = "Failure to convert string value \"{0}\" to DateTime";
                }
                str = String.Format(CultureInfo.InvariantCulture, str, val);
                throw new System.FormatException(str);
            }
            // The cast binds before the multiplication, so a fractional millisecond count is
            // truncated. For example, 1500.7 gives 1500 ms, which is 15,000,000 ticks.
            return new DateTime((long)conv * 10000);
        }

        private static TimeSpan StringToTimeSpan(string val)
        {
            // An empty string gives TimeSpan.MinValue, the "unset" marker.
            if (val == null || val.Length == 0)
                return TimeSpan.MinValue;
            try
            {
                // TimeSpan.Parse uses the current culture. A string it rejects, such as a bare
                // millisecond count that does not fit, falls through to the numeric path below.
                // Only FormatException is caught, so an out-of-range OverflowException reaches the
                // caller.
                return TimeSpan.Parse(val);
            }
            catch (System.FormatException)
            {
            }

            // A plain number is taken as milliseconds and rounded half away from zero. For
            // example, 1500.6 gives 1501 ms.
            double conv = (double)StringToObject(val, SliderValueType.Double, false, true);
            if (double.IsNaN(conv))
            {
                string str = SR.GetString("LS_Slider_NotTimeSpanException");
                if (str == null || str.IndexOf("{0}") < 0)
                {
                    str = "Failure to convert string value \"{0}\" to TimeSpan.";
                }
                str = String.Format(CultureInfo.InvariantCulture, str, val);
                throw new System.FormatException(str);
            }
            if (conv > 0.49999)
                conv += 0.49999;
            if (conv < -0.49999)
                conv -= 0.49999;
            return new TimeSpan((long)conv * 10000);
        }

        internal double StringToDouble(string val, bool keepType)
        {
            return StringToDouble(val, ValueType, keepType, _afterInit);
        }

        /// <summary>
        /// This returns the stored string as a double: milliseconds for DateTime and TimeSpan, and
        /// the plain number for other types. Blank or whitespace-only input gives NaN. The input is
        /// trimmed first, so " 5 " reads as 5.
        /// </summary>
        internal static double StringToDouble(string val, SliderValueType type, bool keepType, bool afterInit)
        {
            if (val != null)
                val = val.Trim();
            if (val == null || val.Length == 0)
                return double.NaN;
            if (type == SliderValueType.DateTime)
            {
                // When keepType is false, a DateTime slider reads the string as a TimeSpan, to
                // match how ObjectToString wrote it.
                if (keepType)
                {
                    DateTime dt = StringToDate(val);
                    if (dt.Equals(DateTime.MinValue))
                        return double.NaN;
                    return (double)(dt.Ticks / 10000);
                }
                type = SliderValueType.TimeSpan;
            }
            if (type == SliderValueType.TimeSpan)
            {
                TimeSpan sp = StringToTimeSpan(val);
                if (sp.Equals(TimeSpan.MinValue))
                    return double.NaN;
                return (double)(sp.Ticks / 10000);
            }
            // Numeric strings are parsed as Double, with no rounding to the slider type. So a
            // stored "2.6" on an Int slider still reads back as 2.6 here.
            return (double)StringToObject(val, SliderValueType.Double, false, afterInit);
        }

        /// <summary>
        /// Only the built-in numeric types convert. Anything else, strings included, gives NaN, so
        /// callers can try another route.
        /// </summary>
        private static double NumberToDouble(object val)
        {
            if (val is double)
                return (double)val;
            else if (val is float)
                return (double)(float)val;
            else if (val is long)
                return (double)(long)val;
            else if (val is int)
                return (double)(int)val;
            else if (val is short)
                return (double)(short)val;
            else if (val is byte)
                return (double)(byte)val;
            else if (val is decimal)
                return decimal.ToDouble((decimal)val);
            else
                return double.NaN;
        }
        #endregion //Protected/Private methods

        #region Propertys for WebSlider Scripting


        /// <summary>
        /// These internal getters expose the values cached by CalculateRenderValues. They return
        /// zeros or defaults until that method has run.
        /// </summary>
        internal double Get_Min
        {
            get { return _min; }
        }

        internal double Get_Max
        {
            get { return _max; }
        }

        internal double Get_Range
        {
            get { return _range; }
        }

        internal double Get_Value1
        {
            get { return _val1; }
        }

        internal double Get_Value2
        {
            get { return _val2; }
        }

        internal double Get_Value1Percent
        {
            get { return _val1Percent; }
        }

        internal double Get_Value2Percent
        {
            get { return _val2Percent; }
        }

        internal string Get_Value1PercentString
        {
            get { return _val1PercentString; }
        }

        internal string Get_Value2PercentString
        {
            get { return _val2PercentString; }
        }

        internal string Get_Thumb1PercentString
        {
            get { return _thumb1PercentString; }
        }

        internal string Get_Thumb2PercentString
        {
            get { return _thumb2PercentString; }
        }

        internal double Get_FirstTick
        {
            get { return _firstTick; }
        }

        internal double Get_LastTick
        {
            get { return _lastTick; }
        }

        /// <summary>
        /// When LargeChange is unset, it defaults to a tenth of the range. For example, min 0 and
        /// max 100 give 10. It reads _min and _max, so it is only meaningful after
        /// CalculateRenderValues has run.
        /// </summary>
        internal double Get_LargeChange
        {
            get 
            {
                double d = LargeChangeAsDouble;
                return (double.IsNaN(d) ? ((_max - _min) / 10.0) : d);
            }
        }

        /// <summary>
        /// When SmallChange is unset, it defaults to a fiftieth of the range. For example, min 0
        /// and max 100 give 2. It depends on CalculateRenderValues in the same way.
        /// </summary>
        internal double Get_SmallChange
        {
            get 
            {
                double d = SmallChangeAsDouble;
                return (double.IsNaN(d) ? ((_max - _min) / 50.0) : d);
            }
        }

        internal string Get_ValueLabelFormatString
        {
            get { return _valueLabelFormatString; }
        }

        internal string Get_ValueFormatString
        {
            get { return _valueFormatString; }
        }

        internal bool Get_TwoValueLabels
        {
            get { return _twoValueLabels; }
        }

        #endregion //Propertys for WebSlider Scripting

        #region Events

        internal const string ServerEvent_ValueChanged = "ValueChanged";
        internal const string ServerEvent_FormatTickmarkLabel = "FormatTickmarkLabel";

        /// <summary>
        /// One event-args object is reused for every tick mark. A FormatTickmarkLabel handler must
        /// not keep a reference to it, because it is filled again for the next tick. The returned
        /// Label is whatever the handlers left in it.
        /// </summary>
        internal string GetTickmarkLabel(object value, string label, double percent, int id, bool leftTop)
        {
            if (_labelFormatter == null)
                _labelFormatter = new SliderFormatTickmarkLabelEventArgs();
            _labelFormatter.Initialize(value, label, percent, id, leftTop);
            OnFormatTickmarkLabel(_labelFormatter);
            return _labelFormatter.Label;
        }

        /// <summary>
        /// Each sub-object has a fixed slot in this array, and LoadAdditionalViewState reads the
        /// slots by the same index. The two lists must change together. Null is returned when
        /// nothing changed, so no extra view state is written.
        /// </summary>
        protected override object SaveAdditionalViewState()
        {
            bool hasChanges = false;
            object[] state = new object[8];
            if (_plusButton != null)
            {
                if ((state[0] = ((IStateManager)_plusButton).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_minusButton != null)
            {
                if ((state[1] = ((IStateManager)_minusButton).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_thumb1 != null)
            {
                if ((state[2] = ((IStateManager)_thumb1).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_thumb2 != null)
            {
                if ((state[3] = ((IStateManager)_thumb2).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_track != null)
            {
                if ((state[4] = ((IStateManager)_track).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_tickmarks != null)
            {
                if ((state[5] = ((IStateManager)_tickmarks).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_valueLabel != null)
            {
                if ((state[6] = ((IStateManager)_valueLabel).SaveViewState()) != null)
                    hasChanges = true;
            }
            if (_autoPostBackFlags != null)
            {
                if ((state[7] = ((IStateManager)_autoPostBackFlags).SaveViewState()) != null)
                    hasChanges = true;
            }
            return hasChanges ? state : null;
        }

        protected override void LoadAdditionalViewState(object savedState)
        {
            // Anything that is not an array of at least eight slots is ignored, so a wrong shape
            // of state never throws here.
            if (!(savedState is object[]))
                return;
            object[] state = (object[])savedState;
            if (state.Length < 8)
                return;
            // Only slots that hold data create the matching sub-object, through its getter.
            if (state[0] != null)
                ((IStateManager)PlusButton).LoadViewState(state[0]);
            if (state[1] != null)
                ((IStateManager)MinusButton).LoadViewState(state[1]);
            if (state[2] != null)
                ((IStateManager)Thumb).LoadViewState(state[2]);
            if (state[3] != null)
                ((IStateManager)SecondaryThumb).LoadViewState(state[3]);
            if (state[4] != null)
                ((IStateManager)Track).LoadViewState(state[4]);
            if (state[5] != null)
                ((IStateManager)Tickmarks).LoadViewState(state[5]);
            if (state[6] != null)
                ((IStateManager)ValueLabel).LoadViewState(state[6]);
            if (state[7] != null)
                ((IStateManager)AutoPostBackFlags).LoadViewState(state[7]);
        }

        /// <summary>
        /// Tracking goes through the getters, so every sub-object exists from here on and records
        /// changes made after this point.
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();
            ((IStateManager)PlusButton).TrackViewState();
            ((IStateManager)MinusButton).TrackViewState();
            ((IStateManager)Thumb).TrackViewState();
            ((IStateManager)SecondaryThumb).TrackViewState();
            ((IStateManager)Track).TrackViewState();
            ((IStateManager)Tickmarks).TrackViewState();
            ((IStateManager)ValueLabel).TrackViewState();
            ((IStateManager)AutoPostBackFlags).TrackViewState();
        }

        /// <summary>
        /// Allows to alter labels of tickmarks.
        /// </summary>
        /// <p class="body">Occurs when the control renders a tickmark.</p>
        [LocalizedDescription("LD_WebSlider_E_FormatTickmarkLabel")]
        public event SliderFormatTickmarkLabelEventHandler FormatTickmarkLabel
        {
            add
            {
                Events.AddHandler(ServerEvent_FormatTickmarkLabel, value);
            }
            remove
            {
                Events.RemoveHandler(ServerEvent_FormatTickmarkLabel, value);
            }
        }

        /// <summary>
        /// Server-side ValueChanged event.
        /// </summary>
        /// <remarks>
        /// <p class="body">This event is raised during Load phase of the page when Value or SecondaryValue has changed due to participation of the WebSlider client-side script. To receive proper event on server side you may need setting some <see cref="WebSlider.AutoPostBackFlags">AutoPostBackFlags</see> properties.
        /// </p>
        /// <p class="body">Client-side postback architecture sends back only last values to server. If any value change is necessary to trigger this event, you may need to set up some properties on <see cref="WebSlider.AutoPostBackFlags">AutoPostBackFlags</see> property.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_WebSlider_E_ValueChanged")]
        public event SliderValueChangedEventHandler ValueChanged
        {
            add
            {
                Events.AddHandler(ServerEvent_ValueChanged, value);
            }
            remove
            {
                Events.RemoveHandler(ServerEvent_ValueChanged, value);
            }
        }

        /// <summary>
        /// Raises an event restoring its event handler list.
        /// </summary>
        /// <param name="e">A SliderValueChangedEventArgs that contains the event information passed from client.</param>
        /// <remarks>
        /// <p class="body">To listen for this event, please use <see cref="WebSlider.ValueChanged">C# ValueChanged</see> or VB Handles/AddHandler event wiring/delegate instead of overriding.</p>
        /// <p class="body">This overridable method is designed to allow for subclasses to implement additional logic without requiring a delegate to be wired to handle the event. While attaching a delegate to an event is a common practice (and should be used in most cases by consumers of the class), overriding OnXXX methods is more efficient in that there is no need to maintain an invocation list, iterate through it, etc. Ofcourse, the internal implementation is free to use whatever type of logic it needs to deliver the event to interested consumers and such may wish to use the event firing itself to avoid duplicating logic or for raising events internally that the consumer can listen to as well. It is also suggested that a subclass override the handlers and call into the base class handler so that proper processing logic takes place. This method provides a hook in the object so that derived classes can raise an event without requiring a delegate to be attached to the event. A derived class could use other mechanisms, such as publish/subscribe, to have its event handler method wired to the event so that there is no need for using the delegate construct. In this case, this method can be used to deliver the event.</p>
        /// </remarks>
        /// <seealso cref="WebSlider.ValueChanged"/>
        protected internal virtual void OnValueChanged(SliderValueChangedEventArgs e)
        {
            // The delegate is read once into a local, so handlers removed during the call do not
            // affect this invocation.
            SliderValueChangedEventHandler handler = (SliderValueChangedEventHandler)Events[ServerEvent_ValueChanged];
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Raises an event restoring its event handler list.
        /// </summary>
        /// <param name="e">A FormatTickmarkLabelEventArgs that contains the event information passed from client.</param>
        /// <remarks>
        /// <p class="body">To listen for this event, please use <see cref="WebSlider.FormatTickmarkLabel">C# FormatTickmarkLabel</see> or VB Handles/AddHandler event wiring/delegate instead of overriding.</p>
        /// <p class="body">This overridable method is designed to allow for subclasses to implement additional logic without requiring a delegate to be wired to handle the event. While attaching a delegate to an event is a common practice (and should be used in most cases by consumers of the class), overriding OnXXX methods is more efficient in that there is no need to maintain an invocation list, iterate through it, etc. Ofcourse, the internal implementation is free to use whatever type of logic it needs to deliver the event to interested consumers and such may wish to use the event firing itself to avoid duplicating logic or for raising events internally that the consumer can listen to as well. It is also suggested that a subclass override the handlers and call into the base class handler so that proper processing logic takes place. This method provides a hook in the object so that derived classes can raise an event without requiring a delegate to be attached to the event. A derived class could use other mechanisms, such as publish/subscribe, to have its event handler method wired to the event so that there is no need for using the delegate construct. In this case, this method can be used to deliver the event.</p>
        /// </remarks>
        /// <seealso cref="WebSlider.FormatTickmarkLabel"/>
        protected internal virtual void OnFormatTickmarkLabel(SliderFormatTickmarkLabelEventArgs e)
        {
            SliderFormatTickmarkLabelEventHandler handler = (SliderFormatTickmarkLabelEventHandler)Events[ServerEvent_FormatTickmarkLabel];
            if (null != handler)
            {
                handler(this, e);
            }
        }
        #endregion //Events

        #region Private/Protected Methods

		/// <summary>
        /// Raises the Init event.
		/// </summary>
		/// <param name="e">Event data</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
			// From this point on, changing ValueType converts stored values, and parsing runs with
			// the flag set.
			_afterInit = true;
			// Control state is registered so that Value and SecondaryValue survive postbacks even
			// with view state turned off. The designer has no page life cycle and skips it.
			if (Page != null && !DesignMode)
				Page.RegisterRequiresControlState(this);
        }

        protected override void LoadControlState(object savedState)
        {
			if (!(savedState is object[]))
				return;

			object[] state = (object[])savedState;
			// State with fewer than two slots is ignored. Non-double entries leave the current
			// fields as they are.
			if (state.Length < 2)
				return;
			if (state[0] is double)
				_value1 = (double)state[0];
			if (state[1] is double)
				_value2 = (double)state[1];
        }

        protected override object SaveControlState()
        {
			// The values saved are the clamped ones from CalculateRenderValues, not the raw
			// fields. So a value outside the range comes back inside it on the next postback. This
			// call also fixes the cache for the rest of the request.
			CalculateRenderValues();
			return new object[] { _val1, _val2 };
		}
		#endregion //Private/Protected Methods	
    }
    #endregion //WebSlider
}
