using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using DrameTec.Calendar2;
using System.Web.UI.Design;
using System.Globalization;

namespace DrameTec.Calendar2.Designer
{
	/// <summary>
	/// Summary description for CalendarDesigner.
	/// </summary>
	/// <remarks>
	/// This class represents the Calendar2 control designer.
	/// </remarks>

	// CLS compliance
	[System.CLSCompliant(true)]
	public sealed class CalendarDesigner : ControlDesigner
	{
		/// <summary>
		/// Gets design time HTML representation.
		/// </summary>
		/// <returns>Returns a string that contains the HTML that represents the control at design time.</returns>
		public override string GetDesignTimeHtml()
		{
			Calendar calendar = (Calendar) Component;
			StringBuilder sb = new StringBuilder();

			sb.Append("<link rel='stylesheet' type='text/css' href='" + (calendar.StyleFolder != String.Empty ? calendar.StyleFolder : "styles/default") + "/style.css'>");
			
			#region Render date picker
			if (calendar.DatePickerMode)
			{
				if (calendar.DatePickerImagePath != String.Empty)
					sb.Append("<img src=\"" + calendar.DatePickerImagePath + "\" alt=\"" + calendar.DatePickerImageTooltip + "\" title=\"" + calendar.DatePickerImageTooltip + "\" class=\"" + calendar.CSSDatePickerButton + "\" />");
				else
					sb.Append("<span class=\"" + calendar.CSSDatePickerButton + "\">" + calendar.DatePickerImageTooltip + "</span>");
			}
			#endregion

			#region Render calendar
			else
			{
				#region Initalize variables
				DateTime dateFirstMonth = calendar.DateFirstMonth;
				#endregion

				#region Render calendar header
				sb.Append("<div class=\"" + calendar.CSSCalendar + "\" style=\"width:" + (calendar.MonthWidth + calendar.MonthMarginWidth) * calendar.Columns + "px;\">");
				sb.Append("<table border=\"0\" cellspacing=\"1\" cellpadding=\"2\">");
				#region Columns and rows
				#region First row
				sb.Append("<tr>");
				sb.Append("<td colspan=\"7\" align=\"center\" width=\"" + (calendar.MonthWidth + calendar.MonthMarginWidth) * calendar.Columns + "px\">");
				sb.Append("<table border=\"0\" width=\"100%\">");
				sb.Append("<tr>");
				sb.Append("<td align=\"left\" width=\"1%\">");
				sb.Append("<div class=\"" + calendar.CSSArrowLeft + "\">" + calendar.TextArrowLeft + "</div>");
				sb.Append("</td>");
				sb.Append("<td align=\"center\">");
				sb.Append("<div class=\"" + calendar.CSSTitle + "\">");
				sb.Append(calendar.TitleText);

				#region Render year selector
				sb.Append(GetYearSelector(calendar));
				#endregion

				#region Render month selector
				sb.Append(GetMonthSelector(calendar));
				#endregion

				sb.Append("</div>");
				sb.Append("</td>");
				sb.Append("<td align=\"right\" width=\"1%\">");
				sb.Append("<div class=\"" + calendar.CSSArrowRight + "\">" + calendar.TextArrowRight + "</div>");
				sb.Append("</td>");
				sb.Append("</tr>");
				sb.Append("</table>");
				sb.Append("</td>");
				sb.Append("</tr>");
				#endregion
				#endregion
				#endregion

				#region Render days
				for (int r = 1; r <= calendar.Rows; r++)
				{
					sb.Append("<tr>");
					for (int c = 1; c <= calendar.Columns; c++)
					{
						#region Get first day to show in month
						DateTime firstDay = new DateTime(GetYear(dateFirstMonth, calendar), GetMonth(dateFirstMonth, calendar), 1, new CultureInfo(calendar.CultureName).Calendar);			
						while ((int) firstDay.DayOfWeek != calendar.FirstDayOfWeek)
							firstDay = firstDay.AddDays(-1);
						#endregion

						#region Render month
						#region Month container
						sb.Append("<td style=\"width:" + calendar.MonthWidth + "px;height:" + calendar.MonthHeight + "px;\">");
						sb.Append("<table class=\"" + calendar.CSSMonth + "\" width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"margin:" + calendar.MonthMarginWidth / 2 + "px\">");
						#endregion

						#region Render month title
						sb.Append("<tr>");
						#region Get names of months and days
						string[] months = calendar.FullMonthNames.Split(',');
						string[] days = calendar.ShortDayNames.Split(',');
						#endregion
						sb.Append("<td align=\"center\" colspan=\"7\" class=\"" + calendar.CSSMonthTitle + "\">" + months[dateFirstMonth.Month - 1] + ", " + dateFirstMonth.Year + "</td>");
						sb.Append("</tr>");
						#endregion

						#region Render days title
						sb.Append("<tr>");
						for (int i = calendar.FirstDayOfWeek; i < 7 + calendar.FirstDayOfWeek; i++)
							sb.Append("<td align=\"center\" style=\"width:14.2%;\" class=\"" + calendar.CSSMonthTitle + "\">" + days[i < 7 ? i : i - 7] + "</td>");
						sb.Append("</tr>");
						#endregion

						#region Render days
						for (int w = 0; w < 6; w++)
						{			
							sb.Append("<tr>");
							for (int d = 1; d <= 7; d++)
							{
								if ((firstDay.Month == dateFirstMonth.Month) && (firstDay >= calendar.DateMin || calendar.DateMin == DateTime.MinValue)												
									&& (firstDay <= calendar.DateMax || calendar.DateMax == DateTime.MinValue))
								{						
									string dayClass = calendar.CSSDay;
							
									#region Render today
									if (firstDay.Day == GetDate(calendar.DateToday, calendar) && firstDay.Month == GetMonth(calendar.DateToday, calendar) && firstDay.Year == GetYear(calendar.DateToday, calendar))
										dayClass = calendar.CSSDayToday;
									#endregion
									#region Render special dates
									for (int i = 0; i < calendar.SpecialDates.Count; i++)
										if (calendar.SpecialDates[i].Day == firstDay.Day && calendar.SpecialDates[i].Month == firstDay.Month && calendar.SpecialDates[i].Year == firstDay.Year)
										{
											dayClass = calendar.CSSDaySpecial;
										}
									#endregion
									#region Render selected day
									if (firstDay.Day == GetDate(calendar.SelectedDate, calendar) && firstDay.Month == GetMonth(calendar.SelectedDate, calendar) && firstDay.Year == GetYear(calendar.SelectedDate, calendar))
										dayClass = calendar.CSSDaySelected;
									#endregion
			
									#region Draw day
									sb.Append("<td align=\"center\" style=\"width:14.2%;\" class=\"" + dayClass + "\">");
									sb.Append(firstDay.Day);
									sb.Append("</td>");
									#endregion
								}
								else
								{
									sb.Append("<td align=\"center\" style=\"width:14.2%;\" class=\"" + calendar.CSSDayDisabled + "\">");
									sb.Append(calendar.ShowOtherMonthDays ? firstDay.Day.ToString() : "");
									sb.Append("</td>");
								}
								firstDay = firstDay.AddDays(1);
							}
							sb.Append("</tr>");
						}
						#endregion
						#region Month container
						sb.Append("</table>");
						sb.Append("</td>");
						#endregion
						#endregion

						#region Next month
						dateFirstMonth = dateFirstMonth.AddMonths(1);
						#endregion
					}
					sb.Append("</tr>");
				}
				#endregion
				sb.Append("</table>");
				sb.Append("</div>");

				#region Render time selector
				sb.Append(GetTimeSelector(calendar));
				#endregion
			}
			#endregion

			return sb.ToString();
		}

