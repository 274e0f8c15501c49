using System.Collections.Generic;
using System.Collections;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Enumerates over all <see cref="DataRecord"/>s in a <see cref="DataRecordCollection"/>
    /// </summary>
    public class DataRecordsEnumerator : IEnumerator<DataRecord>
    {
        #region Instance Members

        DataRecordCollection owner;
        DataRecord _current;
        
        /// <summary>
        /// Creates a new instance of the DataRecordsEnumerator class.
        /// </summary>
        /// <param name="owner">The records collection that this enumerator will enumerate</param>
        public DataRecordsEnumerator(DataRecordCollection owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Gets the <see cref="DataRecordCollection"/> that owns this enumerator
        /// </summary>
        public DataRecordCollection OwnerCollection
        {
            get
            {
                return owner;
            }
        }

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Gets the current <see cref="DataRecord"/>
        /// </summary>
        public DataRecord Current
        {
            get
            {
                return _current;
            }
        }

        /// <summary>
        /// The Dispose method does nothing as nothing needs to be disposed!
        /// </summary>
        public void Dispose()
        {
            //  nothing needs disposing here

        }

        object IEnumerator.Current
        {
            get
            {
                return _current;
            }
        }

        /// <summary>
        /// Gets whether the owner collection has moved to another record than this enumerator's current one.
        /// </summary>
        public bool EnumeratorNeedsReset
        {
            get
            {
                // True when another walk has moved the collection past this enumerator's record.
                // The next MoveNext would then return false.
                return Current != null && Current != OwnerCollection.CurrentRecord;
            }
        }

        /// <summary>
        /// Moves to the next item in the backing data and returns if has more
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            // Records without a DataSourceIndex get consecutive numbers starting at StartRowIndex.
            // With StartRowIndex 20, the first two records get 20 and 21.
            int sourceIndex = -1;
            if (Current != null)
            {
                sourceIndex = Current.DataSourceIndex;
            }
            else
                sourceIndex = OwnerCollection.SelectArguments.StartRowIndex - 1;
            // Passing Current keeps the collection's rule that only the last returned record may
            // continue a walk. Null after Reset restarts the source.
            _current = OwnerCollection.GetNextRecord(Current);
            if (Current != null && Current.DataSourceIndex == -1)
            {
                Current.DataSourceIndex = sourceIndex = sourceIndex + 1;
            }
            return Current != null;
        }

        /// <summary>
        /// Resets the enumeration state.
        /// </summary>
        public void Reset()
        {
            // GetNextRecord receives null next time and rewinds the source.
            _current = null;
        }
        #endregion
    }
}
