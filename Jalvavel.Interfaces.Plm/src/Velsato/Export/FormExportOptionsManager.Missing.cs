namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// A row of the options screen's punching grid (spdgvPunching): the XY filter, the diameter and the label whose names
	/// FormExportOptionsManager binds its columns to. Another version's class that no part holds; only these members are named.
	/// </summary>
	public class SpunchLine
	{
		public string Filter { get; set; }
		public string Diameter { get; set; }
		public string Label { get; set; }
	}

	/// <summary>
	/// A row of the options screen's TDK speed grid (spdgvSpeed): the label and speed whose names FormExportOptionsManager
	/// binds its columns to. Another version's class that no part holds; only these members are named.
	/// </summary>
	public class TDKItem
	{
		public string Label { get; set; }
		public string Speed { get; set; }
	}
}
