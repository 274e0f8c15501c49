using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Data.SqlTypes;
using System.Data;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// WebDateTimeEditor renders masked editor that can acquire date and time.
    /// </summary>
    [ToolboxBitmap(typeof(WebDateTimeEditor), "WebDateTimeEditor.png")]
    [ToolboxData("<{0}:WebDateTimeEditor runat=\"server\"></{0}:WebDateTimeEditor>")]
    [ValidationProperty("Text")]
    [Infragistics.Web.UI.Framework.UltraLicense("WebDateTimeEditor")]
    [LicenseProvider(typeof(Infragistics.Web.UI.Framework.UltraLicenseProvider))]
    public class WebDateTimeEditor : WebTextEditor
    {
        private const string MinimumNumberOfValidFieldsID = "A1";
        private const string UseLastGoodDateID = "B1";
        private const string CenturyThresholdID = "C1";
        private const string CultureID = "D1";
        private const string ReduceDayOnInvalidDateID = "E1";
        internal const string DropDownCalendarIDID = "F1";
        internal const string AlwaysInEditModeID = "F2";
        internal const string OpenCalendarOnFocusID = "F3";
        internal const string EditModeID = "F4";
        private const string ShowPatternOnFocusID = "G1";

        private const int DefCenturyThreshold = 29;

        private StringBuilder maskEditMode;
        private StringBuilder maskDisplayMode;
        private string[] months;
        private int hasDOWs;
        private int hasMonths;
        private int hasAMPM0;
        private int hasAMPM1;

        /// <summary>
        /// The default constructor of the class
        /// </summary>
        public WebDateTimeEditor()
            : base()
        {
            _editType = (int)BaseEditControl.EditTypeBins.DateTime;
        }

		#region Public Properties

		#region Data Properties

		/// <summary>
		/// Editor format for the edit mode.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_EditModeFormat")]
		[Editor("Infragistics.Web.UI.Design.DateFormatUITypeEditor," + AssemblyRef.WebDesign, typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[DefaultValue("d")]
		public string EditModeFormat 	{ 
			get 
			{ 

				object o= ViewState["T"];
				if( !( o is string) ) return "d";
				return (string)o;
			} 

			set 
			{                 
				ViewState["T"] = value; 
				// The display mask follows the edit format while no display format is set.
				DoPattern(value, true);
				if(DisplayModeFormat.Length == 0)
					DoPattern(value, false);
				return;

			} 
		}

		/// <summary>
		/// Editor format for the display mode.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_DisplayModeFormat")]
		[Editor("Infragistics.Web.UI.Design.DateFormatUITypeEditor," + AssemblyRef.WebDesign, typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public virtual string DisplayModeFormat 	{ 
			get 
			{ 

				object o= ViewState["U"];
				if( !( o is string) ) return "";
				return (string)o;
			} 

			set 
			{                 
				ViewState["U"] = value; 
				DoPattern(value, false);
				return;

			} 
		}

		/// <summary>
		/// Prompt character used in editing mode.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_PromptChar")]
		[DefaultValue('_')]
		[NotifyParentProperty(true)]
		public char PromptChar 	{ 
			get 
			{ 

				object o= ViewState["M"];
				if( !( o is char) ) return '_';
				return (char)o;
			} 

			set 
			{ 
				// Control chars below space are stored as a space.
				ViewState["M"] = (value<(char)32) ? (char)32 : value;
				return;
			} 
		}

		/// <summary>
		/// Type of the value of the control.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_DateTimeEditor_DataMode")]
		[DefaultValue(DateDataMode.Date)]
		[NotifyParentProperty(true)]
		public DateDataMode DataMode 	{ 
			get 
			{ 

				object o= ViewState["F"];
				if( !( o is DateDataMode) ) return DateDataMode.Date;
				return (DateDataMode)o;
			} 

			set 
			{ 
				ViewState["F"] = value;
				UpdateDesigner(this, "Value");
				return;
			} 
		}

		/// <summary>
		/// Minimum number of date fields, which should be filled by user, so date, won't be considered as invalid.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_MinimumNumberOfValidFields")]
		[DefaultValue(3)]
		[NotifyParentProperty(true)]
		public int MinimumNumberOfValidFields 	{ 
			get 
			{ 

				object o= ViewState[MinimumNumberOfValidFieldsID];
				if( !( o is int) ) return 3;
				return (int)o;
			} 

			set 
			{ 
				// The value is clamped to the range 0 to 7.
				if(value < 0) value = 0; 

				if(value > 7) value = 7;

				ViewState[MinimumNumberOfValidFieldsID] = value;
				return;
			} 
		}

		/// <summary>
		/// If control will get invalid date - last good date will be saved by control. Otherwise - current date will be assumed as last known date.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_UseLastGoodDate")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)] 
		public bool UseLastGoodDate 	{ 
			get 
			{ 

				object o= ViewState[UseLastGoodDateID];
				if( !( o is bool) ) return false;
				return (bool)o;
			} 

			set 
			{ 
				ViewState[UseLastGoodDateID] = value;
				return;
			} 
		}

		/// <summary>
		/// If control gets invalid date value for 2-digit year fields, this setting is used to determine - year will belong to previous or current century.
		/// Setting this property to -1 will cause century threshold to be ignored - year always allowed to be 2-digit.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_CenturyThreshold")]
		[DefaultValue(DefCenturyThreshold)]
		[NotifyParentProperty(true)]
		public int CenturyThreshold 	{ 
			get 
			{ 

				object o= ViewState[CenturyThresholdID];
				if( !( o is int) ) return DefCenturyThreshold;
				return (int)o;
			} 

			set 
			{ 
				// Any value outside -1 to 99 is stored as -1, which turns the threshold off.
				if(value < -1 || value > 99) value = -1;
				ViewState[CenturyThresholdID] = value;
				return;
			} 
		}

		/// <summary>
		/// If control gets not-existing date value like 03-04-02 value date would be decreased.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_ReduceDayOnInvalidDate")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool ReduceDayOnInvalidDate 	{ 
			get 
			{ 

				object o= ViewState[ReduceDayOnInvalidDateID];
				if( !( o is bool) ) return true;
				return (bool)o;
			} 

			set 
			{ 
				ViewState[ReduceDayOnInvalidDateID] = value;
				return;
			} 
		}

		/// <summary>
		/// Determines - pattern will be shown once editor gets focus.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_ShowPatternOnFocus")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool ShowPatternOnFocus 	{ 
			get 
			{ 

				object o= ViewState[ShowPatternOnFocusID];
				if( !( o is bool) ) return true;
				return (bool)o;
			} 

			set 
			{ 
				ViewState[ShowPatternOnFocusID] = value;
				return;
			} 
		}

		#endregion // Data Properties

		#region Hidden Properties

		/// <summary>
		/// A constant specifying number of characters that are allowed to get into the control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int MaxLength {
			// The mask sets the length, so this is always 0 and setting it does nothing.
			get { return 0; }
			set {}
		}

		#endregion // Hidden Properties

		#region Inherited Properties not applicable to WebDateTimeEditor

        /// <summary>
        /// Gets or sets value that determines if selection should be implemented once controls gets focus. Default value is "SelectAll" which means all text should be selected.
        /// </summary>
        /// <remarks>
        /// <b>None (0)</b> represents no selection.<br />
        /// <b>SelectAll (1)</b> represents all text should be selected.<br />
        /// <b>SelectFirstField (2)</b> represents only first date filed should be selected.<br />
        /// </remarks>
        [DefaultValue(SelectionOnFocus.SelectAll)]
        [LocalizedDescription("LD_TextEditor_SelectionOnFocus")]
        public override SelectionOnFocus SelectionOnFocus
        {
            get
            {
                object oSelectionOnFocus = ViewState["B"];
                return oSelectionOnFocus is SelectionOnFocus ? (SelectionOnFocus)oSelectionOnFocus : SelectionOnFocus.SelectAll;
            }
            set
            {
                ViewState["B"] = value;
            }
        }



		/// <summary>
		/// Controls nullability - if DBNull can be stored.
		/// </summary>     
		[Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]

        [LocalizedDescription("LD_TextEditor_Nullable")]
		
		public override bool Nullable 
		{ 
			get
			{
				return base.Nullable;
			}
			set 
			{
                base.Nullable = value;
			}
 		}

		/// <summary>
		/// Determines if pressing alt+digit keys should result into adding value from [alt+1..alt+9] to the digit entered before.
		/// Not applicable to this editor - always false.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public override bool EnableAltPlusDigits 	{ 
			get 
			{ 
                return false;
			} 

			set 
			{ 
			} 
		}
		


		/// <summary>
		/// Determines text input mode, label editor works with.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override TextBoxMode TextMode 	{ 
			get 
			{ 
                return base.TextMode;
			} 

			set 
			{ 
			} 
		}

		/// <summary>
		/// Determines if multiline input is allowed, not applicable for any of masked editor - force MultiLine.No.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override MultiLine MultiLine {
			get { return base.MultiLine; }
			// No SET for this property!
		}

		#endregion // Inherited Properties not applicable to WebDateTimeEditor

		#region Undocumented Properties

		/// <summary>
		/// Determines increment/decrement value used while editing date value in one of the date parts(day,month,...).
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_SpinDelta")]
		[DefaultValue(1.0)]
		[NotifyParentProperty(true)]
		public double SpinDelta 	{ 
			get 
			{ 
				return base.GetSpinDelta();
			} 

			set 
			{ 
				base.RunBot.SetValue(SpinDeltaID, value); 
				return;
			} 
		}

		/// <summary>
		/// Determines if only half-a-field contents will be used to determine operand to be spinned.
		/// For DD/MM/YY control, if SpinOnlyOneField contains "True", and user will position cursor on Month field,
		/// only Month field will be spinned, not the 3-chars field.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DateTimeEditor_SpinOnlyOneField")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool SpinOnlyOneField 	{ 
			get 
			{ 
				return base.GetSpinOnlyOneField();
			} 

			set 
			{ 
				base.RunBot.SetValue(SpinOnlyOneFieldID, value); 
				return;
			} 
		}

		/// <summary>
		/// Internal property which is used by designer infrastructure.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string Fields { 
			get { return base.PersistantText; }
			set { base.PersistantText = value; } 
		}

		#endregion // Undocumented Properties

		#region Value and Text Related Members

		/// <summary>
		/// Value of the masked editor - type of value depend on the DataMode property.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_DateTimeEditor_Date")]
		[DefaultValue(typeof(DateTime), "")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore()]
		public DateTime Date 	{ 
			// Fields holds "year-month-day-hour-minute-second-ms" with a one-based month. A
			// malformed or impossible value gives the empty date.
			get 
			{ 
				DateTime d  = DateTime.MinValue;

				string s = Fields;

				if(s.Length > 1)
				{
					string[] sa = s.Split(new char[]{'-'});
												
					try
					{
						if(sa.Length > 2) d = new DateTime(
													Convert.ToInt32(sa[0]),
													Convert.ToInt32(sa[1]),
													Convert.ToInt32(sa[2]),
													sa.Length > 3 ? Convert.ToInt32(sa[3]) : 0,
													sa.Length > 4 ? Convert.ToInt32(sa[4]) : 0,
													sa.Length > 5 ? Convert.ToInt32(sa[5]) : 0,
													sa.Length > 6 ? Convert.ToInt32(sa[6]) : 0,
						                            CultureInfo.InvariantCulture.Calendar);
					}
					catch(ArgumentException) {}
					catch(FormatException) {}
				}
				return ValidateRange(d);
			} 

			set 
			{
				DateTime d  = DateTime.MinValue;
				// The empty date is stored as an empty string.
				Fields = d.Equals(value) ? string.Empty :
						
						new StringBuilder().Append(value.Year).Append('-').Append(value.Month).Append('-').Append(value.Day).Append('-').
											Append(value.Hour).Append('-').Append(value.Minute).Append('-').Append(value.Second).Append('-').
											Append(value.Millisecond).ToString();

				return;
			} 
		}

		
		/// <summary>
		/// Maximum value for the control.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_DateTimeEditor_MaxDate")]
		[DefaultValue(typeof(DateTime), "")]
		[NotifyParentProperty(true)]
		public virtual DateTime MaxValue 	{ 
			get 
			{ 

				object o= ViewState["S"];
				if( !( o is DateTime) ) return DateTime.MinValue;
				return (DateTime)o;
			} 

			set 
			{                 
				ViewState["S"] = value; 
				UpdateDesigner0();
				return;

			} 
		}

		/// <summary>
		/// Minimum value for the control.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_DateTimeEditor_MinDate")]
		[DefaultValue(typeof(DateTime), "")]
		[NotifyParentProperty(true)]
		public virtual DateTime MinValue 	{ 
			get 
			{ 

				object o= ViewState["R"];
				if( !( o is DateTime) ) return DateTime.MinValue;
				return (DateTime)o;
			} 

			set 
			{                 
				ViewState["R"] = value; 
				UpdateDesigner0();
				return;

			} 
		}

		/// <summary>
		/// Value of the masked editor - type of value depend on the DataMode property.
		/// </summary>
		[TypeConverter(typeof (NullValueStringConverter))]
		[LocalizedDescription("LD_TextEditor_Value")]
		[Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore()]
		public override object Value {

			get 
			{ 
				DateDataMode dataMode = DataMode;

				// In the text data modes the value is the formatted string, not a DateTime.
				if(dataMode == DateDataMode.Text || dataMode == DateDataMode.EditModeText) 
					return GetTxt(dataMode == DateDataMode.EditModeText);

				DateTime d = Date;

                // In the null data modes, the empty date is returned as null or DBNull.
                if (d.Equals(DateTime.MinValue))
                {
					if(dataMode == DateDataMode.DateOrNull) return null;

					if(dataMode == DateDataMode.DateOrDBNull) return DBNull.Value;
				}

				return d;
			} 

			set
			{
				// Null, DBNull and SQL null values all mean the empty date.
				if(value == null || value is DBNull || value is INullable && ((INullable) value).IsNull)
					value = DateTime.MinValue;
			
				if(!(value is DateTime) && !(value is DateTime?))
					value = ToDate(value.ToString(), DataMode != DateDataMode.Text);
				
				
				Date = (DateTime)value;
			}
		}
	
		/// <summary>
		/// Overriden - determine if text should be turned out to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool ShouldSerializeValue()
		{ 
			// A Fields value of one char or less is the empty date.
			if (Fields.Length > 1)
            {
                DateTime d = DateTime.MinValue;
                return !d.Equals(Date);
            }
			return false;
		}
		
		/// <summary>
		/// Overriden - this method clears date on the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ResetValue()
		{ 
			Date = DateTime.MinValue;
			UpdateDesigner0();
		}
		
		/// <summary>
		/// Formatted value of the control - it is built-in with all rules specified by TextMode, etc.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_TextEditor_Text")]
		[Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore()]
		public override string Text 
		{
			get 
			{ 
				return GetTxt(false, Date, true);
			} 

			set 
			{ 
				Date = ToDate(value, false, true);
				return;
			} 
		}

		/// <summary>
		/// Overriden - determine if text should be turned out to be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override bool ShouldSerializeText()
		{ 
			return ShouldSerializeValue();
		}


		/// <summary>
		/// Returns edit text of the date (culture settings are taken into account)
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore()]
		public string EditModeText{
 			get 
			{ 
				return GetTxt(true, Date, true);
			} 

			set 
			{ 
				Date = ToDate(value, true, true);
				return;
			} 
		}

		#endregion Value and Text Related Members

		#region Culture Property related members

		/// <summary>
		/// Determines culture to be used on the client side for rendering datetime values.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_DateTimeEditor_Culture")]
		[Editor(typeof(UITypeEditor), typeof(CultureInfoConverter))]
		[NotifyParentProperty(true)]
		public CultureInfo Culture {
			get {
				if(_culture == null) {
					object cid = ViewState[CultureID];
					if(cid is string && ((string)cid).Length > 1) {
						try {
							_culture = new CultureInfo(((string)cid));
						}
						catch(ArgumentException) {}
					}
				}
				return _culture;
			}

			set {
				if(value != null) {
					// Neutral cultures are rejected, since they have no full date format data.
					if(value.IsNeutralCulture) 
                    { 
                        throw new ArgumentException(SR.GetString("LS_WebTextEditor_NoNeutralCultureInfo"));
                    }
					if(DesignMode && value.EnglishName.StartsWith("Invariant"))
						value = null;
				}
				_culture = value;
				// The masks, month names and resolved culture depend on the culture, so they are
				// cleared here.
				maskEditMode = maskDisplayMode = null;
				months = null;
				if(DesignMode && value == null)
					ViewState.Remove(CultureID);
				else
					ViewState[CultureID] = value == null ? string.Empty : value.Name;

				_culture0 = null;
				return;
			}

		}

		private CultureInfo _culture0;
		private CultureInfo Culture0 {
			get {
				if(_culture0 != null) return _culture0;

				CultureInfo c = Culture;

				// With no culture set, the current thread culture is used and cached until it is
				// cleared.
				if(c == null)
					c = System.Threading.Thread.CurrentThread == null ? CultureInfo.CurrentCulture : System.Threading.Thread.CurrentThread.CurrentCulture;

				_culture0 = c;

				return _culture0;
			}
		}
		
		/// <summary>
		/// Checks if Culture value should be serialized.
		/// </summary>
		/// <returns>True if var  value of culture property is not  'invariance' culture name.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCulture()
		{ 
			object cid = ViewState[CultureID];
			return cid is string && ((string)cid).Length > 1;
		}
        
		/// <summary>
		/// Resets value of culture property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]public void ResetCulture()
		{ 
			Culture = null;  
			UpdateDesigner0();
		}

		private CultureInfo _culture;

		#endregion // Culture Property related members

        #endregion	//Public Properties

        #region Private Methods

		/// <summary>
		/// MinValue is the empty value. A nullable editor keeps it, and a non-nullable one uses
		/// today instead. The result is clamped to MinValue and MaxValue, and either bound is
		/// ignored when it is DateTime.MinValue.
		/// </summary>
		private DateTime ValidateRange(DateTime d)
		{
            if(DateTime.MinValue.Equals(d))
            {
                if (this.Nullable)
                {
                    return d;
                }
                else
                {
				    d = DateTime.Today;
			    }
            }

            DateTime smallest = MinValue;
			if(!DateTime.MinValue.Equals(smallest) && d.CompareTo(smallest) < 0) return smallest;
            DateTime largest = MaxValue;
			if(!DateTime.MinValue.Equals(largest) && d.CompareTo(largest) > 0) return largest;
			return d;
		}
        
		/// <summary>
		/// Returns value of the control in readable format - that depend on the settings such as DataMode.
		/// </summary>
		/// <returns>String with client representation of value.</returns>
		public override string GetClientText() {
			return GetTxt(true, Date, true);
		}

		/// <summary>
		/// Called before properties rendering.
		/// </summary>
		protected override void BeforeRenderToClient()
		{
			// The caches are rebuilt before rendering so the current culture and formats are used.
			months = null;
			_culture0 = null;
			DoPattern(string.Empty, true);
			DoPattern(string.Empty, false);
			return;
		}

		/// <summary>
		/// Property getter for internal property.
		/// </summary>
		/// <returns></returns>
		protected internal virtual string GetCalendarID()
		{
			return string.Empty;
		}

		/// <summary>
		/// Renders properties to client, starting from mask.
		/// </summary>
		/// <param name="str">String builder that would hold client rendering.</param>
		public override void RenderProps( StringBuilder  str )
		{
			//Generate client property for the extra values
			str.Append('"').Append(GetString()).Append("\",\"");
			//Mask, edit mode
			str.Append(ToClientString(GetMask(true))).Append("\",\"");
			//PromptChar
			str.Append(ToClientString(PromptChar)).Append("  ");
			//DataMode, MinimumNumberOfValidFields,
			int i = MinimumNumberOfValidFields;
			// Only the low two bits of DataMode are sent. A field minimum of 0 is sent as 9, so
			// that each setting stays one digit.
			str.Append((int)DataMode & 3).Append(i == 0 ? 9 : i);
			//Flags
			i = UseLastGoodDate ? 1 : 0;
			// Flag bits: 1 = use last good date, 2 = reduce the day, 4 = hide the pattern on
			// focus.
			if(ReduceDayOnInvalidDate) i += 2;
			if(!ShowPatternOnFocus) i += 4;
			str.Append(i);
			//Edit mode
			i = 0;
			// Edit mode bits: 1 = open the calendar on focus, 2 = always in edit mode, 4 =
			// EditMode equals 1.
			if(RunBot.GetValue(OpenCalendarOnFocusID, false)) i = 1;
			if(RunBot.GetValue(AlwaysInEditModeID, true)) i += 2;
			if(RunBot.GetValue(EditModeID, 0) == 1) i += 4;
			str.Append(i);
			//Display mode
			str.Append("\",\"");
			str.Append(ToClientString(GetMask(false))).Append('"');
			//Century
			str.Append(',').Append(CenturyThreshold);
			//Year offset
			str.Append(',').Append(Culture0.Calendar.GetYear(DateTime.Now) - DateTime.Now.Year);
			//Drop-down calendar for Date objects.
			str.Append(",\"").Append(GetCalendarID()).Append('"');
			//Optional fields - months, DOWs, AM/PM
			if(hasAMPM0 == 0 && hasAMPM1 == 0 && hasMonths == 0 && hasDOWs == 0)
			{
				if(_editType == (int)BaseEditControl.EditTypeBins.DatePicker)
				{
					str.Append(",\"\"");
				}
				return;
			}
			str.Append(",\"");
			DateTimeFormatInfo df = Culture0.DateTimeFormat;
			if(hasAMPM0 > 0 || hasAMPM1 > 0)
			{
				str.Append(FilterAM_PM(df , true)).Append(',');
				str.Append(FilterAM_PM(df, false)).Append(',');
			}
			else
				str.Append(",,");
			if(hasMonths > 0 || hasDOWs > 0)
			{
				i = -1;
				// The list holds twelve month slots then seven weekday slots, each separated by
				// commas, and empty slots are kept so positions stay fixed.
				while(++i < 12)
				{
					if(hasMonths > 0)
						str.Append(hasMonths == 6 ? df.AbbreviatedMonthNames[i] : df.MonthNames[i]);
					str.Append(',');
				}
				i = -1;
				while(++i < 7)
				{
					if(hasDOWs > 0)
						str.Append(hasDOWs == 20 ? df.AbbreviatedDayNames[i] : df.DayNames[i]);
					if(i < 6)
						str.Append(',');
				}
			}
			str.Append('"');
				
		}

		/// <summary>
		/// Returns client component properties to be small or not (depending of extra properties necessity).
		/// </summary>
		/// <returns>Array with client component properties.</returns>
		protected override string[] GetExtraPropertiesToUpdate()
		{
			return new string[] {"Fields", "Date"};
		}

		#region Private Methods - Mask/Value conversion.

		private string GetString() {
			StringBuilder b = new StringBuilder();
			DateTime d = Date;
            // Dates are sent with a zero-based month, for example March as 2, and an empty date is
            // left blank between the commas.
            if (!DateTime.MinValue.Equals(d)) b.Append(d.Year).Append('-').Append(d.Month - 1).Append('-').Append(d.Day).Append('-').
									Append(d.Hour).Append('-').Append(d.Minute).Append('-').Append(d.Second).Append('-').
									Append(d.Millisecond);
			b.Append(',');
			d = MinValue;
            if (!DateTime.MinValue.Equals(d)) b.Append(d.Year).Append('-').Append(d.Month - 1).Append('-').Append(d.Day).Append('-').
									Append(d.Hour).Append('-').Append(d.Minute).Append('-').Append(d.Second).Append('-').
									Append(d.Millisecond);
			b.Append(',');
			d = MaxValue;
            if (!DateTime.MinValue.Equals(d)) b.Append(d.Year).Append('-').Append(d.Month - 1).Append('-').Append(d.Day).Append('-').
									Append(d.Hour).Append('-').Append(d.Minute).Append('-').Append(d.Second).Append('-').
									Append(d.Millisecond);
			return b.ToString();
		}

		/// <summary>
		/// Builds the mask text for the browser. Each part code is written as two digits, for
		/// example code 9 as "09". A literal digit or backslash is escaped with a backslash so the
		/// script does not read it as a code.
		/// </summary>
		private string GetMask(bool edit) {
			StringBuilder s = edit ? maskEditMode : maskDisplayMode;
			if(s == null) {
				DoPattern(string.Empty, edit);			
				s = edit ? maskEditMode : maskDisplayMode;
			}
			StringBuilder b = new StringBuilder();
			for(int i = 0; i < s.Length; i++) {
				int x = s[i];
				if(x < 1 || x > 28) { //Not DateMask
					if(char.IsDigit((char)x) || x == 92) //92 - '\'
						b.Append(@"\");
					// In edit mode, a literal that the masked editor treats as a flag char is
					// escaped as well.
					if(edit && WebMaskEditor.Flag(x, 0) > 0)
						b.Append(@"\");
					if(x > 28) b.Append((char)x);
				}
				else {
					if(x < 10) b.Append('0');
					b.Append(x);
				}
			}
			return b.ToString();
		}

		/// <summary>
		/// Formats a date through the cached mask. The MinValue date means empty: edit text is ""
		/// and display text is NullText.
		/// </summary>
		private string GetTxt(bool edit, DateTime d, bool cultureYear) {
			if(d.Equals(DateTime.MinValue))
				return edit ? string.Empty : NullText;
			StringBuilder s = edit ? maskEditMode : maskDisplayMode;
			if(s == null) {
				DoPattern(string.Empty, edit);			
				s = edit ? maskEditMode : maskDisplayMode;
			}
			DateTimeFormatInfo df = Culture0.DateTimeFormat;
			StringBuilder b = new StringBuilder();
			for(int i = 0; i < s.Length; i++) {
				int n = -1;
				int c = s[i];
				if(c > 28)
					b.Append((char)c);
				else if(c >= 1) {
					if(c < 4) {
						// With cultureYear set, the year is taken from the culture's calendar,
						// which can differ from the Gregorian year.
						n = cultureYear ? Culture0.Calendar.GetYear(d) : d.Year;
						if(c < 3) {
							// Codes 1-2 show the year as two digits. Code 2 pads with a zero, so
							// 2005 shows as "05".
							n = n % 100;
							if(n < 10 && c == 2)
								b.Append('0');
						}
						else {
							// Code 3 pads the year to at least three digits (padding is added
							// below 1000 and below 100). For example, 7 shows as "007".
							if(n < 1000)
								b.Append('0');
							if(n < 100)
								b.Append('0');
						}
					}
					else if(c < 8) {
						n = d.Month;
						if(c > 5) {
							b.Append(c == 6 ? df.AbbreviatedMonthNames[n - 1] : df.MonthNames[n - 1]);
							continue;
						}
						if(c == 5 && n < 10)
							b.Append('0');
					}
					else if(c < 10) {
						n = d.Day;
						if(c == 9 && n < 10)
							b.Append('0');
					}
					else if(c < 14) {
						n = d.Hour;
						if(c < 12) {
							// Codes 10-11 are 12-hour clock values, so 0 and 12 both show as 12.
							n = n % 12;
							if(n == 0) n = 12;
						}
						if((c == 11 || c == 13) && n < 10)
							b.Append('0');
					}
					else if(c < 16) {
						n = d.Hour;
						// Code 14 shows only the first char of the shortened designator.
						string designator = FilterAM_PM(df, (n < 12));
						if(designator.Length > 0)
							if(c == 14)
								b.Append(designator[0]);
							else
								b.Append(designator);
						n = -1;
					}
					else if(c < 18) {
						n = d.Minute;
						if(c == 17 && n < 10)
							b.Append('0');
					}
					else if(c < 20) {
						n = d.Second;
						if(c == 19 && n < 10)
							b.Append('0');
					}
					else if(c < 22) {
						n = (int)d.DayOfWeek;
						b.Append(c == 20 ? df.AbbreviatedDayNames[n] : df.DayNames[n]);
						continue;
					}
					else if(c <= 28) {
						n = d.Millisecond;
						// Scales the milliseconds to the number of fraction digits. Code 22 gives
						// 456 ms as "4", code 23 as "45" and code 24 as "456".
						int nn = c - 21;
						while(nn-- > 3) n *= 10;
						while(nn++ < 2) n /= 10;
						b.Append(n.ToString().PadLeft(c - 21, '0'));
						while(c-- > 24) b.Append('0');
						n = -1;
					}
					if(n >= 0)
						b.Append(n);
				}
			}
			return b.ToString();
		}

		private string GetTxt(bool edit, DateTime d) {
			return GetTxt(edit, d, false);
		}

		private string GetTxt(bool edit) {
			return GetTxt(edit, Date, false);
		}


        /// <summary>
        /// Converts string value to DateTime according to calendar settings
        /// </summary>
        /// <param name="v">String value</param>
        /// <param name="edit">Indicates whether the edit mask to be used. True - edit mask, False - display mask.</param>
        /// <param name="cultureYear">Indicates whether valiid year intervals to be used.</param>
        /// <returns></returns>
        private DateTime ToDate(string v, bool edit, bool cultureYear) {
			// Parses text through the cached mask. An empty string gives MinValue, which means
			// empty. A field variable holds -2 while its part is not in the mask, and -1 when the
			// part is in the mask but no digits were found.
			if(v == null || v.Length == 0) return DateTime.MinValue;
			bool sec = false;
			// The text is lower-cased to match the lower-cased month names and designators.
			v = v.ToLower(CultureInfo.InvariantCulture);
			StringBuilder s = edit ? maskEditMode : maskDisplayMode;
			if(s == null) {
				DoPattern(string.Empty, edit);			
				s = edit ? maskEditMode : maskDisplayMode;
			}

			int k = 0;
			int y = -2, m = -2, d = -2, h = -2, mi = -2, se = -2, ms = -2, fPM = -2;
			for(int i = 0; i < s.Length; i++) {
				int x = s[i];
				if(x <= 28 && x > 0) 
                {
					if(x < 4) 
                    {
						y = GetInt(v, ref k);
						if(y >= 0 && y < 100 && x < 3) 
                        {
							// A two-digit year at or below CenturyThreshold goes to the 2000s,
							// otherwise to the 1900s. With the default of 29, "29" gives 2029 and
							// "30" gives 1930.
							y += y <= CenturyThreshold ? 2000 : 1900;
						} 
                        else if(cultureYear) 
                        {
							// A culture-calendar year is moved back to the Gregorian year using
							// the same offset that RenderProps sends.
							y -= Culture0.Calendar.GetYear(DateTime.Now) - DateTime.Now.Year;
						}
					}
					else if(x < 8) 
                    {
						m = x < 6 ? GetInt(v, ref k) : GetMonth(v, ref k, sec);
					}
					else if(x < 10) 
                    {
						d = GetInt(v, ref k);
					}
					else if(x < 14) 
                    {
						h = GetInt(v, ref k);
					}
					else if(x < 16) 
                    {
						if(fPM <= 0) 
                        {
							fPM = 0;
							string PM = Culture0.DateTimeFormat.PMDesignator;
							if(PM != null && PM.Length >= 1) {
								PM = PM.ToLower(CultureInfo.InvariantCulture);
								// PM is detected when the first char of the designator is found
								// within the next three chars of the input.
								if(k < v.Length && v[k] == PM[0]
									|| k + 1 < v.Length && v[k + 1] == PM[0]
									|| k + 2 < v.Length && v[k + 2] == PM[0]) 
                                {
									fPM = 1;
								}
							}
						}
					}
					else if(x < 18) 
                    {
						mi = GetInt(v, ref k);
					}
					else if(x < 20) 
                    {
						se = GetInt(v, ref k);
					}
					else if(x < 22) 
                    {
						// A day-of-week part lets GetMonth skip a leading weekday word before the
						// month name.
						sec = true;
					}
					else if(x < 28) 
                    {
						ms = GetInt(v, ref k);
						while(x-- > 24) ms /= 10;
						while(x++ < 23) ms *= 10;
					}
				}
			}
			if(fPM > 0 && h < 12) h += 12;
			if(fPM == 0 && h == 12) h = 0;
			// A date part that is present but out of range makes the whole value empty rather than
			// throwing.
			if(y == -1 || y > 9999 || m == -1 || m == 0 || m > 12 || d == -1 || d == 0 || d > 31)
				return DateTime.MinValue;

			DateTime t = DateTime.Today;

            if (y == -2 && m == -2 && d == -2 && h == -1)
            {
                return DateTime.MinValue;
            }
			// Parts not in the mask are taken from today's date.
			if(y == -2) y = t.Year;
			k = 0;
			if(m == -2)
                k = m = t.Month;
			if(d == -2) {
				d = t.Day;
				// When today's day is past 28, it may not exist in the parsed month, so the day is
				// lowered by one on failure.
				if(d > 28)
                {
					if(m == 2) d = 29;
					try
                    {
						t = new DateTime(y, m, d, CultureInfo.InvariantCulture.Calendar);
					} catch(ArgumentOutOfRangeException) {
						d--;
					}
				}
			} 
            else if(k > 0 && d > 28)
            {
				// When the month was defaulted and the day overflows it, the month moves forward
				// instead.
				if(m == 2 && d > 29) m = 3;
				switch(m) {
					case 1:
					case 3:
					case 5:
					case 7:
					case 8:
					case 10:
					case 12:
						break;
					default:
                        try
                        {
                            t = new DateTime(y, m, d, CultureInfo.InvariantCulture.Calendar);
                        }
                        catch (ArgumentOutOfRangeException)
                        {
							m++;
						}
						break;
				}
			}
			else if(d > 28 && d > DateTime.DaysInMonth(y, m))
				return DateTime.MinValue;
			// Out-of-range time parts become zero instead of invalidating the date.
			if(h < 0 || h > 23)
				h = 0;
			if(mi < 0 || mi > 60)
				mi = 0;
			if(se < 0 || se > 60)
				se = 0;
			if(ms < 0) ms = 0;
			// Extra fraction digits are divided down until the value is no more than 1000.
			while(ms > 1000)
				ms /= 10;
			return new DateTime(y, m, d, h, mi, se, ms, CultureInfo.InvariantCulture.Calendar);
		}

		/// <summary>
		/// A designator of 3 or more chars is cut to its first two letters or digits, for example
		/// "a.m." becomes "am". If fewer than two are found, its first two chars are used.
		/// </summary>
		private string FilterAM_PM(DateTimeFormatInfo df, bool am) {
			string str = am ? df.AMDesignator : df.PMDesignator;
			int n = str == null ? 0 : str.Length;
			if(n < 1)
				return  string.Empty;
			if(n < 3)
				return str;
			char[] v = new char[2] {' ', ' '};
			int k = 0;
			for(int i = 0; i < n; i++) {
				if(char.IsLetterOrDigit(str[i]))
					v[k++] = str[i];
				if(k > 1)
					break;
			}
			if(k < 2) {
				v[0] = str[0];
				v[1] = str[1];
			}
			return new string(v);
		}
		private DateTime ToDate(string v, bool edit) {
			return ToDate(v, edit, false);
		}
		/// <summary>
		/// Skips to the next digit run and reads it, leaving i just past it. It returns -1 when no
		/// digit is left.
		/// </summary>
		private int GetInt(string v, ref int i) {
			if(i >= v.Length) return -1;
			while(!char.IsDigit(v[i]))
				if(++i >= v.Length) return -1;
			int n = v[i] - '0';
			while(++i < v.Length && char.IsDigit(v[i]))
				n = n * 10 + v[i] - '0';
			return n;
		}
		/// <summary>
		/// Matches a letter run as a prefix of a lower-cased month name and returns the month
		/// number from 1. Without cached names, it reads a number instead.
		/// </summary>
		private int GetMonth(string v, ref int i, bool dow) {
			if(months == null) return GetInt(v, ref i);
			if(i >= v.Length) return -1;
			while(!char.IsLetter(v[i]))
				if(++i >= v.Length) return -1;
			int k = i;
			while(char.IsLetter(v[i]))
				if(++i >= v.Length)
					break;
			string s = v.Substring(k, i - k);
			for(k = 0; k < months.Length; k++)
				if(months[k].StartsWith(s)) {
					return k + 1;
				}
			// When a weekday may come first, the word after it is tried once more.
			if(!dow || i + 1 >= v.Length)
				return -1;
			while(!char.IsLetterOrDigit(v[i]))
				if(++i >= v.Length)
					return -1;
			return char.IsLetter(v[i]) ? GetMonth(v, ref i, false) : -1;
		}
		/// <summary>
		/// Compiles a .NET format string into the cached mask for edit or display mode. Each date
		/// part becomes one char with a code from 1 to 28: year 1-3, month 4-7, day 8-9, 12-hour
		/// 10-11, 24-hour 12-13, AM/PM 14-15, minute 16-17, second 18-19, day of week 20-21,
		/// fraction 22-28. Any char above 28 is literal text. GetMask, GetTxt and ToDate all depend
		/// on this numbering.
		/// </summary>
		private void DoPattern(string v, bool edit) {
			StringBuilder b = new StringBuilder();
			DateTimeFormatInfo df = Culture0.DateTimeFormat;
			// With no format given, display mode falls back to DisplayModeFormat, then
			// EditModeFormat, then "d".
			if(v.Length == 0) {
				if(!edit)
					v = DisplayModeFormat;
				if(v.Length == 0)
					v = EditModeFormat;
				if(v.Length == 0)
					v = "d";
			}
			// A single char is treated as a standard format name and expanded from the culture's
			// patterns. Any other single char gives the short date pattern.
			if(v.Length == 1)
				switch(v[0]) {
					case 'D':
						b.Append(df.LongDatePattern);
						break;
					case 'f':
						b.Append(df.LongDatePattern).Append(' ').Append(df.ShortTimePattern);
						break;
					case 'F':
						b.Append(df.LongDatePattern).Append(' ').Append(df.LongTimePattern);
						break;
					case 'g':
						b.Append(df.ShortDatePattern).Append(' ').Append(df.ShortTimePattern);
						break;
					case 'G':
						b.Append(df.ShortDatePattern).Append(' ').Append(df.LongTimePattern);
						break;
					case 'M':
					case 'm':
						b.Append(df.MonthDayPattern);
						break;
					case 'r':
						b.Append(df.RFC1123Pattern);
						break;
					case 'R':
						b.Append(df.RFC1123Pattern);
						break;
					case 's':
						b.Append(df.SortableDateTimePattern);
						break;
					case 't':
						b.Append(df.ShortTimePattern);
						break;
					case 'T':
						b.Append(df.LongTimePattern);
						break;
					case 'u':
						b.Append(df.UniversalSortableDateTimePattern);
						break;
					case 'U':
						b.Append(df.LongDatePattern).Append(' ').Append(df.LongTimePattern);
						break;
					case 'Y':
					case 'y':
						b.Append(df.YearMonthPattern);
						break;
					default:
						b.Append(df.ShortDatePattern);
						break;
				}
			// If nothing was expanded, the text is used as a custom pattern.
			if(b.Length < 2)
				b.Append(v);
			// These flags are reset for this mode only, because RenderProps reads the edit and
			// display flags together.
			if(edit) {
				hasAMPM0 = 0;
			}
			else {
				hasDOWs = hasMonths = hasAMPM1 = 0;
			}
			StringBuilder s = edit ? maskEditMode : maskDisplayMode;
			if(s == null)
				s = new StringBuilder();
			else
				s.Length = 0;
			int p = 0;
			int i = -1;
			int n = b.Length - 1;
			bool str = false;
			char cc = (char)0;
			while(++i <= n) {
				char c = b[i];
				bool y = c == 'd' || c == 'M' || c == 'y' || c == 'm'
					|| c == 'h' || c == 'H' || c == 's' || c == 'f' || c == 't';
				// A run of one mask letter ends when a different char appears or the text ends. At
				// that point the run length picks the code.
				if(!str && (cc != (char)0 && (cc != c || i == n) || i == n && y)) {
					if(cc == (char)0) {
						cc = c;
						p = i;
					}
					if(y && i == n)
						i++;
					// p becomes the run length minus one. For example, "yyyy" gives 3, so the year
					// code is 1 + min(3, 2) = 3.
					p = i - p - 1;
					switch(cc) {
						case 'y':
							p = 1 + Math.Min(p, 2);
							break;
						case 'M':
							// Month names are cached lower-cased for prefix matching in GetMonth,
							// only when the pattern has a named month.
							if(p > 1)
							{
								if(months == null || months.Length != df.MonthNames.Length)
									months = new string[df.MonthNames.Length];
								for(int k = 0; k < df.MonthNames.Length; k++)
									months[k] = df.MonthNames[k].ToLower(CultureInfo.InvariantCulture);
							}
							// Edit mode caps the month at code 5, which is two digits, so month
							// names are only shown in display mode.
							p = 4 + Math.Min(p, edit ? 1 : 3);
							if(p >= 6)
								hasMonths = p;
							break;
						case 'd':
							if(p < 2)
								p = 8 + p;
							else
								p = edit ? -1 : 20 + Math.Min(p - 2, 1);
							if(p >= 20)
								hasDOWs = p;
							break;
						case 'h':
							p = 10 + Math.Min(p, 1);	//hour - 10, 11
							break;
						case 'H':
							p = 12 + Math.Min(p, 1);	//hour - 12, 13
							break;
						case 't':
							p = 14 + Math.Min(p, 1);	//am/pm - 14, 15
							if(edit)
								hasAMPM0 = p;
							else
								hasAMPM1 = p;
							break;
						case 'm':
							p = 16 + Math.Min(p, 1);	//minute - 16, 17
							break;
						case 's':
							p = 18 + Math.Min(p, 1);	//second - 18, 19
							break;
						case 'f':
							p = 22 + Math.Min(p, 6);	//millisecond - 22 - 28
							break;
					}
					if(p > 0)
						s.Append((char)p);
					cc = (char)0;
				}
				if(i > n) break;
				// Text between single quotes is copied literally, and the quotes themselves are
				// dropped.
				if(c == '\'') { //string (strung) capture
					str = !str;
					cc = (char)0;
				}
				else if(str) {
					s.Append(c);
					cc = (char)0;
				}
				else if(c == '\\') { //escape
					if(i < n)
						s.Append(b[++i]);
					cc = (char)0;
				}
				else if(c != cc)
					if(y) { //one of mask chars
						// In edit mode, two adjacent parts with no separator get a space inserted,
						// so each field stays separate for entry.
						if(edit && cc != (char)0)
							s.Append(' ');
						p = i;
						cc = c;
					}
					else {
						switch(c) {
							case 'g':	//not used in edit mode at all
							case 'z':	//not used in edit mode at all
								continue;
							case '%':
								// Setting i past the end stops the parse at '%'.
								i = n + 1;	//cut mask - abort
								continue;
							// '/' and ':' become the culture's own separators.
							case '/':	//one of separators
								s.Append(df.DateSeparator);
								cc = (char)0;
								continue;
							case ':':		//one of separators
								s.Append(df.TimeSeparator);
								cc = (char)0;
								continue;
						}
						if(p >= 0) {
							s.Append(c);
							cc = (char)0;
						}
					}
			}
			if(edit)
				maskEditMode = s;
			else
				maskDisplayMode = s;
		}

		private bool IsMaskChar(char ch)
		{
		    switch (ch)
		    {
		        case 'd':
		        case 'M':
		        case 'y':
		        case 'm':
		        case 'h':
		        case 'H':
		        case 's':
		        case 'f':
		        case 't':
		            return true;
		    }
		    return false;
		}

		#endregion	// Private Methods - Mask/Value conversion.


		#endregion //Private Methods


		/// <summary>
		/// This is overriden virtual function that converts value which comes from client return to control.
		/// </summary>
		/// <param name="value">String that contains posted value.</param>
		protected internal override void SetPostValue(string value) {
			// A posted value has the form "fields:report". The report is a comma list of up to
			// seven field ints and an invalid-value type.
			int i = value.IndexOf(':');
			string report = null;
			if(i >= 0)
			{
				report = value.Substring(i + 1);
				value = value.Substring(0, i);
			}
			// The fields are stored even when no report follows.
			Fields = value;
            if(null == report || report.Length < 5)return;
			string[] s = report.Split(new char[]{','});
			int[] v = new int[7];
			// Missing or unparsable field entries stay at -1.
			for(int n = 0; n < 7; n++) {
				v[n] = -1;
				if(n < s.Length) {
					try {
						v[n] = Convert.ToInt32(s[n]);
					} catch(ArgumentException) {
					} catch(FormatException) {}
				}
			}
			InvalidValueType invalidType = InvalidValueType.Invalid;
			if(s.Length > 7) {
				try {
					invalidType = (InvalidValueType)Convert.ToInt32(s[7]);
				} catch(ArgumentException) {
				} catch(FormatException) {}
			}
			// The invalid-date args are kept with the current Date for OnInvalidValue.
			invalidValue = new InvalidDateEventArgs(v, invalidType, Date);
		}

		#region WebDateTimeEditor events

		#region InvalidValue

		/// <summary>
		/// Event fires once client validation script detects that date is invalid.
		/// </summary>
		[LocalizedDescription("LD_WebDateTimeEditor_E_InvalidValue")]
		[LocalizedCategory("LC_Action")]
		public event InvalidDateHandler InvalidValue {
			add { Events.AddHandler(ServerEvent_InvalidValue, value); }
			remove { Events.RemoveHandler(ServerEvent_InvalidValue, value); }
		}

		/// <summary>
		/// Raises InvalidValue event on server.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected internal virtual void OnInvalidValue(InvalidDateEventArgs e)
		{
			if(e == null) return;

			InvalidDateHandler c = Events[ServerEvent_InvalidValue] as InvalidDateHandler;
			if(c != null)
				c(this, e);
		}

		#endregion

		#endregion // WebDateTimeEditor events
	}

}
