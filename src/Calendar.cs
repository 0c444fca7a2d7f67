/*
 * Renders a multi-month date picker as server markup and adds a generated JavaScript call that
 * builds the client-side calendar object, then reads the user's selection back on postback. Nearly
 * every setting lives in ViewState. The exception is SpecialDates, which SaveViewState flattens
 * into one XML string and LoadViewState rebuilds. During a request, OnLoad looks up the
 * date-picker text box, OnPreRender registers the two hidden fields and aligns DateMin and DateMax
 * with a linked begin-date calendar, and Render calls createScript before writing any markup so
 * that default CSS class names are filled in first. On postback, LoadPostData parses the hidden
 * fields into SelectedDate, SelectedDates and DateFirstMonth, and its return value decides whether
 * DateChanged is raised. A session-wide flag means only the first calendar rendered on a page
 * writes the built-in style block.
 */
namespace DrameTec.Calendar2 
{
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml;
	using System.IO;
	using System.Globalization;
	using System.Text;
	using System.Collections;
	using System.Collections.Specialized;

	/// <summary>
	/// Inner markup of the tag is parsed into the SpecialDates property rather than added as child
	/// controls, so that collection is filled during parsing, before LoadViewState runs. The class
	/// implements both postback interfaces: IPostBackDataHandler receives the hidden-field values
	/// through LoadPostData, and IPostBackEventHandler receives the postback raised when
	/// AutoPostBack targets the control itself.
	/// </summary>
	[ParseChildren(true, "SpecialDates"),PersistChildren(false)]
	[Designer(typeof(DrameTec.Calendar2.Designer.CalendarDesigner),typeof(System.ComponentModel.Design.IDesigner))]
	[CLSCompliant(true)]
	[Themeable(true)]
	public class Calendar : Control, IPostBackEventHandler, IPostBackDataHandler, INamingContainer
	{	
		/// <summary>
		/// Child hidden field created in CreateChildControls. When it exists, createScript builds
		/// the AutoPostBack call against it instead of against this control, and Render writes it
		/// inside the calendar container. While it is null, both steps fall back or are skipped.
		/// </summary>
		private HiddenField hiddenField = null;
		/// <summary>
		/// Set again on every Render: true when Page.VerifyRenderingInServerForm accepts the
		/// control, false when it throws. It decides how the init script reaches the page: through
		/// the helper or inline when inside a server form, or together with its own script-library
		/// tag when outside one.
		/// </summary>
		private bool _inForm = true;
		/// <summary>
		/// Date-picker text box found in OnLoad. It lives only for this request; createScript uses
		/// its ClientID, and searches again when OnLoad found nothing.
		/// </summary>
		private TextBox foundTextBox = null;

		/// <summary>
		/// Typed list of SpecialDate items behind the SpecialDates property. It accepts duplicates,
		/// and every entry is later serialized to view state and written into the client arrays in
		/// list order.
		/// </summary>
		[CLSCompliant(true)]
		public class CalendarSpecialDates : CollectionBase
		{
			/// <summary>
			/// Appends without any duplicate or null check, so adding the same date twice gives two
			/// entries and two slots in each generated client array.
			/// </summary>
			public void Add(SpecialDate newDate) { List.Add(newDate); }
			/// <summary>
			/// Index-based removal; CollectionBase throws ArgumentOutOfRangeException for an index
			/// outside 0 to Count-1.
			/// </summary>
			public void Remove(int index) { List.RemoveAt(index); }
			/// <summary>
			/// Removes only the first element whose SpecialDate.Equals returns true, then stops.
			/// When nothing matches, the list is left unchanged. How two items compare depends on
			/// SpecialDate's Equals.
			/// </summary>
			public void Remove(SpecialDate existingDate) { for (int i = 0; i < List.Count; i++) { if (((SpecialDate)List[i]).Equals(existingDate)) { List.RemoveAt(i); return; } } }
			/// <summary>
			/// Read-only indexer; replacing an item means Remove followed by Insert or Add.
			/// </summary>
			public SpecialDate this[int index] { get { return (SpecialDate)(List[index]); } }
			/// <summary>
			/// Goes through CollectionBase's explicit IList.Insert, which runs its validation and
			/// insert hooks; an index above Count throws.
			/// </summary>
			public void Insert(int index, SpecialDate value) { ((IList)(this)).Insert(index, value); }
		}

		/// <summary>
		/// Marked Serializable because the SelectedDates property keeps the list object itself in
		/// ViewState, and ViewState can only persist types its formatter can serialize.
		/// </summary>
		[CLSCompliant(true), Serializable]
		public class SelectedDatesList : CollectionBase
		{
			/// <summary>
			/// Adds a date unless one with the same year, month and day is already stored; the time
			/// of day is ignored for this test. Example: with 2024-03-05 00:00 stored, adding
			/// 2024-03-05 14:30 changes nothing, and the stored entry keeps its midnight time.
			/// </summary>
			public void Add(DateTime date)
			{
				bool found = false;
				// Linear scan over all entries, so building a list of n dates costs on the order
				// of n squared comparisons.
				for (int i = 0; i < List.Count; i++) { if (((DateTime)(List[i])).Year == date.Year && ((DateTime)(List[i])).Month == date.Month && ((DateTime)(List[i])).Day == date.Day) { found = true; break; } }
				if (!found) List.Add(date);
			}
			/// <summary>
			/// Read-only typed indexer; the cast holds because Add only ever stores DateTime
			/// values.
			/// </summary>
			public DateTime this[int index] { get { return (DateTime)(List[index]); } }
		}
		
		/// <summary>
		/// Backing field for SpecialDates. It is never put into ViewState directly;
		/// serializeCollection and deserializeCollection copy it to and from the CalendarItems
		/// entry as XML.
		/// </summary>
		private Calendar.CalendarSpecialDates _items;
		
		#region Design : CSS

