using System.Web.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Design;
using System.Data;
using System.Security.Permissions;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Provides access to the contents of the data items bound to the data-bound control.
    /// This class is an enumerable of <see cref="DataRecord"/> items.
    /// In addition to allowing the data-bound control to have an enumeration of its design-time 
    /// bound data but also abstracting the control from the actual data items.
    /// This class provides read / write access to the individual items.
    /// </summary>
    public class DataRecordCollection : IEnumerable<DataRecord>, IEnumerable, IStateManager
    {
        #region Members

        /// <summary>
        /// Tracking state and the summarization flag saved with the rows both come from this
        /// adapter.
        /// </summary>
        private DataSourceAdapter owner;
        /// <summary>
        /// Stays null until LoadViewState restores rows, so the inner lookup, add and remove
        /// methods return null or -1, or do nothing, before then.
        /// </summary>
        private List<DataRecord> _innerList = null;
        private DataSourceSelectArguments selectArguments;
        private DataRecord current;
        /// <summary>
        /// Source walked by GetNextRecord. The record enumerator created beside it in
        /// SetOriginalEnumerator drives foreach.
        /// </summary>
        private IEnumerator enumerator;
        /// <summary>
        /// When set, EnsureSummaries walks this source instead of the main one.
        /// </summary>
        private IEnumerator sumEnumerator;

        /// <summary>
        /// Maps a field name to a table holding Count, Sum, Min and Max for that field. A field
        /// counts as summarized as soon as it has a table, even an empty one.
        /// </summary>
        private Hashtable _summaries;
        /// <summary>
        /// Set only from view state. While true, every record read by GetNextRecord is added to the
        /// summaries.
        /// </summary>
        private bool summariesOn;
        /// <summary>
        /// Once true, NewSummaryValue ignores new values and EnsureSummaries no longer
        /// recalculates.
        /// </summary>
        private bool _summariesCalculated;
        #endregion

        #region Constants

        /// <summary>
        /// Keys inside each per-field table. Average has no entry of its own; it is Sum divided by
        /// Count.
        /// </summary>
        const string _countKey = "Count";
        const string _sumKey = "Sum";
        const string _minKey = "Min";
        const string _maxKey = "Max";

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the DataRecordCollection class
        /// </summary>
        /// <param name="owner">The <see cref=" DataSourceAdapter"/> that owns this collection</param>
        public DataRecordCollection(DataSourceAdapter owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Gets the <see cref="DataSourceAdapter"/> that owns this DataRecordCollection
        /// </summary>
        public DataSourceAdapter OwnerAdapter
        {
            get
            {
                return owner;
            }
        }

        /// <summary>
        /// Gets the real list that contains all the <see cref="DataRecord"/>s in this collection
        /// </summary>
        internal List<DataRecord> InnerList
        {
            get
            {
                return _innerList;
            }
        }

        /// <summary>
        /// Returns the position of the first inner record whose DataKey equals the key. An object[]
        /// key must match every part of a key of the same length. Any other key matches only
        /// single-field keys. An InvalidCastException from a comparison ends the whole search with
        /// -1 instead of skipping that record.
        /// </summary>
        private int InnerKeyIndex(object key)
        {
            if (InnerList == null)
                return -1;
            int index = -1;
            foreach (DataRecord rec in InnerList)
            {
                index++;
                object[] keys = rec.DataKey;
                if (key is object[])
                {
                    object[] arr = (object[])key;
                    if (keys == null || keys.Length != arr.Length)
                        continue;
                    int i = 0;
                    for (; i < keys.Length; i++)
                    {
                        try
                        {
                            // Leaving the loop early keeps i below the length, which rejects this
                            // record.
                            if (DataBot.Compare(keys[i], arr[i]) != 0)
                                break; //note: we are avoiding nulls if comparison is true
                        }
                        catch (InvalidCastException)
                        {
                            return -1;
                        }
                    }
                    if (i != keys.Length)
                        continue;
                    return index;
                }
                else
                {
                    if (keys != null && keys.Length == 1)
                    {
                        try
                        {
                            if (DataBot.Compare(keys[0], key) == 0)
                            {
                                return index;
                            }
                        }
                        catch (InvalidCastException)
                        {
                            return -1;
                        }
                    }
                }
            }
            return -1;
        }

        internal DataRecord FromKeyInner(object key)
        {
            if (InnerList == null)
                return null;
            int index = InnerKeyIndex(key);
            if (index >= 0)
                return InnerList[index];
            return null;
        }

        /// <summary>
        /// Returns null while there is no inner list. Tracking a new record allocates its state
        /// bag, which is where SetValue keeps values for a record with no data item.
        /// </summary>
        internal DataRecord AddNewInner()
        {
            if (InnerList == null)
                return null;
            DataRecord rec = new DataRecord(this);
            if (((IStateManager)this).IsTrackingViewState)
                ((IStateManager)rec).TrackViewState();
            InnerList.Add(rec);
            if (enumerator is List<DataRecord>.Enumerator)
                SetOriginalEnumerator(InnerList.GetEnumerator());
            return rec;
        }

        /// <summary>
        /// Does nothing when no record has the key, including when there is no inner list.
        /// </summary>
        internal void RemoveInner(object key)
        {
            int index = InnerKeyIndex(key);
            if (index >= 0)
            {
                InnerList.RemoveAt(index);
                if (enumerator is List<DataRecord>.Enumerator)
                    SetOriginalEnumerator(InnerList.GetEnumerator());
            }
        }

        /// <summary>
        /// Gets the count of all items in this DataRecordCollection
        /// which is the total number of records in the backing data stored
        /// without regard of paging properties most of the times.
        /// </summary>
        public virtual int Count
        {
            get
            {
                // This is the total reported by the select, not the number of records read or held
                // here.
                return SelectArguments.TotalRowCount;
            }
        }

        /// <summary>
        /// Gets the <see cref="DataSourceSelectArguments"/> used to select
        /// this records (used to determine Count and paging).
        /// </summary>
        public virtual DataSourceSelectArguments SelectArguments
        {
            get { return selectArguments; }
            set { selectArguments = value; }
        }

        /// <summary>
        /// Gets a <see cref="DataRecord"/> object instance representing
        /// the current record being enumerated using GetEnumerator or
        /// calling on to one of the GetNextRecord*() methods.
        /// </summary>
        protected DataRecord Current
        {
            get { return current; }
            set { current = value; }
        }

        /// <summary>
        /// Gets the current record or null if there are no records or has not been enumerated yet
        /// </summary>
        public DataRecord CurrentRecord
        {
            get { return Current; }
        }

        /// <summary>
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// 
        /// Gets the source enumerator used to enumerate the records in this instance
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator GetOriginalEnumerator()
        {
            return enumerator;
        }

        /// <summary>
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// 
        /// Initiates this class with a backing data enumerator
        /// </summary>
        /// <param name="enumerator"></param>
        protected internal virtual void SetOriginalEnumerator(IEnumerator enumerator)
        {
            this.enumerator = enumerator;
            // GetEnumerator depends on the record enumerator created here, so it must follow a
            // call to this method.
            this.recordsEnum = new DataRecordsEnumerator(this);
        }

        /// <summary>
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// 
        /// Gets the source enumerator used to calculate records sums in this instance
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator GetSumEnumerator()
        {
            return sumEnumerator;
        }

        /// <summary>
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// 
        /// Initiates this class with a backing data enumerator for calculating sums.
        /// </summary>
        /// <param name="enumerator"></param>
        protected internal virtual void SetSummaryEnumerator(IEnumerator enumerator)
        {
            this.sumEnumerator = enumerator;
        }

        /// <summary>
        /// Moves to the next item from an enumerator and returns it as a <see cref="DataRecord"/>
        /// It is used mostly internaly to enumerate all data items.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public virtual DataRecord GetNextRecord(DataRecord record)
        {
            return GetNextRecord(record, false);
        }

        /// <summary>
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// 
        /// Moves the enumerator and returns the next record in this collection.
        /// </summary>
        /// <param name="record">The caller should pass the last record that was retrieved from this method or null to reset the enumerator and start from the very first item</param>
        /// <param name="useSumEnum">Specifies whether to use the summaries enumerator or the regular one</param>
        /// <returns>Returns the next record in the backing data collection or null if the enumeration ended</returns>
        public virtual DataRecord GetNextRecord(DataRecord record, bool useSumEnum)
        {
            // A non-null record must be the one this method returned last. Otherwise null comes
            // back, so a walk interrupted by another walk, EnsureSummaries included, stops instead
            // of skipping rows.
            IEnumerator enumerator = useSumEnum ? sumEnumerator : this.enumerator;
            if (enumerator == null)
                return null;
            if (record == null)
            {
                try
                {
                    // Forward-only sources cannot rewind. Their exceptions are ignored, and
                    // reading goes on from the source's current position.
                    enumerator.Reset();
                }
                catch (NotSupportedException)
                {
                }
                catch (NotImplementedException)
                {
                }
            }
            else if (Current != record)
                return null;
            if (enumerator.MoveNext())
            {
                // Items that are already records, such as rows restored from view state, are used
                // as they are; anything else is wrapped.
                current = (enumerator.Current is DataRecord) ? (DataRecord)enumerator.Current : new DataRecord(this, enumerator.Current);
                if (summariesOn)
                    CalculateSummaries(current);
                return current;
            }
            return null;
        }

        /// <summary>
        /// Determines whether this DataRecordCollection has summaries
        /// </summary>
        protected bool HasSummaries
        {
            get
            {
                return _summaries != null;
            }
        }

        /// <summary>
        /// Gets a list of the summaries in this collection
        /// </summary>
        protected Hashtable Summaries
        {
            get
            {
                if (_summaries == null)
                    _summaries = new Hashtable();
                return _summaries;
            }
        }

        /// <summary>
        /// Determines if a certain field is configures for summaries
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool IsSummaryField(string fieldName)
        {
            return HasSummaries && Summaries.ContainsKey(fieldName);
        }

        /// <summary>
        /// Adds a summarized field representing its name
        /// </summary>
        /// <param name="fieldName"></param>
        public void AddSummaryField(string fieldName)
        {
            SummaryField(fieldName);
        }

        private Hashtable SummaryField(string fieldName)
        {
            Hashtable fOut = Summaries[fieldName] as Hashtable;
            if (fOut == null)
            {
                fOut = new Hashtable();
                Summaries[fieldName] = fOut;
            }
            return fOut;
        }

        /// <summary>
        /// Adds a new value into the summaries collections
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        protected void NewSummaryValue(string fieldName, object value)
        {
            // Count grows for every value, including null, string, Guid and bool, which then touch
            // nothing else. DateTime values set Min and Max only. Other values are converted to
            // double; NaN or a failed conversion leaves Min, Max and Sum as they were. Min and Max
            // keep the original value, while Sum keeps a double. Example: 3, null, "x", 5 give
            // Count 4, Sum 8.0, Min 3 and Max 5.
            if (_summariesCalculated)
                return; //no need to do anything anymore
            Hashtable ht = SummaryField(fieldName);
            if (!ht.ContainsKey(_countKey))
                ht[_countKey] = 1;
            else
                ht[_countKey] = (int)ht[_countKey] + 1;
            if (value == null || value is string || value is Guid || value is bool)
                return;
            if (value is DateTime)
            {
                if (!ht.ContainsKey(_minKey))
                    ht[_minKey] = value;
                else if ((DateTime)ht[_minKey] > (DateTime)value)
                    ht[_minKey] = value;
                if (!ht.ContainsKey(_maxKey))
                    ht[_maxKey] = value;
                else if ((DateTime)ht[_maxKey] < (DateTime)value)
                    ht[_maxKey] = value;
            }
            else
            {
                try
                {
                    double ld0 = DataBot.ChangeType<double>(value);
                    if (double.IsNaN(ld0))
                        return;
                    if (!ht.ContainsKey(_minKey))
                        ht[_minKey] = value;
                    else if (DataBot.ChangeType<double>(ht[_minKey]) > ld0)
                        ht[_minKey] = value;
                    if (!ht.ContainsKey(_maxKey))
                        ht[_maxKey] = value;
                    else if (DataBot.ChangeType<double>(ht[_maxKey]) < ld0)
                        ht[_maxKey] = value;
                    if (!ht.ContainsKey(_sumKey))
                        ht[_sumKey] = ld0;
                    else
                        ht[_sumKey] = DataBot.ChangeType<double>(ht[_sumKey]) + ld0;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Calculates the summaries for a specific record
        /// </summary>
        /// <param name="record"></param>
        protected void CalculateSummaries(DataRecord record)
        {
            foreach (string fName in record.GetFieldNames())
            {
                if (IsSummaryField(fName))
                {
                    NewSummaryValue(fName, record.GetValue(fName));
                }
            }
        }

        private void EnsureSummaries()
        {
            // Each table is emptied first so values gathered during earlier reads are not counted
            // twice; then every record is read once. Values are gathered only while summariesOn is
            // true. Otherwise the tables stay empty and the getters return their defaults. The
            // full read moves Current, so any walk in progress ends at its next step.
            if (HasSummaries && !_summariesCalculated)
            {
                IEnumerator keysEnum = Summaries.Keys.GetEnumerator();
                bool b = false;
                while (keysEnum.MoveNext())
                {
                    ((Hashtable)Summaries[(string)keysEnum.Current]).Clear();
                    b = true;
                }
                if (b)
                {
                    DataRecord rec = null;
                    while ((rec = GetNextRecord(rec, sumEnumerator != null)) != null) ;
                    _summariesCalculated = true;
                }
            }
        }

        /// <summary>
        /// Gets a count of items in a specific field if field is a configured summary field.
        /// This method will throw an exception if the field is not configured as a summary field!
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual int GetCount(string fieldName)
        {
            if (!IsSummaryField(fieldName))
                throw new InvalidOperationException(SR.GetString("DF_InvalidSummary"));
            EnsureSummaries();
            object cur = SummaryField(fieldName)[_countKey];
            // No value was counted for this field.
            if (cur == null)
                return 0;
            return (int)cur;
        }

        /// <summary>
        /// Returns the summation of all items of a certain field name
        /// if the field is configured as a summmary field. This method will throw an exception
        /// if field is not so configured!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual T GetSum<T>(string fieldName)
        {
            if (!IsSummaryField(fieldName))
                throw new InvalidOperationException(SR.GetString("DF_InvalidSummary"));
            EnsureSummaries();
            object cur = SummaryField(fieldName)[_sumKey];
            // No numeric value was seen, so zero is converted to T.
            if (cur == null)
                return DataBot.ChangeType<T>(0);
            return DataBot.ChangeType<T>(cur);
        }

        /// <summary>
        /// Returns the average for all items in a specific field name if field
        /// is configured as a summary field. This method will throw an exception
        /// if field is not so configured!
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual double GetAverage(string fieldName)
        {
            if (!IsSummaryField(fieldName))
                throw new InvalidOperationException(SR.GetString("DF_InvalidSummary"));
            EnsureSummaries();
            object cur = SummaryField(fieldName)[_sumKey];
            if (cur == null)
                return 0;
            // Sum is always stored as a double. Count includes values that never added to Sum, so
            // Sum 8.0 with Count 4 gives 2.0.
            return (double)cur / GetCount(fieldName);
        }

        /// <summary>
        /// Returns the minimal value for all items in a specific field name if field
        /// is configured as a summary field. This method will throw an exception
        /// if field is not so configured!
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual T GetMin<T>(string fieldName)
        {
            if (!IsSummaryField(fieldName))
                throw new InvalidOperationException(SR.GetString("DF_InvalidSummary"));
            EnsureSummaries();
            object cur = SummaryField(fieldName)[_minKey];
            // Min is absent when only null, string, Guid, bool or unconvertible values were seen.
            if (cur == null)
                return default(T);
            return DataBot.ChangeType<T>(cur);
        }

        /// <summary>
        /// Returns the maximal value for all items in a specific field name if field
        /// is configured as a summary field. This method will throw an exception
        /// if field is not so configured!
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public virtual T GetMax<T>(string fieldName)
        {
            if (!IsSummaryField(fieldName))
                throw new InvalidOperationException(SR.GetString("DF_InvalidSummary"));
            EnsureSummaries();
            if (SummaryField(fieldName)[_maxKey] == null)
                return default(T);
            return DataBot.ChangeType<T>(SummaryField(fieldName)[_maxKey]);
        }

        /// <summary>
        /// This is one shared instance. Every GetEnumerator call rewinds it, so two walks over this
        /// collection at the same time share and disturb one position.
        /// </summary>
        IEnumerator<DataRecord> recordsEnum;

        /// <summary>
        /// NOTE: This member is part of the internal API for Infragistics Web data presentation controls!
        /// 
        /// Gets an IEnumerator singleton instance which will produce this list of records when calling
        /// MoveNext on it. This member should mostly be used internaly and is not something a developer
        /// should need.
        /// 
        /// Think of it as "get current enumerator" instead of "create new enumerator".
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator<DataRecord> GetEnumerator()
        {
            recordsEnum.Reset();
            return recordsEnum;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            recordsEnum.Reset();
            return recordsEnum;
        }

        #endregion

        #region IStateManager Members

        bool IStateManager.IsTrackingViewState
        {
            get
            {
                // Follows the owner adapter; TrackViewState on this class has no effect.
                return owner != null && ((IStateManager)owner).IsTrackingViewState;
            }
        }

        void IStateManager.LoadViewState(object state)
        {
            LoadViewState(state);
        }

        object IStateManager.SaveViewState()
        {
            return SaveViewState();
        }

        /// <summary>
        /// Loads the view state of the collection
        /// </summary>
        /// <param name="state"></param>
        public virtual void LoadViewState(object state)
        {
            // State layout: [0] list of record states, [1] serialized select arguments, [2]
            // summaries table, [3] summarization flag, matching SaveViewState.
            object[] pair = (object[])state;
            if (pair[0] != null)
            {
                // Restored records become the inner list and the main enumeration source. Each
                // starts tracking before it loads, so later changes to it are tracked.
                ArrayList list = pair[0] as ArrayList;
                _innerList = new List<DataRecord>(list.Count);
                foreach (Object obj in list)
                {
                    DataRecord rec = new DataRecord(this);
                    if (((IStateManager)this).IsTrackingViewState)
                        ((IStateManager)rec).TrackViewState();
                    InnerList.Add(rec);
                    ((IStateManager)rec).LoadViewState(obj);
                }
                SetOriginalEnumerator(InnerList.GetEnumerator());
            }
            // On a new collection _summariesCalculated is still false, so these restored tables
            // are cleared and recalculated on the first summary read.
            if (pair[2] != null)
                _summaries = pair[2] as Hashtable;

            if (pair[3] != null)
                this.summariesOn = (bool)pair[3];
            this.SelectArguments = ViewStateSerializer.DeserializeSimple(pair[1]) as DataSourceSelectArguments;
        }

        /// <summary>
        /// Saves the view state of this collection
        /// </summary>
        /// <returns></returns>
        public virtual object SaveViewState()
        {
            object[] pair = new object[4];
            // Rows are saved only while tracking. The walk goes through this collection's own
            // enumerator, so a paged collection saves just the rows it returns.
            if (((IStateManager)this).IsTrackingViewState)
            {
                // Count is only a capacity hint here and may differ from the rows actually saved.
                ArrayList list = new ArrayList(Count);
                foreach (DataRecord rec in this)
                {
                    ((IStateManager)rec).TrackViewState();
                    list.Add(((IStateManager)rec).SaveViewState());
                }
                pair[0] = list;
            }
            pair[1] = ViewStateSerializer.SerializeSimple(SelectArguments);
            pair[2] = HasSummaries ? Summaries : null;
            // Taken from the adapter, so summariesOn on the next request follows the adapter
            // setting at save time.
            pair[3] = OwnerAdapter.EnableDataSummarization;
            return pair;
        }

        /// <summary>
        /// Left empty because tracking is read from the owner adapter.
        /// </summary>
        void IStateManager.TrackViewState()
        {
        }
        #endregion
    }
}
