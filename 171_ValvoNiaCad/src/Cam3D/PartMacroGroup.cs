namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Macro group number from 1 to 4; 0 means no group.
	/// </summary>
	public enum PartMacroGroup
	{
		Undefined = 0,
		Group1 = 1,
		Group2 = 2,
		Group3 = 3,
		Group4 = 4,
		/// <summary>Named by Jalvavel.Fnc (FncConverter macro conversion, another version); own values.</summary>
		Head = 5,
		CopeAngleable = 6,
		MillSpecial = 7,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Corner = 8,
		Manufacturing = 9,
	}
}
