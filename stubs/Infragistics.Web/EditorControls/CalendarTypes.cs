// Stand-in (stubs/Infragistics.Web): what WebMonthCalendar and its renderer (063) use and 063 does
// not hold: the calendar's RunBot, which works out the month grid CalendarRenderer draws (six weeks
// of seven days from the visible month, the culture's names, weekends, limits and selection) and
// takes the selection and visible month posted in the client state; the custom days, hot keys and
// list animation settings; the enumerations and event handlers, written from their callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>Weekend days; the values are those of System.DayOfWeek.</summary>
    public enum CalendarDayOfWeek
    {
        Sunday = 0,
        Saturday = 6
    }

    public enum CalendarSelectionType
    {
        Single
    }

    /// <summary>The calendar's title: month and year in two parts, or the culture's month-year pattern.</summary>
    public enum CalendarTitleFormat
    {
        MonthAndYear,
        MonthYear
    }

    /// <summary>Which day names the calendar shows above its days.</summary>
    public enum VisibleDays
    {
        None,
        AllDays
    }

    public delegate void CalendarSelectedDateChangedEventHandler(object sender, CalendarSelectedDateChangedEventArgs e);
    public delegate void CalendarVisibleMonthChangedEventHandler(object sender, CalendarVisibleMonthChangedEventArgs e);

    /// <summary>
    /// Days with their own look, kept as the text the calendar stores in its RunBot ("Z2"), one day
    /// per '|'-separated entry.
    /// </summary>
    public class CalendarCustomDays
    {
        private readonly RunBot _owner;
        private readonly List<string> _days = new List<string>();

        internal CalendarCustomDays(RunBot owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _days.Count; }
        }

        public void Clear()
        {
            _days.Clear();
            if (_owner != null)
                _owner.SetValue(WebMonthCalendar.CustomDaysID, string.Empty);
        }

        /// <summary>Takes the days from their stored text.</summary>
        internal void SetValue(object value)
        {
            _days.Clear();
            string text = value as string;
            if (!string.IsNullOrEmpty(text))
                _days.AddRange(text.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    /// <summary>
    /// The keys the calendar's client script answers to. The script is not in the tree and no key
    /// is set on the server, so the settings are always empty.
    /// </summary>
    public class CalendarHotKeys
    {
        internal CalendarHotKeys(RunBot owner)
        {
        }

        public bool IsEmpty
        {
            get { return true; }
        }

        public void Reset()
        {
        }
    }
}

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// How a drop-down list of a control slides and fades in; played by the client script, which is
    /// not in the tree. No setting is made on the server, so it is always empty.
    /// </summary>
    public class SlideFadeAnimation
    {
        public SlideFadeAnimation(RunBot owner, string name)
        {
        }

        public bool IsEmpty
        {
            get { return true; }
        }

        public void Reset()
        {
        }
    }
}

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// The RunBot of a WebMonthCalendar. Calculate lays out the visible month as the 42 cells of
    /// six weeks; the renderer reads the fields below. Slot 1 of the client state is the selection
    /// (CalendarSelectedDates' text), slot 2 the visible month ("year,month,day"); a posted change
    /// of either raises the calendar's event.
    /// </summary>
    public class CalendarRunBot : RunBot
    {
        private const int SelectedDatesSlot = 1;
        private const int VisibleMonthSlot = 2;
        private const string SelectedDateChangedEvent = "SelectedDateChanged";
        private const string VisibleMonthChangedEvent = "VisibleMonthChanged";

        private readonly WebMonthCalendar _calendar;

        /// <summary>The first day of the visible month.</summary>
        internal DateTime date;
        /// <summary>The day in the first cell.</summary>
        internal DateTime date0;
        /// <summary>The last day of the month before.</summary>
        internal DateTime monthBefore;
        /// <summary>The first day of the month after.</summary>
        internal DateTime monthAfter;
        /// <summary>The cell of the first day of the month.</summary>
        internal int firstDay;
        internal int numOfDays;
        /// <summary>Today, in days from the first day of the month.</summary>
        internal int toDay;
        /// <summary>The first and last cells that may be chosen (MinDate, MaxDate).</summary>
        internal int minDate;
        internal int maxDate;
        internal bool[] selectedIndexes;
        /// <summary>The columns of the weekend days.</summary>
        internal int weekEnd1;
        internal int weekEnd2;
        internal int[] weekNumbers;
        /// <summary>Day names by DayOfWeek, month names and short month names.</summary>
        internal string[] dows;
        internal string[] months;
        internal string[] monthsShort;
        /// <summary>The title pattern: "%" is the year, "##" the month name, "#" the month number.</summary>
        internal string monthYearPattern;

        public CalendarRunBot(ControlMain control)
            : base(control)
        {
            _calendar = control as WebMonthCalendar;
        }

        protected override int PropCount
        {
            get { return 3; }
        }

        /// <summary>Works out the grid of the visible month.</summary>
        public void Calculate()
        {
            WebMonthCalendar calendar = _calendar;
            DateTimeFormatInfo format = calendar.Culture0.DateTimeFormat;
            DayOfWeek firstDayOfWeek = calendar.FirstDayOfWeek == FirstDayOfWeek.Default ? format.FirstDayOfWeek : (DayOfWeek)(int)calendar.FirstDayOfWeek;
            DateTime visible = calendar.GetVisibleMonth(false);
            date = new DateTime(visible.Year, visible.Month, 1);
            firstDay = Column(date.DayOfWeek, firstDayOfWeek);
            date0 = date.AddDays(-firstDay);
            numOfDays = DateTime.DaysInMonth(date.Year, date.Month);
            monthBefore = date.AddDays(-1);
            monthAfter = date.AddMonths(1);
            toDay = (DateTime.Today - date).Days;
            minDate = (int)Math.Max(-1, Math.Min(42, (calendar.MinDate.Date - date0).TotalDays));
            maxDate = (int)Math.Max(-1, Math.Min(42, (calendar.MaxDate.Date - date0).TotalDays));
            selectedIndexes = calendar.SelectedDates.GetSelectedIndexes(date0);
            weekEnd1 = Column((DayOfWeek)(int)calendar.WeekendDays.DayOfWeek1, firstDayOfWeek);
            weekEnd2 = Column((DayOfWeek)(int)calendar.WeekendDays.DayOfWeek2, firstDayOfWeek);
            weekNumbers = new int[6];
            for (int i = 0; i < 6; i++)
                weekNumbers[i] = format.Calendar.GetWeekOfYear(date0.AddDays(i * 7), calendar.WeekRule, firstDayOfWeek);
            dows = DayNames(format, calendar.DayNameFormat);
            months = new string[12];
            monthsShort = new string[12];
            Array.Copy(format.MonthNames, months, 12);
            Array.Copy(format.AbbreviatedMonthNames, monthsShort, 12);
            monthYearPattern = TitlePattern(format.YearMonthPattern);
        }

        private static int Column(DayOfWeek day, DayOfWeek firstDayOfWeek)
        {
            return ((int)day - (int)firstDayOfWeek + 7) % 7;
        }

        private static string[] DayNames(DateTimeFormatInfo format, DayNameFormat nameFormat)
        {
            string[] names = (string[])(nameFormat == DayNameFormat.Full ? format.DayNames : nameFormat == DayNameFormat.Shortest ? format.ShortestDayNames : format.AbbreviatedDayNames).Clone();
            int length = nameFormat == DayNameFormat.FirstLetter ? 1 : nameFormat == DayNameFormat.FirstTwoLetters ? 2 : 0;
            for (int i = 0; length > 0 && i < names.Length; i++)
            {
                if (names[i].Length > length)
                    names[i] = names[i].Substring(0, length);
            }
            return names;
        }

        /// <summary>The culture's year-month pattern ("MMMM yyyy") with the title's place holders.</summary>
        private static string TitlePattern(string pattern)
        {
            System.Text.StringBuilder title = new System.Text.StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                int run = 1;
                while (i + run < pattern.Length && pattern[i + run] == c)
                    run++;
                if (c == 'y')
                    title.Append('%');
                else if (c == 'M')
                    title.Append(run > 2 ? "##" : "#");
                else if (c != '\'' && c != '"')
                    title.Append(c, run);
                i += run - 1;
            }
            return title.ToString();
        }

        /// <summary>The image of the previous or next month button.</summary>
        public string GetUrl(bool prev, int state)
        {
            TextImageButton button = prev ? _calendar.PreviousMonthButton : _calendar.NextMonthButton;
            string url = button.ImageUrl;
            if (url.Length == 0)
                url = prev ? "igmc_prev.gif" : "igmc_next.gif";
            return this.StyleBot.ResolveImageUrl(url);
        }

        #region Client state

        protected override void SaveClientProperties()
        {
            DateTime visible = _calendar.GetVisibleMonth(false);
            this.SetValue(SelectedDatesSlot, _calendar.SelectedDates.GetValue());
            this.SetValue(VisibleMonthSlot, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", visible.Year, visible.Month, visible.Day));
            base.SaveClientProperties();
        }

        /// <summary>
        /// The selection is not kept in view state: the calendar keeps its selected date in its
        /// control state, which is put back before the posted changes are taken.
        /// </summary>
        protected internal override bool HandleLoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            object saved = _calendar.SelectedDateFromControlState;
            if (_calendar.SelectedDates.Count == 0 && saved is DateTime && ((DateTime)saved).Year > 1)
                _calendar.SelectedDates.Add((DateTime)saved);
            return base.HandleLoadPostData(postDataKey, postCollection);
        }

        protected override void LoadPositionalProperty(int index, object value)
        {
            string text = value as string;
            if (index == SelectedDatesSlot && text != null && text != _calendar.SelectedDates.GetValue())
            {
                DateTime old = _calendar.SelectedDate;
                bool range = text.StartsWith("x,", StringComparison.Ordinal);
                _calendar.SelectedDates.SetValue(range ? text.Substring(2) : text, range);
                this.EventList.Add(new Pair(SelectedDateChangedEvent, new CalendarSelectedDateChangedEventArgs(_calendar.SelectedDate, old)));
            }
            else if (index == VisibleMonthSlot && text != null)
            {
                string[] parts = text.Split(',');
                DateTime old = _calendar.GetVisibleMonth(false);
                DateTime visible = new DateTime(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture), 1);
                if (!WebMonthCalendar.EqualMonth(visible, old))
                {
                    _calendar.VisibleMonth = visible;
                    this.EventList.Add(new Pair(VisibleMonthChangedEvent, new CalendarVisibleMonthChangedEventArgs(visible, old)));
                }
            }
            base.LoadPositionalProperty(index, value);
        }

        protected override void RaisePostDataChangedEvent()
        {
            foreach (Pair change in this.EventList)
            {
                if (SelectedDateChangedEvent.Equals(change.First))
                    _calendar.OnSelectedDateChanged((CalendarSelectedDateChangedEventArgs)change.Second);
                else if (VisibleMonthChangedEvent.Equals(change.First))
                    _calendar.OnVisibleMonthChanged((CalendarVisibleMonthChangedEventArgs)change.Second);
            }
        }

        #endregion
    }
}
