namespace ValvoNia.Cad.Cam3D
{
	/// <summary>
	/// Whether a macro is the initial or final one; 0 means undefined.
	/// </summary>
	public enum PartMacroPosition
	{
		Undefined = 0,
		Initial = 1,
		Final = 2,
		// Other-version names that ValvoNia.UI.Cad (181) reads, with values of their own.
		Left = 3,
	}
}
