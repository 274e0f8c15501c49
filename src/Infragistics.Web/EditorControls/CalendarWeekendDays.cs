using System;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// Encapsulates a pair of days of the week.
	/// </summary>
	public class CalendarWeekendDays
	{
	    /// <summary>
	    /// These keys store the two values in the owner's state through GetValue and SetValue.
	    /// </summary>
	    private const string DayOfWeek1ID = "WE0";
	    private const string DayOfWeek2ID = "WE1";

		private RunBot _owner;

		internal CalendarWeekendDays(RunBot owner)
		{
			_owner = owner;
		}

		#region Properties

		/// <summary>
		/// Gets/Sets the first day of the weekend.
		/// </summary>
		[LocalizedDescription("LD_CalendarWeekendDays_DayOfWeek1")]
		[DefaultValue(CalendarDayOfWeek.Sunday)]
		[NotifyParentProperty(true)]
		public CalendarDayOfWeek DayOfWeek1
		{
			get	{ return GetValue( DayOfWeek1ID, CalendarDayOfWeek.Sunday ); }
			set	{ SetValue( DayOfWeek1ID, value ); }
		}

		/// <summary>
		/// Gets/Sets the second day of the weekend.
		/// </summary>
		[LocalizedDescription("LD_CalendarWeekendDays_DayOfWeek2")]
		[DefaultValue(CalendarDayOfWeek.Saturday)]
		[NotifyParentProperty(true)]
		public CalendarDayOfWeek DayOfWeek2
		{
			get	{ return GetValue( DayOfWeek2ID, CalendarDayOfWeek.Saturday ); }
			set	{ SetValue( DayOfWeek2ID, value ); }
		}
		#endregion //Properties	

		#region Methods

        internal CalendarDayOfWeek GetValue(string id, CalendarDayOfWeek def)
        {
            // The enum goes through int to be stored by the owner; without an owner the default is
            // returned.
            if (_owner != null)
                return (CalendarDayOfWeek)_owner.GetValue(id, (int)def);

            return def;
        }

        internal void SetValue(string id, CalendarDayOfWeek val)
        {
            // Without an owner the value is thrown away, so later reads return the defaults.
            if (_owner == null)
                return;

            _owner.SetValue(id, (int)val);
        }
		#endregion //Methods	
		
		#region Public Methods

		/// <summary>
		/// Resets the DayOfWeek1 and DayOfWeek2 property to their default values.
		/// </summary>
		public void Reset()
		{
			if (_owner == null)
				return;

			this.DayOfWeek1 = CalendarDayOfWeek.Sunday;
			this.DayOfWeek2 = CalendarDayOfWeek.Saturday;
		}
		#endregion //Public
	
		#region Non-Browsable

		/// <summary>
		/// Gets indication whether any values have been set on this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				if (null == _owner)
					return true;

				// The comparison with 0 works as a Sunday check, since this counts as empty only
				// when both days equal the defaults set by Reset.
				return this.DayOfWeek1 == 0 && this.DayOfWeek2 == CalendarDayOfWeek.Saturday;
			}
		}
		#endregion //Non-Browsable
	
		#region Object Overrides

		/// <summary>
		/// Displays a friendly string representation of the object.
		/// </summary>
		/// <returns>Returns a friendly string representation of the object.</returns>
		public override string ToString()
		{
			if (this.IsEmpty)
				return string.Empty;

			return SR.GetString("LD_HasData");
		}
		#endregion //Object Overrides
	}
}
