using System;
using System.ComponentModel;
using System.Web.UI;

namespace DrameTec.Calendar2
{
	/// <summary>
	/// Represents a special date that can be handled by the Calendar2 control.
	/// </summary>
	[ToolboxItem(false)]
	// CLS compliance
	[System.CLSCompliant(true)]
	public class SpecialDate : Control
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SpecialDate()
		{
		}

		///<summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="specialDate">Special date.</param>
		public SpecialDate(DateTime specialDate)
		{
			// Only the date part is kept; the time of day in specialDate is dropped.
			Year = specialDate.Year;
			Month = specialDate.Month;
			Day = specialDate.Day;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="specialDate">Special date.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		public SpecialDate(DateTime specialDate, string ToolTip)
		{
			Year = specialDate.Year;
			Month = specialDate.Month;
			Day = specialDate.Day;
			this.ToolTip = ToolTip;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="specialDate">Special date.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		///<param name="CSSClass">Special date CSS class name.</param>
		public SpecialDate(DateTime specialDate, string ToolTip, string CSSClass)
		{
			Year = specialDate.Year;
			Month = specialDate.Month;
			Day = specialDate.Day;
			this.ToolTip = ToolTip;
			this.CSSClass = CSSClass;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="specialDate">Special date.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		///<param name="CSSClass">Special date CSS class name.</param>
		///<param name="Url">Special date URL.</param>
		public SpecialDate(DateTime specialDate, string ToolTip, string CSSClass, string Url)
		{
			Year = specialDate.Year;
			Month = specialDate.Month;
			Day = specialDate.Day;
			this.ToolTip = ToolTip;
			this.CSSClass = CSSClass;
			// With no hover class given, the hover class copies CSSClass, so the day keeps its
			// look under the mouse.
			CSSClassOver = CSSClass;
			this.Url = Url;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="specialDate">Special date.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		///<param name="CSSClass">Special date CSS class name.</param>
		///<param name="CSSClassOver">Special date CSS class name when the mouse is over.</param>
		///<param name="Url">Special date URL.</param>
		public SpecialDate(DateTime specialDate, string ToolTip, string CSSClass, string CSSClassOver, string Url)
		{
			Year = specialDate.Year;
			Month = specialDate.Month;
			Day = specialDate.Day;
			this.ToolTip = ToolTip;
			this.CSSClass = CSSClass;
			this.CSSClassOver = CSSClassOver;
			this.Url = Url;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="Year">Special date year.</param>
		///<param name="Month">Special date month.</param>
		///<param name="Day">Special date day.</param>
		public SpecialDate(int Year, int Month, int Day)
		{
			// No range check is made here; the numbers are stored as given and are only compared
			// field by field, never turned into a DateTime.
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="Year">Special date year.</param>
		///<param name="Month">Special date month.</param>
		///<param name="Day">Special date day.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		public SpecialDate(int Year, int Month, int Day, string ToolTip)
		{
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
			this.ToolTip = ToolTip;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="Year">Special date year.</param>
		///<param name="Month">Special date month.</param>
		///<param name="Day">Special date day.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		///<param name="CSSClass">Special date CSS class name.</param>
		public SpecialDate(int Year, int Month, int Day, string ToolTip, string CSSClass)
		{
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
			this.ToolTip = ToolTip;
			this.CSSClass = CSSClass;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="Year">Special date year.</param>
		///<param name="Month">Special date month.</param>
		///<param name="Day">Special date day.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		///<param name="CSSClass">Special date CSS class name.</param>
		///<param name="Url">Special date URL.</param>
		public SpecialDate(int Year, int Month, int Day, string ToolTip, string CSSClass, string Url)
		{
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
			this.ToolTip = ToolTip;
			this.CSSClass = CSSClass;
			// As in the DateTime overload, the hover class defaults to CSSClass when none is
			// given.
			CSSClassOver = CSSClass;
			this.Url = Url;
		}

		/// <summary>
		/// Constructor with DateTime parameters.
		/// </summary>
		///<param name="Year">Special date year.</param>
		///<param name="Month">Special date month.</param>
		///<param name="Day">Special date day.</param>
		///<param name="ToolTip">Special date tool tip.</param>
		///<param name="CSSClass">Special date CSS class name.</param>
		///<param name="CSSClassOver">Special date CSS class name when the mouse is over.</param>
		///<param name="Url">Special date URL.</param>
		public SpecialDate(int Year, int Month, int Day, string ToolTip, string CSSClass, string CSSClassOver, string Url)
		{
			this.Year = Year;
			this.Month = Month;
			this.Day = Day;
			this.ToolTip = ToolTip;
			this.CSSClass = CSSClass;
			this.CSSClassOver = CSSClassOver;
			this.Url = Url;
		}

		/// <summary>
		/// Determines whether the specified Object is equal to the current Object.
		/// </summary>
		///<param name="obj">The Object to compare with the current Object.</param>
		///<returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			SpecialDate other = obj as SpecialDate;
			// Only Year, Month and Day take part, so two special dates on the same day are equal
			// even when their ToolTip, CSSClass, CSSClassOver or Url differ.
			return other != null && Year == other.Year && Month == other.Month && Day == other.Day;
		}

		/// <summary>
		/// Gets or sets the special date year.
		/// </summary>
		///<value>
		/// The year of the special date.
		///</value>
		[Category("Settings"),
		Description("Special date year."),
		Bindable(true),
		DefaultValue("")
		]
		public int Year
		{
			get
			{
				object year = ViewState["Year"];
				// An unset year reads as the current year, looked up on every read, so an unset
				// special date follows today rather than being fixed when it was created.
				return (year == null) ? DateTime.Today.Year : (int) year;
			}
			set
			{
				// Values go to ViewState, so they persist with the control's view state; the
				// getter's int cast relies on this setter being the only writer of the key.
				ViewState["Year"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the special date month.
		/// </summary>
		///<value>
		/// The month of the special date.
		///</value>
		[Category("Settings"),
		Description("Special date month."),
		Bindable(true),
		DefaultValue("")
		]
		public int Month
		{
			get
			{
				object month = ViewState["Month"];
				// An unset month falls back to the current month on each read. Month and Day fall
				// back separately, so a set Day can pair with a month it does not exist in.
				return (month == null) ? DateTime.Today.Month : (int) month;
			}
			set
			{
				ViewState["Month"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the special date day.
		/// </summary>
		///<value>
		/// The day of the special date.
		///</value>
		[Category("Settings"),
		Description("Special date day."),
		Bindable(true),
		DefaultValue("")
		]
		public int Day
		{
			get
			{
				object day = ViewState["Day"];
				// An unset day falls back to today's day on each read, like Year and Month.
				return (day == null) ? DateTime.Today.Day : (int) day;
			}
			set
			{
				ViewState["Day"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the special date tool tip.
		/// </summary>
		///<value>
		/// The special date tool tip.
		///</value>
		[Category("Settings"),
		Description("Special date tooltip."),
		Bindable(true),
		DefaultValue(""),
		]
		public string ToolTip
		{
			get
			{
				string toolTip = (string) ViewState["ToolTip"];
				// A null tooltip, whether never set or set to null, reads back as an empty string,
				// so callers never receive null.
				return (toolTip == null) ? String.Empty : toolTip;
			}
			set
			{
				ViewState["ToolTip"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the special date class name.
		/// </summary>
		///<value>
		/// The special date class name.
		///</value>
		[Category("Appearance"),
		Description("CSS class name to apply to this special date."),
		Bindable(true),
		DefaultValue(""),
		]
		public string CSSClass
		{
			get
			{
				string cssClass = (string) ViewState["CSSClass"];
				// Null reads back as an empty string, so an unset class yields an empty class name
				// rather than null.
				return (cssClass == null) ? String.Empty : cssClass;
			}
			set
			{
				ViewState["CSSClass"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the special date class name when the mouse is over.
		/// </summary>
		///<value>
		/// The special date class name when the mouse is over.
		///</value>
		[Category("Appearance"),
		Description("CSS class name to apply to this special date when the mouse is over."),
		Bindable(true),
		DefaultValue(""),
		]
		public string CSSClassOver
		{
			get
			{
				string cssClassOver = (string) ViewState["CSSClassOver"];
				// Null reads back as an empty string, like CSSClass.
				return (cssClassOver == null) ? String.Empty : cssClassOver;
			}
			set
			{
				ViewState["CSSClassOver"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the special date URL.
		/// </summary>
		///<value>
		/// The special date URL.
		///</value>
		[Category("Settings"),
		Description("Special date URL."),
		Bindable(true),
		DefaultValue("")
		]
		public string Url
		{
			get
			{
				string url = (string) ViewState["Url"];
				// Null reads back as an empty string, so an unset Url yields an empty string
				// rather than null.
				return (url == null) ? String.Empty : url;
			}
			set
			{
				ViewState["Url"] = value;
			}
		}
	}
}
