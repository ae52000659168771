using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// The Standard use Signomat marker on. Decide here if you want to use or not.
	/// </summary>
	[Serializable]
	public enum Mark
	{
		/// <summary>
		/// No mark is use.
		/// </summary>
		None,
		/// <summary>
		/// Use signomat.
		/// </summary>
		Signomat,
		/// <summary>
		/// Use marker (SIGNOSCRIPT 2D).
		/// </summary>
		Signoscript
	}
}
