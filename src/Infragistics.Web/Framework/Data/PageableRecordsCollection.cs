/*
 * Pages through the original enumerator: a null record resets it and skips StartRowIndex items,
 * then each call wraps the next item in a new DataRecord until MaximumRows are returned.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Infragistics.Web.UI.Framework.Data
{
    public class PageableRecordsCollection : DataRecordCollection
    {
        #region CurrentInformation
        /// <summary>
        /// Source position of the next item, starting at StartRowIndex after a skip.
        /// </summary>
        private int currentIndex = 0;
        #endregion

        #region Constructors
        public PageableRecordsCollection(DataSourceAdapter adapter)
            : base(adapter)
        {

        }
        #endregion

        public override DataRecord GetNextRecord(DataRecord record, bool useSumEnum)
        {
            IEnumerator enumerator = GetOriginalEnumerator();
            if (enumerator == null)
                return null;
            if (record == null)
            {
                try
                {
                    enumerator.Reset();
                }
                catch (NotSupportedException)
                {
                }
                catch (NotImplementedException)
                {
                }
                currentIndex = 0;
                if (SelectArguments.MaximumRows > 0 && SelectArguments.StartRowIndex > 0)
                {
                    currentIndex = SelectArguments.StartRowIndex;
                    // With StartRowIndex 2, MoveNext runs twice, passing items 0 and 1, then the
                    // loop breaks when toSkip reaches 0.
                    int toSkip = currentIndex;
                    do
                    {
                        if (toSkip-- <= 0)
                        {
                            break;
                        }
                    }
                    while (enumerator.MoveNext());
                }
            }
            else if (Current != record)
                return null;
            if (SelectArguments.MaximumRows > 0)
            {
                // With start 2 and 3 rows, items 2, 3 and 4 are returned; at 5, 5 - 2 = 3 ends the
                // page.
                if (currentIndex - SelectArguments.StartRowIndex >= SelectArguments.MaximumRows)
                    return null;
            }
            if (enumerator.MoveNext())
            {
                currentIndex++;
                return Current = new DataRecord(this, enumerator.Current);
            }
            return null;
        }
    }
}
