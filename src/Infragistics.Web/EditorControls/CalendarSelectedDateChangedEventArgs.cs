using System;

using Infragistics.Web.UI.Framework.Events;


namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides arguments for the <see cref="E:Infragistics.Web.UI.EditorControls.WebMonthCalendar.SelectedDateChanged"/> event.
    /// </summary>
    public class CalendarSelectedDateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Values are passed in as given and never checked; either date may be DateTime.MinValue.
        /// </summary>
        private DateTime _newDate;
        private DateTime _oldDate;

        internal CalendarSelectedDateChangedEventArgs(DateTime newDate, DateTime oldDate)
        {
            _newDate = newDate;
            _oldDate = oldDate;
        }

        /// <summary>
        /// Gets the previously selected date.
        /// </summary>
        public DateTime OldDate { get { return _oldDate; } }
        
        /// <summary>
        /// Gets the date selected during the initiating <see cref="T:Infragistics.Web.UI.EditorControls.WebMonthCalendar"/> event.
        /// </summary>
        public DateTime NewDate { get { return _newDate; } }
    }
}
