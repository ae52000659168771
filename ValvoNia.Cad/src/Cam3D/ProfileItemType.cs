namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Represents a profile item type.
	/// </summary>
	public enum ProfileItemType
	{
		/// <summary>
		/// <para>
		/// Unknown type: this item can be a part, a stock or a bar.
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// Part type: this item is a part profile item.
		/// </para>
		/// </summary>
		Part = 1,
		/// <summary>
		/// <para>
		/// Stock type: this item is a stock profile item.
		/// </para>
		/// </summary>
		Stock = 2,
		/// <summary>
		/// <para>
		/// Bar type: this item is a bar profile item.
		/// </para>
		/// </summary>
		Bar = 3,
		// Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
		Cutting = 4,
		// Other-version names that NormeLin.Plm (030: Cam3DBenchManager.cs) reads; no part gives their values: chosen.
		Spline = 5,
		// Other-version name that ElnoRa.Graphics (169: BarNestingPreviewWorkUnitSolid3D) gives the leading leftover of a run; no part gives its value: chosen.
		Cut1 = 6,
		/// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
		Start = 7,
	}
}