		#region Get year
		/// <summary>
		/// Gets the year of a date in the calendar of the control's culture.
		/// </summary>
		/// <returns>Returns the year.</returns>
		private int GetYear(DateTime date, Calendar calendar)
		{
			System.Globalization.Calendar calendarLocal = new CultureInfo(calendar.CultureName).Calendar;
			return calendarLocal.GetYear(date);
		}
		#endregion

		#region Get month
		/// <summary>
		/// Gets the month of a date in the calendar of the control's culture.
		/// </summary>
		/// <returns>Returns the month.</returns>
		private int GetMonth(DateTime date, Calendar calendar)
		{
			System.Globalization.Calendar calendarLocal = new CultureInfo(calendar.CultureName).Calendar;
			return calendarLocal.GetMonth(date);
		}
		#endregion

		#region Get date
		/// <summary>
		/// Gets the day of month of a date in the calendar of the control's culture.
		/// </summary>
		/// <returns>Returns the day of month.</returns>
		private int GetDate(DateTime date, Calendar calendar)
		{
			System.Globalization.Calendar calendarLocal = new CultureInfo(calendar.CultureName).Calendar;
			return calendarLocal.GetDayOfMonth(date);
		}
		#endregion

		#region Get time selector
		/// <summary>
		/// Gets time selector in html format.
		/// </summary>
		/// <returns>Returns time selector in html format.</returns>
		private string GetTimeSelector(Calendar calendar)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder sMinute = new StringBuilder();
			StringBuilder sSecond = new StringBuilder();
			StringBuilder sHour = new StringBuilder();

