namespace Jalvavel.Pni
{
	public static class Constants
	{
		/// <summary>
		/// Name given to a drawing when none is supplied.
		/// </summary>
		public const string DefaultDrawingName = "01";

		/// <summary>
		/// Includes the leading dot, so it can be compared directly with Path.GetExtension.
		/// </summary>
		public const string PniFileExtension = ".pni";

		public static class Pni
		{
			/// <summary>
			/// Name of the program written to a PNI file's Program element.
			/// </summary>
			public const string Program = "Jalvavel";
		}
	}
}