		#region StyleFolder
		/// <summary>
		/// Get/Set the style folder used for the calendar
		/// </summary>
		[Description("Path to folder with style for calendar.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string StyleFolder
		{
			// An unset folder reads as an empty string, which Render and createScript both treat
			// as no style folder.
			get
			{	
				string StyleFolder = (string)ViewState["StyleFolder"];
				return (StyleFolder == null) ? string.Empty : StyleFolder;
			}
			// Besides storing the folder, the setter gives each CSS class property that has no
			// ViewState entry yet a plain name, such as calendarDay for CSSDay, so the stylesheet
			// in that folder can target fixed names. Classes assigned before StyleFolder keep
			// their value, and classes assigned after it override these names. Because this fills
			// ViewState, the Default-suffixed names in createScript are not applied once a folder
			// is set.
			set
			{
				ViewState["StyleFolder"] = value;
				
				// Each line tests ViewState directly instead of the property, because the property
				// getters turn a missing entry into an empty string and could not tell an unset
				// class from one set to empty.
				if(ViewState["CSSCalendar"] == null) CSSCalendar = "calendarCalendar";
				if(ViewState["CSSTitle"] == null) CSSTitle = "calendarTitle";
				if(ViewState["CSSYearSelectorTitle"] == null) CSSYearSelectorTitle = "calendarYearSelectorTitle";
				if(ViewState["CSSYearSelectorContainer"] == null) CSSYearSelectorContainer = "calendarYearSelectorContainer";
				if(ViewState["CSSYearSelectorArrowUp"] == null) CSSYearSelectorArrowUp = "calendarYearSelectorArrowUp";
				if(ViewState["CSSYearSelectorArrowDown"] == null) CSSYearSelectorArrowDown = "calendarYearSelectorArrowDown";
				if(ViewState["CSSYearSelector"] == null) CSSYearSelector = "calendarYearSelector";
				if(ViewState["CSSYearSelected"] == null) CSSYearSelected = "calendarYearSelected";
				if(ViewState["CSSMonthSelectorTitle"] == null) CSSMonthSelectorTitle = "calendarMonthSelectorTitle";
				if(ViewState["CSSMonthSelectorContainer"] == null) CSSMonthSelectorContainer = "calendarMonthSelectorContainer";
				if(ViewState["CSSMonthSelectorArrowUp"] == null) CSSMonthSelectorArrowUp = "calendarMonthSelectorArrowUp";
				if(ViewState["CSSMonthSelectorArrowDown"] == null) CSSMonthSelectorArrowDown = "calendarMonthSelectorArrowDown";
				if(ViewState["CSSMonthSelector"] == null) CSSMonthSelector = "calendarMonthSelector";
				if(ViewState["CSSMonthSelected"] == null) CSSMonthSelected = "calendarMonthSelected";
				if(ViewState["CSSSelectTime"] == null) CSSSelectTime = "calendarSelectTime";
				if(ViewState["CSSHourSelectorTitle"] == null) CSSHourSelectorTitle = "calendarHourSelectorTitle";
				if(ViewState["CSSHourSelectorContainer"] == null) CSSHourSelectorContainer = "calendarHourSelectorContainer";
				if(ViewState["CSSHourSelectorArrowUp"] == null) CSSHourSelectorArrowUp = "calendarHourSelectorArrowUp";
				if(ViewState["CSSHourSelectorArrowDown"] == null) CSSHourSelectorArrowDown = "calendarHourSelectorArrowDown";
				if(ViewState["CSSHourSelector"] == null) CSSHourSelector = "calendarHourSelector";
				if(ViewState["CSSHourSelected"] == null) CSSHourSelected = "calendarHourSelected";
				if(ViewState["CSSMinuteSelectorTitle"] == null) CSSMinuteSelectorTitle = "calendarMinuteSelectorTitle";
				if(ViewState["CSSMinuteSelectorContainer"] == null) CSSMinuteSelectorContainer = "calendarMinuteSelectorContainer";
				if(ViewState["CSSMinuteSelectorArrowUp"] == null) CSSMinuteSelectorArrowUp = "calendarMinuteSelectorArrowUp";
				if(ViewState["CSSMinuteSelectorArrowDown"] == null) CSSMinuteSelectorArrowDown = "calendarMinuteSelectorArrowDown";
				if(ViewState["CSSMinuteSelector"] == null) CSSMinuteSelector = "calendarMinuteSelector";
				if(ViewState["CSSMinuteSelected"] == null) CSSMinuteSelected = "calendarMinuteSelected";
				if(ViewState["CSSSecondSelectorTitle"] == null) CSSSecondSelectorTitle = "calendarSecondSelectorTitle";
				if(ViewState["CSSSecondSelectorContainer"] == null) CSSSecondSelectorContainer = "calendarSecondSelectorContainer";
				if(ViewState["CSSSecondSelectorArrowUp"] == null) CSSSecondSelectorArrowUp = "calendarSecondSelectorArrowUp";
				if(ViewState["CSSSecondSelectorArrowDown"] == null) CSSSecondSelectorArrowDown = "calendarSecondSelectorArrowDown";
				if(ViewState["CSSSecondSelector"] == null) CSSSecondSelector = "calendarSecondSelector";
				if(ViewState["CSSSecondSelected"] == null) CSSSecondSelected = "calendarSecondSelected";
				if(ViewState["CSSArrowLeft"] == null) CSSArrowLeft = "calendarArrowLeft";
				if(ViewState["CSSArrowRight"] == null) CSSArrowRight = "calendarArrowRight";
				if(ViewState["CSSMonth"] == null) CSSMonth = "calendarMonth";
				if(ViewState["CSSMonthTitle"] == null) CSSMonthTitle = "calendarMonthTitle";
				if(ViewState["CSSDayName"] == null) CSSDayName = "calendarDayName";
				if(ViewState["CSSDay"] == null) CSSDay = "calendarDay";
				if(ViewState["CSSDayOver"] == null) CSSDayOver = "calendarDayOver";
				if(ViewState["CSSDayToday"] == null) CSSDayToday = "calendarDayToday";
				if(ViewState["CSSDayTodayOver"] == null) CSSDayTodayOver = "calendarDayTodayOver";
				if(ViewState["CSSDayDisabled"] == null) CSSDayDisabled = "calendarDayDisabled";
				if(ViewState["CSSDayDisabledOver"] == null) CSSDayDisabledOver = "calendarDayDisabledOver";
				if(ViewState["CSSDaySelected"] == null) CSSDaySelected = "calendarDaySelected";
				if(ViewState["CSSDaySelectedOver"] == null) CSSDaySelectedOver = "calendarDaySelectedOver";
				if(ViewState["CSSDaySpecial"] == null) CSSDaySpecial = "calendarDaySpecial";
				if(ViewState["CSSDaySpecialOver"] == null) CSSDaySpecialOver = "calendarDaySpecialOver";
				// The date-picker button class is filled here too, although its property sits in
				// the Date Picker mode category.
				if(ViewState["CSSDatePickerButton"] == null) CSSDatePickerButton = "calendarDatePickerButton";
			}
		}
		#endregion
		
		#region CSSPath
		/// <summary>
		/// Get/Set the path to a css file to be used for the calendar styles
		/// </summary>
		[Description("Path to CSS file.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSPath
		{
			// Unset reads as an empty string. Render links this file only when StyleFolder is
			// empty, because the StyleFolder branch is checked first.
			get
			{	
				string CSSPath = (string)ViewState["CSSPath"];
				return (CSSPath == null) ? string.Empty : CSSPath;
			}
			// Unlike StyleFolder, setting a CSS path fills in no class names. createScript only
			// assigns its Default names when both StyleFolder and CSSPath are empty, so any class
			// left unset is sent to the client and written into the markup as an empty string.
			set
			{
				ViewState["CSSPath"] = value;
			}
		}
		#endregion
		
		#region CSSCalendar
		/// <summary>
		/// Get/Set the css class for the whole calendar.
		/// </summary>		
		[Description("CSS class for whole calendar.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSCalendar
		{
			// Class of the outer container div written by Render. Render reads it after
			// createScript has had the chance to fill a default. It is not passed to the client
			// constructor.
			get
			{
				string CSSCalendar =  (string)ViewState["CSSCalendar"];
				return (CSSCalendar == null) ? string.Empty : CSSCalendar;
			}
			set
			{
				ViewState["CSSCalendar"] = value;
			}
		}
		#endregion	

		#region CSSTitle
		/// <summary>
		/// Get/Set the css class for the title.
		/// </summary>		
		[Description("CSS class for title.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSTitle
		{
			// Used only by Render, for the div that holds TitleText and the month and year
			// selector titles.
			get
			{
				string CSSTitle =  (string)ViewState["CSSTitle"];
				return (CSSTitle == null) ? string.Empty : CSSTitle;
			}
			set
			{
				ViewState["CSSTitle"] = value;
			}
		}
		#endregion	

		#region CSSArrowLeft
		/// <summary>
		/// Get/Set the css class for the left arrow.
		/// </summary>		
			[Description("CSS class for left arrow.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSArrowLeft
		{
			// Applied in Render to the div that holds TextArrowLeft and queues the client
			// prependMonths call.
			get
			{
				string CSSArrowLeft =  (string)ViewState["CSSArrowLeft"];
				return (CSSArrowLeft == null) ? string.Empty : CSSArrowLeft;
			}
			set
			{
				ViewState["CSSArrowLeft"] = value;
			}
		}
		#endregion	
		
		#region CCSArrowRight
		/// <summary>
		/// Get/Set the css class for the right arrow.
		/// </summary>		
			[Description("CSS class for right arrow.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSArrowRight
		{
			// Applied in Render to the div that holds TextArrowRight and queues the client
			// appendMonths call.
			get
			{
				string CSSArrowRight =  (string)ViewState["CSSArrowRight"];
				return (CSSArrowRight == null) ? string.Empty : CSSArrowRight;
			}
			set
			{
				ViewState["CSSArrowRight"] = value;
			}
		}
		#endregion	
		
		#region CSSMonth
		/// <summary>
		/// Get/Set the CSS class name for every month.
		/// </summary>
		[Description("CSS class name for each month.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonth
		{
			// Sent to the client constructor as the first of thirteen day and month classes, right
			// after the MultiSelectedDates flag; no server markup uses it.
			get
			{
				string CSSMonth =  (string)ViewState["CSSMonth"];
				return (CSSMonth == null) ? string.Empty : CSSMonth;
			}
			set
			{
				ViewState["CSSMonth"] = value;
			}
		}
		#endregion	

		#region CSSMonthTitle
		/// <summary>
		/// Get/Set the css class for every month title.
		/// </summary>		
			[Description("CSS class for each month title.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthTitle
		{
			// Passed to the client script only; server markup writes no month title element with
			// this class.
			get
			{
				string CSSMonthTitle =  (string)ViewState["CSSMonthTitle"];
				return (CSSMonthTitle == null) ? string.Empty : CSSMonthTitle;
			}
			set
			{
				ViewState["CSSMonthTitle"] = value;
			}
		}
		#endregion	

		#region CSSDayName
		/// <summary>
		/// Get/Set the css class for every day name.
		/// </summary>		
			[Description("CSS class for each day name.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDayName
		{
			// Client-only class, sent right after CSSMonthTitle in the constructor's argument
			// list.
			get
			{
				string CSSDayName =  (string)ViewState["CSSDayName"];
				return (CSSDayName == null) ? string.Empty : CSSDayName;
			}
			set
			{
				ViewState["CSSDayName"] = value;
			}
		}
		#endregion

		#region CSSDay
		/// <summary>
		/// Get/Set the css class for every day.
		/// </summary>		
		[Description("CSS class for each day.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDay
		{
			// Class for ordinary days, sent to the client followed by CSSDayOver; neither appears
			// in server markup.
			get
			{
				string CSSDay =  (string)ViewState["CSSDay"];
				return (CSSDay == null) ? string.Empty : CSSDay;
			}
			set
			{
				ViewState["CSSDay"] = value;
			}
		}
		#endregion

		#region CSSDayOver
		/// <summary>
		/// Get/Set the css class for every day when the mouse is over.
		/// </summary>		
			[Description("CSS class for each day when the mouse if over.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDayOver
		{
			get
			{
				string CSSDayOver =  (string)ViewState["CSSDayOver"];
				return (CSSDayOver == null) ? string.Empty : CSSDayOver;
			}
			set
			{
				ViewState["CSSDayOver"] = value;
			}
		}
		#endregion
		
		#region CSSDayToday
		/// <summary>
		/// Get/Set the css class for today.
		/// </summary>		
			[Description("CSS class for today.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDayToday
		{
			// Sent in the today slot of the client call; the day it marks is the DateToday that
			// createScript passes converted into CultureName's calendar.
			get
			{
				string CSSDayToday =  (string)ViewState["CSSDayToday"];
				return (CSSDayToday == null) ? string.Empty : CSSDayToday;
			}
			set
			{
				ViewState["CSSDayToday"] = value;
			}
		}
		#endregion

		#region CSSDayTodayOver
		/// <summary>
		/// Get/Set the css class for today with the mouse over.
		/// </summary>		
			[Description("CSS class for today when the mouse is over.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDayTodayOver
		{
			get
			{
				string CSSDayTodayOver =  (string)ViewState["CSSDayTodayOver"];
				return (CSSDayTodayOver == null) ? string.Empty : CSSDayTodayOver;
			}
			set
			{
				ViewState["CSSDayTodayOver"] = value;
			}
		}
		#endregion
		
		#region CSSDayDisabled
		/// <summary>
		/// Get/Set the css class for every disabled day.
		/// </summary>		
		[Description("CSS class for each disabled day.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDayDisabled
		{
			// Only passed to the client constructor, after CSSDayOver and before its own hover
			// variant.
			get
			{
				string CSSDayDisabled =  (string)ViewState["CSSDayDisabled"];
				return (CSSDayDisabled == null) ? string.Empty : CSSDayDisabled;
			}
			set
			{
				ViewState["CSSDayDisabled"] = value;
			}
		}
		#endregion

		#region CSSDayDisabledOver
		/// <summary>
		/// Get/Set the css class for every disabled day when mouse is over.
		/// </summary>		
			[Description("CSS class for each disabled day when the mouse is over.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDayDisabledOver
		{
			get
			{
				string CSSDayDisabledOver =  (string)ViewState["CSSDayDisabledOver"];
				return (CSSDayDisabledOver == null) ? string.Empty : CSSDayDisabledOver;
			}
			set
			{
				ViewState["CSSDayDisabledOver"] = value;
			}
		}
		#endregion

		#region CSSDaySelected
		/// <summary>
		/// Get/Set the css class for every selected day.
		/// </summary>		
		[Description("CSS class for selected day.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDaySelected
		{
			// Passed to the client in the selected-day slot, followed by CSSDaySelectedOver as the
			// last of the thirteen day classes.
			get
			{
				string CSSDaySelected =  (string)ViewState["CSSDaySelected"];
				return (CSSDaySelected == null) ? string.Empty : CSSDaySelected;
			}
			set
			{
				ViewState["CSSDaySelected"] = value;
			}
		}
		#endregion
	
		#region CSSDaySelectedOver
		/// <summary>
		/// Get/Set the css class for day when selected, and when the mouse is over.
		/// </summary>		
		[Description("CSS class for selected day when the mouse is over.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDaySelectedOver
		{
			get
			{
				string CSSDaySelectedOver =  (string)ViewState["CSSDaySelectedOver"];
				return (CSSDaySelectedOver == null) ? string.Empty : CSSDaySelectedOver;
			}
			set
			{
				ViewState["CSSDaySelectedOver"] = value;
			}
		}
		#endregion
	
		#region CSSDaySpecial
		/// <summary>
		/// Get/Set the css class for special date.
		/// </summary>		
			[Description("CSS class for each special day.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDaySpecial
		{
			// Default class for special dates. Each SpecialDate's own CSSClass is sent separately
			// in the special-date class array.
			get
			{
				string CSSDaySpecial =  (string)ViewState["CSSDaySpecial"];
				return (CSSDaySpecial == null) ? string.Empty : CSSDaySpecial;
			}
			set
			{
				ViewState["CSSDaySpecial"] = value;
			}
		}
		#endregion

		#region CSSDaySpecialOver
		/// <summary>
		/// Get/Set the css class for special date when mouse is over.
		/// </summary>		
			[Description("CSS class for each special day when the mouse is over.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSDaySpecialOver
		{
			get
			{
				string CSSDaySpecialOver =  (string)ViewState["CSSDaySpecialOver"];
				return (CSSDaySpecialOver == null) ? string.Empty : CSSDaySpecialOver;
			}
			set
			{
				ViewState["CSSDaySpecialOver"] = value;
			}
		}
		#endregion
		
		#region CSSYearSelectorTitle
		/// <summary>
		/// Get/Set the css class for year selector title.
		/// </summary>		
			[Description("CSS class for year selector title when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSYearSelectorTitle
		{
			// Class of the clickable year title div that GetYearSelector writes in HtmlList mode;
			// it has no effect with DropDownList.
			get
			{
				string CSSYearSelectorTitle =  (string)ViewState["CSSYearSelectorTitle"];
				return (CSSYearSelectorTitle == null) ? string.Empty : CSSYearSelectorTitle;
			}
			set
			{
				ViewState["CSSYearSelectorTitle"] = value;
			}
		}
		#endregion	
		
		#region CSSYearSelectorContainer
		/// <summary>
		/// Get/Set the css class for year selector container.
		/// </summary>		
			[Description("CSS class for year selector container when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSYearSelectorContainer
		{
			// Class of the table that GetYearSelectorContainer writes. That table is only produced
			// in HtmlList mode, and only when ShowYearSelector is true.
			get
			{
				string CSSYearSelectorContainer =  (string)ViewState["CSSYearSelectorContainer"];
				return (CSSYearSelectorContainer == null) ? string.Empty : CSSYearSelectorContainer;
			}
			set
			{
				ViewState["CSSYearSelectorContainer"] = value;
			}
		}
		#endregion	

		#region CSSYearSelectorArrowUp
		/// <summary>
		/// Get/Set the css class for year selector's arrow up.
		/// </summary>		
			[Description("CCSS class for year selector's arrow up.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSYearSelectorArrowUp
		{
			// Class of the top cell of the year list, whose mousedown, mouseup and click handlers
			// call the client yearSelectorMoveUpScroll and yearSelectorMoveUp.
			get
			{
				string CSSYearSelectorArrowUp =  (string)ViewState["CSSYearSelectorArrowUp"];
				return (CSSYearSelectorArrowUp == null) ? string.Empty : CSSYearSelectorArrowUp;
			}
			set
			{
				ViewState["CSSYearSelectorArrowUp"] = value;
			}
		}
		#endregion	

		#region CSSYearSelectorArrowDown
		/// <summary>
		/// Get/Set the css class for year selector's arrow down.
		/// </summary>		
			[Description("CSS class for year selector's arrow down.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSYearSelectorArrowDown
		{
			get
			{
				string CSSYearSelectorArrowDown =  (string)ViewState["CSSYearSelectorArrowDown"];
				return (CSSYearSelectorArrowDown == null) ? string.Empty : CSSYearSelectorArrowDown;
			}
			set
			{
				ViewState["CSSYearSelectorArrowDown"] = value;
			}
		}
		#endregion	
		
		#region CSSYearSelector
		/// <summary>
		/// Get/Set the css class for year from the year selector.
		/// </summary>		
			[Description("CSS class for year from the year selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSYearSelector
		{
			// Class of every year row other than the current one, and the class the row's mouseout
			// handler restores; it is also sent to the client constructor.
			get
			{
				string CSSYearSelector =  (string)ViewState["CSSYearSelector"];
				return (CSSYearSelector == null) ? string.Empty : CSSYearSelector;
			}
			set
			{
				ViewState["CSSYearSelector"] = value;
			}
		}
		#endregion	
		
		#region CSSYearSelected
		/// <summary>
		/// Get/Set the css class for selected year from the year selector.
		/// </summary>		
			[Description("CSS class for selected year from the year selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSYearSelected
		{
			// Class of the row for DateFirstMonth's year, and the class other rows take on
			// mouseover; it is also sent to the client.
			get
			{
				string CSSYearSelected =  (string)ViewState["CSSYearSelected"];
				return (CSSYearSelected == null) ? string.Empty : CSSYearSelected;
			}
			set
			{
				ViewState["CSSYearSelected"] = value;
			}
		}
		#endregion	
	
		#region CSSMonthSelectorTitle
		/// <summary>
		/// Get/Set the css class for month selector title.
		/// </summary>		
			[Description("CSS class for month selector title when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthSelectorTitle
		{
			// Class of the clickable month title div written by GetMonthSelector in HtmlList mode.
			get
			{
				string CSSMonthSelectorTitle =  (string)ViewState["CSSMonthSelectorTitle"];
				return (CSSMonthSelectorTitle == null) ? string.Empty : CSSMonthSelectorTitle;
			}
			set
			{
				ViewState["CSSMonthSelectorTitle"] = value;
			}
		}
		#endregion	
		
		#region CSSMonthSelectorContainer
		/// <summary>
		/// Get/Set the css class for month selector container.
		/// </summary>		
			[Description("CSS class for month selector container when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthSelectorContainer
		{
			// Class of the month list table from GetMonthSelectorContainer; only used in HtmlList
			// mode with ShowMonthSelector on.
			get
			{
				string CSSMonthSelectorContainer =  (string)ViewState["CSSMonthSelectorContainer"];
				return (CSSMonthSelectorContainer == null) ? string.Empty : CSSMonthSelectorContainer;
			}
			set
			{
				ViewState["CSSMonthSelectorContainer"] = value;
			}
		}
		#endregion	

		#region CSSMonthSelectorArrowUp
		/// <summary>
		/// Get/Set the css class for month selector's arrow up.
		/// </summary>		
			[Description("CCSS class for month selector's arrow up.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthSelectorArrowUp
		{
			get
			{
				string CSSMonthSelectorArrowUp =  (string)ViewState["CSSMonthSelectorArrowUp"];
				return (CSSMonthSelectorArrowUp == null) ? string.Empty : CSSMonthSelectorArrowUp;
			}
			set
			{
				ViewState["CSSMonthSelectorArrowUp"] = value;
			}
		}
		#endregion	

		#region CSSMonthSelectorArrowDown
		/// <summary>
		/// Get/Set the css class for month selector's arrow down.
		/// </summary>		
			[Description("CSS class for month selector's arrow down.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthSelectorArrowDown
		{
			get
			{
				string CSSMonthSelectorArrowDown =  (string)ViewState["CSSMonthSelectorArrowDown"];
				return (CSSMonthSelectorArrowDown == null) ? string.Empty : CSSMonthSelectorArrowDown;
			}
			set
			{
				ViewState["CSSMonthSelectorArrowDown"] = value;
			}
		}
		#endregion	
		
		#region CSSMonthSelector
		/// <summary>
		/// Get/Set the css class for month from the month selector.
		/// </summary>		
			[Description("CSS class for month from the month selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthSelector
		{
			// Class of every month row except the current one, and the class each row's mouseout
			// handler restores.
			get
			{
				string CSSMonthSelector =  (string)ViewState["CSSMonthSelector"];
				return (CSSMonthSelector == null) ? string.Empty : CSSMonthSelector;
			}
			set
			{
				ViewState["CSSMonthSelector"] = value;
			}
		}
		#endregion	
		
		#region CSSMonthSelected
		/// <summary>
		/// Get/Set the css class for selected month from the month selector.
		/// </summary>		
			[Description("CSS class for selected month from the month selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMonthSelected
		{
			// Class of the row for DateFirstMonth's month, and the mouseover class for the other
			// rows.
			get
			{
				string CSSMonthSelected =  (string)ViewState["CSSMonthSelected"];
				return (CSSMonthSelected == null) ? string.Empty : CSSMonthSelected;
			}
			set
			{
				ViewState["CSSMonthSelected"] = value;
			}
		}
		#endregion	
		
		#region CSSSelectTime
		/// <summary>
		/// Get/Set the css class for selecting time.
		/// </summary>		
		[Description("CSS class for selecting time button.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSelectTime
		{
			// Class of the link that calls the client selectTime. GetTimeSelector writes that link
			// only in DatePickerMode with at least one time part shown.
			get
			{
				string CSSSelectTime =  (string)ViewState["CSSSelectTime"];
				return (CSSSelectTime == null) ? string.Empty : CSSSelectTime;
			}
			set
			{
				ViewState["CSSSelectTime"] = value;
			}
		}
		#endregion
		
		#region CSSHourSelectorTitle
		/// <summary>
		/// Get/Set the css class for hour selector title.
		/// </summary>		
			[Description("CSS class for hour selector title when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSHourSelectorTitle
		{
			// Class of the hour title div in the HtmlList time display, which opens the hour list
			// through the client displayHourSelector.
			get
			{
				string CSSHourSelectorTitle =  (string)ViewState["CSSHourSelectorTitle"];
				return (CSSHourSelectorTitle == null) ? string.Empty : CSSHourSelectorTitle;
			}
			set
			{
				ViewState["CSSHourSelectorTitle"] = value;
			}
		}
		#endregion	
		
		#region CSSHourSelectorContainer
		/// <summary>
		/// Get/Set the css class for hour selector container.
		/// </summary>		
			[Description("CSS class for hour selector container when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSHourSelectorContainer
		{
			get
			{
				string CSSHourSelectorContainer =  (string)ViewState["CSSHourSelectorContainer"];
				return (CSSHourSelectorContainer == null) ? string.Empty : CSSHourSelectorContainer;
			}
			set
			{
				ViewState["CSSHourSelectorContainer"] = value;
			}
		}
		#endregion	

		#region CSSHourSelectorArrowUp
		/// <summary>
		/// Get/Set the css class for hour selector's arrow up.
		/// </summary>		
			[Description("CSS class for hour selector's arrow up.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSHourSelectorArrowUp
		{
			get
			{
				string CSSHourSelectorArrowUp =  (string)ViewState["CSSHourSelectorArrowUp"];
				return (CSSHourSelectorArrowUp == null) ? string.Empty : CSSHourSelectorArrowUp;
			}
			set
			{
				ViewState["CSSHourSelectorArrowUp"] = value;
			}
		}
		#endregion	

		#region CSSHourSelectorArrowDown
		/// <summary>
		/// Get/Set the css class for hour selector's arrow down.
		/// </summary>		
			[Description("CCSS class for hour selector's arrow down.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSHourSelectorArrowDown
		{
			get
			{
				string CSSHourSelectorArrowDown =  (string)ViewState["CSSHourSelectorArrowDown"];
				return (CSSHourSelectorArrowDown == null) ? string.Empty : CSSHourSelectorArrowDown;
			}
			set
			{
				ViewState["CSSHourSelectorArrowDown"] = value;
			}
		}
		#endregion	
		
		#region CSSHourSelector
		/// <summary>
		/// Get/Set the css class for hour from the hour selector.
		/// </summary>		
			[Description("CSS class for hour from the hour selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSHourSelector
		{
			get
			{
				string CSSHourSelector =  (string)ViewState["CSSHourSelector"];
				return (CSSHourSelector == null) ? string.Empty : CSSHourSelector;
			}
			set
			{
				ViewState["CSSHourSelector"] = value;
			}
		}
		#endregion	
		
		#region CSSHourSelected
		/// <summary>
		/// Get/Set the css class for selected hour from the hour selector.
		/// </summary>		
			[Description("CSS class for selected hour from the hour selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSHourSelected
		{
			// Class of the selected hour row in the hour list, and the mouseover class for the
			// other visible rows.
			get
			{
				string CSSHourSelected =  (string)ViewState["CSSHourSelected"];
				return (CSSHourSelected == null) ? string.Empty : CSSHourSelected;
			}
			set
			{
				ViewState["CSSHourSelected"] = value;
			}
		}
		#endregion	
	
		#region CSSMinuteSelectorTitle
		/// <summary>
		/// Get/Set the css class for minute selector title.
		/// </summary>		
			[Description("CSS class for minute selector title when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMinuteSelectorTitle
		{
			get
			{
				string CSSMinuteSelectorTitle =  (string)ViewState["CSSMinuteSelectorTitle"];
				return (CSSMinuteSelectorTitle == null) ? string.Empty : CSSMinuteSelectorTitle;
			}
			set
			{
				ViewState["CSSMinuteSelectorTitle"] = value;
			}
		}
		#endregion	
		
		#region CSSMinuteSelectorContainer
		/// <summary>
		/// Get/Set the css class for minute selector container.
		/// </summary>		
			[Description("CSS class for minute selector container when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMinuteSelectorContainer
		{
			get
			{
				string CSSMinuteSelectorContainer =  (string)ViewState["CSSMinuteSelectorContainer"];
				return (CSSMinuteSelectorContainer == null) ? string.Empty : CSSMinuteSelectorContainer;
			}
			set
			{
				ViewState["CSSMinuteSelectorContainer"] = value;
			}
		}
		#endregion	

		#region CSSMinuteSelectorArrowUp
		/// <summary>
		/// Get/Set the css class for minute selector's arrow up.
		/// </summary>		
			[Description("CCSS class for minute selector's arrow up.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMinuteSelectorArrowUp
		{
			get
			{
				string CSSMinuteSelectorArrowUp =  (string)ViewState["CSSMinuteSelectorArrowUp"];
				return (CSSMinuteSelectorArrowUp == null) ? string.Empty : CSSMinuteSelectorArrowUp;
			}
			set
			{
				ViewState["CSSMinuteSelectorArrowUp"] = value;
			}
		}
		#endregion	

		#region CSSMinuteSelectorArrowDown
		/// <summary>
		/// Get/Set the css class for minute selector's arrow down.
		/// </summary>		
			[Description("CCSS class for minute selector's arrow down.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMinuteSelectorArrowDown
		{
			get
			{
				string CSSMinuteSelectorArrowDown =  (string)ViewState["CSSMinuteSelectorArrowDown"];
				return (CSSMinuteSelectorArrowDown == null) ? string.Empty : CSSMinuteSelectorArrowDown;
			}
			set
			{
				ViewState["CSSMinuteSelectorArrowDown"] = value;
			}
		}
		#endregion	
		
		#region CSSMinuteSelector
		/// <summary>
		/// Get/Set the css class for minute from the minute selector.
		/// </summary>		
			[Description("CSS class for minute from the minute selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMinuteSelector
		{
			// Class of unselected minute rows, whether visible or hidden outside the GetMinMaxTime
			// window.
			get
			{
				string CSSMinuteSelector =  (string)ViewState["CSSMinuteSelector"];
				return (CSSMinuteSelector == null) ? string.Empty : CSSMinuteSelector;
			}
			set
			{
				ViewState["CSSMinuteSelector"] = value;
			}
		}
		#endregion	
		
		#region CSSMinuteSelected
		/// <summary>
		/// Get/Set the css class for selected minute from the minute selector.
		/// </summary>		
			[Description("CSS class for selected minute from the minute selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSMinuteSelected
		{
			get
			{
				string CSSMinuteSelected =  (string)ViewState["CSSMinuteSelected"];
				return (CSSMinuteSelected == null) ? string.Empty : CSSMinuteSelected;
			}
			set
			{
				ViewState["CSSMinuteSelected"] = value;
			}
		}
		#endregion	
	
		#region CSSSecondSelectorTitle
		/// <summary>
		/// Get/Set the css class for second selector title.
		/// </summary>		
			[Description("CSS class for second selector title when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSecondSelectorTitle
		{
			get
			{
				string CSSSecondSelectorTitle =  (string)ViewState["CSSSecondSelectorTitle"];
				return (CSSSecondSelectorTitle == null) ? string.Empty : CSSSecondSelectorTitle;
			}
			set
			{
				ViewState["CSSSecondSelectorTitle"] = value;
			}
		}
		#endregion	
		
		#region CSSSecondSelectorContainer
		/// <summary>
		/// Get/Set the css class for second selector container.
		/// </summary>		
			[Description("CSS class for second selector container when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSecondSelectorContainer
		{
			get
			{
				string CSSSecondSelectorContainer =  (string)ViewState["CSSSecondSelectorContainer"];
				return (CSSSecondSelectorContainer == null) ? string.Empty : CSSSecondSelectorContainer;
			}
			set
			{
				ViewState["CSSSecondSelectorContainer"] = value;
			}
		}
		#endregion	

		#region CSSSecondSelectorArrowUp
		/// <summary>
		/// Get/Set the css class for second selector's arrow up.
		/// </summary>		
			[Description("CCSS class for second selector's arrow up.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSecondSelectorArrowUp
		{
			get
			{
				string CSSSecondSelectorArrowUp =  (string)ViewState["CSSSecondSelectorArrowUp"];
				return (CSSSecondSelectorArrowUp == null) ? string.Empty : CSSSecondSelectorArrowUp;
			}
			set
			{
				ViewState["CSSSecondSelectorArrowUp"] = value;
			}
		}
		#endregion	

		#region CSSSecondSelectorArrowDown
		/// <summary>
		/// Get/Set the css class for second selector's arrow down.
		/// </summary>		
			[Description("CCSS class for second selector's arrow down.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSecondSelectorArrowDown
		{
			get
			{
				string CSSSecondSelectorArrowDown =  (string)ViewState["CSSSecondSelectorArrowDown"];
				return (CSSSecondSelectorArrowDown == null) ? string.Empty : CSSSecondSelectorArrowDown;
			}
			set
			{
				ViewState["CSSSecondSelectorArrowDown"] = value;
			}
		}
		#endregion	
		
		#region CSSSecondSelector
		/// <summary>
		/// Get/Set the css class for second from the second selector.
		/// </summary>		
			[Description("CSS class for second from the second selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSecondSelector
		{
			get
			{
				string CSSSecondSelector =  (string)ViewState["CSSSecondSelector"];
				return (CSSSecondSelector == null) ? string.Empty : CSSSecondSelector;
			}
			set
			{
				ViewState["CSSSecondSelector"] = value;
			}
		}
		#endregion	
		
		#region CSSSecondSelected
		/// <summary>
		/// Get/Set the css class for selected second from the second selector.
		/// </summary>		
			[Description("CSS class for selected second from the second selector when in html list mode.")]
		[Category("Appearance - CSS"), Bindable(true), DefaultValue("")]
		public string CSSSecondSelected
		{
			// Class of the selected second row; like the other selected classes, it is also
			// forwarded to the client constructor.
			get
			{
				string CSSSecondSelected =  (string)ViewState["CSSSecondSelected"];
				return (CSSSecondSelected == null) ? string.Empty : CSSSecondSelected;
			}
			set
			{
				ViewState["CSSSecondSelected"] = value;
			}
		}
		#endregion	

		#endregion

		#region Design : Appearance

		#region MonthWidth
		/// <summary>
		/// Property : Get/Set the width of each month box in Html page
		/// </summary>
		[Description("Width of each month box in Html page")]
		[Category("Appearance"), Bindable(true), DefaultValue(175)]
		public int MonthWidth
		{
			// Defaults to 175. Besides being sent to the client, it sizes the non-IE scroll area
			// in Render as MonthWidth × Columns + MonthMarginWidth, so the defaults give 175 × 2 +
			// 5 = 355 px.
			get
			{
				object MonthWidth= ViewState["MonthWidth"];
                return (MonthWidth == null) ? 175 : (int) MonthWidth;
			}
			set
			{
				ViewState["MonthWidth"]= value;
			}
		}
		#endregion
	
		#region MonthHeight
		/// <summary>
		/// Property : Get/Set the height of each month in Html page
		/// </summary>
		[Description("Height of each month box in Html page")]
		[Category("Appearance"), Bindable(true), DefaultValue(160)]
		public int MonthHeight
		{
			// Defaults to 160 and is only passed to the client constructor; no server markup uses
			// the height.
			get
			{
				object MonthHeight= ViewState["MonthHeight"];
                return (MonthHeight == null) ? 160 : (int) MonthHeight;
			}
			set
			{
				ViewState["MonthHeight"]= value;
			}
		}
		#endregion
	
		#region MonthMarginWidth
		/// <summary>
		/// Property : Get/Set the width of the margin around every month 
		/// </summary>
		[Description("Width of a margin around each month.")]
		[Category("Appearance"), Bindable(true), DefaultValue(5)]
		public int MonthMarginWidth
		{
			// Defaults to 5. It is added once, not once per column, to the non-IE scroll width in
			// Render.
			get
			{
				object MonthMarginWidth= ViewState["MonthMarginWidth"];
                return (MonthMarginWidth == null) ? 5 : (int) MonthMarginWidth;
			}
			set
			{
				ViewState["MonthMarginWidth"]= value;
			}
		}
		#endregion

		#region Columns
		/// <summary>
		/// Property : Get/Set the number of columns
		/// </summary>
		[Description("Number of columns in the calendar.")]
		[Category("Appearance"), Bindable(true), DefaultValue(2)]
		public int Columns
		{
			get
			{
				object Columns= ViewState["Columns"];
                return (Columns == null) ? 2 : (int) Columns;
			}
			// Values below 1 become 2, the default, rather than 1: setting 0 or -3 stores 2.
			set
			{
				if (value < 1)
					ViewState["Columns"] = 2;
				else
					ViewState["Columns"] = value;
			}
		}
		#endregion
	
		#region Rows
		/// <summary>
		/// Property : Get/Set the number of rows
		/// </summary>
		[Description("Number of rows in the calendar.")]
		[Category("Appearance"), Bindable(true), DefaultValue(1)]
		public int Rows
		{
			get
			{
				object Rows= ViewState["Rows"];
                return (Rows == null) ? 1 : (int) Rows;
			}
			// Values below 1 become 1: setting 0 stores 1.
			set
			{
				if (value < 1)
					ViewState["Rows"] = 1;
				else
					ViewState["Rows"] = value;
			}
		}
		#endregion
	
		#region TitleText
		/// <summary>
		/// Property : Get/Set the title
		/// </summary>
		[Description("Text to display in the title.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue("")]
		public string TitleText
		{
			// With no stored title, today's long date pattern in Culture is computed on each read
			// and not saved. It uses DateTime.Today, not DateToday, so a custom DateToday does not
			// change the default title. Render writes the text into the HTML unencoded.
			get
		    {
				string TitleText=(string) ViewState["TitleText"];
				return (TitleText == null) ? DateTime.Today.ToString("D", Culture) : TitleText;
			}
			set
			{
				ViewState["TitleText"] = value;
			}
		}
		#endregion

		#region ShowYearSelector
		/// <summary>
		/// Property : Get/Set ShowYearSelector. If true, year selector will be displayed
		/// </summary>
		[Description("If true, year selector is shown.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(false)]
		public bool ShowYearSelector
		{
			// False by default. When false, both GetYearSelector and GetYearSelectorContainer
			// return empty strings, whatever YearSelectorType says.
			get 
			{
				return (ViewState["ShowYearSelector"] != null) ? (bool)ViewState["ShowYearSelector"] : false;
			}
			set { ViewState["ShowYearSelector"] = value; }
		}
		#endregion

		#region YearSelectorType
		/// <summary>
		/// Get/Set the YearSelectorType. 
		/// </summary>
		[Description("Calendar's year selector type.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(SelectorType.HtmlList)]
		public SelectorType YearSelectorType
		{
			// Reading the property writes the HtmlList default into ViewState when no entry
			// exists, so the getter changes state.
			get 
			{
				object YearSelectorType = ViewState["YearSelectorType"];
				if(YearSelectorType == null)
				{
					ViewState["YearSelectorType"] = SelectorType.HtmlList;
					return SelectorType.HtmlList;
				}
				else
					return (SelectorType)YearSelectorType;
			}
			set { ViewState["YearSelectorType"] = value; }
		}
		#endregion

		#region ShowMonthSelector
		/// <summary>
		/// Property : Get/Set ShowMonthSelector. If true, month selector will be displayed
		/// </summary>
		[Description("If true, month selector is shown.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(false)]
		public bool ShowMonthSelector
		{
			get 
			{
				return (ViewState["ShowMonthSelector"] != null) ? (bool)ViewState["ShowMonthSelector"] : false;
			}
			set { ViewState["ShowMonthSelector"] = value; }
		}
		#endregion

		#region MonthSelectorType
		/// <summary>
		/// Get/Set the MonthSelectorType. 
		/// </summary>
		[Description("Calendar's year selector type.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(SelectorType.HtmlList)]
		public SelectorType MonthSelectorType
		{
			// Same read-time default as YearSelectorType. DropDownList renders a select in the
			// title and no container; HtmlList renders a title div plus a separate list container.
			get 
			{
				object MonthSelectorType = ViewState["MonthSelectorType"];
				if(MonthSelectorType == null)
				{
					ViewState["MonthSelectorType"] = SelectorType.HtmlList;
					return SelectorType.HtmlList;
				}
				else
					return (SelectorType)MonthSelectorType;
			}
			set { ViewState["MonthSelectorType"] = value; }
		}
		#endregion

		#region ShowTimeSelector
		/// <summary>
		/// Property : Get/Set ShowTimeSelector. If true, time selector will be displayed
		/// </summary>
		[Description("If true, time selector is shown.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(false)]
		public bool ShowTimeSelector
		{
			// Off by default. It gates both the time display inside the container and the time
			// list containers written after it.
			get 
			{
				return (ViewState["ShowTimeSelector"] != null) ? (bool)ViewState["ShowTimeSelector"] : false;
			}
			set { ViewState["ShowTimeSelector"] = value; }
		}
		#endregion

		#region TimeSelectorType
		/// <summary>
		/// Get/Set the Time Selector Type. 
		/// </summary>
		[Description("Calendar's time selector type.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(SelectorType.HtmlList)]
		public SelectorType TimeSelectorType
		{
			// Read-time HtmlList default, stored into ViewState like the other selector types.
			get 
			{
				object TimeSelectorType = ViewState["TimeSelectorType"];
				if(TimeSelectorType == null)
				{
					ViewState["TimeSelectorType"] = SelectorType.HtmlList;
					return SelectorType.HtmlList;
				}
				else
					return (SelectorType)TimeSelectorType;
			}
			set { ViewState["TimeSelectorType"] = value; }
		}
		#endregion

		#region ShowHourSelector
		/// <summary>
		/// Property : Get/Set ShowHourSelector. If true, hour selector will be displayed
		/// </summary>
		[Description("If true, hour selector is shown.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(true)]
		public bool ShowHourSelector
		{
			// True by default, as are the minute and second flags, but none of them has any effect
			// unless ShowTimeSelector is true.
			get 
			{
				return (ViewState["ShowHourSelector"] == null) ? true : (bool)ViewState["ShowHourSelector"];
			}
			set { ViewState["ShowHourSelector"] = value; }
		}
		#endregion

		#region ForcePosition
		/// <summary>
		/// Property : Get/Set ForcePosition. If true the edges of the picker element 
		/// may go beyond the limits of the containing window
		/// </summary>
		[Description("If true, the date picker's edges may go beyond the visible window.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(false)]
		public bool ForcePosition
		{
			// Only passed to the client constructor, right after the month selector flag.
			get 
			{
				return (ViewState["ForcePosition"] != null) ? (bool)ViewState["ForcePosition"] : false;
			}
			set { ViewState["ForcePosition"] = value; }
		}
		#endregion

		#region ShowMinuteSelector
		/// <summary>
		/// Property : Get/Set ShowMinuteSelector. If true, minute selector will be displayed
		/// </summary>
		[Description("If true, minute selector is shown.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(true)]
		public bool ShowMinuteSelector
		{
			get 
			{
				return (ViewState["ShowMinuteSelector"] == null) ? true : (bool)ViewState["ShowMinuteSelector"];
			}
			set { ViewState["ShowMinuteSelector"] = value; }
		}
		#endregion

		#region ShowSecondSelector
		/// <summary>
		/// Property : Get/Set ShowSecondSelector. If true, second selector will be displayed
		/// </summary>
		[Description("If true, second selector is shown.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(true)]
		public bool ShowSecondSelector
		{
			get 
			{
				// Together with the hour and minute flags, it also decides the separators: a colon
				// is written before the seconds only when hours or minutes are shown.
				return (ViewState["ShowSecondSelector"] == null) ? true : (bool)ViewState["ShowSecondSelector"];
			}
			set { ViewState["ShowSecondSelector"] = value; }
		}
		#endregion

		#region TextArrowLeft
		/// <summary>
		/// Property : Get/Set the left scrolling text
		/// </summary>
		[Description("Scroll left text.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue("&lt;&lt;")]
		public string TextArrowLeft
		{
			// The default is HTML-escaped text that displays as two less-than signs. Render writes
			// the value unencoded inside the arrow div, so any markup in it is kept.
			get
			{	
                string TextArrowLeft = (string)ViewState["TextArrowLeft"];
				return (TextArrowLeft == null) ? "&lt;&lt;" : TextArrowLeft;
			}
			set
			{
				ViewState["TextArrowLeft"] = value;
			}
		}
		#endregion
		
		#region TextArrowRight
		/// <summary>
		/// Property : Get/Set the right scrolling text
		/// </summary>
		[Description("Scroll right text.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue("&gt;&gt;")]
		public string TextArrowRight
		{
			// Handled the same way as TextArrowLeft: written raw inside the right arrow div.
			get
			{	
                string TextArrowRight = (string)ViewState["TextArrowRight"];
				return (TextArrowRight == null) ? "&gt;&gt;" : TextArrowRight;
			}
			set
			{
				ViewState["TextArrowRight"] = value;
			}
		}
		#endregion
		
		#region ShowOtherMonthDays
		/// <summary>
		/// Property : Get/Set showOtherMonthDays. If true, previous and next month days are also shown in every calendar
		/// </summary>
		[Description("If true, previous and next month days are also shown in every calendar.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(true)]
		public bool ShowOtherMonthDays 
		{
			// True by default; only passed to the client constructor.
			get
		    {
				return (ViewState["ShowOtherMonthDays"] == null) ? true : (bool)ViewState["ShowOtherMonthDays"];
			}
			set
			{
				ViewState["ShowOtherMonthDays"] = value;
			}
		}
		#endregion
		
		#region TextSelectTime
		/// <summary>
		/// Property : Get/Set the text on the selecting time button
		/// </summary>
		[Description("Select time text.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue("Set")]
		public string TextSelectTime
		{
			// Text of the time-set link in GetTimeSelector, written unencoded; the link appears
			// only in DatePickerMode.
			get
		    {
				string TextSelectTime = (string)ViewState["TextSelectTime"];
				return (TextSelectTime == null) ? "Set" : TextSelectTime;
			}
			set
			{
				ViewState["TextSelectTime"] = value;
			}
		}
		#endregion

		#region Speed
		/// <summary>
		/// Property : Get/Set the speed of each calendar's scrolling speed by miliseconds. 
		/// </summary>
		[Description("Scrolling speed.")]
		[Category("Settings"), Bindable(true), DefaultValue(25)]
		public int Speed
		{
			// Default 25; the first numeric argument after the client id in the constructor call.
			get
			{
				object Speed = ViewState["Speed"];
                return (Speed == null) ? 25 : (int) Speed;
			}
			set
			{
				ViewState["Speed"] = value;
			}
		}
		#endregion
		
		#region ScrollBy
		/// <summary>
		/// Property : Get/Set the number of columns to scroll by 
		/// </summary>
		[Description("Number of columns to scroll by.")]
		[Category("Appearance"), Bindable(true), DefaultValue(1)]
		public int ScrollBy
		{
			// Default 1; passed to the client after the four name lists.
			get
			{
				object ScrollBy = ViewState["ScrollBy"];
                return (ScrollBy == null) ? 1 : (int) ScrollBy;
			}
			// Zero or negative values are dropped silently and the previous value stays: setting 0
			// after 3 leaves 3.
			set
			{
				if (value > 0)
					ViewState["ScrollBy"] = value;
			}
		}
		#endregion
		#region DateToday
		/// <summary>
		/// Property : Get/Set the date to show as today
		/// </summary>
		[Description("Today's date.")]
		[Category("Settings"), Bindable(true), DefaultValue("")]
		public DateTime DateToday
		{
			// Unset means DateTime.Today, computed on every read and never stored. It feeds
			// DateFirstMonth's default, the today argument of the client call, and the centre of
			// the lunar month table.
			get
			{
				object DateToday = ViewState["DateToday"];
				if (DateToday == null)
					return System.DateTime.Today;
				else
					return (DateTime) DateToday;
			}
			set
			{
				ViewState["DateToday"] = value;
			}
		}
		#endregion
		
		#region DateFirstMonth
		/// <summary>
		/// Property : Get/Set the date to show months from  
		/// </summary>
		[Description("Date, month of which to show first.")]
		[Category("Settings"), Bindable(true)]
		public DateTime DateFirstMonth
		{
			// Unset falls back to DateToday. LoadPostData overwrites it on every postback that
			// carries a full h_ field, so the client's scroll position survives round trips. The
			// year and month selectors mark this date's year and month as selected.
			get
			{
				object DateFirstMonth = ViewState["DateFirstMonth"];
				if (DateFirstMonth == null)
					return DateToday;
				else
					return (DateTime) DateFirstMonth;
			}
			set
			{
				ViewState["DateFirstMonth"] = value;
			}
		}
		#endregion
		#region DateMin
		/// <summary>
		/// Property : Get/Set the the minimum date to display  
		/// </summary>
		[Description("Minimum date to display.")]
		[Category("Settings"), Bindable(true), DefaultValue("")]
		public DateTime DateMin
		{
			// DateTime.MinValue means no lower limit: createScript sends null, and the year
			// selectors start ten years before DateFirstMonth's year.
			get
		    {
                return (ViewState["DateMin"] == null) ? DateTime.MinValue : (DateTime)ViewState["DateMin"];
			}
			set
			{
				ViewState["DateMin"] = value;
			}
		}
		#endregion

		#region DateMax
		/// <summary>
		/// Property : Get/Set the the maximum date to display  
		/// </summary>
		[Description("The maximum date to display.")]
		[Category("Settings"), Bindable(true), DefaultValue("")]
		public DateTime DateMax
		{
			// The no-limit value here is also DateTime.MinValue, not MaxValue; createScript and
			// YearSelectorMinMaxYear both test against MinValue. With it, the year selectors run
			// to ten years after DateFirstMonth's year.
			get
			{    
                return (ViewState["DateMax"] == null) ? DateTime.MinValue : (DateTime)ViewState["DateMax"];
			}
			set
			{
				ViewState["DateMax"] = value;
			}
		}
		#endregion

		#region YearMinScroll
		/// <summary>
		/// Property : Get/Set the the minimum year to display without scrolling
		/// </summary>
		[Description("Minimum year to display without scrolling.")]
		[Category("Settings"), Bindable(true), DefaultValue("")]
		public int YearMinScroll
		{
			// Unset reads as DateTime.MinValue.Year, which is 1. YearSelectorMinMaxYear treats
			// that as not set and replaces it with DateFirstMonth's year minus 3, so an explicit
			// value of 1 behaves as unset.
			get
			{
				return (ViewState["YearMinScroll"] == null) ? DateTime.MinValue.Year : (int)ViewState["YearMinScroll"];
			}
			set
			{
				ViewState["YearMinScroll"] = value;
			}
		}
		#endregion

		#region YearMaxScroll
		/// <summary>
		/// Property : Get/Set the the maximum year to display without scrolling
		/// </summary>
		[Description("The maximum year to display without scrolling.")]
		[Category("Settings"), Bindable(true), DefaultValue("")]
		public int YearMaxScroll
		{
			// Uses the same year-1 sentinel, replaced by DateFirstMonth's year plus 3, so a stored
			// value of 1 is never used as an upper bound.
			get
			{
                return (ViewState["YearMaxScroll"] == null) ? DateTime.MinValue.Year : (int)ViewState["YearMaxScroll"];
			}
			set
			{
				ViewState["YearMaxScroll"] = value;
			}
		}
		#endregion
		#region SelectedDate
		/// <summary>
		/// Property : Get/Set the selected date
		/// </summary>
		[Description("Get or set the selected date.")]
		[Category("Settings"), Bindable(true)]
		public DateTime SelectedDate
		{
			// Returns DateTime.MinValue when nothing is selected; createScript then sends null,
			// and the time selectors show 00:00:00.
			get
			{
				if (ViewState["SelectedDate"] != null)
                    return (DateTime)ViewState["SelectedDate"];
				else
					return DateTime.MinValue; 
			}
			// DateTime.MinValue clears the selection; any other value is stored with its time of
			// day.
			set
			{
				if (DateTime.Equals(value, DateTime.MinValue))
					ViewState["SelectedDate"] = null;
				else
					ViewState["SelectedDate"] = value;
			}
		}
		#endregion
		#region SelectedDates
		/// <summary>
		/// Property : Get/Set the selected dates
		/// </summary>
		[Description("Get or set the selected dates.")]
		[Category("Settings"), Bindable(true)]
		public SelectedDatesList SelectedDates
		{
			// Creates and stores an empty list on first read, so the getter never returns null.
			// Add and Clear on the returned list, as in LoadPostData, act on the object ViewState
			// refers to, without reassigning the property.
			get
			{
				if (ViewState["SelectedDates"] == null)
					ViewState["SelectedDates"] = new SelectedDatesList();
				
				return (SelectedDatesList)ViewState["SelectedDates"];
			}
			// A null assignment is replaced by a fresh empty list on the next read.
			set
			{
				ViewState["SelectedDates"] = value;
			}
		}
		#endregion

		#region AllowDeselect
		/// <summary>
		/// Property : Get/Set AllowDeselect. If true, dates will be allowed to be deselected.
		/// </summary>
		[Description("If true, dates are allowed to be deselected, otherwise not.")]
		[Category("Settings"), Bindable(true), DefaultValue(true)]
		public bool AllowDeselect 
		{
			// True by default. Like AllowSelectSpecial and AllowSelectRegular, it is only
			// forwarded to the client, and in that order.
			get
		    {
				return (ViewState["AllowDeselect"] == null) ? true : (bool)ViewState["AllowDeselect"];
			}
			set
			{
				ViewState["AllowDeselect"] = value;
			}
		}
		#endregion

		#region AllowSelectSpecial
		/// <summary>
		/// Property : Get/Set AllowSelectSpecial. If true, special dates will be allowed to be selected.
		/// </summary>
		[Description("If true, special dates are allowed to be selected.")]
		[Category("Settings"), Bindable(true), DefaultValue(true)]
		public bool AllowSelectSpecial 
		{
			get
		    {
				return (ViewState["AllowSelectSpecial"] == null) ? true : (bool)ViewState["AllowSelectSpecial"];
			}
			set
			{
				ViewState["AllowSelectSpecial"] = value;
			}
		}
		#endregion
	
		#region AllowSelectRegular
		/// <summary>
		/// Property : Get/Set AllowSelectRegular. If true, regular dates will be allowed to be selected.
		/// </summary>
		[Description("If true, regular dates are allowed to be selected.")]
		[Category("Settings"), Bindable(true), DefaultValue(true)]
		public bool AllowSelectRegular 
		{
			get
		    {
				return (ViewState["AllowSelectRegular"] == null) ? true : (bool)ViewState["AllowSelectRegular"];
			}
			set
			{
				ViewState["AllowSelectRegular"] = value;
			}
		}
		#endregion

		#region OnClientDateChanged
		/// <summary>
		/// Property : Get/Set the function to execute client side when selected date changes
		/// </summary>
		[Description("Function to execute on client side when selected date changes.")]
		[Category("Settings"), DefaultValue("")]
		public string OnClientDateChanged
		{
			// Inserted unquoted as a JavaScript expression and assigned to the client object's
			// onClientDateChanged after construction. Example: the value myHandler yields an
			// assignment ending in onClientDateChanged=myHandler; so a function name fits, while
			// plain text would be read as script.
			get
			{	
				string OnClientDateChanged = (string)ViewState["OnClientDateChanged"];
				return (OnClientDateChanged == null) ? string.Empty : OnClientDateChanged;
			}
			set
			{
				ViewState["OnClientDateChanged"] = value;
			}
		}
		#endregion		

		#region OnClientDateMouseOver
		/// <summary>
		/// Property : Get/Set the function to execute client side on date mouse over
		/// </summary>
		[Description("Function to execute on client side on date mouseover event.")]
		[Category("Settings"), DefaultValue("")]
		public string OnClientDateMouseOver
		{
			// Same pattern as OnClientDateChanged, assigned to onClientDateMouseOver; an empty
			// value means no assignment is emitted.
			get
			{	
				string OnClientDateMouseOver = (string)ViewState["OnClientDateMouseOver"];
				return (OnClientDateMouseOver == null) ? string.Empty : OnClientDateMouseOver;
			}
			set
			{
				ViewState["OnClientDateMouseOver"] = value;
			}
		}
		#endregion		
		
		#region OnClientDateMouseOut
		/// <summary>
		/// Property : Get/Set the function to execute client side on date mouse out 
		/// </summary>
		[Description("Function to execute on client side on date mouseout event.")]
		[Category("Settings"), DefaultValue("")]
		public string OnClientDateMouseOut
		{
			// Assigned to onClientDateMouseOut, unquoted, only when non-empty.
			get
			{	
				string OnClientDateMouseOut = (string)ViewState["OnClientDateMouseOut"];
				return (OnClientDateMouseOut == null) ? string.Empty : OnClientDateMouseOut;
			}
			set
			{
				ViewState["OnClientDateMouseOut"] = value;
			}
		}
		#endregion			

		#region OnClientMonthScrollLeft
		/// <summary>
		/// Property : Get/Set the function to execute client side on calendar scrolling left 
		/// </summary>
		[Description("Function to execute client side on calendar scrolling to left.")]
		[Category("Settings"), DefaultValue("")]
		public string OnClientMonthScrollLeft
		{
			// Assigned to onClientMonthScrollLeft, unquoted, only when non-empty.
			get
			{	
				string OnClientMonthScrollLeft = (string)ViewState["OnClientMonthScrollLeft"];
				return (OnClientMonthScrollLeft == null) ? string.Empty : OnClientMonthScrollLeft;
			}
			set
			{
				ViewState["OnClientMonthScrollLeft"] = value;
			}
		}
		#endregion		

		#region OnClientMonthScrollRight
		/// <summary>
		/// Property : Get/Set the function to execute client side on calendar scrolling right 
		/// </summary>
		[Description("Function to execute client side on calendar scrolling to right.")]
		[Category("Settings"), DefaultValue("")]
		public string OnClientMonthScrollRight
		{
			// Assigned to onClientMonthScrollRight, unquoted, only when non-empty.
			get
			{	
				string OnClientMonthScrollRight = (string)ViewState["OnClientMonthScrollRight"];
				return (OnClientMonthScrollRight == null) ? string.Empty : OnClientMonthScrollRight;
			}
			set
			{
				ViewState["OnClientMonthScrollRight"] = value;
			}
		}
		#endregion
		#region OnSwitchView
		/// <summary>
		/// Property : Get/Set the function to execute client side on switching view 
		/// </summary>
		[Description("Function to execute client side on calendar switching view.")]
		[Category("Settings"), DefaultValue("")]
		public string OnSwitchView
		{
			// Assigned to the client property onClientSwitchView, a different name from this
			// property's.
			get
			{	
				string OnSwitchView = (string)ViewState["OnSwitchView"];
				return (OnSwitchView == null) ? string.Empty : OnSwitchView;
			}
			set
			{
				ViewState["OnSwitchView"] = value;
			}
		}
		#endregion

		#region AutoPostBack
		/// <summary>
		/// Property : Get/Set AutoPostBack. If true, calendar posts back after date select
		/// </summary>
		[Description("If true, calendar will post back after date is selected.")]
		[Category("Settings"), Bindable(true), DefaultValue(false)]
		public bool AutoPostBack 
		{
			// When true, createScript passes a quoted postback call string built by
			// ClientScript.GetPostBackEventReference; when false, it passes null.
			get
			{ 
				return (ViewState["AutoPostBack"] != null) ? (bool)ViewState["AutoPostBack"] : false;
			}
			set
			{
				ViewState["AutoPostBack"] = value;
			}
		}
		#endregion
		
		#region EnabledDateExpression
		/// <summary>
		/// Property : Get/Set EnabledDateExpression. An expression used each time a date is going to be displayed
		/// </summary>
		[Description("An expression that evaluates to a boolean value that determines whether the date should be enabled or not.")]
		[Category("Settings"), DefaultValue("")]
		public string EnabledDateExpression
		{
			// Sent as a double-quoted string, or as null when empty; the server itself never
			// evaluates it.
			get
		    {
				string enabledDateProperty =  (string)ViewState["EnabledDateExpression"];
				return (enabledDateProperty == null) ? string.Empty : enabledDateProperty;
			}
			set
			{
				ViewState["EnabledDateExpression"] = value;
			}
		}
		#endregion

		#region SpecialDates
		/// <summary>
		/// Property : Get/Set SpecialDates
		/// </summary>
		[Description("A collection containing all special dates")]
		[Category("Settings"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode( PersistenceMode.InnerDefaultProperty )]
		[NotifyParentProperty (true)]
		public Calendar.CalendarSpecialDates SpecialDates
		{
			get
			{
					// Created lazily. deserializeCollection only restores from view state while
					// this holds no dates.
					if (_items == null)
						_items = new CalendarSpecialDates();
				return _items;
			}
		}
		#endregion

		#region YearSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the scroll speed of the year selector
		/// </summary> 
		[Description("Scrolling speed of the year selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(100)]
		public int YearSelectorScrollSpeed
		{
			// Default 100. The eight year, hour, minute and second speeds go to the client in the
			// order they are declared, each main speed followed by its First variant.
			get
			{
				object scrollSpeed = ViewState["YearSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 100 : (int) scrollSpeed;
			}
			set
			{
				ViewState["YearSelectorScrollSpeed"] = value;
			}
		}
		#endregion

		#region FirstYearSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the first scroll speed of the year selector
		/// </summary> 
		[Description("First scrolling speed of the year selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(0)]
		public int FirstYearSelectorScrollSpeed
		{
			// Default 0, unlike the main speeds' 100.
			get
			{
				object scrollSpeed = ViewState["FirstYearSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 0 : (int) scrollSpeed;
			}
			set
			{
				ViewState["FirstYearSelectorScrollSpeed"] = value;
			}
		}
		#endregion
		
		#region HourSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the scroll speed of the hour selector
		/// </summary> 
		[Description("Scrolling speed of the hour selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(100)]
		public int HourSelectorScrollSpeed
		{
			get
			{
				object scrollSpeed = ViewState["HourSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 100 : (int) scrollSpeed;
			}
			set
			{
				ViewState["HourSelectorScrollSpeed"] = value;
			}
		}
		#endregion

		#region FirstHourSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the first scroll speed of the hour selector
		/// </summary> 
		[Description("First scrolling speed of the hour selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(0)]
		public int FirstHourSelectorScrollSpeed
		{
			get
			{
				object scrollSpeed = ViewState["FirstHourSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 0 : (int) scrollSpeed;
			}
			set
			{
				ViewState["FirstHourSelectorScrollSpeed"] = value;
			}
		}
		#endregion
		
		#region MinuteSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the scroll speed of the minute selector
		/// </summary> 
		[Description("Scrolling speed of the minute selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(100)]
		public int MinuteSelectorScrollSpeed
		{
			get
			{
				object scrollSpeed = ViewState["MinuteSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 100 : (int) scrollSpeed;
			}
			set
			{
				ViewState["MinuteSelectorScrollSpeed"] = value;
			}
		}
		#endregion

		#region FirstMinuteSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the first scroll speed of the minute selector
		/// </summary> 
		[Description("First scrolling speed of the minute selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(0)]
		public int FirstMinuteSelectorScrollSpeed
		{
			get
			{
				object scrollSpeed = ViewState["FirstMinuteSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 0 : (int) scrollSpeed;
			}
			set
			{
				ViewState["FirstMinuteSelectorScrollSpeed"] = value;
			}
		}
		#endregion

		#region SecondSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the scroll speed of the second selector
		/// </summary> 
		[Description("Scrolling speed of the second selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(100)]
		public int SecondSelectorScrollSpeed
		{
			get
			{
				object scrollSpeed = ViewState["SecondSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 100 : (int) scrollSpeed;
			}
			set
			{
				ViewState["SecondSelectorScrollSpeed"] = value;
			}
		}
		#endregion
		
		#region FirstSecondSelectorScrollSpeed
		/// <summary>
		/// Property : Get/Set the first scroll speed of the second selector
		/// </summary> 
		[Description("First scrolling speed of the second selector.")]
		[Category("Settings"), Bindable(true), DefaultValue(0)]
		public int FirstSecondSelectorScrollSpeed
		{
			get
			{
				object scrollSpeed = ViewState["FirstSecondSelectorScrollSpeed"];
                return (scrollSpeed == null) ? 0 : (int) scrollSpeed;
			}
			set
			{
				ViewState["FirstSecondSelectorScrollSpeed"] = value;
			}
		}
		#endregion

		#region MultiSelectedDates
		/// <summary>
		/// Property : Get/Set MultiSelectedDates. If true, the calendar will be able to have multiple selected dates
		/// </summary>
		[Description("If true, calendar will be able to have multiple selected dates.")]
		[Category("Settings"), Bindable(true), DefaultValue(false)]
		public bool MultiSelectedDates
		{
			// Even when true, createScript sends false while DatePickerMode is on, so multiple
			// selection only applies to the inline calendar. LoadPostData still reads the sd_
			// field either way.
			get 
			{
				return (ViewState["MultiSelectedDates"] != null) ? (bool)ViewState["MultiSelectedDates"] : false;
			}
			set { ViewState["MultiSelectedDates"] = value; }
		}
		#endregion

		#region DatePickerMode
		/// <summary>
		/// Property : Get/Set DatePickerMode. If true, the datepicker mode will be activated
		/// </summary>
		[Description("If true, a text box is displayed for the date and the calendar is hidden.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue(false)]
		public bool DatePickerMode
		{
			// Switches several branches: OnLoad looks up the text box, Render writes the picker
			// button and an iframe and stops click propagation in the container, GetTimeSelector
			// adds the set-time link, and multiple selection is turned off in the client call.
			get 
			{
				return (ViewState["DatePickerMode"] != null) ? (bool)ViewState["DatePickerMode"] : false;
			}
			set { ViewState["DatePickerMode"] = value; }
		}
		#endregion

		#region TextBoxId
		/// <summary>
		/// Property : Get/Set TextBoxId
		/// </summary>
		[Description("TextBoxId to display the date in.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue("")]
		public string TextBoxId
		{
			// Server ID of the target text box, not its ClientID. In DatePickerMode, createScript
			// swaps it for the found box's ClientID; otherwise, or when no box matches, the raw
			// string is sent. An empty value makes findControl return the first TextBox it meets.
			get
			{
				string TextBoxId = (string)ViewState["TextBoxId"];
				return (TextBoxId == null) ? string.Empty : TextBoxId;
			}
			set
			{
				ViewState["TextBoxId"] = value;
			}
		}
		#endregion

		#region DatePickerImagePath
		/// <summary>
		/// Property : Get/Set Path to the image for the datePicker node
		/// </summary>
		[Description("Path to the image for a date picker button.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue("")]
		public string DatePickerImagePath
		{
			// Resolved through ResolveUrl, so app-relative paths starting with ~ work. When empty,
			// Render writes a span holding the tooltip text instead of an image.
			get
			{
				string DatePickerImagePath = (string)ViewState["DatePickerImagePath"];
				return (DatePickerImagePath == null) ? string.Empty : DatePickerImagePath;
			}
			set
			{
				ViewState["DatePickerImagePath"] = value;
			}
		}
		#endregion
		
		#region DatePickerImageTooltip
		/// <summary>
		/// Property : Get/Set the tooltip text for the button of DatePicker
		/// </summary>
		[Description("Tooltip text for the image for a date picker button.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue("Select date")]
		public string DatePickerImageTooltip
		{
			// Defaults to Select date. It is used as both alt and title of the button image, and
			// as the visible text of the span used when there is no image path.
			get
			{
				string DatePickerImageTooltip = (string)ViewState["DatePickerImageTooltip"];
				return (DatePickerImageTooltip == null) ? "Select date" : DatePickerImageTooltip;
			}
			set
			{
				ViewState["DatePickerImageTooltip"] = value;
			}
		}
		#endregion

		#region CSSDatePickerButton
		/// <summary>
		/// Property : Get/Set the css class for DatePicker button
		/// </summary>
		[Description("CSS class for DatePicker button.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue("")]
		public string CSSDatePickerButton
		{
			get
			{
				string CSSDatePickerButton = (string)ViewState["CSSDatePickerButton"];
				return (CSSDatePickerButton == null) ? string.Empty : CSSDatePickerButton;
			}
			set
			{
				ViewState["CSSDatePickerButton"] = value;
			}
		}
		#endregion

		#region Enabled
		/// <summary>
		/// Property : Get/Set Enabled. If false the calendar will be disabled and traversed
		/// </summary>
		[Description("If false, calendar is disabled.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue(true)]
		public bool Enabled 
		{
			// Only forwarded to the client; the server still renders all markup and reads postback
			// data when it is false.
			get
			{ 
				return (ViewState["Enabled"] == null) ? true : (bool)ViewState["Enabled"];
			}
			set
			{
				ViewState["Enabled"] = value;
			}
		}
		#endregion

		#region Align
		/// <summary>
		/// Property : Get/Set the align. This can be used when there is a need to position the calendar within a datepicker
		/// </summary>
		[Description("Calendar's align position.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue(DrameTec.Calendar2.Align.Cursor)]
		public Align Align 
		{
			// The read-time default of Align.Cursor is written into ViewState. createScript sends
			// the enum member's name as a quoted string, so the client sees the name rather than
			// its number.
			get 
			{
				object align = ViewState["Align"];
				if(align == null)
				{
					ViewState["Align"] = Align.Cursor;
					return Align.Cursor;
				}
				else
					return (Align)align;
			}
			set { ViewState["Align"] = value; }
		}
		#endregion
		#region BeginDateCalendarId
		/// <summary>
		/// Property : Get/Set the id for the other calendar, if this is set - the calendar will be used as end date selector for a date span
		/// </summary>
		[Description("Calendar ID that is used for beginning date of a date span.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue("")]
		public string BeginDateCalendarId
		{
			// Server ID of a begin-date calendar in the same naming container. OnPreRender
			// overwrites it with that calendar's ClientID once found, and the ClientID is what
			// stays in ViewState from then on.
			get
			{
				string otherDatePicker = (string)ViewState["BeginDateCalendarId"];
				return (otherDatePicker == null) ? string.Empty : otherDatePicker;
			}
			set
			{
				ViewState["BeginDateCalendarId"] = value;
			}
		}
		#endregion
		#region DatePickerSynchronize
		/// <summary>
		/// Property : Get/Set DatePickerSynchronize. If true, calendar will be syhcronized with inputed dates in the textbox
		/// </summary>
		[Description("If true, calendar is synchronized with the textbox modifications.")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue(false)]
		public bool DatePickerSynchronize 
		{
			// Off by default; only forwarded to the client after the Enabled flag.
			get
			{ 
				return (ViewState["DatePickerSynchronize"] != null) ? (bool)ViewState["DatePickerSynchronize"] : false;
			}
			set
			{
				ViewState["DatePickerSynchronize"] = value;
			}
		}
		#endregion
		
		#region OffsetLeft
		/// <summary>
		/// Property : Get/Set OffsetLeft
		/// </summary>
		[Description("Left offset from left edge of datepicker icon (can be negative).")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue(0)]
		public int OffsetLeft
		{
			// Passed to the client as a plain number; negative values are allowed and sent as they
			// are.
			get
			{
				object offset = ViewState["OffsetLeft"];
                return (offset == null) ? 0 : (int) offset;
			}
			set
			{
				ViewState["OffsetLeft"] = value;
			}
		}
		#endregion
		
		#region OffsetTop
		/// <summary>
		/// Property : Get/Set OffsetTop
		/// </summary>
		[Description("Top offset from top edge of datepicker icon (can be negative).")]
		[Category("Date Picker mode"), Bindable(true), DefaultValue(0)]
		public int OffsetTop
		{
			get
			{
				object offset = ViewState["OffsetTop"];
                return (offset == null) ? 0 : (int) offset;
			}
			set
			{
				ViewState["OffsetTop"] = value;
			}
		}
		#endregion
		
		#region Culture
		/// <summary>
		/// Get/Set the culture for the calendar.
		/// </summary>
		[Description("Set culture which will be used to regionalize the calendar.")]
		[Category("Advanced"), Bindable(true), DefaultValue(null)]
		private CultureInfo Culture
		{
			// Private, so pages set it through CultureName. When unset, it builds a new en-US
			// CultureInfo on each read; it is not cached.
			get
			{
				object culture = ViewState["Culture"];
				if(culture != null)
					return (CultureInfo)culture;
				else
					return new CultureInfo(globalCultureName);
			}
			set
			{
				ViewState["Culture"] = value;
			}
		}
        /// <summary>
        /// Fallback culture for every culture-dependent default when CultureName was never set.
        /// </summary>
        private const string globalCultureName = "en-US";

		/// <summary>
		/// Get/Set the CultureName for the calendar.
		/// </summary>
		[Description("Set culture name which will be used to regionalize the calendar.")]
		[Category("Advanced"), Bindable(true), DefaultValue(null)]
		public string CultureName 
		{
			// Reads en-US when unset. The conversion helpers call new CultureInfo(CultureName) on
			// every use, so this getter runs many times per render.
			get{ return Culture.Name; }
			// Creates the culture with user overrides off, so the server account's regional
			// settings do not change names or patterns. An unknown culture name throws here, at
			// assignment.
			set{ Culture = new CultureInfo(value, false); }
		}
		#endregion
		
		#region FullMonthNames
		/// <summary>
		/// Get/Set full names for the months.  String delimited by commas.
		/// </summary>
		[Description("Comma delimetered full month names.")]
		[Category("Advanced"), Bindable(true)]
		public string FullMonthNames
		{
			// When unset, joins the culture's MonthNames with commas. That array has 13 entries,
			// the last empty for 12-month calendars, so for en-US the loop builds
			// January,...,December,, and removing the last character leaves January,...,December,
			// with a trailing comma. The result is computed on each read and not stored.
			get
			{
				string fullMonthNames = (string)ViewState["FullMonthNames"];
				
				if(fullMonthNames != null) 
					return fullMonthNames;
				else
				{
					for(int i = 0; i < Culture.DateTimeFormat.MonthNames.Length; i++)
						fullMonthNames = fullMonthNames + Culture.DateTimeFormat.MonthNames[i] + ",";
						// Runs once, after the loop, removing the final comma appended by the last
						// pass.
						fullMonthNames = fullMonthNames.Remove(fullMonthNames.Length - 1, 1);
                    return fullMonthNames;
				}
			}
			set
			{
				// Only values with at least 12 comma-separated parts are stored; shorter lists are
				// ignored without error, and a null value throws NullReferenceException.
				// GetMonthSelector and GetMonthSelectorContainer index parts 0 to 11.
				if(value.Split(',').Length > 11)
					ViewState["FullMonthNames"] = value;
			}
		}
		#endregion

		#region ShortMonthNames
		/// <summary>
		/// Get/Set short names for the months.  String delimited by commas.
		/// </summary>
		[Description("Comma delimetered abbreviated month names.")]
		[Category("Advanced"), Bindable(true)]
		public string ShortMonthNames
		{
			// Built the same way from AbbreviatedMonthNames, which also has 13 entries, so this
			// default ends with a comma as well.
			get
			{
				string shortMonthNames = (string)ViewState["ShortMonthNames"];
				
				if(shortMonthNames != null)
					return shortMonthNames;
				else
				{
					for(int i = 0; i < Culture.DateTimeFormat.AbbreviatedMonthNames.Length; i++)
						shortMonthNames = shortMonthNames + Culture.DateTimeFormat.AbbreviatedMonthNames[i] + ",";
						shortMonthNames = shortMonthNames.Remove(shortMonthNames.Length - 1, 1);
                    return shortMonthNames;
				}
			}
			// Same rule as FullMonthNames: fewer than 12 parts are silently ignored.
			set
			{
				if(value.Split(',').Length > 11)
					ViewState["ShortMonthNames"] = value;
			}
		}
		#endregion

		#region FullDayNames
		/// <summary>
		/// Get/Set full names for the days.  String delimited by commas.
		/// </summary>
		[Description("Comma delimetered full day names.")]
		[Category("Advanced"), Bindable(true)]
		public string FullDayNames
		{
			// DayNames has 7 entries, so the default is seven names with no trailing comma.
			get
			{
				string fullDayNames = (string)ViewState["FullDayNames"];
				
				if(fullDayNames != null)
					return fullDayNames;
				else
				{
					for(int i = 0; i < Culture.DateTimeFormat.DayNames.Length; i++)
						fullDayNames = fullDayNames + Culture.DateTimeFormat.DayNames[i] + ",";
						fullDayNames = fullDayNames.Remove(fullDayNames.Length - 1, 1);
                    return fullDayNames;
				}
			}
			set
			{
				// Requires at least 7 parts; shorter lists are ignored silently.
				if(value.Split(',').Length > 6)
					ViewState["FullDayNames"] = value;
			}
		}
		#endregion

		#region ShortDayNames
		/// <summary>
		/// Get/Set short names for the days.  String delimited by commas.
		/// </summary>
		[Description("Comma delimetered abbreviated day names.")]
		[Category("Advanced"), Bindable(true)]
		public string ShortDayNames
		{			
			// When no culture was set at all, returns fixed two-letter English names instead of
			// the culture's abbreviations. Checking ViewState rather than Culture is what tells an
			// unset culture from an explicit en-US one, which would give Sun,Mon and so on.
			get
			{
				string shortDayNames = (string)ViewState["ShortDayNames"];
				
				if(shortDayNames != null)
					return shortDayNames;
				else if(ViewState["Culture"] == null)
					return "Su,Mo,Tu,We,Th,Fr,Sa";
				else
				{
					for(int i = 0; i < Culture.DateTimeFormat.AbbreviatedDayNames.Length; i++)
						shortDayNames = shortDayNames + Culture.DateTimeFormat.AbbreviatedDayNames[i] + ",";
						shortDayNames = shortDayNames.Remove(shortDayNames.Length - 1, 1);
                    return shortDayNames;
				}
			}
			set
			{
				// Requires at least 7 parts, like FullDayNames.
				if(value.Split(',').Length > 6)
					ViewState["ShortDayNames"] = value;
			}
		}
		#endregion
		#region FirstDayOfWeek
		/// <summary>
		/// Property : Get/Set FirstDayOfWeek. This is depending on the cuture
		/// </summary>
		[Description("First day of week. Sunday = 0")]
		[Category("Advanced"), Bindable(true)]
		public int FirstDayOfWeek
		{
			// When unset, uses the culture's FirstDayOfWeek cast to int, where Sunday is 0 and
			// Saturday is 6; en-US gives 0.
			get
		    {
				object firstDayOfWeek = ViewState["FirstDayOfWeek"];
                if (firstDayOfWeek != null) return (int) firstDayOfWeek;
				else return (int)Culture.DateTimeFormat.FirstDayOfWeek;
			}
			set
			{
				// Values outside 0 to 6 are ignored without error.
				if (value > -1 && value < 7) ViewState["FirstDayOfWeek"]=value;
			}
		}
		#endregion
			
		#region DateFormat
		/// <summary>
		/// Get/Set the display format for a date.
		/// </summary>
		[Description("Date format.")]
		[Category("Advanced"), Bindable(true)]
		public string DateFormat
		{
			// Falls back to the culture's ShortDatePattern. The string is sent quoted to the
			// client, which does the formatting.
			get
			{
                string dateFormat = (string)ViewState["DateFormat"];
                if (dateFormat != null) return dateFormat;
				else return Culture.DateTimeFormat.ShortDatePattern;
			}
			set
			{
				ViewState["DateFormat"] = value;
			}
		}
		#endregion
		
		#region YearMonthFormat
		/// <summary>
		/// Get/Set the display format for month only.
		/// </summary>
		[Description("Month and year format for every month title.")]
		[Category("Advanced"), Bindable(true)]
		public string YearMonthFormat
		{
			// Falls back to the culture's YearMonthPattern and is sent quoted to the client.
			get
			{
                string yearMonthFormat = (string)ViewState["YearMonthFormat"];
                if (yearMonthFormat != null) return yearMonthFormat;
				else return Culture.DateTimeFormat.YearMonthPattern;
			}
			set
			{
				ViewState["YearMonthFormat"] = value;
			}
		}
		#endregion

		#region ShowErrorAlert
		/// <summary>
		/// Property : Get/Set ShowErrorAlert. If true, an alert is shown when the client script fails
		/// </summary>
		[Description("If true, the alert message in case of some error is visible.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(true)]
		public bool ShowErrorAlert
		{
			// True by default. It controls both alert calls inside the generated script: the one
			// for an unloaded library and the one in the catch block.
			get 
			{
				return (ViewState["ShowErrorAlert"] == null) ? true : (bool)ViewState["ShowErrorAlert"];
			}
			set
			{
				ViewState["ShowErrorAlert"] = value;
			}
		}
		#endregion

		#region DisableEmbeddedScriptFileResource
		/// <summary>
		/// Property : Get/Set DisableEmbeddedScriptFileResource.  If true, The calendar will not attempt to load the script the from the dll resource.
		/// </summary>
		[Description("If true, the script file resource is disabled.")]
		[Category("Appearance - settings"), Bindable(true), DefaultValue(false)]
		public bool DisableEmbeddedScriptFileResource
		{
			// When true, the in-form Render path writes no script reference and registers no
			// resource, so the page must load the client library itself. The path for a control
			// outside a server form writes its script tag regardless.
			get 
			{
				return (ViewState["DisableEmbeddedScriptFileResource"] != null) ? (bool)ViewState["DisableEmbeddedScriptFileResource"] : false;
			}
			set
			{
				ViewState["DisableEmbeddedScriptFileResource"] = value;
			}
		}
		#endregion
		#endregion
		

		#region Calendar handling methods
		/// <summary>
		/// Each AddSpecialDate overload wraps its arguments in a SpecialDate and appends it through
		/// SpecialDates.Add, so duplicates are kept and the order of calls is the order sent to the
		/// client.
		/// </summary>
		public void AddSpecialDate(DateTime data)
		{
			SpecialDates.Add(new SpecialDate(data));
		}

		public void AddSpecialDate(DateTime data, string ToolTip)
		{
			SpecialDates.Add(new SpecialDate(data, ToolTip));
		}

		public void AddSpecialDate(DateTime data, string ToolTip, string CSSClass)
		{
			SpecialDates.Add(new SpecialDate(data, ToolTip, CSSClass));
		}
	
		public void AddSpecialDate(DateTime data, string ToolTip, string CSSClass,string Url)
		{
			SpecialDates.Add(new SpecialDate(data, ToolTip, CSSClass, Url));
		}

		public void AddSpecialDate(DateTime data, string ToolTip, string CSSClass, string CSSClassOver, string Url)
		{
			SpecialDates.Add(new SpecialDate(data, ToolTip, CSSClass, CSSClassOver, Url));
		}

		/// <summary>
		/// The integer overloads pass year, month and day straight to SpecialDate's constructors.
		/// </summary>
		public void AddSpecialDate(int Year, int Month, int Day)
		{
			SpecialDates.Add(new SpecialDate(Year, Month, Day));
		}

		public void AddSpecialDate(int Year, int Month, int Day, string ToolTip)
		{
			SpecialDates.Add(new SpecialDate(Year, Month, Day, ToolTip));
		}

		public void AddSpecialDate(int Year, int Month, int Day, string ToolTip, string CSSClass)
		{
			SpecialDates.Add(new SpecialDate(Year, Month, Day, ToolTip, CSSClass));
		}

		public void AddSpecialDate(int Year, int Month, int Day, string ToolTip, string CSSClass, string Url)
		{
			SpecialDates.Add(new SpecialDate(Year, Month, Day, ToolTip, CSSClass, Url));
		}

		public void AddSpecialDate(int Year, int Month, int Day, string ToolTip, string CSSClass, string CSSClassOver, string Url)
		{
			SpecialDates.Add(new SpecialDate(Year, Month, Day, ToolTip, CSSClass, CSSClassOver, Url));
		}

		/// <summary>
		/// Throws for an index outside the list.
		/// </summary>
		public void RemoveSpecialDate(int index) { SpecialDates.Remove(index); }
		/// <summary>
		/// Builds a throwaway SpecialDate for the comparison, so whether an entry carrying a
		/// tooltip or class is matched depends on SpecialDate.Equals.
		/// </summary>
		public void RemoveSpecialDate(DateTime data) { SpecialDates.Remove(new SpecialDate(data)); }
		public void RemoveSpecialDate(int Year, int Month, int Day) { SpecialDates.Remove(new SpecialDate(Year, Month, Day)); }
		/// <summary>
		/// After clearing, SaveViewState writes an empty calendar element, and
		/// deserializeCollection restores nothing on the next postback.
		/// </summary>
		public void RemoveAllSpecialDates() { SpecialDates.Clear(); }
		#endregion

		/// <summary>
		/// Special dates are written into view state as one XML string, because SpecialDate objects
		/// are not stored there directly. Each date becomes an element with year, month, day,
		/// tooltip, class, classover and url attributes.
		/// </summary>
		private void serializeCollection()
		{
			// Built fresh on every SaveViewState call.
			XmlDocument doc = new XmlDocument();

			XmlElement NewItemElem;

			// Root element named calendar. It stays empty when there are no special dates, and
			// deserializeCollection then finds no child nodes.
			XmlNode root = doc.CreateNode(XmlNodeType.Element, "calendar", "");

			// Save everything in SpecialDates collection
			foreach (SpecialDate item in this.SpecialDates)
			{
				NewItemElem = doc.CreateElement("specialdate");
				
				// Numbers are written with int.ToString and read back with Int32.Parse in
				// deserializeCollection, so the two formats must stay the same.
				NewItemElem.SetAttribute("year", item.Year.ToString());
				NewItemElem.SetAttribute("month", item.Month.ToString());
				NewItemElem.SetAttribute("day", item.Day.ToString());
				NewItemElem.SetAttribute("tooltip", item.ToolTip);
				NewItemElem.SetAttribute("class", item.CSSClass);
				NewItemElem.SetAttribute("classover", item.CSSClassOver);
				NewItemElem.SetAttribute("url", item.Url);

				root.AppendChild(NewItemElem);
			}

			doc.AppendChild(root);
			// Stored as a string under CalendarItems. Even an empty collection writes an entry: a
			// bare calendar element.
			this.ViewState["CalendarItems"] = doc.OuterXml;
		}

		/// <summary>
		/// Restores SpecialDates from the XML written by serializeCollection. It does nothing when
		/// no XML was saved. It also does nothing when SpecialDates already holds dates, so dates added
		/// earlier in the request (for example from markup) are not duplicated by the saved copy.
		/// </summary>
		private void deserializeCollection()
		{
			if (this.ViewState["CalendarItems"] == null || this.SpecialDates.Count > 0) return;

			XmlDocument doc = new XmlDocument();
			// No resolver, so LoadXml fetches no external DTD or entity while parsing the saved
			// string.
			doc.XmlResolver = null;
			// Malformed XML throws XmlException here.
			doc.LoadXml((string)this.ViewState["CalendarItems"]);

			// An empty root leaves SpecialDates empty.
			if (doc.DocumentElement.HasChildNodes)
			{
				XmlNodeList items = doc.DocumentElement.ChildNodes;
				
				SpecialDate newitem;

				for (int i = 0 ; i < items.Count ; i++)
				{
					newitem = new SpecialDate();
					
					// Every attribute is read without a null check. An element missing any of the
					// seven attributes throws NullReferenceException, and a non-numeric year, month
					// or day throws FormatException.
					newitem.Year = Int32.Parse(items[i].Attributes.GetNamedItem("year").Value);
					newitem.Month = Int32.Parse(items[i].Attributes.GetNamedItem("month").Value);
					newitem.Day = Int32.Parse(items[i].Attributes.GetNamedItem("day").Value);
					newitem.ToolTip = items[i].Attributes.GetNamedItem("tooltip").Value;
					newitem.CSSClass = items[i].Attributes.GetNamedItem("class").Value;
					newitem.CSSClassOver = items[i].Attributes.GetNamedItem("classover").Value;
					newitem.Url = items[i].Attributes.GetNamedItem("url").Value;

					// Added through the property, which also creates _items if needed.
					this.SpecialDates.Add(newitem);
				}
			}
		}
		
		/// <summary>
		/// Called by ASP.NET when the AutoPostBack reference targeted this control. The argument is
		/// ignored, and DateChanged is raised without comparing selections, unlike the LoadPostData
		/// path. _eventHandlerCalled makes the event fire once when both this method and
		/// RaisePostDataChangedEvent run in one request.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{		
			if (_eventHandlerCalled != true) 
			{
				OnDateChanged(EventArgs.Empty);
				_eventHandlerCalled = true;
			}
		}

		/// <summary>
		/// Returning true stops any event bubbled from child controls, such as the hidden field, at
		/// this control, so it never reaches the parents.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs args)
		{
			return true;
		}

		/// <summary>
		/// Called after LoadPostData returned true; shares the once-per-request guard with
		/// RaisePostBackEvent.
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
			if (_eventHandlerCalled != true) 
			{
				OnDateChanged(EventArgs.Empty);
				_eventHandlerCalled = true;
			}
		}

		/// <summary>
		/// Rebuilds the selection from the two hidden fields that OnPreRender registers. "sd_" +
		/// ClientID holds the multi-selection and "h_" + ClientID holds the single selected date
		/// plus the first shown month. It returns true only when SelectedDate or SelectedDates
		/// differ from what they were before the postback, which makes ASP.NET call
		/// RaisePostDataChangedEvent later in the page cycle. Returning false skips it, so no
		/// DateChanged is raised from this path.
		/// </summary>
		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{			
			string userValue;
			// the selection before this postback, to tell a change from a postback by another control
			DateTime oldDate = this.SelectedDate;
			// Copied before the Clear below empties the same list in place; without the copy, the
			// comparison would always see an empty old selection.
			ArrayList oldDates = new ArrayList(SelectedDates);
			//cleares out the previous selection
			SelectedDates.Clear();			
			//get all the selected dates back from the client side to the server side
			userValue = postCollection["sd_" + this.ClientID];

			// A missing, empty or single-comma value leaves SelectedDates empty, so a postback
			// without the field clears the multi-selection.
			if(userValue != null && userValue.Length > 0 && userValue != ",")
			{
				// Commas are stripped before splitting; entries are separated by semicolons and
				// parts by dots. Example: 2024.3.5;2024.3.9 gives March 5 and March 9, 2024.
				userValue = userValue.Replace(",", "");
				string[] selectedDates = userValue.Split(';');
				
				if(selectedDates.Length > 0)
				{
					for(int j = 0;j < selectedDates.Length;j++)
					{
						string[] date = selectedDates[j].Split('.');
						// Each entry is read as year.month.day in CultureName's calendar and
						// converted to a DateTime. An entry that is not three dot-separated
						// integers throws FormatException or IndexOutOfRangeException here.
						DateTime selecteddate = new DateTime(Int32.Parse(date[0]),Int32.Parse(date[1]),Int32.Parse(date[2]), (new CultureInfo(CultureName)).Calendar);
						// Add drops a second entry for the same day.
						this.SelectedDates.Add(selecteddate);				
					}
				}
			}

			// The h_ field holds selected;firstMonth with an optional third time part, each
			// dotted, for example 2024.3.5;2024.3.1;14.30.0.
			userValue = postCollection["h_" + this.ClientID];
			// Returning here skips selectionChanged, so a change made only to SelectedDates above
			// is not reported.
			if(userValue == null || userValue.Length == 0) return false;
			
			userValue = userValue.Replace(",", "");
			string[] dates = userValue.Split(';');
			// With a single part there is no first month to read, and the method returns before
			// touching SelectedDate or DateFirstMonth.
			if(dates.Length < 2) return false;
			string[] part = dates[1].Split('.');
			// The first-month part must have year, month and day; otherwise a plain Exception ends
			// the postback processing.
			if(part.Length < 3)
				throw new Exception("obout Calendar LoadPostData.  Invalid date from postback.  firstMonth.");

			//check for empty date
			if(userValue.StartsWith("0"))
			{
				// The SelectedDate setter turns DateTime.MinValue into a null view-state entry,
				// which is the control's "nothing selected" state.
				this.SelectedDate = DateTime.MinValue;
				// Only the first month is read in this branch; any time part is ignored.
				this.DateFirstMonth = new DateTime(Int32.Parse(part[0]),Int32.Parse(part[1]),Int32.Parse(part[2]), (new CultureInfo(CultureName)).Calendar);
				return selectionChanged(oldDate, oldDates);  // determines if DateChanged is raised
			}

			string[] d1 = dates[0].Split('.');

			if(d1.Length < 3)
				throw new Exception("obout Calendar LoadPostData.  Invalid date from postback: selectedDate.");
			
			// Exactly three parts mean a time is present; four or more fall to the else branch and
			// keep midnight.
			if(dates.Length == 3)
			{
				string[] time = dates[2].Split('.');
				if(time.Length < 3)
					throw new Exception("obout Calendar LoadPostData.  Invalid date from postback: selectedDate.");

				// Example: 2024.3.5;2024.3.1;14.30.0 sets SelectedDate to March 5, 2024 14:30:00,
				// and the next lines set DateFirstMonth to March 1, 2024.
				this.SelectedDate = new DateTime(Int32.Parse(d1[0]),Int32.Parse(d1[1]),Int32.Parse(d1[2]), Int32.Parse(time[0]),Int32.Parse(time[1]),Int32.Parse(time[2]), (new CultureInfo(CultureName)).Calendar);
			}
			else
				this.SelectedDate = new DateTime(Int32.Parse(d1[0]),Int32.Parse(d1[1]),Int32.Parse(d1[2]), (new CultureInfo(CultureName)).Calendar);

			this.DateFirstMonth = new DateTime(Int32.Parse(part[0]),Int32.Parse(part[1]),Int32.Parse(part[2]), (new CultureInfo(CultureName)).Calendar);
			return selectionChanged(oldDate, oldDates);  // determines if DateChanged is raised
		}

		/// <summary>
		/// True when SelectedDate or SelectedDates differ from the selection that LoadPostData
		/// kept before it read the postback. Scrolling alone (DateFirstMonth) is no change.
		/// </summary>
		private bool selectionChanged(DateTime oldDate, ArrayList oldDates)
		{
			// Compares whole DateTime values, so a postback that changes only the time of
			// SelectedDate still counts as a change. A different count is a change without looking
			// at the items.
			if(this.SelectedDate != oldDate || this.SelectedDates.Count != oldDates.Count) return true;
			// With equal counts, every new date must be found in the old list with an exact tick
			// match through ArrayList.Contains. Since both lists hold at most one entry per day, a
			// swapped day shows up here.
			for(int j = 0;j < this.SelectedDates.Count;j++)
				if(!oldDates.Contains(this.SelectedDates[j])) return true;
			return false;
		}

		/// <summary>
		/// The base call must run first: it fills ViewState, including CalendarItems, which
		/// deserializeCollection then reads. This only runs on postbacks that carry saved state.
		/// </summary>
		protected override void LoadViewState(Object savedState) 
		{
			base.LoadViewState(savedState);
			deserializeCollection();
		}

		/// <summary>
		/// Serializes first so the CalendarItems string is part of the state the base call returns;
		/// reversing the order would save the previous request's list.
		/// </summary>
		protected override object SaveViewState()
		{
			serializeCollection();
			return base.SaveViewState();
		}

		/// <summary>
		/// The found box is kept in foundTextBox for createScript, which runs later during Render.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// get a reference of the textbox
			if(DatePickerMode)
			{
				// The search starts at the naming container, so a box with the same ID in another
				// naming container is not found.
				foundTextBox = (TextBox)findControl(NamingContainer, typeof(TextBox), TextBoxId);
			}

			base.OnLoad(e);
		}

		/// <summary>
		/// Cleared by Render only when the notice block replaces the calendar; it then also
		/// suppresses the init script.
		/// </summary>
		internal bool displayHtmlMarkup = true;

		/// <summary>
		/// Key object under which DateChanged handlers are kept in the control's Events list.
		/// </summary>
		public static readonly object EventDateChanged = new object();

		/// <summary>
		/// Returns JavaScript that defines initCalendar_ plus ClientID, a function that waits for
		/// the client library, builds the client calendar object with one long list of positional
		/// arguments, and assigns the client event handlers; the script then calls it once with 0.
		/// The argument order must match the client constructor exactly. It also fills default CSS
		/// class names into ViewState when no style folder or CSS path is set, which is why Render
		/// calls it before writing markup.
		/// </summary>
		private string createScript()
		{
			// Five parallel JavaScript array literals, one slot per special date, in list order.
			string sSpecialDates = "new Array(";
			string sSpecialDatesURL = "new Array(";
			string sSpecialDatesClass = "new Array(";
			string sSpecialDatesClassOver = "new Array(";
			string sSpecialDatesToolTip = "new Array(";
			// Stays null unless CultureName's calendar is lunar; null is sent to the client as the
			// literal null.
			string sSpecialDataLunar = null;
			
			if(SpecialDates.Count > 0)
			{
				foreach (SpecialDate specialdate in SpecialDates)
				{
					// JavaScript months start at 0, hence Month - 1: a special date of 2024-03-05
					// becomes new Date(2024,2,5). These fields are written directly, without the
					// GetYear conversion used for the other dates.
					sSpecialDates = sSpecialDates + "new Date(" + specialdate.Year + "," + (specialdate.Month - 1).ToString() + "," + specialdate.Day + "),";
					// Tooltip, class, over-class and URL are placed between double quotes as they
					// stand.
					sSpecialDatesToolTip = sSpecialDatesToolTip + "\"" + specialdate.ToolTip + "\",";
					sSpecialDatesClass = sSpecialDatesClass + "\"" + specialdate.CSSClass + "\",";
					sSpecialDatesClassOver = sSpecialDatesClassOver + "\"" + specialdate.CSSClassOver + "\",";
					sSpecialDatesURL = sSpecialDatesURL + "\"" + specialdate.Url + "\",";
				}
				
				// Strips the trailing comma left by the loop. This only happens when at least one
				// date was added, so an empty collection yields new Array().
				sSpecialDates = sSpecialDates.Remove(sSpecialDates.Length - 1, 1);
				sSpecialDatesToolTip = sSpecialDatesToolTip.Remove(sSpecialDatesToolTip.Length - 1, 1);
				sSpecialDatesClass = sSpecialDatesClass.Remove(sSpecialDatesClass.Length - 1, 1);
				sSpecialDatesClassOver = sSpecialDatesClassOver.Remove(sSpecialDatesClassOver.Length - 1, 1);
				sSpecialDatesURL = sSpecialDatesURL.Remove(sSpecialDatesURL.Length - 1, 1);			
			}

			sSpecialDates += ")";
			sSpecialDatesToolTip += ")";
			sSpecialDatesClass += ")";
			sSpecialDatesClassOver += ")";
			sSpecialDatesURL += ")";
			
			
			// A new CultureInfo is built just to check the calendar's algorithm type.
			if(new CultureInfo(CultureName).Calendar.AlgorithmType == CalendarAlgorithmType.LunarCalendar)
			{
				System.Globalization.Calendar lunar = (new System.Globalization.CultureInfo(CultureName)).Calendar;
				// The table spans 50 years either side of DateToday's year in the lunar calendar:
				// 101 years of 12 months each.
				int startYear = lunar.GetYear(DateToday) - 50;
				int endYear = lunar.GetYear(DateToday) + 50;
				sSpecialDataLunar = "";
				
				for(int y = startYear; y <= endYear; y++)
				{
					// An exception for any month ends the rest of that year but keeps the months
					// already appended, and the loop goes on to the next year.
					try
					{
						for(int m = 1; m <= 12; m++)
						{
							// Throws for a month or year the lunar calendar does not support,
							// which the catch absorbs.
							DateTime firstDayofMonth = new DateTime(y, m, 1, lunar);
							
							// The opening new Array( is added with the first entry only; later
							// entries are comma-prefixed.
							if(sSpecialDataLunar.Length == 0)
								sSpecialDataLunar = "new Array(";
							else
								sSpecialDataLunar += ",";											
							// Each entry is {a: year, b: zero-based month, c: days in month, d:
							// weekday of day 1 with Sunday as 0}.
							sSpecialDataLunar += "{";
							sSpecialDataLunar += "a:" + y.ToString() + ",";
							sSpecialDataLunar += "b:" + (m - 1).ToString() + ",";
							sSpecialDataLunar += "c:" + lunar.GetDaysInMonth(y, m) + ",";
							sSpecialDataLunar += "d:" + ((int)firstDayofMonth.DayOfWeek).ToString();
							sSpecialDataLunar += "}";
						}
					}
					catch{}
				}

				// If no month succeeded, the string stays empty and the client receives null.
				if(sSpecialDataLunar.Length > 0) sSpecialDataLunar += ")";
			}
			
			// Default value sent to the client: the raw TextBoxId, used when not in DatePickerMode
			// or when no matching text box is found.
			string textBoxName = this.TextBoxId;
			
			if(DatePickerMode)
			{
				if(foundTextBox != null)
				{
					textBoxName = foundTextBox.ClientID;
				}
				else
				{
					// Searches again when OnLoad found no box; a box found here supplies its
					// ClientID instead of the raw id.
					object t = findControl(NamingContainer, typeof(TextBox), TextBoxId);
					if(t != null) textBoxName = ((TextBox)t).ClientID;
					
				}
			}

			// The Default-suffixed class names, which match the style block Render writes, are
			// used only when neither a style folder nor a CSS path is set. Classes already in
			// ViewState are left alone. Render runs after SaveViewState, so these assignments are
			// made again on each request rather than saved.
			if (	(this.StyleFolder == string.Empty) && (this.CSSPath == string.Empty))
			{
				if(ViewState["CSSCalendar"] == null) CSSCalendar = "calendarCalendarDefault";
				if(ViewState["CSSTitle"] == null) CSSTitle = "calendarTitleDefault";
				if(ViewState["CSSYearSelectorTitle"] == null) CSSYearSelectorTitle = "calendarYearSelectorTitleDefault";
				if(ViewState["CSSYearSelectorContainer"] == null) CSSYearSelectorContainer = "calendarYearSelectorContainerDefault";
				if(ViewState["CSSYearSelectorArrowUp"] == null) CSSYearSelectorArrowUp = "calendarYearSelectorArrowUpDefault";
				if(ViewState["CSSYearSelectorArrowDown"] == null) CSSYearSelectorArrowDown = "calendarYearSelectorArrowDownDefault";
				if(ViewState["CSSYearSelector"] == null) CSSYearSelector = "calendarYearSelectorDefault";
				if(ViewState["CSSYearSelected"] == null) CSSYearSelected = "calendarYearSelectedDefault";
				if(ViewState["CSSMonthSelectorTitle"] == null) CSSMonthSelectorTitle = "calendarMonthSelectorTitleDefault";
				if(ViewState["CSSMonthSelectorContainer"] == null) CSSMonthSelectorContainer = "calendarMonthSelectorContainerDefault";
				if(ViewState["CSSMonthSelectorArrowUp"] == null) CSSMonthSelectorArrowUp = "calendarMonthSelectorArrowUpDefault";
				if(ViewState["CSSMonthSelectorArrowDown"] == null) CSSMonthSelectorArrowDown = "calendarMonthSelectorArrowDownDefault";
				if(ViewState["CSSMonthSelector"] == null) CSSMonthSelector = "calendarMonthSelectorDefault";
				if(ViewState["CSSMonthSelected"] == null) CSSMonthSelected = "calendarMonthSelectedDefault";
				if(ViewState["CSSSelectTime"] == null) CSSSelectTime = "calendarSelectTimeDefault";
				if(ViewState["CSSHourSelectorTitle"] == null) CSSHourSelectorTitle = "calendarHourSelectorTitleDefault";
				if(ViewState["CSSHourSelectorContainer"] == null) CSSHourSelectorContainer = "calendarHourSelectorContainerDefault";
				if(ViewState["CSSHourSelectorArrowUp"] == null) CSSHourSelectorArrowUp = "calendarHourSelectorArrowUpDefault";
				if(ViewState["CSSHourSelectorArrowDown"] == null) CSSHourSelectorArrowDown = "calendarHourSelectorArrowDownDefault";
				if(ViewState["CSSHourSelector"] == null) CSSHourSelector = "calendarHourSelectorDefault";
				if(ViewState["CSSHourSelected"] == null) CSSHourSelected = "calendarHourSelectedDefault";
				if(ViewState["CSSMinuteSelectorTitle"] == null) CSSMinuteSelectorTitle = "calendarMinuteSelectorTitleDefault";
				if(ViewState["CSSMinuteSelectorContainer"] == null) CSSMinuteSelectorContainer = "calendarMinuteSelectorContainerDefault";
				if(ViewState["CSSMinuteSelectorArrowUp"] == null) CSSMinuteSelectorArrowUp = "calendarMinuteSelectorArrowUpDefault";
				if(ViewState["CSSMinuteSelectorArrowDown"] == null) CSSMinuteSelectorArrowDown = "calendarMinuteSelectorArrowDownDefault";
				if(ViewState["CSSMinuteSelector"] == null) CSSMinuteSelector = "calendarMinuteSelectorDefault";
				if(ViewState["CSSMinuteSelected"] == null) CSSMinuteSelected = "calendarMinuteSelectedDefault";
				if(ViewState["CSSSecondSelectorTitle"] == null) CSSSecondSelectorTitle = "calendarSecondSelectorTitleDefault";
				if(ViewState["CSSSecondSelectorContainer"] == null) CSSSecondSelectorContainer = "calendarSecondSelectorContainerDefault";
				if(ViewState["CSSSecondSelectorArrowUp"] == null) CSSSecondSelectorArrowUp = "calendarSecondSelectorArrowUpDefault";
				if(ViewState["CSSSecondSelectorArrowDown"] == null) CSSSecondSelectorArrowDown = "calendarSecondSelectorArrowDownDefault";
				if(ViewState["CSSSecondSelector"] == null) CSSSecondSelector = "calendarSecondSelectorDefault";
				if(ViewState["CSSSecondSelected"] == null) CSSSecondSelected = "calendarSecondSelectedDefault";
				if(ViewState["CSSArrowLeft"] == null) CSSArrowLeft = "calendarArrowLeftDefault";
				if(ViewState["CSSArrowRight"] == null) CSSArrowRight = "calendarArrowRightDefault";
				if(ViewState["CSSMonth"] == null) CSSMonth = "calendarMonthDefault";
				if(ViewState["CSSMonthTitle"] == null) CSSMonthTitle = "calendarMonthTitleDefault";
				if(ViewState["CSSDayName"] == null) CSSDayName = "calendarDayNameDefault";
				if(ViewState["CSSDay"] == null) CSSDay = "calendarDayDefault";
				if(ViewState["CSSDayOver"] == null) CSSDayOver = "calendarDayOverDefault";
				if(ViewState["CSSDayToday"] == null) CSSDayToday = "calendarDayTodayDefault";
				if(ViewState["CSSDayTodayOver"] == null) CSSDayTodayOver = "calendarDayTodayOverDefault";
				if(ViewState["CSSDayDisabled"] == null) CSSDayDisabled = "calendarDayDisabledDefault";
				if(ViewState["CSSDayDisabledOver"] == null) CSSDayDisabledOver = "calendarDayDisabledOverDefault";
				if(ViewState["CSSDaySelected"] == null) CSSDaySelected = "calendarDaySelectedDefault";
				if(ViewState["CSSDaySelectedOver"] == null) CSSDaySelectedOver = "calendarDaySelectedOverDefault";
				if(ViewState["CSSDaySpecial"] == null) CSSDaySpecial = "calendarDaySpecialDefault";
				if(ViewState["CSSDaySpecialOver"] == null) CSSDaySpecialOver = "calendarDaySpecialOverDefault";
				if(ViewState["CSSDatePickerButton"] == null) CSSDatePickerButton = "calendarDatePickerButtonDefault";
			}				

			StringBuilder calBuilder = new StringBuilder();

			// The function name includes ClientID, so several calendars on one page each get their
			// own initializer.
			calBuilder.Append( "function initCalendar_" + this.ClientID + "(attempts) {");
			// When the library's constructor is not defined yet, the function retries every 500 ms
			// while attempts is below 10. Called with 0, it reschedules with 1 through 10, and the
			// call with 10 gives up, about five seconds after the first try.
			calBuilder.Append("if(typeof(oboutCalendar) == \"undefined\")");
			calBuilder.Append("{");
			calBuilder.Append("if(attempts < 10)");
			calBuilder.Append("{");
			calBuilder.Append("window.setTimeout(\"initCalendar_" + this.ClientID + "(\" + (attempts+1) + \")\", 500);");
			calBuilder.Append("}");
			calBuilder.Append("else");
			calBuilder.Append("{");
			if (this.ShowErrorAlert == true)
			{
				calBuilder.Append("alert(\"There was a problem referencing obout Calendar javascript file.  Please contact support@vendor.example for support.\");");
			}
			calBuilder.Append("}");
			calBuilder.Append("return;");
			calBuilder.Append("}");
			// Construction and handler assignment share one try block, so an error in either
			// reaches the catch below.
			calBuilder.Append("try {");
			// Stored on window under ClientID, so the inline handlers in the markup, which call
			// ClientID.addToQueue and similar, can reach the object by name.
			calBuilder.Append("window." + this.ClientID + " = new oboutCalendar(");
			calBuilder.Append("\"" + this.ClientID + "\",");			
			// Numeric settings follow in a fixed order: speed, month width, month height, margin,
			// rows, columns.
			calBuilder.Append(this.Speed + ",");
			calBuilder.Append(this.MonthWidth + ",");
			calBuilder.Append(this.MonthHeight + ",");
			calBuilder.Append(this.MonthMarginWidth + ",");
			calBuilder.Append(this.Rows + ",");
			calBuilder.Append(this.Columns + ",");
			// DateFirstMonth, DateMin, DateMax, DateToday, SelectedDate and SelectedDates are
			// converted into CultureName's calendar through GetYear, GetMonth and GetDate.
			calBuilder.Append("new Date(" + GetYear(this.DateFirstMonth) + "," + (GetMonth(this.DateFirstMonth) - 1) + "," + GetDate(this.DateFirstMonth) + "),");
			// Limits equal to DateTime.MinValue are sent as null, meaning no limit.
			calBuilder.Append(((this.DateMin != DateTime.MinValue) ? "new Date(" + GetYear(this.DateMin) + "," + (GetMonth(this.DateMin) - 1) + "," + GetDate(this.DateMin) + ")" : "null") + ",");
			calBuilder.Append(((this.DateMax != DateTime.MinValue) ? "new Date(" + GetYear(this.DateMax) + "," + (GetMonth(this.DateMax) - 1) + "," + GetDate(this.DateMax) + ")" : "null") + ",");
			// Today goes through the same culture conversion, with the month shifted to
			// zero-based.
			calBuilder.Append("new Date(" + GetYear(this.DateToday) + "," + (GetMonth(this.DateToday) - 1) + "," + GetDate(this.DateToday) + "),");
			// The four name lists are each sent as one comma-separated string in quotes.
			calBuilder.Append("\"" + this.FullMonthNames + "\",");
			calBuilder.Append("\"" + this.ShortMonthNames + "\",");
			calBuilder.Append("\"" + this.FullDayNames + "\",");
			calBuilder.Append("\"" + this.ShortDayNames + "\",");
			calBuilder.Append(this.ScrollBy + ",");
			// The five special-date arrays are sent in the order dates, classes, over-classes,
			// tooltips, URLs. This differs from the order they were built in and must match the
			// client constructor.
			calBuilder.Append(sSpecialDates + ",");
			calBuilder.Append(sSpecialDatesClass + ",");
			calBuilder.Append(sSpecialDatesClassOver + ",");
			calBuilder.Append(sSpecialDatesToolTip + ",");
			calBuilder.Append(sSpecialDatesURL + ",");			
			// The only date sent with its time, each part converted through CultureName's
			// calendar. Example with en-US: March 5, 2024 14:30:00 becomes new
			// Date(2024,2,5,14,30,0).
			calBuilder.Append(((this.SelectedDate != DateTime.MinValue) ? "new Date(" + GetYear(this.SelectedDate) + "," + (GetMonth(this.SelectedDate) - 1) + "," + GetDate(this.SelectedDate) + "," + GetHour(this.SelectedDate) + "," + GetMinute(this.SelectedDate) + "," + GetSecond(this.SelectedDate) + ")" : "null") + ",");

			if (this.SelectedDates.Count > 0) 
			{
				string selectedDates = "";
				
				// Every multi-selected date is sent at 9:00:00; the stored times are not passed.
				for (int k = 0; k < this.SelectedDates.Count; k++) 
					selectedDates = selectedDates + "new Date(" + GetYear(this.SelectedDates[k]) + "," + (GetMonth(this.SelectedDates[k]) - 1) + "," + GetDate(this.SelectedDates[k]) + ",9,0,0),";
				
				// Substring drops the trailing comma: two dates give [new Date(2024,2,5,9,0,0),new
				// Date(2024,2,9,9,0,0)]. An empty list sends [].
				calBuilder.Append("[" + selectedDates.Substring(0, selectedDates.Length - 1) + "],");
			}
			else
				calBuilder.Append("[],");
			
			// By now, OnPreRender has replaced the id with the begin calendar's ClientID when that
			// calendar was found.
			calBuilder.Append(((this.BeginDateCalendarId != string.Empty) ? ("\"" + this.BeginDateCalendarId + "\"") : "null") + ",");
			calBuilder.Append(((DatePickerMode == true) ? "true" : "false") + ",");
			calBuilder.Append(this.OffsetLeft + ",");
			calBuilder.Append(this.OffsetTop + ",");
			calBuilder.Append("\"" + textBoxName + "\",");
			calBuilder.Append("\"" + this.DateFormat + "\",");
			calBuilder.Append("\"" + this.YearMonthFormat + "\",");
			calBuilder.Append(this.FirstDayOfWeek + ",");			
			calBuilder.Append(((this.ShowOtherMonthDays == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.AllowDeselect == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.AllowSelectSpecial == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.AllowSelectRegular == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.EnabledDateExpression == string.Empty) ? "null" : ("\"" + this.EnabledDateExpression + "\"")) + ",");
			// The hidden field exists once CreateChildControls has run, and the postback is then
			// aimed at it; otherwise the control itself is the target and RaisePostBackEvent
			// handles it. GetPostBackEventReference returns a call using single quotes, so
			// wrapping it in double quotes gives a valid string literal.
			if(hiddenField != null)
			{	
				calBuilder.Append(((this.AutoPostBack == true) ? ("\"" + Page.ClientScript.GetPostBackEventReference(hiddenField, "") + "\"") : "null") + ",");
			}
			else
			{
				calBuilder.Append(((this.AutoPostBack == true) ? ("\"" + Page.ClientScript.GetPostBackEventReference(this, "") + "\"") : "null") + ",");
			}
			calBuilder.Append(((this.Enabled == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.DatePickerSynchronize == true) ? "true" : "false") + ",");
			// Multiple selection is forced off in date-picker mode.
			calBuilder.Append(((this.MultiSelectedDates == true && this.DatePickerMode == false) ? "true" : "false") + ",");
			// Thirteen day and month classes follow, in a fixed order the client constructor
			// relies on.
			calBuilder.Append("\"" + this.CSSMonth + "\",");
			calBuilder.Append("\"" + this.CSSMonthTitle + "\",");
			calBuilder.Append("\"" + this.CSSDayName + "\",");
			calBuilder.Append("\"" + this.CSSDay + "\",");
			calBuilder.Append("\"" + this.CSSDayOver + "\",");
			calBuilder.Append("\"" + this.CSSDayDisabled + "\",");
			calBuilder.Append("\"" + this.CSSDayDisabledOver + "\",");
			calBuilder.Append("\"" + this.CSSDaySpecial + "\",");
			calBuilder.Append("\"" + this.CSSDaySpecialOver + "\",");
			calBuilder.Append("\"" + this.CSSDayToday + "\",");
			calBuilder.Append("\"" + this.CSSDayTodayOver + "\",");
			calBuilder.Append("\"" + this.CSSDaySelected + "\",");
			calBuilder.Append("\"" + this.CSSDaySelectedOver + "\",");
			
			// Then come the plain and selected classes for year, month, hour, minute and second,
			// in pairs.
			calBuilder.Append("\"" + this.CSSYearSelector + "\",");
			calBuilder.Append("\"" + this.CSSYearSelected + "\",");
			calBuilder.Append("\"" + this.CSSMonthSelector + "\",");
			calBuilder.Append("\"" + this.CSSMonthSelected + "\",");
			calBuilder.Append("\"" + this.CSSHourSelector + "\",");
			calBuilder.Append("\"" + this.CSSHourSelected + "\",");
			calBuilder.Append("\"" + this.CSSMinuteSelector + "\",");
			calBuilder.Append("\"" + this.CSSMinuteSelected + "\",");
			calBuilder.Append("\"" + this.CSSSecondSelector + "\",");
			calBuilder.Append("\"" + this.CSSSecondSelected + "\",");
			
			// Eight selector speeds, each main speed before its First variant.
			calBuilder.Append(this.YearSelectorScrollSpeed + ",");
			calBuilder.Append(this.FirstYearSelectorScrollSpeed + ",");
			calBuilder.Append(this.HourSelectorScrollSpeed + ",");
			calBuilder.Append(this.FirstHourSelectorScrollSpeed + ",");
			calBuilder.Append(this.MinuteSelectorScrollSpeed + ",");
			calBuilder.Append(this.FirstMinuteSelectorScrollSpeed + ",");
			calBuilder.Append(this.SecondSelectorScrollSpeed + ",");
			calBuilder.Append(this.FirstSecondSelectorScrollSpeed + ",");
			calBuilder.Append(((this.ShowYearSelector == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.ShowMonthSelector == true) ? "true" : "false") + ",");
			calBuilder.Append(((this.ForcePosition == true) ? "true" : "false") + ",");
			// Align is formatted as its enum member name.
			calBuilder.Append("\"" + this.Align + "\",");
			// The lunar month table is the last argument, or null for non-lunar calendars.
			calBuilder.Append((sSpecialDataLunar != null && sSpecialDataLunar.Length > 0? sSpecialDataLunar : "null"));
			
			calBuilder.Append(");");

			// Handlers are attached after construction, only for non-empty properties, as unquoted
			// expressions.
			if(OnClientDateChanged != string.Empty) calBuilder.Append(this.ClientID + (".onClientDateChanged=" + OnClientDateChanged) + ";");
			if(OnClientDateMouseOver != string.Empty) calBuilder.Append(this.ClientID + (".onClientDateMouseOver=" + OnClientDateMouseOver) + ";");					
			if(OnClientDateMouseOut != string.Empty) calBuilder.Append(this.ClientID + (".onClientDateMouseOut=" + OnClientDateMouseOut) + ";");	
			if(OnClientMonthScrollLeft != string.Empty) calBuilder.Append(this.ClientID + (".onClientMonthScrollLeft=" + OnClientMonthScrollLeft) + ";");	
			if(OnClientMonthScrollRight != string.Empty) calBuilder.Append(this.ClientID + (".onClientMonthScrollRight=" + OnClientMonthScrollRight) + ";");					
			if(OnSwitchView != string.Empty) calBuilder.Append(this.ClientID + (".onClientSwitchView=" + OnSwitchView) + ";");								

			// On failure, an alert with the error message is shown when ShowErrorAlert is on;
			// otherwise the error is swallowed.
			calBuilder.Append("} catch(e)");
			calBuilder.Append("{");
			if (this.ShowErrorAlert == true)
			{
				calBuilder.Append("alert(\"There was an error initializing obout Calendar with ID " + this.ClientID + ".\\n\\n\" + e.Message + \"\\n\\nPlease contact support@vendor.example for help.\");");
			}
			calBuilder.Append("}");
			calBuilder.Append("}");
			// Starts the first attempt as soon as the script runs.
			calBuilder.Append("initCalendar_" + this.ClientID + "(0);");

			// Links the pair by assigning this calendar's client object to a global named after
			// the begin calendar's ClientID plus endDate, for example cal1endDate = cal2;.
			if (this.BeginDateCalendarId != string.Empty)
				calBuilder.Append(this.BeginDateCalendarId + ("endDate = " + this.ClientID) + ";");

			return calBuilder.ToString();
		}

		#region PreRender
		/// <summary>
		/// Runs before SaveViewState and Render. It resets the session-wide style flag, registers
		/// the hidden fields and postback handling, and aligns date limits with a begin-date
		/// calendar, so both sets of limits are saved and rendered consistently.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
        {
			// Every calendar on the page clears the session flag during pre-render, and all
			// pre-renders happen before any Render. In Render, the first calendar sees false,
			// writes the default style block and sets the flag to true, and each later calendar on
			// the page skips the block. Session state must be available, because the property
			// reads Page.Session.
			this.IsDefaultStyleRendered = false;
			if (!this.IsDefaultStyleRendered)
			{
				// The flag was just cleared, so each calendar attaches its own Unload handler.
				this.Page.Unload += new EventHandler(this.Page_Unload);
			}			

			// Registration goes through ScriptManagerHelper; Render creates a separate instance
			// for its own registrations.
			ScriptManagerHelper scriptHelper = new ScriptManagerHelper(this);
						
			// Both fields start empty on each render. The client writes h_ (selected date, first
			// month, time) and sd_ (multi-selection), and LoadPostData reads them back under the
			// same names, so the prefixes must stay in step.
			scriptHelper.RegisterHiddenField(this, "h_" + this.ClientID, "");
			scriptHelper.RegisterHiddenField(this, "sd_" + this.ClientID, "");
			
			// No form field is named after this control's UniqueID, so without this registration
			// ASP.NET would not call LoadPostData on postback.
			this.Page.RegisterRequiresPostBack(this);

			if(this.BeginDateCalendarId != string.Empty)
			{
				// Looks for a control of this exact runtime type, or a class one level derived
				// from it, whose ID matches.
				Calendar beginDateCalendar = (Calendar)findControl(NamingContainer, GetType(), BeginDateCalendarId);

				if(beginDateCalendar != null)
				{   
					// From here on, the property holds the ClientID, which createScript sends to
					// the client.
					BeginDateCalendarId = beginDateCalendar.ClientID;
                 
					//Checks the DateMin/DateMax between calendars to get synchronized
					if((DateMin != DateTime.MinValue) && (beginDateCalendar.DateMin > DateMin))
						beginDateCalendar.DateMin = DateMin;
					else
						DateMin = beginDateCalendar.DateMin;
					// After the DateMin branch above, both calendars have the same DateMin. The
					// begin calendar's value stays unless this one's is set and earlier: this
					// 2024-01-01 with begin 2024-02-01 gives both 2024-01-01, while an unset begin
					// limit clears this one. For DateMax, the begin calendar's value stays unless
					// this one's is set and later.
					if((DateMax != DateTime.MinValue) && (beginDateCalendar.DateMax < DateMax))
						beginDateCalendar.DateMax = DateMax;
					else
						DateMax = beginDateCalendar.DateMax;
				}
			}
		   	// Base pre-render runs after the limits are settled.
		   	base.OnPreRender(e);	
        }

		#endregion
		
		#region Create child controls
		/// <summary>
		/// Creates the hidden field for storing the value of the current selected date.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Runs when ASP.NET ensures child controls, which happens before pre-render, so
			// hiddenField exists for createScript and Render. Because this control is a naming
			// container, the field's client id is prefixed with this control's.
			hiddenField = new HiddenField();
			hiddenField.ID = "hidden";
			Controls.Add(hiddenField);
		}
		#endregion
		
		#region Obout Calendar render
        /// <summary>
        /// Writes, in order: a hidden spacer span, the script library reference, a stylesheet link
        /// or the default style block, the picker button, the calendar container with its title
        /// row, month area and time display, the selector containers, an iframe in picker mode, and
        /// finally the init script from createScript.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
		{	
			ScriptManagerHelper scriptHelper = new ScriptManagerHelper(this);
			
			// Called before any markup, so its default CSS class names are in ViewState when the
			// class properties are read below.
			string sScript = this.createScript();

			_inForm = true;

            // check to see if control is inform.
			try {
				// Throws HttpException when the control is not inside a server form; that
				// exception only switches the script output mode.
				Page.VerifyRenderingInServerForm(this);
			}
			catch {
				_inForm = false;
			}
	
			writer.WriteLine("<span style=\"display:none\">&nbsp;</span>");

			if(DisableEmbeddedScriptFileResource == false)
            {
				// URL of the embedded script resource, used by the branch that writes a script
				// tag.
				string sJSPath = Page.ClientScript.GetWebResourceUrl(this.GetType(), "DrameTec.Calendar2.Resources.oboutCalendar2.min.js");
				
				// During an asynchronous partial update, the resource is registered through the
				// helper; in every other case a script tag is written inline.
				if(scriptHelper.IsAjax && scriptHelper.IsInAsyncCallback)
					scriptHelper.RegisterClientScriptResource(this, "DrameTec.Calendar2.Resources.oboutCalendar2.min.js");
				else
					writer.WriteLine("<script language=\"javascript\" src=\"" + sJSPath + "\"></script>");
            }

			if(StyleFolder != string.Empty) {
				// Example: StyleFolder ~/styles/blue gives ~/styles/blue/style.css after
				// Path.Combine and slash replacement, then ResolveUrl turns it into an
				// application-rooted URL. The Replace is needed because Path.Combine joins with a
				// backslash on Windows.
				string stylePath = Path.Combine(this.StyleFolder, "style.css");
                stylePath = stylePath.Replace("\\", "/");
				stylePath = ResolveUrl(stylePath);

				writer.Write("<link rel=\"stylesheet\" href=\"" + stylePath + "\" display=\"all\" />");
			}
			else if(CSSPath != string.Empty) {
				string stylePath = CSSPath;

                // Resolved the same way; the path is used as given, with no file name appended.
                stylePath = ResolveUrl(stylePath);

				writer.Write("<link rel=\"stylesheet\" href=\"" + stylePath + "\" display=\"all\" />");
			}
			else {
				// The default styles are written at most once per page because of the session flag
				// set below.
				if(!this.IsDefaultStyleRendered)
				{
					// Arrow images come from embedded resources and serve as backgrounds of the up
					// and down cells of each selector list.
					string sUpArrowPath = Page.ClientScript.GetWebResourceUrl(this.GetType(), "DrameTec.Calendar2.Resources.arrowUp.gif");
					string sDownArrowPath = Page.ClientScript.GetWebResourceUrl(this.GetType(), "DrameTec.Calendar2.Resources.arrowDown.gif");
				
					writer.Write("<style type=\"text/css\">\n");
					// The class names here must match the Default-suffixed names createScript
					// assigns.
					writer.Write(".calendarCalendarDefault {border:1px solid #999999;background-color:#FFFFFF;text-align:left;}\n");
					writer.Write(".calendarTitleDefault {font:bold 12px Tahoma;color:#333333;text-align:center;padding-bottom:6px;padding-top:2px;}\n");
					writer.Write(".calendarYearSelectorTitleDefault {cursor:pointer;display:inline;padding-left:5px;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarYearSelectorContainerDefault {border:1px solid #999999;padding-left:5px;padding-right:5px;display:none;background-color:#ffffff;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarYearSelectorArrowUpDefault {cursor:pointer;background:url('" + sUpArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarYearSelectorArrowDownDefault {cursor:pointer;background:url('" + sDownArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarYearSelectedDefault {cursor:pointer;font:bold 12px Tahoma;text-align:center;background-color:#333333;color:#ffffff}\n");		
					writer.Write(".calendarYearSelectorDefault {cursor:pointer;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarMonthSelectorTitleDefault {cursor:pointer;display:inline;padding-left:5px;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarMonthSelectorContainerDefault {border:1px solid #999999;padding-left:5px;padding-right:5px;display:none;background-color:#ffffff;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarMonthSelectedDefault {cursor:pointer;font:bold 12px Tahoma;text-align:center;background-color:#333333;color:#ffffff}\n");		
					writer.Write(".calendarMonthSelectorDefault {cursor:pointer;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarSelectTimeDefault {cursor:pointer;font:bold 12px Tahoma;color:#000000;padding:5px;text-decoration:none;text-align:center;}\n");
					writer.Write(".calendarSelectTimeDefault:hover {cursor:pointer;font:bold 12px Tahoma;color:#000000;padding:5px;text-decoration:none;text-align:center;}\n");
					writer.Write(".calendarHourSelectorTitleDefault {cursor:pointer;display:inline;padding-left:3px;padding-right:3px;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarHourSelectorContainerDefault {border:1px solid #999999;padding-left:3px;padding-right:3px;display:none;background-color:#ffffff;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarHourSelectorArrowUpDefault {cursor:pointer;background:url('" + sUpArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarHourSelectorArrowDownDefault {cursor:pointer;background:url('" + sDownArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarHourSelectedDefault {cursor:pointer;font:bold 12px Tahoma;text-align:center;background-color:#333333;color:#ffffff}\n");		
					writer.Write(".calendarHourSelectorDefault {cursor:pointer;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarMinuteSelectorTitleDefault {cursor:pointer;display:inline;padding-left:3px;padding-right:3px;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarMinuteSelectorContainerDefault {border:1px solid #999999;padding-left:3px;padding-right:3px;display:none;background-color:#ffffff;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");						
					writer.Write(".calendarMinuteSelectorArrowUpDefault {cursor:pointer;background:url('" + sUpArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarMinuteSelectorArrowDownDefault {cursor:pointer;background:url('" + sDownArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarMinuteSelectedDefault {cursor:pointer;font:bold 12px Tahoma;text-align:center;background-color:#333333;color:#ffffff}\n");		
					writer.Write(".calendarMinuteSelectorDefault {cursor:pointer;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarSecondSelectorTitleDefault {cursor:pointer;display:inline;padding-left:3px;padding-right:3px;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarSecondSelectorContainerDefault {border:1px solid #999999;padding-left:3px;padding-right:3px;display:none;background-color:#ffffff;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");						
					writer.Write(".calendarSecondSelectorArrowUpDefault {cursor:pointer;background:url('" + sUpArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarSecondSelectorArrowDownDefault {cursor:pointer;background:url('" + sDownArrowPath + "');background-repeat:no-repeat;background-position:center;text-align:center;}\n");		
					writer.Write(".calendarSecondSelectedDefault {cursor:pointer;font:bold 12px Tahoma;text-align:center;background-color:#333333;color:#ffffff}\n");		
					writer.Write(".calendarSecondSelectorDefault {cursor:pointer;font:bold 12px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarArrowLeftDefault {font:bold 12px Tahoma;color:#333333;text-align:center;padding-left:4px;padding-right:4px;padding-bottom:6px;padding-top:2px;cursor:pointer; cursor:hand;}\n");
					writer.Write(".calendarArrowRightDefault {font:bold 12px Tahoma;color:#333333;text-align:center;padding-left:4px;padding-right:4px;padding-bottom:6px;padding-top:2px;cursor:pointer; cursor:hand;}\n");
					writer.Write(".calendarMonthDefault {background-color:#F6F6F6;border:1px solid #dddddd;}\n");
					writer.Write(".calendarMonthTitleDefault {font:bold 12px Tahoma;text-align:center;padding:4px;color:#333333;}\n");
					writer.Write(".calendarDayNameDefault {font:bold 11px Tahoma;color:#333333;text-align:center;}\n");
					writer.Write(".calendarDayDefault {font:11px Tahoma;color:#333333;text-align:center;padding:1px;border:1px solid #F6F6F6;cursor:pointer; cursor:hand;}\n");
					writer.Write(".calendarDayOverDefault {font:11px Tahoma;color:#333333;text-align:center;padding:1px;border:1px solid #333333;cursor:pointer; cursor:hand;}\n");
					writer.Write(".calendarDayTodayDefault {font:bold 11px Tahoma;color:navy;text-align:center;padding:1px;background-color:#99ccee;border:1px solid #ECECEE;cursor:pointer; cursor:hand;}\n");
					writer.Write(".calendarDayTodayOverDefault {font:bold 11px Tahoma;color:navy;text-align:center;padding:1px;background-color:#99ccee;border:1px solid #ECECEE;cursor:pointer; cursor:hand;}\n");
					writer.Write(".calendarDayDisabledDefault {font:11px Tahoma;color:#C0C2C1;text-align:center;padding:1px;border:1px solid #F6F6F6;}\n");
					writer.Write(".calendarDayDisabledOverDefault {font:11px Tahoma;color:#C0C2C1;text-align:center;padding:1px;border:1px solid #F6F6F6;}\n");
					writer.Write(".calendarDaySelectedDefault {font:bold 11px Tahoma;color:maroon;text-align:center;border:1px solid crimson;background-color:gold;}\n");
					writer.Write(".calendarDaySelectedOverDefault {font:bold 11px Tahoma;color:maroon;text-align:center;border:1px solid crimson;background-color:gold;}\n");
					writer.Write(".calendarDaySpecialDefault {font:bold 11px Tahoma;color:crimson;text-align:center;padding:1px;border:0px solid #993766;}\n");
					writer.Write(".calendarDaySpecialOverDefault {font:bold 11px Tahoma;color:crimson;text-align:center;padding:1px;border:0px solid #993766;}\n");
					writer.Write(".calendarDatePickerButtonDefault {cursor:pointer; cursor:hand;vertical-align:bottom;}\n");
					writer.Write("</style>");
					// Marks the block as written for the rest of this page; Page_Unload resets the
					// flag.
					this.IsDefaultStyleRendered = true;
				}
			}

			if(DatePickerMode)
			{
				// An image button is used when a path is set. Both variants share the id _ plus
				// ClientID plus Button and call the client displayCalendar with the click event.
				if(this.DatePickerImagePath != string.Empty) {
					string sDatePickerImagePath = this.DatePickerImagePath;
					sDatePickerImagePath = ResolveUrl(sDatePickerImagePath);

					writer.Write("<img src=\"" + sDatePickerImagePath + "\" id=\"_" + this.ClientID + "" + "Button\" alt=\"" + this.DatePickerImageTooltip + "\" title=\"" + this.DatePickerImageTooltip + "\" class=\"" + CSSDatePickerButton + "\" onclick=\"" + this.ClientID + ".displayCalendar(event);\" />");
				}
				else {
					writer.Write("<span id=\"_" + this.ClientID + "" + "Button\" class=\"" + CSSDatePickerButton + "\" onclick=\"" + this.ClientID + ".displayCalendar(event);\">" + this.DatePickerImageTooltip + "</span>");
				}
			}

			// Two fixed notice blocks; they differ in that message4 has a 150 px width.
			string message1 = "<div style=\"border:2px solid #cccccc; height:45px; font:8pt Verdana; background-color:#eeeeee; text-align:center;\"><a href=\"http://www.vendor.example\">obout Calendar</a><br />Evaluation has expired.<br /><a href=\"http://www.vendor.example/inc/purchase.aspx\">License ...</a></div>";
			string message4 = "<div style=\"border:2px solid #cccccc; width:150px; height:45px; font:8pt Verdana; background-color:#eeeeee; text-align:center;\"><a href=\"http://www.vendor.example\">obout Calendar</a><br />Evaluation has expired.<br /><a href=\"http://www.vendor.example/inc/purchase.aspx\">License ...</a></div>";

			// Records whether the calendar markup was written, so the selector containers below
			// are only added alongside it.
			bool allowContent = false;

			// When both Constants flags are set, the notice replaces the calendar markup and,
			// through displayHtmlMarkup, the init script too.
			if(Constants.SecondExpirationDate && Constants.isTrial)
			{
				writer.Write(message4);
				this.displayHtmlMarkup = false;
			}

			if(this.displayHtmlMarkup)
			{
				allowContent = true;

		   		if(hiddenField != null) 
				{	
					// Rendered by hand, because this Render override does not call the base
					// rendering of child controls.
					hiddenField.RenderControl(writer);
				}

				// The container starts with display:none. In picker mode, clicks inside it stop
				// propagating, so they do not reach handlers further up the page.
				writer.Write("<div id=\"_" + this.ClientID + "" + "Container\" style=\"overflow:hidden;position:relative;display:none;\" class=\"" + CSSCalendar + "\"" + (DatePickerMode == true ? " onclick=\"event.cancelBubble=true; if(event.stopPropagation) {event.stopPropagation();}\"" : "") + ">");
				
				writer.Write("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\">");
				writer.Write("<tr>");
				writer.Write("<td>");
				// Clicks are queued through the client's addToQueue rather than calling
				// prependMonths directly.
				writer.Write("<div class=\"" + CSSArrowLeft + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".prependMonths()');\">" + TextArrowLeft + "</div>");
				writer.Write("</td>");
				writer.Write("<td width=\"100%\">");
				writer.Write("<div class=\"" + CSSTitle + "\">");
				// The title text comes first, then the month and year selector titles, all inside
				// one div.
				writer.Write(this.TitleText);						
				writer.Write(GetMonthSelector());
				writer.Write(GetYearSelector());
				writer.Write("</div>");
				writer.Write("</td>");
				writer.Write("<td>");
				writer.Write("<div class=\"" + CSSArrowRight + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".appendMonths()');\">" + TextArrowRight + "</div>");
				writer.Write("</td>");
				writer.Write("</tr>");
				writer.Write("</table>");

				HttpBrowserCapabilities browser = HttpContext.Current.Request.Browser;
				// Browser check on the type string: any type containing IE gets an 800% wide area,
				// and others get MonthWidth × Columns + MonthMarginWidth pixels, 355 with the
				// defaults.
				if(-1 != browser.Type.IndexOf("IE"))
					writer.Write("<div style=\"position:relative;overflow:hidden;left:0px;width:800%;\">");
				else
					writer.Write("<div style=\"position:relative;overflow:hidden;left:0px;width:" + ((this.MonthWidth * Columns) + this.MonthMarginWidth) + "px;\">");

				// An empty single-row table inside the month area.
				writer.Write("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"position:relative;\"><tr></tr></table>");
				writer.Write("</div>");
				writer.Write(GetTimeSelector());
			}

			// This notice is written inside the container, even when the calendar markup is shown.
			if(Constants.FirstExpirationDate && Constants.isTrial && !Constants.SecondExpirationDate)
				writer.Write(message1);
			
			// Closes the container div opened above.
			writer.Write("</div>");			

			if(allowContent)
			{
				// The selector containers go after the main container closes. Each returns an
				// empty string when its selector is off or uses DropDownList.
				writer.Write(GetYearSelectorContainer());
			}

			if(allowContent)
			{
				writer.Write(GetMonthSelectorContainer());
			}
			
			if(allowContent)
			{
				writer.Write(GetTimeSelectorContainer());
			}

			if(DatePickerMode && allowContent)
			{
				// Extra hidden iframe in picker mode, placed at 0,0.
				writer.Write("<IFRAME id=\"_" + this.ClientID + "iframe\" style=\"DISPLAY:none; POSITION:absolute; LEFT:0px; TOP:0px;\" src=\"javascript:false;\" frameBorder=\"0\" scrolling=\"no\"></IFRAME>");
			}

			// Inside a server form, the script is registered through the helper on AJAX pages and
			// written inline otherwise. Outside a form, the library tag is always written,
			// followed by the init script.
			if(_inForm)
			{
				if(displayHtmlMarkup)
				{
					if(scriptHelper.IsAjax)
						scriptHelper.RegisterStartupScript(this, ClientID, sScript, true);
					else
						writer.Write("<script language=\"javascript\">" + sScript + "</script>");
				}
			}
			else
			{
				writer.Write("<script type=\"text/javascript\" src=\"" + Page.ClientScript.GetWebResourceUrl(this.GetType(), "DrameTec.Calendar2.Resources.oboutCalendar2.min.js") + "\"></script>");
				if(displayHtmlMarkup)
					writer.Write("<script type=\"text/javascript\">" + sScript + "</script>");
			}
		}
		#endregion

		#region HtmlMarkup methods
		/// <summary>
		/// Set once DateChanged has been raised in this request; each request's new control
		/// instance starts it at false.
		/// </summary>
		private bool _eventHandlerCalled;

		/// <summary>
		/// Stored in Session under one fixed key shared by every calendar in the user's session,
		/// not per page or per control. The getter initializes it to false.
		/// </summary>
		private bool IsDefaultStyleRendered
        {
            get
			{
				if (Page.Session["ob_cal_IsDefaultStyleRendered"] == null)
					Page.Session["ob_cal_IsDefaultStyleRendered"] = false;
				return (bool)Page.Session["ob_cal_IsDefaultStyleRendered"];
			}
			set
			{
				Page.Session["ob_cal_IsDefaultStyleRendered"] = value;				
			}
        }

        /// <summary>
        /// Handlers live in the control's Events list under EventDateChanged.
        /// </summary>
        public event DateChangedEventHandler DateChanged 
		{
			add { Events.AddHandler(EventDateChanged, value); }
            remove { Events.RemoveHandler(EventDateChanged, value); }
        }

		/// <summary>
		/// Invokes the handlers, if any, with this control as sender. Derived classes can override
		/// it to act before raising the event or instead of raising it.
		/// </summary>
		protected virtual void OnDateChanged(EventArgs e) 
		{
            DateChangedEventHandler OnDateChangedDelegate = (DateChangedEventHandler) Events[EventDateChanged];
            
			if (OnDateChangedDelegate != null) { OnDateChangedDelegate(this, e); }
        }

		/// <summary>
		/// Each helper builds a fresh CultureInfo from CultureName and asks its default calendar
		/// for one part of the date. With en-US that is the Gregorian calendar, so the parts equal
		/// DateTime's own; with another culture, the year, month and day can differ from the
		/// Gregorian ones.
		/// </summary>
		private int GetYear(DateTime date)
		{
			System.Globalization.Calendar useCalendar = (new System.Globalization.CultureInfo(this.CultureName)).Calendar;
			return  useCalendar.GetYear(date);
        }

        private int GetMonth(DateTime date)
        {
			System.Globalization.Calendar useCalendar = (new System.Globalization.CultureInfo(this.CultureName)).Calendar;
			return  useCalendar.GetMonth(date);
		}
        
        private int GetDate(DateTime date)
        {
			System.Globalization.Calendar useCalendar = (new System.Globalization.CultureInfo(this.CultureName)).Calendar;
			return  useCalendar.GetDayOfMonth(date);
		}

        /// <summary>
        /// Hour, minute and second are read through the same culture calendar as the date parts.
        /// </summary>
        private int GetHour(DateTime date)
        {
			System.Globalization.Calendar useCalendar = (new System.Globalization.CultureInfo(this.CultureName)).Calendar;
			return  useCalendar.GetHour(date);
		}

        private int GetMinute(DateTime date)
        {
			System.Globalization.Calendar useCalendar = (new System.Globalization.CultureInfo(this.CultureName)).Calendar;
			return  useCalendar.GetMinute(date);
		}

        private int GetSecond(DateTime date)
        {
			System.Globalization.Calendar useCalendar = (new System.Globalization.CultureInfo(this.CultureName)).Calendar;
			return  useCalendar.GetSecond(date);
        }
		                                       
		/// <summary>
		/// In HtmlList mode, builds the pop-up list of years. In DropDownList mode, the select in
		/// the title already holds the years, so nothing is returned. Years outside the scroll
		/// window are rendered with display:none.
		/// </summary>
		string GetYearSelectorContainer()
		{
			string htmlYear = "";
			int minYear, maxYear, minYearScroll, maxYearScroll;

			if (ShowYearSelector == false) return String.Empty;
		
			SelectorType st = this.YearSelectorType;
			
			switch(st)
			{
				case SelectorType.DropDownList:
										
					break;
				
				case SelectorType.HtmlList:
					
					// Example with DateFirstMonth in 2024 and no limits: rows 2014 to 2034 are
					// built, and 2021 to 2027 are visible.
					YearSelectorMinMaxYear(out minYear, out maxYear, out minYearScroll, out maxYearScroll);
				
					htmlYear += "<div>";
		
					htmlYear  = htmlYear + "<table cellpadding=\"0\" cellspacing=\"0\" onclick=\"" + this.ClientID + ".knackerevent(event)\" id=\"" + this.ClientID + "_YearSelectorContainer\"  class=\"" + CSSYearSelectorContainer + "\">";
					htmlYear  = htmlYear + "<tr><td onmousedown=\"" + this.ClientID + ".yearSelectorMoveUpScroll('start')\" onmouseup=\"" + this.ClientID + ".yearSelectorMoveUpScroll('end')\" id=\"" + this.ClientID + "_YearSelectorMoveUp\" class=\"" + CSSYearSelectorArrowUp + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".yearSelectorMoveUp()');\">&nbsp;</td></tr>";
				    
					for (int year = minYear; year <= maxYear; year++)
					{
						// The row for DateFirstMonth's year is always visible and has no hover
						// handlers, even when it lies outside the scroll window.
						if (year == GetYear(DateFirstMonth))
						{
							htmlYear  = htmlYear + "<tr year=\"" + year + "\" id=\"" + this.ClientID + "_Year" + year + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectYear(" + year + ")')\" class=\"" + CSSYearSelected + "\"><td>" + year + "</td></tr>";
						}
						else if(year <= maxYearScroll && year >= minYearScroll)
						{
							htmlYear  = htmlYear + "<tr year=\"" + year + "\" id=\"" + this.ClientID + "_Year" + year + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectYear(" + year + ")')\" class=\"" + CSSYearSelector + "\" onmouseover=\"" + this.ClientID + ".setYearSelectorOverEffect(this, '" + CSSYearSelected + "');\" onmouseout=\"" + this.ClientID + ".setYearSelectorOverEffect(this, '" + CSSYearSelector + "');\"><td>" + year + "</td></tr>";
						}
						else
						{
							htmlYear  = htmlYear + "<tr year=\"" + year + "\" style=\"display:none\" id=\"" + this.ClientID + "_Year" + year + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectYear(" + year + ")')\" class=\"" + CSSYearSelector + "\" onmouseover=\"" + this.ClientID + ".setYearSelectorOverEffect(this, '" + CSSYearSelected + "');\" onmouseout=\"" + this.ClientID + ".setYearSelectorOverEffect(this, '" + CSSYearSelector + "');\"><td>" + year + "</td></tr>";
						}
					}
					htmlYear  = htmlYear + "<tr><td onmousedown=\"" + this.ClientID + ".yearSelectorMoveDownScroll('start')\" onmouseup=\"" + this.ClientID + ".yearSelectorMoveDownScroll('end')\" id=\"" + this.ClientID + "_YearSelectorMoveDown\" class=\"" + CSSYearSelectorArrowDown + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".yearSelectorMoveDown()');\">&nbsp;</td></tr>";
					htmlYear = htmlYear + "</table>";					
					// Hidden iframe placed after the list table.
					htmlYear = htmlYear + "<iframe id=\"_" + this.ClientID + "_YearSelectorIframe\" style=\"display:none;position:absolute;left:0px;top:0px;\" src=\"javascript:false;\" frameBorder=\"0\" scrolling=\"no\"></iframe>";

					htmlYear += "</div>";

					break;
			}
					
			return htmlYear;
		}

		/// <summary>
		/// Returns the year control placed inside the title: a select in DropDownList mode, or a
		/// clickable div in HtmlList mode.
		/// </summary>
		string GetYearSelector()
		{
			string htmlYear = "";
			int minYear, maxYear, year;

			if (ShowYearSelector == false) return String.Empty;
		
			SelectorType st = this.YearSelectorType;

			switch(st)
			{
				case SelectorType.DropDownList:
					// The select's change handler queues selectYear with the chosen year parsed as
					// a base-10 integer.
					htmlYear = "<select id=\"_" + this.ClientID + "Year\" onChange=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectYear(' + parseInt(this.options[this.selectedIndex].value,10) + ');');\">";
					
					// Without DateMin or DateMax the list covers 10 years either side of the first
					// shown year. With DateFirstMonth in 2024, that is 2014 to 2034. With limits
					// set, their years in CultureName's calendar are used.
					YearSelectorMinMaxYear(out minYear, out maxYear);

					for (year = minYear; year <= maxYear; year++) {
						if (year == GetYear(DateFirstMonth))
						{
							htmlYear = htmlYear + "<option value=\"" + year + "\" selected=\"true\">" + year + "</option>";
						}
						else
						{
							htmlYear = htmlYear + "<option value=\"" + year + "\">" + year + "</option>";
						}
					}
					htmlYear = htmlYear + "</select>";
					
					break;
				
				case SelectorType.HtmlList:

					this.YearSelectorMinMaxYear(out minYear, out maxYear);

					// The div carries the year range in its minYear and maxYear attributes.
					htmlYear = "<div id=\"" + this.ClientID + "_YearSelectorTitle\" minYear=\"" + minYear + "\" maxYear=\"" + maxYear + "\" class=\"" + CSSYearSelectorTitle + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".displayYearSelector()')\">";

					// Writes DateFirstMonth's year as the div text. If that year is outside
					// minYear to maxYear, as when DateMin falls in a later year, the div is empty.
					for (year = minYear; year <= maxYear; year++)
					{
						if (year == GetYear(DateFirstMonth))
						{
							htmlYear = htmlYear + year;
						}
					}

					htmlYear = htmlYear + "</div>";
					
					break;
			}
			
			return htmlYear;
			
		}

		/// <summary>
		/// Computes the full range, then the visible scroll window clamped into that range.
		/// Example: DateFirstMonth in 2024, DateMin in 2023 and no scroll settings give a range of
		/// 2023 to 2034 and a window from 2021, clamped to 2023, up to 2027.
		/// </summary>
		private void YearSelectorMinMaxYear(out int minYear, out int maxYear, out int minYearScroll, out int maxYearScroll)
		{
			YearSelectorMinMaxYear(out minYear, out maxYear);

			minYearScroll = YearMinScroll == DateTime.MinValue.Year ? GetYear(DateFirstMonth) - 3 : YearMinScroll;
			minYearScroll = minYearScroll < minYear ? minYear : minYearScroll;
			maxYearScroll = YearMaxScroll == DateTime.MinValue.Year ? GetYear(DateFirstMonth) + 3 : YearMaxScroll;
			maxYearScroll = maxYearScroll > maxYear ? maxYear : maxYearScroll;
		}

		private void YearSelectorMinMaxYear(out int minYear, out int maxYear)
		{
			// Limits are converted to years of CultureName's calendar; without them, the range is
			// ten years either side of DateFirstMonth's year.
			minYear = DateMin == DateTime.MinValue ? GetYear(DateFirstMonth) - 10 :  GetYear(DateMin);
			maxYear = DateMax == DateTime.MinValue ? GetYear(DateFirstMonth) + 10 : GetYear(DateMax);
		}

		/// <summary>
		/// Builds the HtmlList pop-up list of the twelve months, indexed 0 to 11; DropDownList
		/// returns an empty string.
		/// </summary>
		string GetMonthSelectorContainer()
		{
			string htmlMonth = "";

			if (ShowMonthSelector == false) return String.Empty;
		
			SelectorType st = this.MonthSelectorType;
			
			switch(st)
			{
				case SelectorType.DropDownList:
										
					break;
				
				case SelectorType.HtmlList:
										
					htmlMonth = htmlMonth + "<div>";
					htmlMonth = htmlMonth + "<table cellpadding=\"0\" cellspacing=\"0\" onclick=\"" + this.ClientID + ".knackerevent(event)\" id=\"" + this.ClientID + "_MonthSelectorContainer\"  class=\"" + CSSMonthSelectorContainer + "\">";
					
					for (int month = 0; month < 12; month++)
					{
						// Row values are zero-based, so month 2 is March; the current row is found
						// with GetMonth(DateFirstMonth) - 1.
						if (month == GetMonth(DateFirstMonth) - 1)
						{
							// Names come from FullMonthNames split on commas. Only indices 0 to 11
							// are used, so the empty 13th part of the default list is never shown.
							htmlMonth = htmlMonth + "<tr month=\"" + month + "\" id=\"" + this.ClientID + "_Month" + month + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMonth(" + month + ")')\" class=\"" + CSSMonthSelected + "\"><td>" + this.FullMonthNames.Split(',')[month] + "</td></tr>";
						}
						else
						{
							htmlMonth = htmlMonth + "<tr month=\"" + month + "\" id=\"" + this.ClientID + "_Month" + month + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMonth(" + month + ")')\" class=\"" + CSSMonthSelector + "\" onmouseover=\"" + this.ClientID + ".setMonthSelectorOverEffect(this, '" + CSSMonthSelected + "');\" onmouseout=\"" + this.ClientID + ".setMonthSelectorOverEffect(this, '" + CSSMonthSelector + "');\"><td>" + this.FullMonthNames.Split(',')[month] + "</td></tr>";
						}
					}
					htmlMonth = htmlMonth + "</table>";
					htmlMonth = htmlMonth + "<iframe id=\"_" + this.ClientID + "_MonthSelectorIframe\" style=\"display:none;position:absolute;left:0px;top:0px;\" src=\"javascript:false;\" frameBorder=\"0\" scrolling=\"no\"></iframe>";
					htmlMonth = htmlMonth + "</div>";
					break;
			}
					
			return htmlMonth;
		}

		/// <summary>
		/// Month control for the title: a select of the twelve names, or a clickable div showing
		/// the current month name.
		/// </summary>
		string GetMonthSelector()
		{
			string htmlMonth = "";

			if (ShowMonthSelector == false) return String.Empty;
		
			SelectorType st = this.MonthSelectorType;

			switch(st)
			{
				case SelectorType.DropDownList:
					htmlMonth = "<select id=\"_" + this.ClientID + "Month\" onChange=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMonth(' + parseInt(this.options[this.selectedIndex].value,10) + ');');\">";
					
					for (int month = 0; month < 12; month++)
					{
						if (month == GetMonth(DateFirstMonth) - 1)
						{
							htmlMonth = htmlMonth + "<option value=\"" + month + "\" selected=\"true\">" + this.FullMonthNames.Split(',')[month] + "</option>";
						}
						else
						{
							htmlMonth = htmlMonth + "<option value=\"" + month + "\">" + this.FullMonthNames.Split(',')[month] + "</option>";
						}
					}
					htmlMonth = htmlMonth + "</select>";
					
					break;
				
				case SelectorType.HtmlList:

					htmlMonth = "<div id=\"" + this.ClientID + "_MonthSelectorTitle\" class=\"" + CSSMonthSelectorTitle + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".displayMonthSelector()')\">";

					for (int month = 0; month < 12; month++)
					{
						if (month == GetMonth(DateFirstMonth) - 1)
						{
							htmlMonth = htmlMonth + this.FullMonthNames.Split(',')[month];
						}
					}

					htmlMonth = htmlMonth + "</div>";
					
					break;
			}
			
			return htmlMonth;
			
		}

		/// <summary>
		/// Builds the time display inside the calendar container. Values come from SelectedDate's
		/// own Hour, Minute and Second, so with no selection the display shows 00:00:00.
		/// </summary>
		string GetTimeSelector()
		{
			if (ShowTimeSelector == false) return String.Empty;

			StringBuilder htmlTime = new StringBuilder();
			StringBuilder htmlMinute = new StringBuilder();	
			StringBuilder htmlSecond = new StringBuilder();	
			StringBuilder htmlHour = new StringBuilder();	

			string htmlTimeSelect;
			htmlTime.Append("<div style=\"text-align:center;width:100%;\">");

			SelectorType st = this.TimeSelectorType;
			
			switch(st)
			{
				case SelectorType.DropDownList:
									
					// Minutes and seconds share one loop of 60. Options show two digits, for
					// example 5 as 05, while their values stay plain numbers.
					for (int i = 0; i < 60; i++)
					{
						if (i == SelectedDate.Minute) htmlMinute.Append(string.Format("<option selected='true' value='{0}'>{1}</option>", i.ToString(), i.ToString("#00")));
						else htmlMinute.Append(string.Format("<option value='{0}'>{1}</option>", i.ToString(), i.ToString("#00")));
						if (i == SelectedDate.Second) htmlSecond.Append(string.Format("<option selected='true' value='{0}'>{1}</option>", i.ToString(), i.ToString("#00")));
						else htmlSecond.Append(string.Format("<option value='{0}'>{1}</option>", i.ToString(), i.ToString("#00")));

					}
					for (int i = 0; i < 24; i++)
					{
						if (i == SelectedDate.Hour) htmlHour.Append(string.Format("<option selected='true' value='{0}'>{1}</option>", i.ToString(), i.ToString("#00")));
						else htmlHour.Append(string.Format("<option value='{0}'>{1}</option>", i.ToString(), i.ToString("#00")));
					}
					
					// A colon is written only between shown parts: with hours hidden and minutes
					// and seconds shown, the result is mm:ss.
					if (ShowHourSelector) htmlTime.Append("<select onchange=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectHour(' + parseInt(this.options[this.selectedIndex].value,10) + ')')\" id='_" + this.ClientID + "Hour'>" + htmlHour + "</select>");
					if (ShowMinuteSelector) { if (ShowHourSelector) htmlTime.Append(":"); htmlTime.Append("<select onchange=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMinute(' + parseInt(this.options[this.selectedIndex].value,10) + ')')\" id='_" + this.ClientID + "Minute'>" + htmlMinute + "</select>"); }	
					if (ShowSecondSelector) { if (ShowHourSelector || ShowMinuteSelector) htmlTime.Append(":"); htmlTime.Append("<select onchange=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectSecond(' + parseInt(this.options[this.selectedIndex].value,10) + ')')\" id='_" + this.ClientID + "Second'>" + htmlSecond + "</select>"); }	
					break;
				
				case SelectorType.HtmlList:

					htmlHour.Append("<div style=\"display:inline;\" id=\"" + this.ClientID + "_HourSelectorTitle\" class=\"" + CSSHourSelectorTitle + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".displayHourSelector()')\">");
	
					// Appends only the entry equal to SelectedDate.Hour, that is, the current hour
					// in two digits.
					for (int i = 0; i <= 24; i++)
					{
						if (i == SelectedDate.Hour) htmlHour.Append(i.ToString("#00"));
					}
					
					htmlHour.Append("</div>");
					
					htmlMinute.Append("<div style=\"display:inline;\" id=\"" + this.ClientID + "_MinuteSelectorTitle\" class=\"" + CSSMinuteSelectorTitle + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".displayMinuteSelector()')\">");
	
					for (int i = 0; i <= 59; i++)
					{
						if (i == SelectedDate.Minute) htmlMinute.Append(i.ToString("#00"));
					}
					
					htmlMinute.Append("</div>");
					
					
					htmlSecond.Append("<div style=\"display:inline;\" id=\"" + this.ClientID + "_SecondSelectorTitle\" class=\"" + CSSSecondSelectorTitle + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".displaySecondSelector()')\">");
	
					for (int i = 0; i <= 59; i++)
					{
						if (i == SelectedDate.Second) htmlSecond.Append(i.ToString("#00"));
					}
					
					htmlSecond.Append("</div>");

					if (ShowHourSelector) htmlTime.Append(htmlHour);
					if (ShowMinuteSelector) { if (ShowHourSelector) htmlTime.Append(":"); htmlTime.Append(htmlMinute); }	
					if (ShowSecondSelector) { if (ShowHourSelector || ShowMinuteSelector) htmlTime.Append(":"); htmlTime.Append(htmlSecond); }	
					break;

			}

			// The set-time link is added only in picker mode, and only when some time part is
			// shown.
			if(DatePickerMode && (ShowHourSelector || ShowMinuteSelector || ShowSecondSelector))
			{
				htmlTimeSelect = "<a class=\"" + CSSSelectTime + "\" href=\"javascript:" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectTime()')\">" + this.TextSelectTime + "</a>";
				htmlTime.Append(htmlTimeSelect);
			}

			htmlTime.Append("</div>");

			return htmlTime.ToString();
		}

		/// <summary>
		/// Picks a visible window of seven values, three on each side of the current one, shifted
		/// to stay inside 0 to 23 or 0 to 59. For hours, 2 gives 0 to 6, 10 gives 7 to 13 and 22
		/// gives 17 to 23; for minutes, 58 gives 53 to 59.
		/// </summary>
		void GetMinMaxTime(int curTime, out int minTime, out int maxTime, bool isHour)
		{
			const int stackSize = 3;	// how many items are above and below selected?

			if(isHour)
			{
				if(curTime <= stackSize)
				{
					minTime = 0;
					maxTime = minTime + (stackSize * 2);
				}
				else if(curTime <= 23 - stackSize)
				{
					minTime = curTime - stackSize;
					maxTime = minTime + (stackSize * 2);
				}					
				else
				{
					minTime = 23 - (stackSize * 2);
					maxTime = minTime + (stackSize * 2);
				}
			}
			else
			{
				if(curTime <= stackSize)
				{
					minTime = 0;
					maxTime = minTime + (stackSize * 2);
				}
				else if(curTime <= 59 - stackSize)
				{
					minTime = curTime - stackSize;
					maxTime = minTime + (stackSize * 2);
				}					
				else
				{
					minTime = 59 - (stackSize * 2);
					maxTime = minTime + (stackSize * 2);
				}
			}
		}
		
		/// <summary>
		/// Builds HtmlList pop-up lists for hour, minute and second, each with arrow rows and a
		/// hidden iframe. Only the parts whose Show flag is true are appended, without separators.
		/// DropDownList returns an empty string.
		/// </summary>
		string GetTimeSelectorContainer()
		{
			if (ShowTimeSelector == false) return String.Empty;
			
			StringBuilder htmlTime = new StringBuilder();
			StringBuilder htmlHour = new StringBuilder();
			StringBuilder htmlMinute = new StringBuilder();
			StringBuilder htmlSecond = new StringBuilder();

			SelectorType st = this.TimeSelectorType;
			
			switch(st)
			{
				case SelectorType.DropDownList:

					break;
				case SelectorType.HtmlList:
					int minTime;
					int maxTime;
                        
					// Hour
					htmlHour.Append("<div>");
		
					htmlHour.Append("<table cellpadding=\"0\" cellspacing=\"0\" onclick=\"" + this.ClientID + ".knackerevent(event)\" id=\"" + this.ClientID + "_HourSelectorContainer\"  class=\"" + CSSHourSelectorContainer + "\">");
					htmlHour.Append("<tr><td onmousedown=\"" + this.ClientID + ".hourSelectorMoveUpScroll('start')\" onmouseup=\"" + this.ClientID + ".hourSelectorMoveUpScroll('end')\" id=\"" + this.ClientID + "_HourSelectorMoveUp\" class=\"" + CSSHourSelectorArrowUp + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".hourSelectorMoveUp()');\">&nbsp;</td></tr>");
				    
					// Rows outside the window from GetMinMaxTime are hidden; the selected row is
					// visible regardless.
					GetMinMaxTime(this.SelectedDate.Hour, out minTime, out maxTime, true);
					
					for (int hour = 0; hour <= 23; hour++)
					{
						if (hour == SelectedDate.Hour)
						{
							htmlHour.Append("<tr hour=\"" + hour + "\" id=\"" + this.ClientID + "_Hour" + hour + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectHour(" + hour + ")')\" class=\"" + CSSHourSelected + "\"><td>" + (hour.ToString("#00")) + "</td></tr>");
						}
						else if(hour <= maxTime && hour >= minTime)
						{
							htmlHour.Append("<tr hour=\"" + hour + "\" id=\"" + this.ClientID + "_Hour" + hour + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectHour(" + hour + ")')\" class=\"" + CSSHourSelector + "\" onmouseover=\"" + this.ClientID + ".setHourSelectorOverEffect(this, '" + CSSHourSelected + "');\" onmouseout=\"" + this.ClientID + ".setHourSelectorOverEffect(this, '" + CSSHourSelector + "');\"><td>" + (hour.ToString("#00")) + "</td></tr>");
						}
						else
						{
							htmlHour.Append("<tr hour=\"" + hour + "\" style=\"display:none\" id=\"" + this.ClientID + "_Hour" + hour + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectHour(" + hour + ")')\" class=\"" + CSSHourSelector + "\" onmouseover=\"" + this.ClientID + ".setHourSelectorOverEffect(this, '" + CSSHourSelected + "');\" onmouseout=\"" + this.ClientID + ".setHourSelectorOverEffect(this, '" + CSSHourSelector + "');\"><td>" + (hour.ToString("#00")) + "</td></tr>");
						}
					}
					
					htmlHour.Append("<tr><td onmousedown=\"" + this.ClientID + ".hourSelectorMoveDownScroll('start')\" onmouseup=\"" + this.ClientID + ".hourSelectorMoveDownScroll('end')\" id=\"" + this.ClientID + "_HourSelectorMoveDown\" class=\"" + CSSHourSelectorArrowDown + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".hourSelectorMoveDown()');\">&nbsp;</td></tr>");
					htmlHour.Append("</table>");					
					htmlHour.Append("<iframe id=\"_" + this.ClientID + "_HourSelectorIframe\" style=\"display:none;position:absolute;left:0px;top:0px;\" src=\"javascript:false;\" frameBorder=\"0\" scrolling=\"no\"></iframe>");

					htmlHour.Append("</div>");

					// Minute
										
					htmlMinute.Append("<div>");

					htmlMinute.Append("<table cellpadding=\"0\" cellspacing=\"0\" onclick=\"" + this.ClientID + ".knackerevent(event)\" id=\"" + this.ClientID + "_MinuteSelectorContainer\"  class=\"" + CSSMinuteSelectorContainer + "\">");
					htmlMinute.Append("<tr><td onmousedown=\"" + this.ClientID + ".minuteSelectorMoveUpScroll('start')\" onmouseup=\"" + this.ClientID + ".minuteSelectorMoveUpScroll('end')\" id=\"" + this.ClientID + "_MinuteSelectorMoveUp\" class=\"" + CSSMinuteSelectorArrowUp + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".minuteSelectorMoveUp()');\">&nbsp;</td></tr>");
				    
					GetMinMaxTime(this.SelectedDate.Minute, out minTime, out maxTime, false);
					
					for (int minute = 0; minute <= 59; minute++)
					{
						if (minute == SelectedDate.Minute)
						{
							htmlMinute.Append("<tr minute=\"" + minute + "\" id=\"" + this.ClientID + "_Minute" + minute + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMinute(" + minute + ")')\" class=\"" + CSSMinuteSelected + "\"><td>" + minute.ToString("#00") + "</td></tr>");
						}
						else if(minute <= maxTime && minute >= minTime)
						{
							htmlMinute.Append("<tr minute=\"" + minute + "\" id=\"" + this.ClientID + "_Minute" + minute + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMinute(" + minute + ")')\" class=\"" + CSSMinuteSelector + "\" onmouseover=\"" + this.ClientID + ".setMinuteSelectorOverEffect(this, '" + CSSMinuteSelected + "');\" onmouseout=\"" + this.ClientID + ".setMinuteSelectorOverEffect(this, '" + CSSMinuteSelector + "');\"><td>" + minute.ToString("#00") + "</td></tr>");
						}
						else
						{
							htmlMinute.Append("<tr minute=\"" + minute + "\" style=\"display:none\" id=\"" + this.ClientID + "_Minute" + minute + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectMinute(" + minute + ")')\" class=\"" + CSSMinuteSelector + "\" onmouseover=\"" + this.ClientID + ".setMinuteSelectorOverEffect(this, '" + CSSMinuteSelected + "');\" onmouseout=\"" + this.ClientID + ".setMinuteSelectorOverEffect(this, '" + CSSMinuteSelector + "');\"><td>" + minute.ToString("#00") + "</td></tr>");
						}
					}
					htmlMinute.Append("<tr><td onmousedown=\"" + this.ClientID + ".minuteSelectorMoveDownScroll('start')\" onmouseup=\"" + this.ClientID + ".minuteSelectorMoveDownScroll('end')\" id=\"" + this.ClientID + "_MinuteSelectorMoveDown\" class=\"" + CSSMinuteSelectorArrowDown + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".minuteSelectorMoveDown()');\">&nbsp;</td></tr>");
					htmlMinute.Append("</table>");					
					htmlMinute.Append("<iframe id=\"_" + this.ClientID + "_MinuteSelectorIframe\" style=\"display:none;position:absolute;left:0px;top:0px;\" src=\"javascript:false;\" frameBorder=\"0\" scrolling=\"no\"></iframe>");

					htmlMinute.Append("</div>");

					// Second
										
					htmlSecond.Append("<div>");
		
					htmlSecond.Append("<table cellpadding=\"0\" cellspacing=\"0\" onclick=\"" + this.ClientID + ".knackerevent(event)\" id=\"" + this.ClientID + "_SecondSelectorContainer\"  class=\"" + CSSSecondSelectorContainer + "\">");
					htmlSecond.Append("<tr><td onmousedown=\"" + this.ClientID + ".secondSelectorMoveUpScroll('start')\" onmouseup=\"" + this.ClientID + ".secondSelectorMoveUpScroll('end')\" id=\"" + this.ClientID + "_SecondSelectorMoveUp\" class=\"" + CSSSecondSelectorArrowUp + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".secondSelectorMoveUp()');\">&nbsp;</td></tr>");
				    
					GetMinMaxTime(this.SelectedDate.Second, out minTime, out maxTime, false);
					
					for (int second = 0; second <= 59; second++)
					{
						if (second == SelectedDate.Second)
						{
							htmlSecond.Append("<tr second=\"" + second + "\" id=\"" + this.ClientID + "_Second" + second + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectSecond(" + second + ")')\" class=\"" + CSSSecondSelected + "\"><td>" + second.ToString("#00") + "</td></tr>");
						}
						else if(second <= maxTime && second >= minTime)
						{
							htmlSecond.Append("<tr second=\"" + second + "\" id=\"" + this.ClientID + "_Second" + second + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectSecond(" + second + ")')\" class=\"" + CSSSecondSelector + "\" onmouseover=\"" + this.ClientID + ".setSecondSelectorOverEffect(this, '" + CSSSecondSelected + "');\" onmouseout=\"" + this.ClientID + ".setSecondSelectorOverEffect(this, '" + CSSSecondSelector + "');\"><td>" + second.ToString("#00") + "</td></tr>");
						}
						else
						{
							htmlSecond.Append("<tr second=\"" + second + "\" style=\"display:none\" id=\"" + this.ClientID + "_Second" + second + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".selectSecond(" + second + ")')\" class=\"" + CSSSecondSelector + "\" onmouseover=\"" + this.ClientID + ".setSecondSelectorOverEffect(this, '" + CSSSecondSelected + "');\" onmouseout=\"" + this.ClientID + ".setSecondSelectorOverEffect(this, '" + CSSSecondSelector + "');\"><td>" + second.ToString("#00") + "</td></tr>");
						}
					}
					htmlSecond.Append("<tr><td onmousedown=\"" + this.ClientID + ".secondSelectorMoveDownScroll('start')\" onmouseup=\"" + this.ClientID + ".secondSelectorMoveDownScroll('end')\" id=\"" + this.ClientID + "_SecondSelectorMoveDown\" class=\"" + CSSSecondSelectorArrowDown + "\" onclick=\"" + this.ClientID + ".addToQueue('" + this.ClientID + ".secondSelectorMoveDown()');\">&nbsp;</td></tr>");
					htmlSecond.Append("</table>");					
					htmlSecond.Append("<iframe id=\"_" + this.ClientID + "_SecondSelectorIframe\" style=\"display:none;position:absolute;left:0px;top:0px;\" src=\"javascript:false;\" frameBorder=\"0\" scrolling=\"no\"></iframe>");

					htmlSecond.Append("</div>");

					if (ShowHourSelector) htmlTime.Append(htmlHour);
					if (ShowMinuteSelector) htmlTime.Append(htmlMinute);			
					if (ShowSecondSelector) htmlTime.Append(htmlSecond);			

					break;

			}

			return htmlTime.ToString();
		}
		#endregion

		#region Find the text box

		/// <summary>
		/// Depth-first search in child order, starting from where. A control matches when its type
		/// is exactly type or derives directly from it; deeper subclasses do not match. An empty id
		/// matches any control of the type. Returns null when nothing matches or when where is
		/// null.
		/// </summary>
		private object findControl(Control where, Type type, string id)
		{
			if (where == null) return null;

			foreach (Control cc in where.Controls)
			{
				
				if ((cc.GetType() == type || cc.GetType().BaseType==type) &&
					(cc.ID == id || id == ""))
					return cc;

				if (cc.HasControls())
				{
					// Recurses into a control's children before moving to its next sibling, so the
					// first match in document order wins.
					object o = findControl(cc, type, id);
					if (o != null) return o;
				}
			}

			return null;
		}	
		#endregion

		/// <summary>
		/// Attached in OnPreRender. It clears the shared session flag, so the first calendar of the
		/// next request writes the default style block again.
		/// </summary>
		private void Page_Unload(object sender, EventArgs e)
		{
			this.IsDefaultStyleRendered = false;
		}
	}
}
