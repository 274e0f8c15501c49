/*
 * A server-side month calendar control that keeps most of its settings under short coded keys,
 * either in the view state or in the RunBot store. Each getter falls back to a hard-coded default
 * when nothing is stored under its key. The selection lives in a CalendarSelectedDates collection.
 * The visible month is a field that is resolved from the selection, today's date and the
 * MinDate/MaxDate bounds when it is unset. Nested settings objects are created lazily on first
 * access; several share the same RunBot, while the two month buttons and the post-back flags
 * persist through the additional view state. Once OnInit registers the control with the page,
 * control state carries the selected date and visible month across post-backs. Server events are
 * kept in the Events list under two string keys and are raised by the On methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
namespace Infragistics.Web.UI.EditorControls {
	/// <summary>
	/// Represents a rich dynamic text-based month calendar that allows easy date selection through a simple-to-use and simple-to-understand user interface.
	/// </summary>
	[Designer("Infragistics.Web.UI.Design.MonthCalendarDesigner,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[ToolboxData("<{0}:WebMonthCalendar runat=\"server\" ></{0}:WebMonthCalendar>")]
	[ToolboxBitmap(typeof(WebMonthCalendar), "WebMonthCalendar.png")]
	[UltraLicense("WebMonthCalendar")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DefaultEvent("SelectedDateChanged")]
	[ControlValueProperty("SelectedDate")]
	public class WebMonthCalendar : ControlMain {
		#region Member Variables

		/// <summary>
		/// Created lazily by AutoPostBackFlags and persisted as slot 2 of the array built in
		/// SaveAdditionalViewState.
		/// </summary>
		private CalendarAutoPostBackFlags	_autoPostBackFlags;
		private CalendarCssClasses			_cssClasses;
		/// <summary>
		/// Backing field for ListAnimation, built on first access with the shared RunBot and the
		/// name "ListAnimation".
		/// </summary>
		private Infragistics.Web.UI.Framework.SlideFadeAnimation _listAnimation;
		private CalendarCustomDays			_customDays;
		private CalendarSelectedDates		_selectedDates;
		private CalendarWeekendDays			_weekendDays;

		private CalendarHotKeys				_hotKeys;

		/// <summary>
		/// Explicit culture, parsed lazily from view state key "P" by the Culture getter; null
		/// means no usable culture name is stored.
		/// </summary>
		private CultureInfo					_culture;
		/// <summary>
		/// Cache of the culture actually used, either Culture or the thread's culture; the Culture
		/// setter clears it so it is recomputed.
		/// </summary>
		private CultureInfo					_culture0;

		/// <summary>
		/// Boxed selected date; only LoadControlState assigns it, and only with a DateTime, so null
		/// means control state brought no date.
		/// </summary>
		private object						_selectedDate;
		/// <summary>
		/// Boxed visible month set by the VisibleMonth setter or LoadControlState; null or
		/// DateTime.MinValue is treated as unset by GetVisibleMonth.
		/// </summary>
		private object						_visibleMonth;
		/// <summary>
		/// The next and previous buttons are created lazily and their state travels through
		/// SaveAdditionalViewState rather than the main view state.
		/// </summary>
		private TextImageButton				_next;
		private TextImageButton				_prev;

		/// <summary>
		/// Raised by Focus instead of calling the base implementation.
		/// </summary>
		internal bool setFocus;

		/// <summary>
		/// Keys under which handlers are stored in the Events list; the add/remove accessors and
		/// the On methods must use the same keys.
		/// </summary>
		internal const string				ServerEvent_VisibleMonthChanged = "VisibleMonthChanged";
		internal const string				ServerEvent_SelectedDateChanged = "SelectedDateChanged";
		#endregion //Member Variables

		#region Constants
		/// <summary>
		/// Defaults for the settings below; only TitleFormatDef and FooterContentDef are referenced
		/// by name, and the other getters repeat their values as literals, so a changed default
		/// must be updated in both places.
		/// </summary>
		private const CalendarTitleFormat TitleFormatDef = CalendarTitleFormat.MonthYear;
		private const string FooterContentDef = "Today: {0:d}";
		private const int DropDownYearRowsDef = 7;
		private const int DropDownYearColumnsDef = 3;
		private const int DropDownMonthColumnsDef = 2;
		private const int CellSpacingDef = 0;

		/// <summary>
		/// Storage keys for the settings; the getters and setters mostly use the same letters as
		/// string literals, so a key changed here must also be changed there. ReadOnly,
		/// CausesValidation, ValidationGroup and the custom days value go through RunBot; the rest
		/// use ViewState.
		/// </summary>
		private const string ReadOnlyID = "A";
		private const string CellSpacingID = "B";
		private const string DayNameFormatID = "C";
		private const string NextPrevFormatID = "D";
		private const string AllowNullID = "E";
		private const string DropDownYearRowsID = "F";
		private const string DropDownYearColumnsID = "F1";
		private const string DropDownMonthColumnsID = "F2";
		private const string EnableMonthDropDownID = "G";
		private const string EnableYearDropDownID = "H";
		private const string EnableYearGroupDropDownID = "HH";
		private const string ShowFooterID = "K";
		private const string ShowNextPrevMonthID = "L";
		private const string ShowHeaderID = "M";
		private const string HideOtherMonthDaysID = "N";
		private const string ChangeMonthToDateClickedID = "O";
		private const string CultureID = "P";
		private const string TitleFormatID = "R";
		private const string FooterContentID = "S";
		private const string FirstDayOfWeekID = "T";
		private const string VisibleMonthID = "Q";
		private const string SelectedDateID = "U";
		private const string VisibleDayNamesID = "V";
		private const string MaxDateID = "W";
		private const string MinDateID = "X";
		private const string EnableWeekNumbersID = "Y";
		private const string WeekRuleID = "Z";
		private const string FocusableID = "Z1";
		internal const string CustomDaysID = "Z2";
		private const string WeekNumberLabelID = "Z3";
		private const string SelectionTypeID = "Z4";
		private const string SelectedDatesID = "Z5";
		private const string ValidationGroupID = "Z7";
		private const string CausesValidationID = "Z6";
		#endregion //Constants

		#region Properties
		#region Public

        #region SelectedDate

        /// <summary>
        /// Gets or sets SelectedDate
        /// </summary>
        [Bindable(true)]
        [DefaultValue(typeof(DateTime), "")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_WebMonthCalendar_P_SelectedDate")]
        [LocalizedCategory("LC_Data")]
        public DateTime SelectedDate {
			// The first selected date wins. With nothing selected, Today is returned only when
			// AllowNull is false and IsDefault is false, which means view state tracking has
			// started outside design mode; otherwise DateTime.MinValue means no date.
			get {
				DateTime dateTime = this.SelectedDates.GetSelectedDate;
				if (!dateTime.Equals(DateTime.MinValue))
					return dateTime;
				if (!this.AllowNull && !this.IsDefault)
					return DateTime.Today;
				return DateTime.MinValue;
			}
			// Setting replaces the whole selection: RangeMax is reset to DateTime.MinValue, the
			// collection is cleared, and the value is added back only if it is not
			// DateTime.MinValue and its year is above 1. For example, any date in year 1 leaves
			// the selection empty.
			set {
				CalendarSelectedDates selectedDates = this.SelectedDates;
				CalendarSelectedDates calendarSelectedDates = selectedDates;
				DateTime dateTime;
				selectedDates.RangeMax = dateTime = DateTime.MinValue;
				calendarSelectedDates.RangeMax = dateTime;
				selectedDates.Clear();
				dateTime = DateTime.MinValue;
				if(!dateTime.Equals(value) && value.Year > 1)
					selectedDates.Add(value);
			}
		}
		/// <summary>
		/// Raw value loaded from control state, exposed without applying the SelectedDate
		/// fallbacks; null when no date was loaded.
		/// </summary>
		internal object SelectedDateFromControlState {
			get { return this._selectedDate; }
		}
		#endregion
        #region MaxDate

        /// <summary>
        /// Gets or sets MaxDate
        /// </summary>
        [DefaultValue(typeof(DateTime), "2500-12-31")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_WebMonthCalendar_P_MaxDate")]
        public DateTime MaxDate {
			// Falls back to a fixed far-future bound when key "W" holds no DateTime;
			// GetVisibleMonth clamps against this value.
			get {
				object viewStateValue = this.ViewState["W"];
				if (!(viewStateValue is DateTime))
					return new DateTime(2500, 12, 31);
				return (DateTime) viewStateValue;
			}
			set {
				this.ViewState["W"] = value;
			}
		}

		#endregion
        #region MinDate

        /// <summary>
        /// Gets or sets MinDate
        /// </summary>
        [DefaultValue(typeof(DateTime), "1500-1-1")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_MinDate")]
		[LocalizedCategory("LC_Behavior")]
		public DateTime MinDate {
			// Falls back to a fixed early bound when key "X" holds no DateTime; the lower clamp in
			// GetVisibleMonth uses this value.
			get {
				object viewStateValue = this.ViewState["X"];
				if (!(viewStateValue is DateTime))
					return new DateTime(1500, 1, 1);
				return (DateTime) viewStateValue;
			}
			set {
				this.ViewState["X"] = value;
			}
		}

		#endregion
        #region VisibleMonth

        /// <summary>
        /// Gets or sets VisibleMonth
        /// </summary>
        [DefaultValue(typeof(DateTime), "")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_VisibleMonth")]
		[LocalizedCategory("LC_Behavior")]
		public DateTime VisibleMonth {
			get {
				// The property form never clamps to MinDate/MaxDate; only callers passing false
				// get the bounded value.
				return this.GetVisibleMonth(true);
			}
			set {
				// Stored in a field rather than the view state; it reaches the next request only
				// through SaveControlState.
				this._visibleMonth = value;
			}
		}
		/// <summary>
		/// Resolves the month to show. A stored value is used first; if it is unset, the selected
		/// date is used, then Today. When property is false, the result is also clamped, and the
		/// bound itself is returned, not the first of its month. For example, if a date before
		/// MinDate is stored, MinDate is returned; if a date after MaxDate is stored, MaxDate is
		/// returned.
		/// </summary>
		internal DateTime GetVisibleMonth(bool property) {
			object boxedDate = this._visibleMonth;
			DateTime dateTime = DateTime.MinValue;;
			if (boxedDate is DateTime && !dateTime.Equals(boxedDate))
				dateTime = (DateTime)boxedDate;
			// Before tracking starts, or in design mode, the property returns the raw value, which
			// may be DateTime.MinValue, so persisted markup does not pick up the selected date or
			// today's date.
			if (property && this.IsDefault)
				return dateTime;
			DateTime date1 = DateTime.MinValue;
			// The fallback chain runs only when no month is stored. Reading SelectedDate here can
			// itself yield Today when AllowNull is false.
			if (date1.Equals(dateTime)) {
				date1 = DateTime.MinValue;
				if (date1.Equals(dateTime = this.SelectedDate))
					dateTime = DateTime.Today;
			}
			if (property)
				return dateTime;
			// The lower bound is checked first, so if MinDate is after MaxDate, MinDate wins for
			// any month before MinDate.
			date1 = DateTime.MinValue;
			object minDate = this.MinDate;
			boxedDate = minDate;
			if (!date1.Equals(minDate) && (DateTime)boxedDate > dateTime)
				return (DateTime) boxedDate;
			date1 = DateTime.MinValue;
			object maxDate = this.MaxDate;
			boxedDate = maxDate;
			if (!date1.Equals(maxDate) && (DateTime) boxedDate < dateTime)
				return (DateTime) boxedDate;
			return dateTime;
		}
		#endregion
        #region CellSpacing

        /// <summary>
        /// Gets or sets CellSpacing
        /// </summary>
        [DefaultValue(0)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_CellSpacing")]
		[LocalizedCategory("LC_Appearance")]
		public int CellSpacing {
			// Stored under key "B"; returns 0 when unset, and the setter accepts any integer
			// without range checks.
			get {
				object viewStateValue = this.ViewState["B"];
				if (!(viewStateValue is int))
					return 0;
				return (int) viewStateValue;
			}
			set {
				this.ViewState["B"] = value;
			}
		}
		#endregion
        #region DropDownYearRows

        /// <summary>
        /// Gets or sets DropDownYearRows
        /// </summary>
        [DefaultValue(7)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_DropDownYearRows")]
		[LocalizedCategory("LC_Behavior")]
		public int DropDownYearRows {
			get {
				object viewStateValue = this.ViewState["F"];
				if (!(viewStateValue is int))
					return 7;
				return (int) viewStateValue;
			}
			// Values are clamped to 1 through 30 before storing; for example, 0 is stored as 1 and
			// 50 is stored as 30. The getter trusts whatever is stored.
			set {
				if (value < 1)
					value = 1;
				if (value > 30)
					value = 30;
				this.ViewState["F"] = value;
			}
		}

		#endregion
        #region DropDownYearColumns

        /// <summary>
        /// Gets or sets DropDownYearColumns
        /// </summary>
        [DefaultValue(3)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_DropDownYearColumns")]
		[LocalizedCategory("LC_Behavior")]
		public int DropDownYearColumns {
			get {
				object viewStateValue = this.ViewState["F1"];
				if (!(viewStateValue is int))
					return 3;
				return (int) viewStateValue;
			}
			// Values are clamped to 1 through 8; for example, 12 is stored as 8.
			set {
				if (value < 1)
					value = 1;
				if (value > 8)
					value = 8;
				this.ViewState["F1"] = value;
			}
		}
		#endregion
        #region DropDownMonthColumns

        /// <summary>
        /// Gets or sets DropDownMonthColumns
        /// </summary>
        [DefaultValue(2)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_DropDownMonthColumns")]
		[LocalizedCategory("LC_Behavior")]
		public int DropDownMonthColumns {
			get {
				object viewStateValue = this.ViewState["F2"];
				if (!(viewStateValue is int))
					return 2;
				return (int) viewStateValue;
			}
			// Values are clamped to 1 through 4; for example, -3 is stored as 1.
			set {
				if (value < 1)
					value = 1;
				if (value > 4)
					value = 4;
				this.ViewState["F2"] = value;
			}
		}
		#endregion
        #region FooterContent

        /// <summary>
        /// Gets or sets FooterContent
        /// </summary>
        [NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_FooterContent")]
		[LocalizedCategory("LC_Appearance")]
		public string FooterContent {
			// A stored string wins, even an empty one. Otherwise the localized resource text is
			// used, and if that is null or empty, FooterContentDef is used.
			get {
				object storedText = this.ViewState["S"];
				if (storedText is string)
					return (string)storedText;
				string footerText = SR.GetString("LD_WebMonthCalendar_P_FooterContent_Default");
				if (footerText == null || footerText.Length == 0)
					footerText = FooterContentDef;
				return footerText;
			}
			// The value is compared with the text currently in effect, computed with the same
			// fallbacks as the getter. Assigning the effective text therefore stores nothing, and
			// ShouldSerializeFooterContent stays false until a different value is assigned.
			set {
				object storedText = this.ViewState["S"];
				string footerText = null;
				if (storedText is string)
					footerText = (string)storedText;
				if (footerText == null)
					footerText = SR.GetString("LD_WebMonthCalendar_P_FooterContent_Default");
				if (footerText == null || footerText.Length == 0)
					footerText = FooterContentDef;
				if (footerText.Equals(value))
					return;
				this.ViewState["S"] = value;
			}
		}
		/// <summary>
		/// True whenever any value is present under key "S", including an empty string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFooterContent() {
			return this.ViewState["S"] != null;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFooterContent() {
			// Does nothing when nothing is stored; otherwise removes the key and passes the
			// property name to WebTextEditor.UpdateDesigner.
			if (this.ViewState["S"] == null)
				return;
			this.ViewState.Remove("S");
			WebTextEditor.UpdateDesigner(this, "FooterContent");
		}
		#endregion
        #region WeekNumberLabel

        /// <summary>
        /// Gets or sets WeekNumberLabel
        /// </summary>
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_WebMonthCalendar_P_WeekNumberLabel")]
		public string WeekNumberLabel {
			// Any non-string under key "Z3" reads as an empty string.
			get {
				object viewStateValue = this.ViewState["Z3"];
				if (!(viewStateValue is string))
					return string.Empty;
				return (string) viewStateValue;
			}
			set {
				this.ViewState["Z3"] = value;
			}
		}

		#endregion
        #region ValidationGroup

        /// <summary>
        /// Gets or sets ValidationGroup
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_TextEditor_ValidationGroup")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ValidationGroup {
			get {
				// Stored through RunBot under key "Z7" rather than in ViewState; the getter
				// supplies string.Empty as the default.
				return RunBot.GetValue(ValidationGroupID, string.Empty);
			}
			set {
				// Null is accepted, but any value containing a comma, a double quote or a single
				// quote throws ArgumentException before anything is stored.
				if (value != null && (value.IndexOf(',') >= 0 || value.IndexOf('"') >= 0 || value.IndexOf('\'') >= 0))
					throw new ArgumentException(SR.GetString("LS_TextEditor_ValidationGroupException"));
				RunBot.SetValue(ValidationGroupID, (object) value);
			}
		}
		#endregion
        #region ShowNextPrevMonth

        /// <summary>
        /// Gets or sets ShowNextPrevMonth
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_ShowNextPrevMonth")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowNextPrevMonth {
			// Like the other boolean settings, this returns its default whenever the key holds
			// something other than a bool.
			get {
				object viewStateValue = this.ViewState["L"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["L"] = value;
			}
		}
		#endregion
        #region ShowHeader

        /// <summary>
        /// Gets or sets ShowHeader
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_ShowHeader")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowHeader {
			get {
				object viewStateValue = this.ViewState["M"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["M"] = value;
			}
		}
		#endregion
        #region EnableMonthDropDown

        /// <summary>
        /// Gets or sets EnableMonthDropDown
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_EnableMonthDropDown")]
		[LocalizedCategory("LC_Behavior")]
		public bool EnableMonthDropDown {
			get {
				object viewStateValue = this.ViewState["G"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["G"] = value;
			}
		}
		#endregion
        #region EnableYearDropDown

        /// <summary>
        /// Gets or sets EnableYearDropDown
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_EnableYearDropDown")]
		[LocalizedCategory("LC_Behavior")]
		public bool EnableYearDropDown {
			get {
				object viewStateValue = this.ViewState["H"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["H"] = value;
			}
		}
		#endregion
        #region EnableYearGroupDropDown

        /// <summary>
        /// Gets or sets EnableYearGroupDropDown
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_EnableYearGroupDropDown")]
		[LocalizedCategory("LC_Behavior")]
		public bool EnableYearGroupDropDown {
			get {
				object viewStateValue = this.ViewState["HH"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["HH"] = value;
			}
		}
		#endregion
        #region ShowFooter

        /// <summary>
        /// Gets or sets ShowFooter
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_ShowFooter")]
		[LocalizedCategory("LC_Appearance")]
		public bool ShowFooter {
			get {
				object viewStateValue = this.ViewState["K"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["K"] = value;
			}
		}
		#endregion
        #region ReadOnly

        /// <summary>
        /// Gets or sets ReadOnly
        /// </summary>
        [DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_ReadOnly")]
		[LocalizedCategory("LC_Behavior")]
		public bool ReadOnly {
			get {
				// Read and written through RunBot under key "A", with false as the default.
				return RunBot.GetValue(ReadOnlyID, false);
			}
			set {
				RunBot.SetValue(ReadOnlyID, (object) value);
			}
		}
		#endregion
        #region AllowNull

        /// <summary>
        /// Gets or sets AllowNull
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_AllowNull")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowNull {
			// Defaults to true, in which case SelectedDate reports DateTime.MinValue when nothing
			// is selected; false makes it report Today once tracking has started.
			get {
				object viewStateValue = this.ViewState["E"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["E"] = value;
			}
		}
		#endregion
        #region ChangeMonthToDateClicked

        /// <summary>
        /// Gets or sets ChangeMonthToDateClicked
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_ChangeMonthToDateClicked")]
		[LocalizedCategory("LC_Behavior")]
		public bool ChangeMonthToDateClicked {
			// Stored under key "O" with a default of true; it is only stored and read here.
			get {
				object viewStateValue = this.ViewState["O"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["O"] = value;
			}
		}
		#endregion
        #region HideOtherMonthDays

        /// <summary>
        /// Gets or sets HideOtherMonthDays
        /// </summary>
        [DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_HideOtherMonthDays")]
		[LocalizedCategory("LC_Appearance")]
		public bool HideOtherMonthDays {
			get {
				object viewStateValue = this.ViewState["N"];
				if (!(viewStateValue is bool))
					return false;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["N"] = value;
			}
		}
		#endregion
        #region EnableWeekNumbers

        /// <summary>
        /// Gets or sets EnableWeekNumbers
        /// </summary>
        [DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_EnableWeekNumbers")]
		[LocalizedCategory("LC_Appearance")]
		public bool EnableWeekNumbers {
			get {
				object viewStateValue = this.ViewState["Y"];
				if (!(viewStateValue is bool))
					return false;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["Y"] = value;
			}
		}
		#endregion
        #region SelectionType

        /// <summary>
        /// Gets or sets SelectionType
        /// </summary>
        [DefaultValue(CalendarSelectionType.Single)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_SelectionType")]
		[LocalizedCategory("LC_Behavior")]
		public CalendarSelectionType SelectionType {
			// Defaults to Single; when more than one date is selected, SaveControlState stores no
			// single date.
			get {
				object viewStateValue = this.ViewState["Z4"];
				if (!(viewStateValue is CalendarSelectionType))
					return CalendarSelectionType.Single;
				return (CalendarSelectionType) viewStateValue;
			}
			set {
				this.ViewState["Z4"] = value;
			}
		}
		#endregion
        #region Focusable

        /// <summary>
        /// Gets or sets Focusable
        /// </summary>
        [DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_Focusable")]
		[LocalizedCategory("LC_Behavior")]
		public bool Focusable {
			get {
				object viewStateValue = this.ViewState["Z1"];
				if (!(viewStateValue is bool))
					return true;
				return (bool) viewStateValue;
			}
			set {
				this.ViewState["Z1"] = value;
			}
		}
		#endregion
        #region CausesValidation

        /// <summary>
        /// Gets or sets CausesValidation
        /// </summary>
        [LocalizedDescription("LD_TextEditor_CausesValidation")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool CausesValidation {
			get {
				// Read and written through RunBot under key "Z6", with false as the default.
				return RunBot.GetValue(CausesValidationID, false);
			}
			set {
				RunBot.SetValue(CausesValidationID, (object) value);
			}
		}
		#endregion
        #region DayNameFormat

        /// <summary>
        /// Gets or sets DayNameFormat
        /// </summary>
        [DefaultValue(DayNameFormat.Short)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_DayNameFormat")]
		[LocalizedCategory("LC_Appearance")]
		public DayNameFormat DayNameFormat {
			get {
				object viewStateValue = this.ViewState["C"];
				if (!(viewStateValue is DayNameFormat))
					return DayNameFormat.Short;
				return (DayNameFormat) viewStateValue;
			}
			set {
				this.ViewState["C"] = value;
			}
		}
		#endregion
        #region VisibleDayNames

        /// <summary>
        /// Gets or sets VisibleDayNames
        /// </summary>
        [DefaultValue(VisibleDays.AllDays)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_VisibleDayNames")]
		[LocalizedCategory("LC_Appearance")]
		public VisibleDays VisibleDayNames {
			get {
				object viewStateValue = this.ViewState["V"];
				if (!(viewStateValue is VisibleDays))
					return VisibleDays.AllDays;
				return (VisibleDays) viewStateValue;
			}
			set {
				this.ViewState["V"] = value;
			}
		}
		#endregion
        #region FirstDayOfWeek

        /// <summary>
        /// Gets or sets FirstDayOfWeek
        /// </summary>
        [DefaultValue(FirstDayOfWeek.Default)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_FirstDayOfWeek")]
		[LocalizedCategory("LC_Appearance")]
		public FirstDayOfWeek FirstDayOfWeek {
			// The default value FirstDayOfWeek.Default is returned when key "T" is unset.
			get {
				object viewStateValue = this.ViewState["T"];
				if (!(viewStateValue is FirstDayOfWeek))
					return FirstDayOfWeek.Default;
				return (FirstDayOfWeek) viewStateValue;
			}
			set {
				this.ViewState["T"] = value;
			}
		}
		#endregion
        #region NextPrevFormat

        /// <summary>
        /// Gets or sets NextPrevFormat
        /// </summary>
        [DefaultValue(NextPrevFormat.CustomText)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_NextPrevFormat")]
		[LocalizedCategory("LC_Appearance")]
		public NextPrevFormat NextPrevFormat {
			get {
				object viewStateValue = this.ViewState["D"];
				if (!(viewStateValue is NextPrevFormat))
					return NextPrevFormat.CustomText;
				return (NextPrevFormat) viewStateValue;
			}
			set {
				this.ViewState["D"] = value;
			}
		}
		#endregion
        #region TitleFormat

        /// <summary>
        /// Gets or sets TitleFormat
        /// </summary>
        [DefaultValue(CalendarTitleFormat.MonthYear)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_TitleFormat")]
		[LocalizedCategory("LC_Appearance")]
		public CalendarTitleFormat TitleFormat {
			get {
				// Unlike the other getters, this one falls back through the named TitleFormatDef
				// constant.
				object viewStateValue = this.ViewState["R"];
				if (!(viewStateValue is CalendarTitleFormat))
					return WebMonthCalendar.TitleFormatDef;
				return (CalendarTitleFormat) viewStateValue;
			}
			set {
				this.ViewState["R"] = value;
			}
		}

		#endregion
        #region WeekRule

        /// <summary>
        /// Gets or sets WeekRule
        /// </summary>
        [DefaultValue(CalendarWeekRule.FirstDay)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_WeekRule")]
		[LocalizedCategory("LC_Behavior")]
		public CalendarWeekRule WeekRule {
			get {
				object viewStateValue = this.ViewState["Z"];
				if (!(viewStateValue is CalendarWeekRule))
					return CalendarWeekRule.FirstDay;
				return (CalendarWeekRule) viewStateValue;
			}
			set {
				this.ViewState["Z"] = value;
			}
		}
		#endregion
        #region BackColor

        /// <summary>
        /// Gets or sets BackColor
        /// </summary>
        [NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public override Color BackColor {
			// The appearance overrides only add designer attributes and pass straight through to
			// the base control.
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}
		#endregion
        #region ForeColor

        /// <summary>
        /// Gets or sets ForeColor
        /// </summary>
        [NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public override Color ForeColor {
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		#endregion
        #region BorderColor

        /// <summary>
        /// Gets or sets BorderColor
        /// </summary>
        [NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public override Color BorderColor {
			get { return base.BorderColor; }
			set { base.BorderColor = value; }
		}
		#endregion
        #region BorderWidth

        /// <summary>
        /// Gets or sets BorderWidth
        /// </summary>
        [NotifyParentProperty(true)]
		public override Unit BorderWidth {
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}
		#endregion
        #region BorderStyle

        /// <summary>
        /// Gets or sets BorderStyle
        /// </summary>
        [NotifyParentProperty(true)]
		public override BorderStyle BorderStyle {
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}
		#endregion
        #region CssClass

        /// <summary>
        /// Gets or sets CssClass
        /// </summary>
        [NotifyParentProperty(true)]
		public override string CssClass {
			get { return base.CssClass; }
			set { base.CssClass = value; }
		}

		#endregion
        #region CssClasses

        /// <summary>
        /// Gets CssClasses
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_CssClasses")]
		[LocalizedCategory("LC_Appearance")]
		public CalendarCssClasses CssClasses {
			// Built with the shared RunBot on first read, so simply reading the property creates
			// the object.
			get {
				if (this._cssClasses == null)
					this._cssClasses = new CalendarCssClasses(this.RunBot);
				return this._cssClasses;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCssClasses() {
			// The field is checked rather than the property, so the designer check never forces
			// creation; an uncreated or empty object does not serialize.
			if (this._cssClasses != null)
				return !this._cssClasses.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCssClasses() {
			// Resets only when there is something to reset, which avoids creating the object just
			// to clear it.
			if (!this.ShouldSerializeCssClasses())
				return;
			this.CssClasses.Reset();
		}

		#endregion //CssClasses
        #region HotKeys

        /// <summary>
        /// Gets HotKeys
        /// </summary>
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_WebMonthCalendar_P_HotKeys")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CalendarHotKeys HotKeys {
			get {
				// Created lazily with the shared RunBot; ShouldSerializeHotKeys and ResetHotKeys
				// follow the same no-create pattern as the CSS classes.
				if (this._hotKeys == null)
					this._hotKeys = new CalendarHotKeys(this.RunBot);
				return this._hotKeys;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHotKeys() {
			if (this._hotKeys != null)
				return !this._hotKeys.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHotKeys() {
			if (!this.ShouldSerializeHotKeys())
				return;
			this.HotKeys.Reset();
		}
		#endregion //HotKeys
        #region ListAnimation

        /// <summary>
        /// Gets ListAnimation
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_ListAnimation")]
		[LocalizedCategory("LC_Behavior")]
		public SlideFadeAnimation ListAnimation {
			get {
				if (this._listAnimation == null)
					this._listAnimation = new SlideFadeAnimation(this.RunBot, "ListAnimation");
				return this._listAnimation;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeListAnimation() {
			if (this._listAnimation != null)
				return !this._listAnimation.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetListAnimation() {
			if (!this.ShouldSerializeListAnimation())
				return;
			this.ListAnimation.Reset();
		}
		#endregion
        #region ClientEvents

        /// <summary>
        /// Gets ClientEvents
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_ClientEvents")]
		public virtual CalendarClientEvents ClientEvents {
			get {
				return (CalendarClientEvents)this.GetClientEventsObject();
			}
		}
		protected override ClientEventsBase CreateClientEvents() {
			return new CalendarClientEvents(this, this.IsTrackingViewState);
		}
		#endregion
        #region NextMonthButton

        /// <summary>
        /// Gets NextMonthButton
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_NextMonthButton")]
		[LocalizedCategory("LC_Appearance")]
		public TextImageButton NextMonthButton {
			get {
				// The button is created with the current tracking flag, so a button first touched
				// after tracking starts records changes immediately.
				return this._next ?? (this._next = new TextImageButton(this.IsTrackingViewState));
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNextMonthButton() {
			// Only a created, non-empty button is serialized, and ResetNextMonthButton resets only
			// in that case.
			if (this._next != null)
				return !this._next.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNextMonthButton() {
			if (!this.ShouldSerializeNextMonthButton())
				return;
			this.NextMonthButton.Reset();
		}
		#endregion
        #region PreviousMonthButton

        /// <summary>
        /// Gets PreviousMonthButton
        /// </summary>
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_WebMonthCalendar_P_PreviousMonthButton")]
		[LocalizedCategory("LC_Appearance")]
		public TextImageButton PreviousMonthButton {
			get {
				// Mirrors NextMonthButton; the state of this button is saved as slot 1 of the
				// additional view state.
				return this._prev ?? (this._prev = new TextImageButton(this.IsTrackingViewState));
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializePreviousMonthButton() {
			if (this._prev != null)
				return !this._prev.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPreviousMonthButton() {
			if (!this.ShouldSerializePreviousMonthButton())
				return;
			this.PreviousMonthButton.Reset();
		}
		#endregion
        #region AutoPostBackFlags

        /// <summary>
        /// Gets AutoPostBackFlags
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_WebMonthCalendar_P_AutoPostBackFlags")]
		[LocalizedCategory("LC_Behavior")]
		public CalendarAutoPostBackFlags AutoPostBackFlags {
			get {
				// Created with the tracking flag like the buttons, not with RunBot; its state is
				// saved as slot 2 of the additional view state.
				if (this._autoPostBackFlags == null)
					this._autoPostBackFlags = new CalendarAutoPostBackFlags(this.IsTrackingViewState);
				return this._autoPostBackFlags;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoPostBackFlags() {
			if (this._autoPostBackFlags != null)
				return !this._autoPostBackFlags.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoPostBackFlags() {
			if (!this.ShouldSerializeAutoPostBackFlags())
				return;
			this.AutoPostBackFlags.Reset();
		}
		#endregion
        #region CustomDays

        /// <summary>
        /// Gets CustomDays
        /// </summary>
        [NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_WebMonthCalendar_P_CustomDays")]
		[LocalizedCategory("LC_Appearance")]
		public CalendarCustomDays CustomDays {
			get {
				// Built with the shared RunBot; LoadViewState refills it from the RunBot value
				// under key "Z2".
				if (this._customDays == null)
					this._customDays = new CalendarCustomDays(this.RunBot);
				return this._customDays;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCustomDays() {
			// Serialization depends on the item count rather than an IsEmpty check, and the reset
			// clears the collection.
			if (this._customDays != null)
				return this._customDays.Count > 0;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCustomDays() {
			if (!this.ShouldSerializeCustomDays())
				return;
			this.CustomDays.Clear();
		}
		#endregion
        #region *SelectedDates*

        /// <summary>
        /// Gets SelectedDates
        /// </summary>
        [NotifyParentProperty(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CalendarSelectedDates SelectedDates {
			get {
				// Created without the RunBot or the tracking flag, so it is not part of the view
				// state; it is hidden from the designer, and only a single date reaches the next
				// request through control state.
				if (this._selectedDates == null)
					this._selectedDates = new CalendarSelectedDates();
				return this._selectedDates;
			}
		}
		protected bool ShouldSerializeSelectedDates() {
			if (this._selectedDates != null)
				return this._selectedDates.Count > 0;
			return false;
		}

		#endregion
        #region WeekendDays

        /// <summary>
        /// Gets WeekendDays
        /// </summary>
        [NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_WebMonthCalendar_P_WeekendDays")]
		[LocalizedCategory("LC_Appearance")]
		public CalendarWeekendDays WeekendDays {
			get {
				// Built with the shared RunBot; it serializes and resets only when it exists and
				// is not empty.
				if (this._weekendDays == null)
					this._weekendDays = new CalendarWeekendDays(this.RunBot);
				return this._weekendDays;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWeekendDays() {
			if (this._weekendDays != null)
				return !this._weekendDays.IsEmpty;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWeekendDays() {
			if (!this.ShouldSerializeWeekendDays())
				return;
			this.WeekendDays.Reset();
		}
		#endregion
        #region Culture

        /// <summary>
        /// Gets or sets Culture
        /// </summary>
        [LocalizedDescription("LD_WebMonthCalendar_P_Culture")]
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(UITypeEditor), typeof(CultureInfoConverter))]
		public CultureInfo Culture {
			get {
				// The name is parsed once and cached. Names of one character or fewer are ignored,
				// so the empty string stored for a null culture yields null. An unparsable name is
				// swallowed and the field stays null, so the parse is retried on the next read.
				if (this._culture == null) {
					object _culture = this.ViewState["P"];
					if (_culture is string && ((string) _culture).Length > 1) {
						try {
							this._culture = new CultureInfo((string) _culture);
                        }
                        catch (ArgumentException) {
						}
					}
				}
				return this._culture;
			}
			set {
				if (value != null) {
					// Neutral cultures are rejected with ArgumentException. In design mode, a
					// culture whose English name starts with "Invariant" is treated as null.
					if (value.IsNeutralCulture)
						throw new ArgumentException(SR.GetString("LS_WebTextEditor_NoNeutralCultureInfo"));
				    if (base.DesignMode && value.EnglishName.StartsWith("Invariant"))
				        value = null;
				}
				this._culture = value;
				// In design mode, null removes key "P" so nothing is persisted. At run time, the
				// Name is stored, or an empty string for null; the invariant culture has an empty
				// Name, so after a reload it reads back as null.
				if (base.DesignMode && value == null) {
					this.ViewState.Remove("P");
				} else {
					this.ViewState["P"] = value == null ? string.Empty : value.Name;
				}
				// Clearing the cache makes Culture0 pick up the new value on its next read.
				this._culture0 = null;
			}
		}
		/// <summary>
		/// Returns Culture when one is set; otherwise it returns the current thread's culture,
		/// which is cached until Culture is set again.
		/// </summary>
		internal CultureInfo Culture0 {
			get {
                if (this._culture0 != null)
                    return this._culture0;
				CultureInfo culture = this.Culture;
				if (culture == null) {
					culture = Thread.CurrentThread == null ? CultureInfo.CurrentCulture : Thread.CurrentThread.CurrentCulture;
				}
				this._culture0 = culture;
				return this._culture0;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCulture() {
			// Uses the same length rule as the getter, so an empty or one-character name does not
			// serialize.
			object _culture = this.ViewState["P"];
			if (_culture is string)
				return ((string) _culture).Length > 1;
			return false;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCulture() {
			// Goes through the setter so that the key handling for design mode and the cache clear
			// both apply.
			this.Culture = null;
		}
		#endregion

		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/Focus/*'/>
		public override void Focus() {
			// Only sets the flag; the base Focus is not called here.
			this.setFocus = true;
		}
		#endregion //Public
		#endregion //Properties

		#region Overrides
		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/CreateRunBot/*'/>
		protected override RunBot CreateRunBot() {
			// Supplies the RunBot instance that the settings objects above are built with.
			return new CalendarRunBot(this);
		}
		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/CreateRenderer/*'/>
		protected override RendererBase CreateRenderer() {
			return new CalendarRenderer();
		}
		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/SaveAdditionalViewState/*'/>
		protected override object SaveAdditionalViewState() {
			// Saves a fixed three-slot array: the next button, the previous button, and the
			// post-back flags. Objects never created are skipped, and null is returned when no
			// slot received state, so nothing extra is persisted.
			bool found = false;
			object[] state = new object[3];
			if (this._next != null && (state[0] = ((IStateManager) this._next).SaveViewState()) != null)
				found = true;
			if (this._prev != null && (state[1] = ((IStateManager) this._prev).SaveViewState()) != null)
				found = true;
			if (this._autoPostBackFlags != null && (state[2] = ((IStateManager) this._autoPostBackFlags).SaveViewState()) != null)
				found = true;
			if (!found)
				return null;
			return state;
		}
		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/LoadAdditionalViewState/*'/>
		protected override void LoadAdditionalViewState(object savedState) {
			// Expects at least three slots in the order written by SaveAdditionalViewState. Each
			// non-null slot creates its object through the property, if needed, before loading.
			object[] state = savedState as object[];
            if (state == null || state.Length < 3)
                return;
            if (state[0] != null)
                ((IStateManager) this.NextMonthButton).LoadViewState(state[0]);
            if (state[1] != null)
                ((IStateManager) this.PreviousMonthButton).LoadViewState(state[1]);
            if (state[2] != null)
                ((IStateManager) this.AutoPostBackFlags).LoadViewState(state[2]);
		}
		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/ViewStateTracking/*'/>
		protected override void TrackViewState() {
			// Reading the three properties here creates the objects, so all of them track changes
			// from this point on.
			base.TrackViewState();
			((IStateManager) this.NextMonthButton).TrackViewState();
			((IStateManager) this.PreviousMonthButton).TrackViewState();
			((IStateManager) this.AutoPostBackFlags).TrackViewState();
		}
		/// <include file='doc/WebMonthCalendar.xml' path='//WebMonthCalendar/LoadViewState/*'/>
		protected override void LoadViewState(object savedState) {
			// After the base state is loaded, the custom days are refilled from the RunBot value
			// under key "Z2", with an empty string when none is stored.
			base.LoadViewState(savedState);
			this.CustomDays.SetValue((object) RunBot.GetValue("Z2", string.Empty));
		}
		#endregion //Overrides

		#region Events
		#region Server
        #region SelectedDateChanged

        /// <summary>
        /// Fires when the date selection has changed.
        /// </summary>
        [LocalizedDescription("LD_WebMonthCalendar_E_SelectedDateChanged")]
		public event CalendarSelectedDateChangedEventHandler SelectedDateChanged {
			// Handlers are kept in the shared Events list, so the event adds no field;
			// OnSelectedDateChanged looks them up with the same key.
			add { this.Events.AddHandler(ServerEvent_SelectedDateChanged, value);	}
			remove { this.Events.RemoveHandler(ServerEvent_SelectedDateChanged, value); }
		}
		#endregion //SelectedDateChanged
        #region VisibleMonthChanged

        /// <summary>
        /// Fires when the displayed month has changed.
        /// </summary>
        [LocalizedDescription("LD_WebMonthCalendar_E_VisibleMonthChanged")]
		public event CalendarVisibleMonthChangedEventHandler VisibleMonthChanged {
			add { this.Events.AddHandler(ServerEvent_VisibleMonthChanged, value); }
			remove { this.Events.RemoveHandler(ServerEvent_VisibleMonthChanged, value); }
		}
		#endregion //VisibleMonthChanged
		/// <summary>
		/// Does nothing when no handler is attached; otherwise the combined delegate is invoked
		/// with this control as the sender.
		/// </summary>
		protected internal virtual void OnSelectedDateChanged(CalendarSelectedDateChangedEventArgs e) {
			CalendarSelectedDateChangedEventHandler eventHandler = this.Events[ServerEvent_SelectedDateChanged] as CalendarSelectedDateChangedEventHandler;
			if (eventHandler == null)
				return;
			eventHandler(this, e);
		}
		/// <summary>
		/// Same lookup pattern as OnSelectedDateChanged, under the VisibleMonthChanged key.
		/// </summary>
		protected internal virtual void OnVisibleMonthChanged(CalendarVisibleMonthChangedEventArgs e) {
			CalendarVisibleMonthChangedEventHandler eventHandler = this.Events[ServerEvent_VisibleMonthChanged] as CalendarVisibleMonthChangedEventHandler;
			if (eventHandler == null)
				return;
			eventHandler(this, e);
		}
		#endregion //Server
		#region ControlState
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			// Without a page, or in design mode, the control is not registered, so the control
			// state load and save below are not used.
			if (this.Page == null || this.DesignMode)
				return;
			this.Page.RegisterRequiresControlState(this);
		}
		protected override void LoadControlState(object savedState) {
			object[] state = savedState as object[];
			// Only a two-element array is accepted. Each slot is applied only if it holds a
			// DateTime, so a null slot leaves the current field value as it is.
			if (state == null || state.Length != 2)
				return;
			if (state[0] is DateTime)
				this._selectedDate = state[0];
			if (!(state[1] is DateTime))
				return;
			this._visibleMonth = state[1];
		}
		protected override object SaveControlState() {
			object selectedDate = null;
			// The single date is saved only when fewer than two dates are selected; with three
			// selected, for example, the result is null plus the month. SelectedDate may save
			// Today when AllowNull is false.
			if (this.SelectedDates.Count < 2)
				selectedDate = this.SelectedDate;
			// The unclamped property value of the visible month is saved, so clamping to
			// MinDate/MaxDate is not persisted.
			return new object[2] { selectedDate, this.VisibleMonth };
		}
		#endregion //ControlState
		#endregion //Events 

		#region Methods
		#region Public
		#region Static
        #region EqualDay

        /// <summary>
        /// Determines whether two dates fall on the same day
        /// </summary>
        internal static bool EqualDay(DateTime d1, DateTime d2) {
			// Compares the day, then delegates to EqualMonth for the month and year; time of day
			// is ignored.
			return d1.Day == d2.Day && WebMonthCalendar.EqualMonth(d1, d2);
		}

		#endregion //EqualDay
        #region EqualMonth

        /// <summary>
        /// Determines whether two dates fall in the same month
        /// </summary>
        internal static bool EqualMonth(DateTime d1, DateTime d2) {
			// Ignores the day and the time, so two dates in the same month of the same year
			// compare equal.
			return d1.Month == d2.Month && d1.Year == d2.Year;
		}

		#endregion //EqualMonth
        #region CompareDay

        /// <summary>
        /// Compares two dates
        /// </summary>
        internal static int CompareDay(DateTime d1, DateTime d2) {
			// Compares year, then month, then day, and returns only -1, 0 or 1. Times are ignored,
			// so two moments on the same day return 0.
			if (d1.Year > d2.Year)
				return 1;
			if (d1.Year < d2.Year)
				return -1;
			if (d1.Month > d2.Month)
				return 1;
			if (d1.Month < d2.Month)
				return -1;
			if (d1.Day > d2.Day)
				return 1;
			return d1.Day < d2.Day ? -1 : 0;
		}
		#endregion //CompareDay
		#endregion //Static
		#endregion //Public
		#region Private
		/// <summary>
		/// True until view state tracking begins; after that, true only in design mode.
		/// SelectedDate and GetVisibleMonth use it to skip their fallbacks while properties are
		/// being applied.
		/// </summary>
		internal bool IsDefault {
			get {
				if (this.IsTrackingViewState)
					return this.DesignMode;
				return true;
			}
		}
		internal bool EnabledParents {
			get {
				// Walks every ancestor; any disabled WebControl makes the result false, and
				// ancestors that are not WebControls are ignored.
				for (Control control = this.Parent; control != null; control = control.Parent) {
					WebControl webControl = control as WebControl;
					if (webControl != null && !webControl.Enabled)
						return false;
				}
				return true;

			}
		}
		#endregion //Private
		#endregion //Methods

		internal bool monthFirst = true;

    }
	
}
