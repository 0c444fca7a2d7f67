using System;

namespace DrameTec.Calendar2
{
	/// <summary>
	/// The trial check that Render reads. This build is a trial: once the first evaluation end date
	/// has passed Render adds a notice under the calendar, and once the second one has passed it
	/// writes only the "Evaluation has expired" notice in place of the calendar.
	/// </summary>
	internal sealed class Constants
	{
		private Constants()
		{
		}

		#region Evaluation end dates
		/// <summary>
		/// The fixed end of the first evaluation period.
		/// </summary>
		private static readonly DateTime firstExpiration = new DateTime(2009, 6, 30);

		/// <summary>
		/// The fixed end of the second evaluation period, after the first.
		/// </summary>
		private static readonly DateTime secondExpiration = new DateTime(2009, 7, 31);
		#endregion

		#region isTrial
		/// <summary>
		/// True: this is a trial build.
		/// </summary>
		internal static bool isTrial
		{
			get { return true; }
		}
		#endregion

		#region FirstExpirationDate
		/// <summary>
		/// True when the first evaluation end date has passed.
		/// </summary>
		internal static bool FirstExpirationDate
		{
			get { return DateTime.Today > firstExpiration; }
		}
		#endregion

		#region SecondExpirationDate
		/// <summary>
		/// True when the second evaluation end date has passed.
		/// </summary>
		internal static bool SecondExpirationDate
		{
			get { return DateTime.Today > secondExpiration; }
		}
		#endregion
	}
}
