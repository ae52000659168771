namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
	/// <summary>
	/// The translation keys that the manual MEF check dialog reads its title and column headers
	/// under (in no part); each key is named after itself (chosen), and Traduction.TradWord looks it up.
	/// </summary>
	internal static class PlmTradWordEnum
	{
		public const string EditionMef = "EditionMef";
		public const string IntegrityVariation = "IntegrityVariation";
		public const string METHOD = "METHOD";
		public const string Mark = "Mark";
		public const string Quantity = "Quantity";
		public const string Profile = "Profile";
		public const string Quality = "Quality";
		public const string Dimensions = "Dimensions";
	}
}
