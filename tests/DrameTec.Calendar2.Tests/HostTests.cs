/*
 * Tests the example site over HTTP at CALENDAR2_URL. Get fetches Default.aspx and the
 * WebResource.axd script and images it links, returning the Content-Type alongside the body. Post
 * copies the view-state and event-validation fields out of the previous page's HTML, so each
 * submit is a postback of that page. The site writes a "Calendar1: " line when that calendar's
 * date changes, which the postback test counts.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace DrameTec.Calendar2.Tests
{
	/// <summary>
	/// The page, its web resources and the postback through the real host: the example site
	/// served by fastcgi-mono-server4 behind nginx, which tests/run.sh starts for the run
	/// (CALENDAR2_URL, default 127.0.0.1:8080).
	/// </summary>
	public class HostTests
	{
		static readonly string baseUrl = Environment.GetEnvironmentVariable("CALENDAR2_URL") ?? "http://127.0.0.1:8080";

		static string Get(string path, out string contentType)
		{
			using (WebClient client = new WebClient())
			{
				string body = client.DownloadString(baseUrl + path);
				contentType = client.ResponseHeaders["Content-Type"];
				return body;
			}
		}

		static string Post(string page, NameValueCollection values)
		{
			NameValueCollection form = new NameValueCollection(values);
			foreach (string name in new[] { "__VIEWSTATE", "__VIEWSTATEGENERATOR", "__EVENTVALIDATION" })
			{
				// The pattern expects name, id and value in that order. The value is HTML-decoded
				// because the page escapes it.
				Match m = Regex.Match(page, "name=\"" + name + "\" id=\"" + name + "\" value=\"([^\"]*)\"");
				if (m.Success) form[name] = HttpUtility.HtmlDecode(m.Groups[1].Value);
			}
			// Posting the button's name makes the page treat the request as a Submit click.
			form["Submit"] = "Submit";
			using (WebClient client = new WebClient())
				return Encoding.UTF8.GetString(client.UploadValues(baseUrl + "/Default.aspx", form));
		}

		[Fact]
		public void PageRendersTrialNoticeHiddenFieldsAndResourceLinks()
		{
			string type;
			string page = Get("/Default.aspx", out type);

			// All three calendars are past the second evaluation end, so each writes the expired
			// notice in place of its container and init script. Their hidden fields and the shared
			// script and styles are still written, the styles only once.
			Assert.Equal(3, Regex.Matches(page, "Evaluation has expired").Count);
			foreach (string id in new[] { "Calendar1", "Picker1", "Picker2" })
			{
				Assert.Contains("name=\"h_" + id + "\"", page);
				Assert.Contains("name=\"sd_" + id + "\"", page);
			}
			Assert.Contains("<script language=\"javascript\" src=\"/WebResource.axd?", page);
			Assert.Contains("<style type=\"text/css\">", page);
			Assert.Contains(".calendarYearSelectorDefault {", page);
			Assert.Single(Regex.Matches(page, "\\.calendarMonthDefault \\{"));
			Assert.Contains("id=\"_Picker1Button\"", page);
			Assert.DoesNotContain("initCalendar_", page);
			Assert.DoesNotContain("_Calendar1Container", page);
		}

		[Fact]
		public void WebResourcesAnswerWithTheirTypes()
		{
			string type;
			string page = Get("/Default.aspx", out type);
			string script = HttpUtility.HtmlDecode(Regex.Match(page, "src=\"(/WebResource.axd[^\"]+)\"").Groups[1].Value);
			MatchCollection images = Regex.Matches(page, "url\\('(/WebResource.axd[^']+)'\\)");

			Assert.Contains("function oboutCalendar(", Get(script, out type));
			Assert.StartsWith("text/javascript", type);
			// The two arrow images are separate resources. Every GIF body begins with GIF8.
			Assert.NotEqual(images[0].Groups[1].Value, images[1].Groups[1].Value);
			foreach (Match image in images)
			{
				Assert.StartsWith("GIF8", Get(HttpUtility.HtmlDecode(image.Groups[1].Value), out type));
				Assert.StartsWith("image/gif", type);
			}
		}

		[Fact]
		public void PostBackFiresDateChangedOnceOnAChangeAndClearsWithZero()
		{
			string type;
			NameValueCollection values = new NameValueCollection();
			// sd_ has three entries with one repeated, which gives two SelectedDates. The time
			// part 14.30.15 becomes SelectedDate's time.
			values["h_Calendar1"] = "2026.12.24;2026.12.1;14.30.15";
			values["sd_Calendar1"] = "2026.12.24;2026.12.31;2026.12.24";
			string page = Post(Get("/Default.aspx", out type), values);

			Assert.Single(Regex.Matches(page, "Calendar1: "));
			Assert.Contains("Calendar1: SelectedDate=2026-12-24 14:30:15; SelectedDates=2026-12-24,2026-12-31; DateFirstMonth=2026-12-01<br />", page);
			Assert.DoesNotContain("Picker1: ", page);

			// the same fields again (a postback by another control): no change, no second line
			page = Post(page, values);
			Assert.Single(Regex.Matches(page, "Calendar1: "));

			values = new NameValueCollection();
			// A leading 0 clears SelectedDate to its minimum value and empties SelectedDates,
			// while the second part still moves the first month to November.
			values["h_Calendar1"] = "0;2026.11.1";
			page = Post(page, values);
			Assert.Contains("Calendar1: SelectedDate=0001-01-01 00:00:00; SelectedDates=; DateFirstMonth=2026-11-01<br />", page);
		}
	}
}
