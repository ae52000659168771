namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Height reference for a scribing line; 0 means undefined.
	/// </summary>
	public enum PartScribingReference
	{
		Undefined = 0,
		Top = 1,
		Middle = 2,
		Bottom = 3,
		// Reference named by NormeLin.Plm's Part folders (another version, defaults of their rows); own values (chosen).
		None
	}
}
