/*
 * Shared string constants: a regular expression for XML Schema duration values, the .psr file
 * extension, and date and time format strings.
 */
using System;

namespace Jalvavel.Psr
{
	public static class Constants 
	{

		#region XML Schema DateTime Datatypes Patterns

		/// <summary>
		/// Each part lands in a named group, and seconds may carry up to three decimals, so
		/// "P1DT2H30.5S" gives DAYS=1, HOURS=2, SECONDS=30.5.
		/// </summary>
		public const string XsDurationPattern = @"^(?<ISNEGATIVE>-)?P((?<YEARS>[0-9]+)Y)?((?<MONTHS>([0-9])+)M)?((?<DAYS>([0-9])+)D)?(T((?<HOURS>([0-9])+)H)?((?<MINUTES>([0-9])+)M)?((?<SECONDS>([0-9])+(\.[0-9]{1,3})?)S)?)?$";

		#endregion

		#region PSR file

		public const string PsrFileExtension = ".psr";

		#endregion

		#region Schema DateTime (XML-Schema DateTime Types) Format Patterns

		public const string XsDateFormat = "yyyy-MM-dd";

		public const string XsTimeFormat = "HH:mm:ss";

		#endregion

	}
}
