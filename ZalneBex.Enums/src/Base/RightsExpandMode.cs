namespace ZalneBex.Enums.Base
{
	/// <summary>
	/// Default is 0.
	/// </summary>
	public enum RightsExpandMode
	{
		Default,
		Minimal,
		/// <summary>Expansion named by NormeLin.Base (another version); no part gives its value.</summary>
		Rights = 2,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Employees = 4,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Groups = 8,
		/// <summary>Named by NormeLin.Base (another version); no part gives its value.</summary>
		Modules = 16
	}
}
