using System;
using System.Text;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// Class to serialize all the custom css class overrides 
	/// </summary>
	public class CalendarCssClasses
	{
		#region Data Members
		/// <summary>
		/// The store holding every override. When it is null, reads return an empty string, writes
		/// are ignored, and the set counts as empty.
		/// </summary>
		private Infragistics.Web.UI.Framework.RunBot _owner = null;

		// The CssClassId was used instead of the CssClass Enum as the serialised output is driven by 
		// alphabetical ordering and not the default enumeration numerically. The ID numbers are not in order
		// and will create lots of CSS overrides on the client
		private const string HeaderCssClassID = "CS0";
		/// <summary>
		/// The IDs must stay "CS" followed by a number from 0 to NumberOfProps - 1 with no gaps.
		/// Reset and IsEmpty rebuild each ID as "CS" + i and never see this list. An ID outside
		/// that range would never be cleared or counted.
		/// </summary>
		private const string FooterCssClassID = "CS1";
		private const string HoverFooterCssClassID = "CS2";
		private const string PressedFooterCssClassID = "CS3";
		private const string DayOfTheWeekCssClassID = "CS4";
		private const string NextPrevButtonCssClassID = "CS5";
		private const string HoverNextPrevButtonCssClassID = "CS6";
		private const string PressedNextPrevButtonCssClassID = "CS7";
		private const string MonthYearCssClassID = "CS8";
		private const string HoverMonthYearCssClassID = "CS9";
		private const string PressedMonthYearCssClassID = "CS10";
		private const string WeekNumberCssClassID = "CS11";
		private const string DayCssClassID = "CS12";
		private const string WeekendDayCssClassID = "CS13";
		private const string OtherMonthDayCssClassID = "CS14";
		private const string TodayDayCssClassID = "CS15";
		private const string HoverDayCssClassID = "CS16";
		private const string SelectedDayCssClassID = "CS17";
		private const string FocusDayCssClassID = "CS18";
		private const string DisabledDayCssClassID = "CS19";
		private const string DropDownListCssClassID = "CS20";
		private const string ListItemCssClassID = "CS21";
		private const string HoverListItemCssClassID = "CS22";
		private const string SelectedListItemCssClassID = "CS23";
		/// <summary>
		/// Equals the count of CS IDs, 0 through 23. Adding a class means adding "CS24" and raising
		/// this to 25.
		/// </summary>
		private const int NumberOfProps = 24;

		#endregion //Data Members
		#region Constructor

		/// <summary>
		/// The owner may be null. Every member below checks for that instead of throwing.
		/// </summary>
		internal CalendarCssClasses(Infragistics.Web.UI.Framework.RunBot owner)
		{
			_owner = owner;            
		}

		#endregion //Constructor

		#region Public Methods

		#region CssClass Properties
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_HeaderCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HeaderCssClass
		{
			// Gives an empty string, never null, while no override is set or when there is no
			// owner.
			get
			{
				return this.GetValue(HeaderCssClassID);
			}
			set
			{
				// Throws NotSupportedException if the name contains a comma or a quote, as
				// SetValue explains.
				this.SetValue(HeaderCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_FooterCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string FooterCssClass
		{
			get
			{
				return this.GetValue(FooterCssClassID);
			}
			set
			{
				this.SetValue(FooterCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_HoverFooterCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HoverFooterCssClass
		{
			get
			{
				return this.GetValue(HoverFooterCssClassID);
			}
			set
			{
				this.SetValue(HoverFooterCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_PressedFooterCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string PressedFooterCssClass
		{
			get
			{
				return this.GetValue(PressedFooterCssClassID);
			}
			set
			{
				this.SetValue(PressedFooterCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_DayOfTheWeekCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DayOfTheWeekCssClass
		{
			get
			{
				return this.GetValue(DayOfTheWeekCssClassID);
			}
			set
			{
				this.SetValue(DayOfTheWeekCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_DayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DayCssClass
		{
			get
			{
				return this.GetValue(DayCssClassID);
			}
			set
			{
				this.SetValue(DayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_HoverDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HoverDayCssClass
		{
			get
			{
				return this.GetValue(HoverDayCssClassID);
			}
			set
			{
				this.SetValue(HoverDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_WeekendDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string WeekendDayCssClass
		{
			get
			{
				return this.GetValue(WeekendDayCssClassID);
			}
			set
			{
				this.SetValue(WeekendDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_OtherMonthDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string OtherMonthDayCssClass
		{
			get
			{
				return this.GetValue(OtherMonthDayCssClassID);
			}
			set
			{
				this.SetValue(OtherMonthDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_TodayDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string TodayDayCssClass
		{
			get
			{
				return this.GetValue(TodayDayCssClassID);
			}
			set
			{
				this.SetValue(TodayDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_SelectedDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string SelectedDayCssClass
		{
			get
			{
				return this.GetValue(SelectedDayCssClassID);
			}
			set
			{
				this.SetValue(SelectedDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_FocusDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string FocusDayCssClass
		{
			get
			{
				return this.GetValue(FocusDayCssClassID);
			}
			set
			{
				this.SetValue(FocusDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_DisabledDayCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DisabledDayCssClass
		{
			get
			{
				return this.GetValue(DisabledDayCssClassID);
			}
			set
			{
				this.SetValue(DisabledDayCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_WeekNumberCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string WeekNumberCssClass
		{
			get
			{
				return this.GetValue(WeekNumberCssClassID);
			}
			set
			{
				this.SetValue(WeekNumberCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_NextPrevButtonCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string NextPrevButtonCssClass
		{
			get
			{
				return this.GetValue(NextPrevButtonCssClassID);
			}
			set
			{
				this.SetValue(NextPrevButtonCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_HoverNextPrevButtonCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HoverNextPrevButtonCssClass
		{
			get
			{
				return this.GetValue(HoverNextPrevButtonCssClassID);
			}
			set
			{
				this.SetValue(HoverNextPrevButtonCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_PressedNextPrevButtonCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string PressedNextPrevButtonCssClass
		{
			get
			{
				return this.GetValue(PressedNextPrevButtonCssClassID);
			}
			set
			{
				this.SetValue(PressedNextPrevButtonCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_MonthYearCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string MonthYearCssClass
		{
			get
			{
				return this.GetValue(MonthYearCssClassID);
			}
			set
			{
				this.SetValue(MonthYearCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_HoverMonthYearCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HoverMonthYearCssClass
		{
			get
			{
				return this.GetValue(HoverMonthYearCssClassID);
			}
			set
			{
				this.SetValue(HoverMonthYearCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_PressedMonthYearCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string PressedMonthYearCssClass
		{
			get
			{
				return this.GetValue(PressedMonthYearCssClassID);
			}
			set
			{
				this.SetValue(PressedMonthYearCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_DropDownListCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DropDownListCssClass
		{
			get
			{
				return this.GetValue(DropDownListCssClassID);
			}
			set
			{
				this.SetValue(DropDownListCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_ListItemCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string ListItemCssClass
		{
			get
			{
				return this.GetValue(ListItemCssClassID);
			}
			set
			{
				this.SetValue(ListItemCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_HoverListItemCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string HoverListItemCssClass
		{
			get
			{
				return this.GetValue(HoverListItemCssClassID);
			}
			set
			{
				this.SetValue(HoverListItemCssClassID, value);
			}
		}
		/// <summary>
		/// Gets or sets a name of css class
		/// <see cref="CalendarCssClasses"/>
		/// </summary>
		[LocalizedDescription("LD_CalendarCssClasses_SelectedListItemCssClass")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string SelectedListItemCssClass
		{
			get
			{
				return this.GetValue(SelectedListItemCssClassID);
			}
			set
			{
				this.SetValue(SelectedListItemCssClassID, value);
			}
		}
		#endregion // CssClass Properties
		#endregion //Public Methods

		#region Methods
		

		/// <summary>
		/// The empty string passed to the owner is the fallback for an unset ID. Callers rely on
		/// that, and Reset and IsEmpty call .Length on the result without a null check.
		/// </summary>
		internal string GetValue(string id)
		{
			if (this._owner != null)
				return this._owner.GetValue(id, String.Empty);
			else
				return String.Empty; // Default value
		}

		internal void SetValue(string id, string val)
		{
			// With no owner the value is dropped without validation. Even an illegal name then
			// does not throw.
			if (this._owner != null)
			{
				// Check for illegal values
				if (val != null)
				{
					// Commas and both kinds of quote are rejected because they could break the
					// serialized list of overrides. A name such as "a,b" throws, while "a b" is
					// accepted here. Null skips the check and goes straight to the owner.
					if (val.IndexOf(',') >= 0 || val.IndexOf('\"') >= 0 || val.IndexOf('\'') >= 0)
						throw new NotSupportedException(SR.GetString("LS_CalendarCssClasses_CssValueException"));
				}

				// Only reached after the value has passed the character check, or when it is null.
				this._owner.SetValue(id, val);
			}
		}

		/// <summary>
		/// Reset all the css class overrides  ID numbers are not sequential and will fail if using the CssClass Enum
		/// </summary>
		public void Reset()
		{
			// No owner means nothing to clear.
			if (this._owner == null)
				return;

			// Walks CS0 to CS23 by building each ID, so it depends on the IDs being contiguous.
			for (int i = 0; i < NumberOfProps; i++)
			{
				// Writes only the slots that hold a value, so slots already empty are left
				// untouched in the owner.
				if (this.GetValue("CS" + i).Length > 0)
					this.SetValue("CS" + i, String.Empty);
			}
		}

		/// <summary>
		/// Returns true if there are no custom css class overrides
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				// With no owner the set counts as empty, which matches GetValue returning an empty
				// string for every ID.
				if (this._owner == null)
					return true;

				// Stops at the first slot that holds a value. A set where only CS23 is filled
				// still checks all 24 slots.
				for (int i = 0; i < NumberOfProps; i++)
				{
					if (this.GetValue("CS" + i).Length > 0)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Returns "Has Data" if there are any custom css class overrides
		/// </summary>
		public override string ToString()
		{
			// Gives a blank string when empty and a localized "has data" text otherwise. It never
			// lists the class names themselves.
			if (this.IsEmpty)
				return String.Empty;
			else
				return SR.GetString("LD_HasData");
		}
		#endregion //Methods
	}
}
