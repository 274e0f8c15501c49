/*
 * Defines the exception and event argument types used when summaries are calculated.
 * UnhandledCustomSummaryException carries the key of the column it concerns alongside its message,
 * and UnhandledCalculateSummaryException derives from it, so one catch of the base type handles
 * both. CustomSummaryEventArgs pairs a ColumnSummaryInfo with a Summary, and SummaryEventArgs adds
 * a summary value to that pair. Every value is set once in a constructor and only exposed through
 * getters.
 */
using System;

namespace Infragistics.Web.UI.GridControls
{
     public class UnhandledCustomSummaryException : Exception
    {


        #region [FIELDS]

        string           _columnKey;

        #endregion //FIELDS

        #region [CTOR]

        public UnhandledCustomSummaryException( string message, string columnKey ) : base( message )
        {
            _columnKey = columnKey;
        }

        #endregion //CTOR

        #region [PROPERTIES]

        public string ColumnKey
        {
            get
            {
                return _columnKey;
            }
        }

        #endregion //PROPERTIES
    }

    /// <summary>
    /// A catch clause for UnhandledCustomSummaryException also catches this type; put a catch for
    /// this type first to tell the two apart.
    /// </summary>
    public class UnhandledCalculateSummaryException : UnhandledCustomSummaryException
    {
        public UnhandledCalculateSummaryException( string message, string columnKey )
            : base( message, columnKey )
        {
        }
    }

    public class CustomSummaryEventArgs : EventArgs
    {
        #region [FIELDS]

        /// <summary>
        /// No setters exist, so these stay exactly as passed to the constructor, null included.
        /// </summary>
        ColumnSummaryInfo   _columnSummaryInfo;
        Summary             _summary;

        #endregion //FIELDS

        #region [CTOR]

        public CustomSummaryEventArgs( ColumnSummaryInfo columnSummaryInfo, Summary summary )
        {
            _columnSummaryInfo  = columnSummaryInfo;
            _summary            = summary;
        }

        #endregion //CTOR

        #region [PROPERTIES]

        public ColumnSummaryInfo ColumnSummaryInfo
        {
            get
            {
                return _columnSummaryInfo;
            }
        }

        public Summary Summary
        {
            get
            {
                return _summary;
            }
        }

        #endregion //PROPERTIES
    }

    public class SummaryEventArgs : CustomSummaryEventArgs
    {
        #region [FIELDS]

        /// <summary>
        /// Typed as object, so consumers must cast it to the type the summary produced, and it may
        /// be null if null was passed in.
        /// </summary>
        object  _summaryValue;

        #endregion //FIELDS

        #region [CTOR]

        public SummaryEventArgs( ColumnSummaryInfo columnSummaryInfo, Summary summary, object summaryValue ) 
            : base( columnSummaryInfo, summary)
        {
            _summaryValue = summaryValue;
        }

        #endregion //CTOR

        #region [PROPERTIES]

        public object SummaryValue
        {
            get
            {
                return _summaryValue;
            }
        }

        #endregion //PROPERTIES
    }
}
