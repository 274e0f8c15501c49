using System;

namespace Infragistics.Web.UI.EditorControls
{
    #region RatingRatedEventArgs

    /// <summary>
    /// Event arguments for the <see cref="WebRating.Rated"/> event.
    /// </summary>
    public class RatingRatedEventArgs : EventArgs
    {
        private double _previousValue;
        private double _newValue;

        /// <summary>
        /// Creates a new instance of the <see cref="RatingRatedEventArgs"/> object.
        /// </summary>
        /// <param name="PreviousValue">The value before the rating.</param>
        /// <param name="NewValue">The value after the rating.</param>
        public RatingRatedEventArgs(double PreviousValue, double NewValue)
        {
            this._previousValue = PreviousValue;
            this._newValue = NewValue;
        }

        /// <summary>
        /// Gets the value before the rating.
        /// </summary>
        public double PreviousValue
        {
            // Value of the control before the click that raised the event.
            get
            {
                return this._previousValue;
            }
        }

        /// <summary>
        /// Gets the value after the rating.
        /// </summary>
        public double NewValue
        {
            // Value of the control after that click.
            get
            {
                return this._newValue;
            }
        }
    }

    #endregion //RatingRatedEventArgs
}