			if (calendar.ShowTimeSelector)
			{
				#region Initialize variables
				int i, j, k;
				#endregion

				sb.Append("<div style=\"text-align:center;width:100%;\">");

				#region Render HTML component
				switch (calendar.TimeSelectorType)
				{
					#region Drop down list
					case SelectorType.DropDownList:
						#region Populate list of minutes
						for (i = 0; i < 60; i++)
						{
							if (i == calendar.SelectedDate.Minute)
								sMinute.Append("<option selected='true'>" + i.ToString("#00") + "</option>");
							else
								sMinute.Append("<option>" + i.ToString("#00") + "</option>");
						}
						#endregion
						#region Populate list of seconds
						for (i = 0; i < 60; i++)
						{
							if (i == calendar.SelectedDate.Second)
								sSecond.Append("<option selected='true'>" + i.ToString("#00") + "</option>");
							else
								sSecond.Append("<option>" + i.ToString("#00") + "</option>");
						}
						#endregion
						#region Populate list of hours
						for (i = 0; i < 24; i++)
						{
							if (i == calendar.SelectedDate.Hour)
								sHour.Append("<option selected='true'>" + i.ToString("#00") + "</option>");
							else
								sHour.Append("<option>" + i.ToString("#00") + "</option>");
						}
						#endregion

						#region Do nesting
						if (calendar.ShowHourSelector)
							sb.Append("<select>" + sHour + "</select>");
						if (calendar.ShowMinuteSelector)
						{
							if (calendar.ShowHourSelector)
								sb.Append(":");
							sb.Append("<select>" + sMinute + "</select>");
						}
						if (calendar.ShowSecondSelector)
						{
							if (calendar.ShowHourSelector || calendar.ShowMinuteSelector)
								sb.Append(":");
							sb.Append("<select>" + sSecond + "</select>");
						}
						#endregion
						break;
					#endregion

					#region Html list
					case SelectorType.HtmlList:
						#region Populate list of hours
						sHour.Append("<div style=\"display:inline;\" class=\"" + calendar.CSSHourSelectorTitle + "\">");
						for (i = 0; i <= 24; i++)
						{
							if (i == calendar.SelectedDate.Hour)
								sHour.Append(i.ToString("#00"));
						}
						sHour.Append("</div>");
						sHour.Append("<div style=\"display:inline;\">");
						sHour.Append("<table cellpadding=\"0\" cellspacing=\"0\" class=\"" + calendar.CSSHourSelectorContainer + "\">");
						sHour.Append("<tr><td class=\"" + calendar.CSSHourSelectorArrowUp + "\">&nbsp;</td></tr>");
						for (i = 0; i <= 23; i++)
						{
							if (i == calendar.SelectedDate.Hour)
							{
								sHour.Append("<tr class=\"" + calendar.CSSHourSelected + "\"><td>");
								sHour.Append(i.ToString("#00"));
								sHour.Append("</td></tr>");
							}
							else
							{
								if (i <= 10 && i >= 0)
								{
									sHour.Append("<tr class=\"" + calendar.CSSHourSelector + "\"><td>");
									sHour.Append(i.ToString("#00"));
									sHour.Append("</td></tr>");
								}
								else
								{
									sHour.Append("<tr style=\"display:none\" class=\"" + calendar.CSSHourSelector + "\"><td>");
									sHour.Append(i.ToString("#00"));
									sHour.Append("</td></tr>");
								}
							}
						}
						sHour.Append("<tr><td class=\"" + calendar.CSSHourSelectorArrowDown + "\">&nbsp;</td></tr>");
						sHour.Append("</table>");
						sHour.Append("</div>");
						#endregion
						#region Populate list of minutes
						sMinute.Append("<div style=\"display:inline;\" class=\"" + calendar.CSSMinuteSelectorTitle + "\">");
						for (j = 0; j <= 59; j++)
						{
							if (j == calendar.SelectedDate.Minute)
								sMinute.Append(j.ToString("#00"));
						}
						sMinute.Append("</div>");
						sMinute.Append("<div style=\"display:inline;\">");
						sMinute.Append("<table cellpadding=\"0\" cellspacing=\"0\" class=\"" + calendar.CSSMinuteSelectorContainer + "\">");
						sMinute.Append("<tr><td class=\"" + calendar.CSSMinuteSelectorArrowUp + "\">&nbsp;</td></tr>");
						for (j = 0; j <= 59; j++)
						{
							if (j == calendar.SelectedDate.Minute)
							{
								sMinute.Append("<tr class=\"" + calendar.CSSMinuteSelected + "\"><td>");
								sMinute.Append(j.ToString("#00"));
								sMinute.Append("</td></tr>");
							}
							else
							{
								if (j <= 10 && j >= 0)
								{
									sMinute.Append("<tr class=\"" + calendar.CSSMinuteSelector + "\"><td>");
									sMinute.Append(j.ToString("#00"));
									sMinute.Append("</td></tr>");
								}
								else
								{
									sMinute.Append("<tr style=\"display:none\" class=\"" + calendar.CSSMinuteSelector + "\"><td>");
									sMinute.Append(j.ToString("#00"));
									sMinute.Append("</td></tr>");
								}
							}
						}
						sMinute.Append("<tr><td class=\"" + calendar.CSSMinuteSelectorArrowDown + "\">&nbsp;</td></tr>");
						sMinute.Append("</table>");
						sMinute.Append("</div>");
						#endregion
						#region Populate list of seconds
						sSecond.Append("<div style=\"display:inline;\" class=\"" + calendar.CSSSecondSelectorTitle + "\">");
						for (k = 0; k <= 59; k++)
						{
							if (k == calendar.SelectedDate.Second)
								sSecond.Append(k.ToString("#00"));
						}
						sSecond.Append("</div>");
						sSecond.Append("<div style=\"display:inline;\">");
						sSecond.Append("<table cellpadding=\"0\" cellspacing=\"0\" class=\"" + calendar.CSSSecondSelectorContainer + "\">");
						sSecond.Append("<tr><td class=\"" + calendar.CSSSecondSelectorArrowUp + "\">&nbsp;</td></tr>");
						for (k = 0; k <= 59; k++)
						{
							if (k == calendar.SelectedDate.Second)
							{
								sSecond.Append("<tr class=\"" + calendar.CSSSecondSelected + "\"><td>");
								sSecond.Append(k.ToString("#00"));
								sSecond.Append("</td></tr>");
							}
							else
							{
								if (k <= 10 && k >= 0)
								{
									sSecond.Append("<tr class=\"" + calendar.CSSSecondSelector + "\"><td>");
									sSecond.Append(k.ToString("#00"));
									sSecond.Append("</td></tr>");
								}
								else
								{
									sSecond.Append("<tr style=\"display:none\" class=\"" + calendar.CSSSecondSelector + "\"><td>");
									sSecond.Append(k.ToString("#00"));
									sSecond.Append("</td></tr>");
								}
							}
						}
						sSecond.Append("<tr><td class=\"" + calendar.CSSSecondSelectorArrowDown + "\">&nbsp;</td></tr>");
						sSecond.Append("</table>");
						sSecond.Append("</div>");
						#endregion

						#region Do nesting
						if (calendar.ShowHourSelector)
							sb.Append(sHour);
						if (calendar.ShowMinuteSelector)
						{
							if (calendar.ShowHourSelector)
								sb.Append(":");
							sb.Append(sMinute);
						}
						if (calendar.ShowSecondSelector)
						{
							if (calendar.ShowHourSelector || calendar.ShowMinuteSelector)
								sb.Append(":");
							sb.Append(sSecond);
						}
						#endregion
						break;
					#endregion
				}
				#endregion

				#region Render Select time link
				if (calendar.DatePickerMode)
				{
					sb.Append("<a class=\"" + calendar.CSSSelectTime + "\">" + calendar.TextSelectTime + "</a>");
				}
				#endregion

				sb.Append("</div>");
			}

