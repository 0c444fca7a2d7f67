/*
 * Runs the Calendar control in-process with no web host. Call reaches private members such as
 * createScript, SaveViewState and the selector builders by reflection, and the tests match the
 * returned script or HTML against expected fragments. NewCalendar pins today's date and the first
 * shown month, so the generated dates are the same on every run. Tests that need a naming
 * container build a small control tree under Holder. The date span test also gives a Page an
 * HttpContext with a session before it calls OnPreRender.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace DrameTec.Calendar2.Tests
{
	/// <summary>
	/// The code behind the trial check, in-process: the private builders by reflection, the
	/// public postback and view-state members as a page calls them.
	/// </summary>
	public class CalendarTests
	{
		/// <summary>
		/// A bare naming container: controls added under it get ClientIDs prefixed with its ID,
		/// which the date picker test relies on.
		/// </summary>
		class Holder : Control, INamingContainer { }

		/// <summary>
		/// Finds an instance method of any visibility by name alone. If the name is overloaded,
		/// GetMethod throws AmbiguousMatchException.
		/// </summary>
		static object Call(object target, string name, params object[] args)
		{
			try
			{
				return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				// Reflection wraps whatever the method throws in TargetInvocationException.
				// Rethrowing the inner exception lets Assert.Throws see the real type, such as
				// FormatException.
				throw e.InnerException;
			}
		}

		/// <summary>
		/// The ID also names the posted fields: with ID C the calendar reads h_C and sd_C, which is
		/// why Post uses those keys.
		/// </summary>
		static Calendar NewCalendar(string id)
		{
			Calendar calendar = new Calendar();
			calendar.ID = id;
			calendar.DateToday = new DateTime(2026, 12, 14);
			calendar.DateFirstMonth = new DateTime(2026, 12, 1);
			return calendar;
		}

		static string Script(Calendar calendar)
		{
			return (string) Call(calendar, "createScript");
		}

		/// <summary>
		/// h_ carries semicolon-separated parts: selected date, first month, then time. sd_ carries
		/// the selected dates.
		/// </summary>
		static NameValueCollection Post(string h, string sd)
		{
			NameValueCollection post = new NameValueCollection();
			post["h_C"] = h;
			post["sd_C"] = sd;
			return post;
		}

		[Fact]
		public void LoadPostDataRejectsBadInput()
		{
			Calendar calendar = NewCalendar("C");
			calendar.SelectedDate = new DateTime(2026, 1, 2);

			// An empty form and an h_ value with no separator both return false and leave
			// SelectedDate untouched.
			Assert.False(calendar.LoadPostData("C", new NameValueCollection()));
			Assert.False(calendar.LoadPostData("C", Post("2026.12.24", "")));
			Assert.Equal(new DateTime(2026, 1, 2), calendar.SelectedDate);

			// A malformed part of h_ throws an Exception whose message names that part. A first
			// month with only two numbers fails as firstMonth. A selected date with only two
			// numbers fails as selectedDate. So does a time with only hour and minute, which is
			// also reported as selectedDate.
			Assert.Contains("firstMonth", Assert.Throws<Exception>(() => calendar.LoadPostData("C", Post("2026.12.24;2026.12", ""))).Message);
			Assert.Contains("selectedDate", Assert.Throws<Exception>(() => calendar.LoadPostData("C", Post("2026.12;2026.12.1", ""))).Message);
			Assert.Contains("selectedDate", Assert.Throws<Exception>(() => calendar.LoadPostData("C", Post("2026.12.24;2026.12.1;14.30", ""))).Message);
			// Bad sd_ parts surface as the framework's own exceptions: a non-numeric month gives
			// FormatException, and a day past the month's end gives ArgumentOutOfRangeException.
			Assert.Throws<FormatException>(() => calendar.LoadPostData("C", Post("", "2026.x.1")));
			Assert.Throws<ArgumentOutOfRangeException>(() => calendar.LoadPostData("C", Post("", "2026.2.30")));
		}

		[Fact]
		public void DateChangedIsRaisedOncePerRequest()
		{
			Calendar calendar = NewCalendar("C");
			int raised = 0;
			calendar.DateChanged += delegate { raised++; };

			// Both postback entry points run in one request, and the test expects DateChanged only
			// once in total.
			calendar.RaisePostBackEvent("");
			calendar.RaisePostDataChangedEvent();
			Assert.Equal(1, raised);
		}

		[Fact]
		public void SpecialDatesSurviveViewStateAndReachTheScript()
		{
			Calendar calendar = NewCalendar("C");
			// Tracking has to start before the changes, or SaveViewState would not record them.
			Call(calendar, "TrackViewState");
			// Three entries go in through three overloads, and removing the 25th leaves two.
			calendar.AddSpecialDate(new DateTime(2026, 12, 24, 18, 0, 0), "Eve", "eve", "eveOver", "/eve");
			calendar.AddSpecialDate(2026, 12, 25, "Day");
			calendar.AddSpecialDate(2026, 12, 31, "Last", "last");
			calendar.RemoveSpecialDate(2026, 12, 25);
			object state = Call(calendar, "SaveViewState");

			Calendar loaded = new Calendar();
			loaded.ID = "C";
			// the compiled page reads the inner default property before LoadViewState
			Assert.Empty(loaded.SpecialDates);
			// The restored list keeps insertion order and the tooltip and hover class that the
			// first overload set.
			Call(loaded, "LoadViewState", state);
			Assert.Equal(2, loaded.SpecialDates.Count);
			Assert.Equal("Eve", loaded.SpecialDates[0].ToolTip);
			Assert.Equal("eveOver", loaded.SpecialDates[0].CSSClassOver);

			string script = Script(loaded);
			// The special dates go to the script as parallel arrays. First the dates, with
			// zero-based JavaScript months and without the time. Then the classes, the hover
			// classes and the tooltips. The overload without a hover class contributes "".
			Assert.Contains("new Array(new Date(2026,11,24),new Date(2026,11,31)),new Array(\"eve\",\"last\"),new Array(\"eveOver\",\"\"),new Array(\"Eve\",\"Last\"),", script);
			loaded.RemoveAllSpecialDates();
			// After RemoveAllSpecialDates the arrays are still written, only empty.
			Assert.Contains(",1,new Array(),new Array(),new Array(),new Array(),new Array(),null,[],", Script(loaded));
		}

		[Fact]
		public void YearSelectorsFollowDateMinAndDateMax()
		{
			Calendar calendar = NewCalendar("C");
			calendar.ShowYearSelector = true;
			calendar.DateMin = new DateTime(2020, 3, 5);
			calendar.DateMax = new DateTime(2028, 1, 1);

			// DateMin and DateMax sit in the script between DateFirstMonth and DateToday, each
			// with month minus one, so March becomes 2.
			Assert.Contains("new Date(2026,11,1),new Date(2020,2,5),new Date(2028,0,1),new Date(2026,11,14),", Script(calendar));
			Assert.Contains("minYear=\"2020\" maxYear=\"2028\"", (string) Call(calendar, "GetYearSelector"));
			string rows = (string) Call(calendar, "GetYearSelectorContainer");
			// Rows outside the visible window carry display:none: 2022 is hidden and 2023 is
			// shown. No row is written past DateMax's year.
			Assert.Contains("<tr year=\"2022\" style=\"display:none\" id=\"C_Year2022\"", rows);
			Assert.Contains("<tr year=\"2023\" id=\"C_Year2023\"", rows);
			// The current year's row gets the selected class. Its click is queued on the client
			// object named after the ID.
			Assert.Contains("id=\"C_Year2026\" onclick=\"C.addToQueue('C.selectYear(2026)')\" class=\"calendarYearSelectedDefault\"", rows);
			Assert.DoesNotContain("C_Year2029", rows);

			calendar.YearSelectorType = SelectorType.DropDownList;
			string select = (string) Call(calendar, "GetYearSelector");
			// The drop-down lists 2020 through 2028, nine options. In this mode the list container
			// is empty.
			Assert.Equal(9, Regex.Matches(select, "<option").Count);
			Assert.Contains("<option value=\"2026\" selected=\"true\">2026</option>", select);
			Assert.Equal("", Call(calendar, "GetYearSelectorContainer"));
		}

		[Fact]
		public void TimeSelectorsWriteTheShownPartsAndTheirSeparators()
		{
			Calendar calendar = NewCalendar("C");
			calendar.ShowTimeSelector = true;
			calendar.ShowMinuteSelector = false;
			calendar.SelectedDate = new DateTime(2026, 12, 24, 22, 30, 15);
			calendar.TimeSelectorType = SelectorType.DropDownList;

			// With minutes hidden, only hour and second drop-downs are written, with a single
			// colon between them.
			string selects = (string) Call(calendar, "GetTimeSelector");
			Assert.Contains("</select>:<select onchange=\"C.addToQueue('C.selectSecond(", selects);
			Assert.Single(Regex.Matches(selects, "</select>:"));
			Assert.Contains("<option selected='true' value='22'>22</option>", selects);
			Assert.DoesNotContain("_CMinute", selects);
			// The script still carries the full selected time, minutes included.
			Assert.Contains("new Date(2026,11,24,22,30,15),[],", Script(calendar));

			calendar.TimeSelectorType = SelectorType.HtmlList;
			calendar.DatePickerMode = true;
			// The HTML list mode writes clickable titles that show the current values, and with
			// DatePickerMode on it adds a Set link.
			string titles = (string) Call(calendar, "GetTimeSelector");
			Assert.Contains("id=\"C_HourSelectorTitle\" class=\"calendarHourSelectorTitleDefault\" onclick=\"C.addToQueue('C.displayHourSelector()')\">22</div>:<div", titles);
			Assert.Contains("href=\"javascript:C.addToQueue('C.selectTime()')\">Set</a>", titles);

			string rows = (string) Call(calendar, "GetTimeSelectorContainer");
			// Around hour 22, rows up to 16 are hidden and 17 is shown. Around second 15, 11 is
			// hidden and 12 is shown. No minute container appears.
			Assert.Contains("<tr hour=\"16\" style=\"display:none\"", rows);
			Assert.Contains("<tr hour=\"17\" id=\"C_Hour17\"", rows);
			Assert.Contains("<tr second=\"11\" style=\"display:none\"", rows);
			Assert.Contains("<tr second=\"12\" id=\"C_Second12\"", rows);
			Assert.DoesNotContain("C_MinuteSelectorContainer", rows);
		}

		[Fact]
		public void CultureGivesItsOwnYearsNamesAndFirstDay()
		{
			Calendar calendar = NewCalendar("C");
			// th-TH counts Thai Buddhist years, 543 ahead of Gregorian ones. So 2026 is written as
			// 2569 and a DateMin in 2024 as 2567, while the missing DateMax is null.
			calendar.CultureName = "th-TH";
			calendar.ShowYearSelector = true;
			calendar.ShowMonthSelector = true;
			calendar.DateMin = new DateTime(2024, 1, 1);

			string script = Script(calendar);
			Assert.Contains("new Date(2569,11,1),new Date(2567,0,1),null,new Date(2569,11,14),", script);
			Assert.Contains("\"" + new CultureInfo("th-TH").DateTimeFormat.ShortDatePattern + "\"", script);
			Assert.Contains(">2569</div>", (string) Call(calendar, "GetYearSelector"));
			Assert.Contains("minYear=\"2567\" maxYear=\"2579\"", (string) Call(calendar, "GetYearSelector"));
			Assert.Contains(">" + new CultureInfo("th-TH").DateTimeFormat.MonthNames[11] + "</div>", (string) Call(calendar, "GetMonthSelector"));
			// Without a lunar table, the constructor call ends with null.
			Assert.EndsWith(",null);", Regex.Match(script, "new oboutCalendar\\(.*?\\);").Value);

			// de-DE starts weeks on Monday, so FirstDayOfWeek is 1 and the short name at index 1
			// begins with Mo.
			calendar.CultureName = "de-DE";
			Assert.Equal(1, calendar.FirstDayOfWeek);
			Assert.StartsWith("Mo", calendar.ShortDayNames.Split(',')[1]);
		}

		[Fact]
		public void LunarCultureSendsItsMonthTable()
		{
			Calendar calendar = NewCalendar("C");
			calendar.CultureName = "ar-SA";
			System.Globalization.Calendar lunar = new CultureInfo("ar-SA").Calendar;
			int year = lunar.GetYear(calendar.DateToday);

			// For ar-SA the script carries a month table of 101 years times 12 months. Each entry
			// holds the year, the zero-based month, the day count and the weekday of day one in
			// that calendar.
			string table = Regex.Match(Script(calendar), "new Array\\(\\{a:.*\\}\\)\\);").Value;
			Assert.Equal(101 * 12, Regex.Matches(table, "\\{a:").Count);
			for (int m = 1; m <= 12; m++)
			{
				int weekday = (int) new DateTime(year, m, 1, lunar).DayOfWeek;
				Assert.Contains("{a:" + year + ",b:" + (m - 1) + ",c:" + lunar.GetDaysInMonth(year, m) + ",d:" + weekday + "}", table);
			}
		}

		[Fact]
		public void DateSpanSharesLimitsAndLinksTheBeginCalendar()
		{
			// The page's own context, with a session: the calendar keeps a flag in Session.
			HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
				new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			Page page = new Page();
			// Setting the private _context field gives the page the request and session built
			// above.
			typeof(Page).GetField("_context", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, context);
			Holder holder = new Holder();
			holder.ID = "H";
			page.Controls.Add(holder);
			Calendar begin = NewCalendar("Begin");
			Calendar end = NewCalendar("End");
			holder.Controls.Add(begin);
			holder.Controls.Add(end);
			begin.DateMin = new DateTime(2026, 1, 10);
			begin.DateMax = new DateTime(2026, 6, 30);
			end.DateMin = new DateTime(2026, 1, 1);
			end.DateMax = new DateTime(2026, 12, 31);
			// The end calendar names the begin one by its server ID. OnPreRender swaps that ID for
			// the begin calendar's ClientID and copies the end calendar's DateMin and DateMax onto
			// it.
			end.BeginDateCalendarId = "Begin";

			Call(end, "OnPreRender", EventArgs.Empty);
			Assert.Equal(new DateTime(2026, 1, 1), begin.DateMin);
			Assert.Equal(new DateTime(2026, 12, 31), begin.DateMax);
			Assert.Equal(begin.ClientID, end.BeginDateCalendarId);
			string script = Script(end);
			Assert.Contains("[],\"" + begin.ClientID + "\",false,", script);
			// The script ends by linking the begin calendar's client object back to the end
			// calendar.
			Assert.EndsWith(begin.ClientID + "endDate = " + end.ClientID + ";", script);
		}

		[Fact]
		public void DatePickerFindsItsTextBox()
		{
			Holder holder = new Holder();
			holder.ID = "H";
			TextBox other = new TextBox();
			TextBox box = new TextBox();
			box.ID = "Box";
			holder.Controls.Add(other);
			// The target box sits inside a Panel, after a TextBox without an ID. OnLoad still has
			// to find it by ID and hand its prefixed ClientID to the script.
			holder.Controls.Add(new Panel());
			holder.Controls[1].Controls.Add(box);
			Calendar picker = NewCalendar("P");
			picker.DatePickerMode = true;
			picker.TextBoxId = "Box";
			holder.Controls.Add(picker);

			Call(picker, "OnLoad", EventArgs.Empty);
			Assert.Contains(",true,0,0,\"" + box.ClientID + "\",", Script(picker));
			Assert.NotEqual("Box", box.ClientID);
		}
	}
}
