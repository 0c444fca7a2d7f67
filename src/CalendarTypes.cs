using System;
using System.ComponentModel.Design;
using System.Resources;
using System.Web;
using System.Web.UI;
namespace DrameTec.Calendar2 {
		/// <summary>
		/// The calendar alignment enumeration.
		/// </summary>
		public enum Align{Cursor, Above, Under, Left, Right};

		/// <summary>
		/// The calendar selector type enumaration.
		/// </summary>
		public enum SelectorType{DropDownList, HtmlList};

		/// <summary>
		/// The calendar event handler delegate.
		/// </summary>
		public delegate void DateChangedEventHandler(object sender, EventArgs e);

}