			return sb.ToString();
		}
		#endregion

		#region Get month selector
		/// <summary>
		/// Gets month selector in html format.
		/// </summary>
		/// <returns>Returns month selector in html format.</returns>
		private string GetMonthSelector(Calendar calendar)
		{
			string str = "";

			if (calendar.ShowMonthSelector)
			{
				#region Initialize variables
				int i;
				#endregion

				switch (calendar.MonthSelectorType)
				{
					#region Drop down list
					case SelectorType.DropDownList:
						str = "<select>";
						for (i = 0; i < 12; i++)
						{
							if (i == (GetMonth(calendar.DateFirstMonth, calendar) - 1))
								str += "<option selected=\"true\">" + calendar.FullMonthNames.Split(',')[i] + "</option>";
							else
								str += "<option>" + calendar.FullMonthNames.Split(',')[i] + "</option>";
						}
						str += "</select>";
						break;
					#endregion

					#region Html list
					case SelectorType.HtmlList:
						str = "<div style=\"display:inline\" class=\"" + calendar.CSSMonthSelectorTitle + "\">";
						for (i = 0; i < 12; i++)
						{
							if (i == (GetMonth(calendar.DateFirstMonth, calendar) - 1))
								str += calendar.FullMonthNames.Split(',')[i];
						}
						str += "</div>";
						break;
					#endregion
				}
			}
			return str;
		}
		#endregion

