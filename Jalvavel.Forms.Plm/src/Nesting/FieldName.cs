namespace Jalvavel.Forms.Plm.Nesting
{
	/// <summary>
	/// Codes for bar stock fields. The values are explicit.
	/// </summary>
	public enum FieldName
	{
		/// <summary>
		/// Bar Scrap
		/// </summary>
		BarSc = 0,
		/// <summary>
		/// Bar Stock Length
		/// </summary>
		BarSl = 1,
		/// <summary>
		/// Bar Remaining Stock
		/// </summary>
		BarSrs = 2,
		/// <summary>
		/// Bar Stock production 
		/// </summary>
		BarSp = 3,
		/// <summary>
		/// Bar Stock Technical
		/// </summary>
		BarTec = 4
	}
}
