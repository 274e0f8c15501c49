using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;


using Infragistics;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Persistence;
using Infragistics.Web.UI.Framework.Licensing;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides support for selection of individual dates and date ranges.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The CalendarSelectedDates collection supports selection of individual dates, including dates that are not contiguous, and date
    /// ranges.
    /// </para>
    /// <para class="body">
    /// The WebMonthCalendar <see cref="P:Infragistics.Web.UI.EditorControls.WebMonthCalendar.SelectedDatesCollection"/> property returns a 
    /// <b>CalendarSelectedDates</b> instance that can be used to access data in either of these two modes. When you explicitly access the <b>IndividualDates</b> collection
    /// or set the <see cref="P:Infragistics.Web.UI.EditorControls.WebMonthCalendar.SelectedSingleDate"/> property obtain or select individual dates respectively. When you access the <b>RangeMin</b>
    /// or <b>RangeMax</b> properties or set the <see cref="P:Infragistics.Web.UI.EditorControls.WebMonthCalendar.SelectedDateRange"/> property you obtain or select individual dates respectively.
    /// </para>
    /// <para class="body">
    /// If both <b>IndividualDates</b> and <b>RangeMin</b>/RangeMax to <i>not</i> represent constiguous data, you can use the native Collection interface
    /// provided by this type to access all data as concatenated list.
    /// </para>
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1035:ICollectionImplementationsHaveStronglyTypedMembers", MessageId="DateTimeCollection", Justification="The type is already named descriptively; 'Collection' remains as a standard suffix to indicate usage.")]
    public class CalendarSelectedDates :
      CollectionBase,
      ISupportPersistence
    {

        //variable for the individual dates
        private ArrayList _individualDates;        
        /// <summary>
        /// DateTime.MinValue is the "no range" marker; HasRange and SetIndividualDatesAndRange both
        /// test against it.
        /// </summary>
        private DateTime _rangeMin = DateTime.MinValue;
        private DateTime _rangeMax = DateTime.MinValue;
        /// <summary>
        /// When false, the notification hooks leave the range and individual dates alone, so a bulk
        /// rebuild does not wipe what it is setting.
        /// </summary>
        private bool _userAction = true;

        /// <summary>
        /// Adds a date to the collection.
        /// </summary>
        /// <param name="date"><see cref="System.DateTime"/> containing the date to add.</param>
        public void Add(DateTime date)
        {
            // ignore dates with an inappropriate year
            int year = date.Year;
            int month = date.Month;
            int day = date.Day;

            // Years 0 and 1 are ignored, which keeps DateTime.MinValue from ever entering the list
            // as a real date.
            if (year < 2)
            {
                return;
            }

            // type-cast day to be at 00:00:00.000 time
            date = new DateTime(year, month, day);
            
            // The list is kept sorted ascending with no duplicate days, and every stored value is
            // at midnight.
            int i, count = Count;

            // Iterate through the current dates to determine whether the
            // new date already exists and, if not, where to insert it.
            // Go backward through the loop for the speedy insert of
            // sequential dates.            
            for( i = count; i-- > 0; )
            {
                // The scan runs from the end, so appending the next later day costs one
                // comparison.
                DateTime current = this[i];

                // if it already exists, return
                if( year == current.Year && 
                    month == current.Month && 
                    day == current.Day)
                {
                    // Duplicates are matched on year, month and day only, so adding the same day
                    // twice leaves the list unchanged.
                    return;
                }

                // insert location has been reached
                if( date > current)
                {
                    // Here i points at the last date earlier than the new one, or at -1 if there
                    // is none; the i++ below turns that into the insert position.
                    break;
                }
            }

            // convert the index from backwards to forwards
            i++;
           
            // simply add if at the end of the collection
            if( i == count)
            {
                this.InnerList.Add(date);    
            }
            else
            {
                // InnerList skips the OnInsert hooks, so OnItemChange is called by hand after
                // this.
                this.InnerList.Insert(i, date);    
            }

            // notify all that the collection has changed
            this.OnItemChange();
        }

        /// <summary>
        /// Removes the specified date from the collection.
        /// </summary>
        /// <param name="date">Date to remove.</param>
        public void Remove(DateTime date)
        {
            // ignore dates with an inappropriate year
            int year = date.Year;
            int month = date.Month;
            int day = date.Day;

            // Removing a year 0 or 1 date does nothing, which matches Add.
            if (year < 2)
            {
                return;
            }
           
            int i, count = Count;

            // iterate the collection backwards to determine whether
            // the specified value has been added
            for( i = count; i-- > 0; )
            {
                DateTime current = this[i];

                // stop once it has been found
                if( year == current.Year && 
                    month == current.Month && 
                    day == current.Day)
                {
                    // If nothing matches, the loop leaves i at -1 and nothing is removed.
                    break;
                }
            }

            // there it is, remove it
            if (i >= 0)
            {
                // RemoveAt goes through the public list, so OnRemoveComplete fires and drops the
                // range and the individual dates.
                RemoveAt(i);
            }
        }

        /// <summary>
        /// Gets/sets the date at the specified index.
        /// </summary>
        /// <param name="index">Index of the value to get or set</param>
        public DateTime this[int index]
        {
            get
            {
                return (DateTime)(this.List[index]);
            }

            set
            {
                this.List[index] = value;
            }
        }


        /// <summary>
        /// Gets/Sets the min date in the selection range. If a valid RangeMax is not 
        /// set then the setter will reset the collection of individual dates to an empty collection.
        /// </summary>
        [Browsable(false)]
        public DateTime RangeMin
        {
            get { return _rangeMin; }
            // This call rebuilds the list and throws away the individual dates, so setting
            // RangeMin also clears them. The field is then set again, after
            // SetIndividualDatesAndRange may already have reset it.
            set { this.SetIndividualDatesAndRange(null, value, this.RangeMax); _rangeMin = value; }
        }

        /// <summary>
        /// Gets/Sets the max date in the selection range. If a valid RangeMin is not 
        /// set then the setter will reset the collection of individual dates to an empty collection.
        /// </summary>
        [Browsable(false)]
        public DateTime RangeMax
        {
            get { return _rangeMax; }
            // Same as RangeMin: the individual dates are lost, and the field is written last.
            set { this.SetIndividualDatesAndRange(null, this.RangeMin, value); _rangeMax = value; }
        }

        /// <summary>
        /// Gets individual dates which are outside of the date range determined by RangeMin/Max.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If <see cref="M:RangeMin"/> and <see cref="M:RangeMax"/> are both set to contiguous values then the RangeMin/Max values will be added to the base collection of this type.
        /// </para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        
        public ArrayList IndividualDates
        {
            get { return _individualDates; }
        }

        /// <summary>
        /// Utility method to set the individual dates and the range in one operation to help with performance.
        /// </summary>
        /// <param name="individualDates">Collection of items that are not in contiguous order.</param>
        /// <param name="rangeMin">The min value for the continuous range.</param>
        /// <param name="rangeMax">The max value for the continuous range.</param>
        public void SetIndividualDatesAndRange(IEnumerable individualDates, DateTime rangeMin, DateTime rangeMax)
        {
            // Clear and the InnerList writes below would otherwise run OnItemChange and reset the
            // fields that are being set here.
            _userAction = false;
            // clear the existing
            this.Clear();

            // A start year below 100, or an end before the start, turns the range off entirely.
            if (rangeMin.Year < 100 || rangeMax < rangeMin)
                rangeMin = rangeMax = DateTime.MinValue;

            // add the range first
            int insertIndex = -1;

            _rangeMin = rangeMin;
            _rangeMax = rangeMax;

            DateTime empty = DateTime.MinValue;
            // insertIndex stays at -1 when there is no range, so the individual dates are simply
            // appended.
            if (!empty.Equals(rangeMin))
            {
                insertIndex = 0;

                // Add the range as individual dates
                for (DateTime day = new DateTime(rangeMin.Year, rangeMin.Month, rangeMin.Day); WebMonthCalendar.CompareDay(day, rangeMax) < 1; day = day.AddDays(1))
                {
                    // add in the range
                    this.InnerList.Add(day);
                }
            }

            // set the individual dates, which works a little differently if we have a range and doesn't
            _individualDates = null;
            // validCount goes negative as soon as any item is rejected; that clears the range
            // further down.
            int validCount = 0;
            if (null != individualDates)
            {
                ArrayList backupList = null;

                // A copy is built only when the input is not an ArrayList; an ArrayList is kept by
                // reference.
                if (!(individualDates is ArrayList))
                    backupList = new ArrayList();

                foreach (object o in individualDates)
                {
                    if (o is DateTime)
                    {
                        DateTime d = (DateTime)o;

                        // Year 100 is rejected here, while the range check above accepts it.
                        if (d.Year <= 100)
                        {
                            validCount = -validCount; // make this negative so we know we can just auto-clear the list
                            break;
                        }

                        if (backupList != null)
                            backupList.Add(d);

                        // Dates after rangeMax are appended and dates before rangeMin go in front
                        // of the range. Dates inside the range are not added to the list, but they
                        // stay in the stored copy.
                        if (insertIndex < 0 || WebMonthCalendar.CompareDay(d, rangeMax) > 0)
                        {
                            this.InnerList.Add(d);
                            validCount++;
                        }
                        else if (WebMonthCalendar.CompareDay(d, rangeMin) < 0)
                        {
                            // Earlier dates are inserted in the order they arrive, so only input
                            // that is already sorted keeps the list sorted.
                            this.InnerList.Insert(insertIndex++, d);
                            validCount++;
                        }
                    }
                    else
                    {
                        validCount = -validCount; // make this negative so we know we can just auto-clear the list
                        break;
                    }
                }

                // If no date lands outside the range, IndividualDates stays null.
                if (validCount > 0)
                    _individualDates = backupList == null ? individualDates as ArrayList : backupList;
            }

            if (validCount < 0)
            {
                // The range days that were already added stay in the list even though the range
                // fields are reset.
                _rangeMax = _rangeMin = DateTime.MinValue;
            }

            _userAction = true;
        }

        /// <summary>
        /// Gets indication whether this object represents a valid range.
        /// </summary>
        [Browsable(false)]
        public bool HasRange
        {
            get
            {
                // A single-day range (min equal to max) does not count as a range here.
                return !(_rangeMin.Equals(DateTime.MinValue)) &&
                    !(_rangeMax.Equals(DateTime.MinValue)) &&
                    _rangeMax > _rangeMin;
            }
        }

        /// <summary>
        /// Called after the collection has been cleared.
        /// </summary>
        protected override void OnClearComplete()
        {
            // notify all that the collection has changed
            this.OnItemChange();
        }

        /// <summary>
        /// Called after an item has been added to the collection.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            // notify all that the collection has changed
            this.OnItemChange();
        }

        /// <summary>
        /// Called after an item has been removed from the collection.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            // notify all that the collection has changed
            this.OnItemChange();
        }

        /// <summary>
        /// Called when an item in the collection is changed.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            // notify all that the collection has changed
            this.OnItemChange();
        }


        private void OnItemChange()
        {
            if (!_userAction)
                return;

            // Any change from outside drops the range and individual-date view; only the flat list
            // is left.
            _rangeMax = _rangeMin = DateTime.MinValue;
            _individualDates = null;
        }


        /// <summary>
        /// Text format is comma-separated year,month,day triples. For a range the first two triples
        /// are min and max, e.g. "x,2020,1,5,2020,1,9" with range=true. A leading "x" in
        /// pieces[0] is skipped, so the triples start after it.
        /// </summary>
        internal void SetValue(string prop, bool range)
        {
            if (prop == null || prop.Length == 0)
                return;

            string[] pieces = prop.Split(',');
            int offset = pieces[0] == "x" ? 1 : 0;

            // Note: Empty is a valid structure so one could
            // be set if the range wasn't a valid range.
            //
            DateTime rangeMin = DateTime.MinValue;
            DateTime rangeMax = DateTime.MinValue;
            ArrayList individualDates = null;

            // Shorter text is treated as empty, which clears the selection, for example the "0"
            // that GetValue returns.
            if (prop.Length > 2)
            {
                for (int i = offset; i + 2 < pieces.Length; i += 3)
                {
                    int at = i - offset;
                    int year = pieces[i].Length > 0 ? int.Parse(
                        pieces[i], CultureInfo.InvariantCulture) : 0;
                    int month = pieces[i + 1].Length > 0 ? int.Parse(
                        pieces[i + 1], CultureInfo.InvariantCulture) : 0;
                    int day = pieces[i + 2].Length > 0 ? int.Parse(
                        pieces[i + 2], CultureInfo.InvariantCulture) : 0;

                    // A triple is used when the year is at least 2 and the month or day is set. An
                    // out-of-range part throws in new DateTime.
                    if (year >= 2 && (month >= 1 || day >= 1))
                    {
                        DateTime date = new DateTime(year, month, day);

                        // With range=true, at is only ever 0 or 3 inside this block, so those two
                        // triples are min and max.
                        if (range && at < 4)
                        {
                            if (at == 0)
                                rangeMin = date;
                            else if (at == 3)
                                rangeMax = date;
                        }
                        else
                        {
                            if (individualDates == null)
                                individualDates = new ArrayList();

                            individualDates.Add(date);
                        }
                    }
                }
            }

            this.SetIndividualDatesAndRange(individualDates, rangeMin, rangeMax);
        }

        /// <summary>
        /// Produces the text SetValue reads. With a range it writes "x,", then min and max, then
        /// the individual dates; otherwise the whole list; "0" when empty.
        /// </summary>
        internal string GetValue()
        {
            StringBuilder sb = new StringBuilder();
            int i = -1, n = Count;
            bool isRange = false;
            DateTime value;

            if (HasRange)
            {
                sb.Append("x,");
                value = _rangeMin;
                sb.Append(value.Year.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append(value.Month.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append(value.Day.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');

                value = _rangeMax;
                sb.Append(value.Year.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append(value.Month.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append(value.Day.ToString(CultureInfo.InvariantCulture));
                
                n = _individualDates == null ? 0 : _individualDates.Count;
                isRange = true;
            }

            while (++i < n)
            {
                value = isRange ? (DateTime)_individualDates[i] : this[i];
                
                // The check is greater than 1, so the first date gets no leading comma while the
                // "x," prefix still counts as content.
                if (sb.Length > 1)
                    sb.Append(',');

                sb.Append(value.Year.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append(value.Month.ToString(CultureInfo.InvariantCulture));
                sb.Append(',');
                sb.Append(value.Day.ToString(CultureInfo.InvariantCulture));
            }

            if (sb.Length != 0)
                return sb.ToString();

            return "0";
        }

        /// <summary>
        /// Gives the first listed date, then the range start, then DateTime.MinValue.
        /// </summary>
        internal DateTime GetSelectedDate
        {
            get
            {
                if (Count > 0)
                    return this[0];

                if (HasRange)
                    return _rangeMin;

                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Marks the days of a 42-cell (6×7) grid starting at start. The break is valid because the
        /// list is sorted; start is assumed to be at midnight.
        /// </summary>
        internal bool[] GetSelectedIndexes(DateTime start)
        {
            bool[] a = new bool[42];
            int count = Count;

            for (int i = 0; i < count; i++)
            {
                DateTime date = this[i];

                if (date < start)
                    continue;

                TimeSpan ts = date.Subtract(start);
                int indx = ts.Days;

                if (indx > 41)
                    break;

                a[indx] = true;
            }

            return a;
        }
        ControlData ISupportPersistence.SaveSettings()
        {
            ControlData cd = new ControlData();
            cd.ControlId = "SelectedDates";
            cd.ControlTypeName = this.GetType().FullName;

            foreach (DateTime dt in this)
            {
                ControlData cdValue = new ControlData();
                PropertyData pd = new PropertyData();

                pd.Name = "value";
                // Uses the current culture and keeps the time parts, though Add later cuts the
                // value down to the day.
                pd.Value = dt.Year.ToString() + "~" + dt.Month.ToString() + "~" + dt.Day.ToString() + "~" + dt.Hour.ToString() + "~" +
                            dt.Minute.ToString() + "~" + dt.Second.ToString() + "~" + dt.Millisecond.ToString();

                cdValue.Properties.Add(pd);

                cd.ChildControls.Add(cdValue); 
            }

            return cd;
            
        }

        void ISupportPersistence.LoadSettings(ControlData data)
        {
            if ( true == data.HasChildControls)
            {

                foreach ( ControlData childData in data.ChildControls)
                {
                    // Properties[0] assumes every child has at least one property.
                    PropertyData pd = childData.Properties[0];

                    if ( pd != null && pd.Name == "value" && pd.Value != null && pd.Value is string)
                    {
                        string[] state = (pd.Value as string).Split('~');
                        // Anything other than exactly seven "~" parts is skipped; bad numbers make
                        // int.Parse throw.
                        if ( state.Length == 7)
                        {
                            // Add sorts the date and drops duplicates, and runs OnItemChange,
                            // which clears any range.
                            Add(new DateTime(int.Parse(state[0]), int.Parse(state[1]), int.Parse(state[2]),
                                            int.Parse(state[3]), int.Parse(state[4]), int.Parse(state[5]), int.Parse(state[6])));
                        }
                    }
                }
            }
        }        
    }
}