		#region Get year selector
		/// <summary>
		/// Gets year selector in html format.
		/// </summary>
		/// <returns>Returns year selector in html format.</returns>
		private string GetYearSelector(Calendar calendar)
		{
			string str = "";

			if (calendar.ShowYearSelector)
			{
				#region Initialize variables
				int i, yearMin, yearMax, yearMinScroll, yearMaxScroll;
				#endregion

				#region Switch year selector type
				switch (calendar.YearSelectorType)
				{
					case SelectorType.DropDownList:
						str = "<select>";
						yearMin = calendar.DateMin == DateTime.MinValue ? GetYear(calendar.DateFirstMonth, calendar) - 10 : calendar.DateMin.Year;
						yearMax = calendar.DateMax == DateTime.MinValue ? GetYear(calendar.DateFirstMonth, calendar) + 10 : calendar.DateMax.Year;

						for (i = yearMin; i <= yearMax; i++)
						{
							if (i == GetYear(calendar.DateFirstMonth, calendar))
								str += "<option selected=\"true\">" + i + "</option>";
							else
								str += "<option>" + i + "</option>";
						}
						str += "</select>";
						break;
					case SelectorType.HtmlList:
						yearMin = calendar.DateMin == DateTime.MinValue ? GetYear(calendar.DateFirstMonth, calendar) - 10 : calendar.DateMin.Year;
						yearMax = calendar.DateMax == DateTime.MinValue ? GetYear(calendar.DateFirstMonth, calendar) + 10 : calendar.DateMax.Year;
						yearMinScroll = calendar.YearMinScroll == DateTime.MinValue.Year ? GetYear(calendar.DateFirstMonth, calendar) - 5 : calendar.YearMinScroll;
						yearMinScroll = (yearMinScroll < yearMin) ? yearMin : yearMinScroll;
						yearMaxScroll = calendar.YearMaxScroll == DateTime.MinValue.Year ? GetYear(calendar.DateFirstMonth, calendar) + 5 : calendar.YearMaxScroll;
						yearMaxScroll = (yearMaxScroll > yearMax) ? yearMax : yearMaxScroll;

						str = "<div style=\"display:inline\" class=\"" + calendar.CSSYearSelectorTitle + "\">";
						for (i = yearMin; i <= yearMax; i++)
						{
							if (i == GetYear(calendar.DateFirstMonth, calendar))
								str += i;
						}
						str += "</div>";

						break;
				}
				#endregion
			}
			return str;
		}

		#endregion

	}
}
