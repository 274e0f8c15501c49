using System;

using Infragistics.Web.UI.Framework.Events;


namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Provides arguments for the <see cref="E:Infragistics.Web.UI.EditorControls.WebMonthCalendar.VisibleMonthChanged"/> event.
    /// </summary>
    public class CalendarVisibleMonthChangedEventArgs : EventArgs 
    {
        /// <summary>
        /// Both dates are passed in as given and never checked or changed, so they may be any
        /// DateTime, including DateTime.MinValue.
        /// </summary>
        private DateTime _newDate;
        private DateTime _oldDate;

        internal CalendarVisibleMonthChangedEventArgs(DateTime newDate, DateTime oldDate)
        {
            _newDate = newDate;
            _oldDate = oldDate;
        }

        /// <summary>
        /// Gets the previously visible month.
        /// </summary>
        public DateTime OldDate { get { return _oldDate; } }
        
        /// <summary>
        /// Gets the visible month at the time of the initiating <see cref="T:Infragistics.Web.UI.EditorControls.WebMonthCalendar"/> event.
        /// </summary>
        public DateTime NewDate { get { return _newDate; } }
    }
}
