/*
 * Renders a month calendar control as one HTML table: an optional header row with previous/next
 * buttons and a month/year title, a row of day names, six week rows of seven day cells with an
 * optional week-number column, and an optional footer. RenderContents drives the work. It first
 * has the CalendarRunBot calculate the month layout, and the row methods then read those results:
 * first-cell offset, day counts, today, min/max range, selection and week numbers. Two one-shot
 * flags are shared across the row methods, so the hidden focus input and the container marker each
 * go to the first cell that can take them. Elements are tagged with marker values through
 * AddXAttribute, and CSS classes are resolved by the StyleBot together with an app-styling index.
 */
using System;
using System.Text;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.MiscWebControls;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.ListControls;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.UI.DataControls;
using Infragistics.Web.UI.DataControls.Converters;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.EditorControls;
namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// Renders the month calendar.
	/// </summary>
	public class CalendarRenderer : RendererBase
	{
		#region Properties

		/// <summary>
		/// Casts the base RunBot to CalendarRunBot. The cast throws if the RunBot is of another
		/// type.
		/// </summary>
		private CalendarRunBot RB
		{
			get
			{
				return (CalendarRunBot)this.RunBot;
			}
		}

		#endregion //Properties	
    
		#region Data Members

		/// <summary>
		/// Set at the start of RenderContents and read by every other render method, so none of
		/// them may run before it.
		/// </summary>
		private WebMonthCalendar _calendar;
		private bool _weekNumbers;
		/// <summary>
		/// One-shot flag. It is true until RenderInput writes the hidden input, so the header cell,
		/// the first day-name cell or the footer receives it, whichever renders first.
		/// </summary>
		private bool _needsInput;
		/// <summary>
		/// One-shot flag for the container marker. Only the header cell or the first day-name cell
		/// checks it, so with neither of them rendered no container marker is written.
		/// </summary>
		private bool _needsList;

		#endregion
		
		#region Constants

		/// <summary>
		/// Marker values written through AddXAttribute so rendered elements can be told apart. The
		/// prev and next values are chosen in RenderButton, month and year in RenderMonthYear.
		/// </summary>
		private const string Client_MarkerPrevButton = "0";
		private const string Client_MarkerNextButton = "1";
		private const string Client_MarkerMonth		 = "2";
		private const string Client_MarkerYear		 = "3";
		private const string Client_MarkerFooter	 = "4";
		private const string Client_MarkerFirst		 = "5";
		private const string Client_MarkerContainer	 = "6";
		private const string Client_MarkerInput		 = "7";

		#endregion // Constants

		#region Rendering
        
		/// <summary>
		/// Renders the calendar's content
		/// </summary>
		/// <param name="writer">Writer into which to write the aspx content</param>
		protected internal override void RenderContents(HtmlTextWriter writer)
		{
			// Stores the control in _calendar before anything else, because the helper methods
			// read it from there.
			WebMonthCalendar onlyControl = _calendar = Control as WebMonthCalendar;

			// update server bot
			this.RB.Calculate();			
			
			bool designMode = this.DesignMode;

			// The hidden input is only wanted at run time and only for a focusable calendar.
			_needsInput		 = designMode == false && onlyControl.Focusable;
			this._weekNumbers = onlyControl.EnableWeekNumbers;
			this._needsList	 = designMode == false;

			if (designMode == false)
			{
				this.RenderClientStateField(writer);

				string tooltip = onlyControl.ToolTip;
				if (tooltip.Length > 0)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Title, tooltip);
				}

				// The id goes on the outer table, so client script finds the whole calendar by
				// ClientID.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, onlyControl.ClientID);
			}
			
			this.AddStandardAttributesToRender(writer);
			this.AddCssClassAttribute(writer, onlyControl.CssClass, 0);
			this.AddStyleAttributeToRender(writer);

			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, 
				onlyControl.CellSpacing.ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			// Attributes queued above with AddAttribute and AddStyleAttribute all land on this
			// outer table tag.
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			if (onlyControl.ShowHeader)
			{
				this.RenderHeader(writer);
			}

			this.RenderCalendar(writer);

			if (onlyControl.ShowFooter)
			{
				this.RenderFooter(writer);
			}

			writer.RenderEndTag(); //table
		}		

		#region RenderHeader

		private void RenderHeader(HtmlTextWriter writer)
		{
			WebMonthCalendar onlyControl = this._calendar;
			bool designMode = this.DesignMode;

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			// Spans all columns of the grid: 7 day columns, or 8 when the week-number column is
			// present.
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, 
				this._weekNumbers ? "8" : "7");
			this.AddCssClassAttribute(writer, onlyControl.CssClasses.HeaderCssClass, 1);

			if (this._needsList)
			{
				this.AddXAttribute(writer, ClientAttributeMarker, Client_MarkerContainer);
			}
			// Cleared even when it was already false, so later cells never add the container
			// marker.
			this._needsList = false;

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			if (this._needsInput)
			{
				this.RenderInput(writer);
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");

			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			string css = this.GetCssClassAttribute(onlyControl.CssClasses.NextPrevButtonCssClass, 6);

			if(onlyControl.ShowNextPrevMonth)
			{
				this.RenderButton(writer, true, css);
			}

			this.RenderMonthYear(writer);

			if(onlyControl.ShowNextPrevMonth)
			{
				this.RenderButton(writer, false, css);
			}

			// Closes, in order, the inner row, the inner table, the header cell and the header
			// row.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private void RenderButton(HtmlTextWriter writer, bool prev, string css)
		{
			WebMonthCalendar control = this._calendar;
			bool designMode = this.DesignMode;

			this.AddXAttribute(writer, ClientAttributeMarker, prev ? Client_MarkerPrevButton : Client_MarkerNextButton);

			TextImageButton button	= prev ? control.PreviousMonthButton : control.NextMonthButton;
			string alt				= this.GetAlt(button, prev);
			string label			= button.Text;
			string tooltip			= button.ToolTip;

			if (!designMode)
			{
				// The alt text becomes the fallback tooltip only for a text button; image buttons
				// keep alt and title apart further down.
				if (tooltip.Length == 0 && label.Length > 0)
				{
					tooltip = alt;
				}

				// A single space counts as deliberately empty, so no title attribute is written
				// for it.
				if (tooltip.Length > 0 && tooltip.Equals(" ") == false)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Title, tooltip);
				}
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// With no button text, NextPrevFormat may supply the name of the neighbouring month.
			// Month - 1 maps month 1 to index 0 of the name arrays.
			if (label.Length == 0)
			{
				switch (control.NextPrevFormat)
				{
					case NextPrevFormat.ShortMonth:
						label = this.RB.monthsShort[(prev ? this.RB.monthBefore : this.RB.monthAfter).Month - 1];
						break;
					case NextPrevFormat.FullMonth:
						label = this.RB.months[(prev ? this.RB.monthBefore : this.RB.monthAfter).Month - 1];
						break;
				}
			}

			if (label.Length > 0)
			{
				writer.Write(label);
			}
			else
			{
				// When neither text nor a month name is available, the button falls back to an
				// image whose source comes from the run bot.
				string url = RB.GetUrl(prev, 0);

				writer.AddAttribute(HtmlTextWriterAttribute.Src, url);

				if (alt.Length > 0 && alt.Equals(" ") == false)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Alt, alt);
				}

				// The image gets its own title only when it differs from the alt, so the same text
				// is not repeated.
				if (tooltip.Length > 0 && tooltip.Equals(" ") == false && tooltip.Equals(alt) == false)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Title, tooltip);
				}

				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}

			writer.RenderEndTag();
		}

		private void RenderMonthYear(HtmlTextWriter writer)
		{
			WebMonthCalendar control = this._calendar;
			bool designMode = this.DesignMode;

			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "middle");
			writer.AddStyleAttribute(HtmlTextWriterStyle.WhiteSpace, "nowrap");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			string css = this.GetCssClassAttribute(control.CssClasses.MonthYearCssClass, 9);

			bool monthFirst	= control.monthFirst;
			string month	= this.RB.months[this.RB.date.Month - 1];
			string year		= this.RB.date.Year.ToString(CultureInfo.InvariantCulture);

			// Any format other than MonthAndYear renders one span holding the month text. Clearing
			// year suppresses the second span.
			if (control.TitleFormat != CalendarTitleFormat.MonthAndYear)
			{
				monthFirst = true;
				year = null;
			}

			if (control.TitleFormat == CalendarTitleFormat.MonthYear)
			{
				// Substitutes "%" with the year, "##" with the month name and "#" with the month
				// number. "##" has to be replaced before "#", or it would turn into the month
				// number written twice. For example, "## %" for month 3 becomes "March" followed
				// by the year.
				month = RB.monthYearPattern
					.Replace("%", this.RB.date.Year.ToString(CultureInfo.InvariantCulture))
					.Replace("##", month)
					.Replace("#", this.RB.date.Month.ToString(CultureInfo.InvariantCulture));
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			// The marker follows the content of the span, not its position, so the year span
			// carries the year marker even when it comes first.
			this.AddXAttribute(writer, ClientAttributeMarker, monthFirst ? Client_MarkerMonth : Client_MarkerYear);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(monthFirst ? month : year);
			writer.RenderEndTag();

			if (year != null)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
				this.AddXAttribute(writer, ClientAttributeMarker, monthFirst ? Client_MarkerYear : Client_MarkerMonth);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
				writer.Write(monthFirst ? year : month);
				writer.RenderEndTag();
			}
	
			writer.RenderEndTag();
		}
		
		#endregion //RenderHeader

		#region RenderCalendar

		private void RenderCalendar(HtmlTextWriter writer)
		{
			WebMonthCalendar control = this._calendar;
			bool designMode = this.DesignMode;
			string css;
			int i;

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			css = this.GetCssClassAttribute(control.CssClasses.DayOfTheWeekCssClass, 5);
			// Starting at -2 with week numbers makes the loop visit -1 (the week-number label
			// column) and then 0 to 6. Without week numbers it visits 0 to 6 only.
			i = this._weekNumbers ? -2 : -1;

			bool renderHeader = !(control.VisibleDayNames == VisibleDays.None);

			if (renderHeader)
			{
				while (++i < 7)
				{
					// 12.5% is 100/8 columns and 14.286% is about 100/7.
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this._weekNumbers ? "12.5%" : "14.286%");
					writer.AddAttribute(HtmlTextWriterAttribute.Class, css);

					if(this._needsList)
					{
						this.AddXAttribute(writer, ClientAttributeMarker, Client_MarkerContainer);
					}
					this._needsList = false;

					if(!designMode)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Scope, "col");
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Td);

					if (this._needsInput)
					{
						this.RenderInput(writer);
					}

					string dayName = string.Empty;

					if (i == -1 && this._weekNumbers)
					{
						dayName = control.WeekNumberLabel;
					}

					if (i >= 0)
					{
						// Day names come from the calendar's first cell date plus the column
						// offset, so the header follows whatever weekday the grid starts on.
						DateTime day = this.RB.date0;

						if (i > 0)
						{
							day = day.AddDays(i);
						}

						dayName = this.RB.dows[(int)day.DayOfWeek];
					}

					writer.Write(dayName.Length == 0 ? "&nbsp;" : dayName);
					writer.RenderEndTag(); //td
				}
			}

			// This row is closed even when no day names were rendered, which leaves an empty row.
			writer.RenderEndTag();

			string height = null;

			if (this.RunBot.UserAgent.IsIE)
			{
				// On IE each of the six week rows gets an explicit height: 10.7%, minus 0.5 with
				// cell spacing, plus 1 with a footer. For example, spacing 2 with a footer gives
				// 11.2%.
				height = string.Format(CultureInfo.InvariantCulture, "{0}%", 10.7 - (control.CellSpacing > 0 ? 0.5 : 0) + (control.ShowFooter ? 1 : 0));
			}

			bool hideOtherMonthDays = control.HideOtherMonthDays;
			string cssDay = this.GetCssClassAttribute(control.CssClasses.DayCssClass, 12);
			// The week-number cell combines the day class with the week-number class. The value is
			// null when week numbers are off, and it is not used then.
			string cssWeekday = this._weekNumbers ? cssDay + " " + this.GetCssClassAttribute(control.CssClasses.WeekNumberCssClass, 13) : null;
			string cssWeekend = this.GetCssClassAttribute(control.CssClasses.WeekendDayCssClass, 14);
			string cssOtherMonth = this.GetCssClassAttribute(control.CssClasses.OtherMonthDayCssClass, 15);
			string cssSelected = this.GetCssClassAttribute(control.CssClasses.SelectedDayCssClass, 18);
			string cssDisabled = this.GetCssClassAttribute(control.CssClasses.DisabledDayCssClass, 20);

			// Queued before the loop, so the marker lands on the first week row's tr together with
			// its optional height.
			this.AddXAttribute(writer, ClientAttributeMarker, Client_MarkerFirst);

			for (i = 0; i < 6; i++)
			{
				if (height != null)
				{
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, height);
				}

				writer.RenderBeginTag(HtmlTextWriterTag.Tr);

				if (this._weekNumbers)
				{
					if (!renderHeader)
					{
						// With no day-name row, the first week row carries the column widths
						// instead.
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this._weekNumbers ? "12.5%" : "14.286%");
					}

					if (!designMode)
					{
						writer.AddAttribute(HtmlTextWriterAttribute.Scope, "row");
					}

					this.RenderWeekNumber(writer, cssWeekday, i);
				}

				for (int j = 0; j < 7; j++)
				{
					if (i == 0 && !renderHeader)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this._weekNumbers ? "12.5%" : "14.286%");
					}

					// The grid always has 42 cells (6 by 7). idx is the cell index from 0 to 41,
					// used for the range and selection checks.
					int idx = j + i * 7;

					// day is the zero-based day of the shown month. It is negative before the
					// month and numOfDays or more after it.
					int day = idx - this.RB.firstDay;
					int mday = day + 1;

					// Cells past the month wrap to the next month. With numOfDays 30 and firstDay
					// 3, idx 35 gives day 32, mday 33 and then 3.
					if (mday > this.RB.numOfDays)
					{
						mday = mday - this.RB.numOfDays;
					}
					else if (mday <= 0)
					{
						// Cells before the month count back from monthBefore.Day. With firstDay 3,
						// idx 0 gives mday -2, shown as monthBefore.Day - 2.
						mday = this.RB.monthBefore.Day + mday;
					}

					bool otherMonth = day < 0 || day >= this.RB.numOfDays;

					css = cssDay;

					if (j == this.RB.weekEnd1 || j == this.RB.weekEnd2)
					{
						if (mday > 0)
						{
							css += " " + cssWeekend;
						}
					}

					if (otherMonth)
					{
						css += " " + cssOtherMonth;
					}

					// Hidden other-month cells get -1, which RenderDay writes as a blank. They
					// keep the other-month class but skip the today, disabled and selected
					// classes.
					if (otherMonth && hideOtherMonthDays)
					{
						mday = -1;
					}
					else
					{
						// today is compared with the month-relative day, while min, max and
						// selection are compared with the cell index idx.
						if (this.RB.toDay == day)
						{
							css += " " + this.GetCssClassAttribute(control.CssClasses.TodayDayCssClass, 16);
						}

						// A cell outside the allowed range is styled disabled, and it is then
						// never styled as selected.
						if (idx < this.RB.minDate || idx > this.RB.maxDate)
						{
							css += " " + cssDisabled;
						}
						else if (this.RB.selectedIndexes != null && this.RB.selectedIndexes[idx])
						{
							css += " " + cssSelected;
						}
					}

					this.RenderDay(writer, css, idx, mday);
				}

				writer.RenderEndTag();
			}
		}

		private void RenderWeekNumber(HtmlTextWriter writer, string css, int i)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// Week numbers are indexed by row, 0 to 5.
			writer.Write(this.RB.weekNumbers[i].ToString(CultureInfo.InvariantCulture));
			writer.RenderEndTag();
		}

		private void RenderDay(HtmlTextWriter writer, string css, int i, int day)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, css);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// A negative day renders a non-breaking space so the cell keeps its size.
			writer.Write(day < 0 ? "&nbsp;" : day.ToString(CultureInfo.InvariantCulture));
			writer.RenderEndTag();
		}

		#endregion //RenderCalendar

		#region RenderFooter

		private void RenderFooter(HtmlTextWriter writer)
		{
			WebMonthCalendar control = this._calendar;
			bool designMode = this.DesignMode;

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, 
				this._weekNumbers ? "8" : "7");
			// The footer has no _needsList check, so it never receives the container marker.
			this.AddXAttribute(writer, ClientAttributeMarker, Client_MarkerFooter);

			AddCssClassAttribute(writer, control.CssClasses.FooterCssClass, 2);

			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			// This is where the input lands when neither the header nor a day-name row took it.
			// With no footer either, no input is rendered.
			if (this._needsInput)
			{
				this.RenderInput(writer);
			}

			string footerContent = control.FooterContent;

			// Only text containing "{0" is treated as a format string, with today's date and the
			// control's culture, e.g. "Today: {0:d}". Other text is written as is, so stray braces
			// cannot throw.
			if (footerContent.IndexOf("{0") >= 0)
			{
				footerContent = string.Format(control.Culture0, footerContent, DateTime.Today);
			}

			writer.Write(footerContent);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		#endregion //RenderFooter

		#region RenderInput
		
		private void RenderInput(HtmlTextWriter writer)
		{
			// Cleared first, so exactly one input is written per render, whichever cell asks
			// first.
			this._needsInput = false;

			this.AddXAttribute(writer, ClientAttributeMarker, Client_MarkerInput);

			// Absolute position, z-index -1 and a 1px size keep the button out of sight while it
			// can still take focus and keyboard input.
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "-1");
			writer.AddStyleAttribute("outline", "0");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "1px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "1px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, "1px");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "0px");
			writer.AddStyleAttribute("border", "0px");

			int tabIndex = this._calendar.TabIndex;

			// A zero tab index is left out and the default tab order applies.
			if (tabIndex != 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, tabIndex.ToString(CultureInfo.InvariantCulture));
			}
			
			string key = this._calendar.AccessKey;

			// The access key is written on the input only for Windows IE.
			if (key.Length > 0 && RunBot.UserAgent.IsWinIE)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, key);
				key = string.Empty;
			}

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
            
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
		#endregion //RenderInput

		#endregion //Rendering

		#region Utility Methods

		private string GetAlt(TextImageButton button, bool prev)
		{
			string alt = button.AltText;

			// "[Default]" means no alt text was set, so a localized resource is looked up. Any
			// other value, including empty, is returned unchanged.
			if ("[Default]".Equals(alt) == false)
			{
				return alt;
			}

			alt = prev ? "LS_WebMonthCalendar_PrevMonth_AltText" : "LS_WebMonthCalendar_NextMonth_AltText";

			alt = SR.GetString(alt);

			if (alt == null || alt.Length == 0)
			{
				// English fallback for when the resource string is missing or empty.
				alt = prev ? "Previous Month" : "Next Month";
			}

			return alt;
		}

		private void AddCssClassAttribute(HtmlTextWriter writer, string cssClass, int appStylingIndex)
		{
			cssClass = GetCssClassAttribute(cssClass, appStylingIndex);

			// No class attribute is written when the resolved class is empty.
			if (cssClass.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
			}
		}

		private string GetCssClassAttribute(string cssClass, int appStylingIndex)
		{
			// The StyleBot combines the control's class with the app-styling class found at the
			// given index.
			return this.StyleBot.GetCssClassAttribute(cssClass, appStylingIndex);
		}

		private bool IsAppStyling
		{
			get
			{
				// True when app styling resolves as enabled or when the StyleBot is in
				// compatibility mode.
				return this.StyleBot.EnableAppStylingResolved || this.StyleBot.CompatibilityMode;
			}
		}

		#endregion
}}
