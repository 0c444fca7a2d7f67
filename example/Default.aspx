<%@ Page Language="C#" %>
<script runat="server">
	/// <summary>
	/// Shows what a calendar posted back: its selected date with time, its selected dates and
	/// its first shown month.
	/// </summary>
	void Calendar_DateChanged(object sender, EventArgs e)
	{
		DrameTec.Calendar2.Calendar calendar = (DrameTec.Calendar2.Calendar) sender;
		string dates = "";
		for (int i = 0; i < calendar.SelectedDates.Count; i++)
			dates += (i > 0 ? "," : "") + calendar.SelectedDates[i].ToString("yyyy-MM-dd");
		Result.Text += calendar.ID + ": SelectedDate=" + calendar.SelectedDate.ToString("yyyy-MM-dd HH:mm:ss")
			+ "; SelectedDates=" + dates + "; DateFirstMonth=" + calendar.DateFirstMonth.ToString("yyyy-MM-dd") + "<br />";
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>DrameTec.Calendar2 example</title>
</head>
<body>
	<form id="form1" runat="server">
		<h3>Calendar</h3>
		<cal:Calendar ID="Calendar1" runat="server" ShowYearSelector="true" ShowMonthSelector="true"
			ShowTimeSelector="true" MultiSelectedDates="true" OnDateChanged="Calendar_DateChanged">
			<cal:SpecialDate Year="2026" Month="12" Day="24" ToolTip="Christmas Eve" />
			<cal:SpecialDate Year="2026" Month="12" Day="31" ToolTip="New Year's Eve" />
		</cal:Calendar>

		<h3>Date picker</h3>
		<asp:TextBox ID="TextBox1" runat="server" />
		<cal:Calendar ID="Picker1" runat="server" DatePickerMode="true" TextBoxId="TextBox1"
			OnDateChanged="Calendar_DateChanged" />

		<h3>Date span: to</h3>
		<asp:TextBox ID="TextBox2" runat="server" />
		<cal:Calendar ID="Picker2" runat="server" DatePickerMode="true" TextBoxId="TextBox2"
			BeginDateCalendarId="Picker1" OnDateChanged="Calendar_DateChanged" />

		<p><asp:Button ID="Submit" runat="server" Text="Submit" /></p>
		<p><asp:Label ID="Result" runat="server" /></p>
	</form>
</body>
</html>
