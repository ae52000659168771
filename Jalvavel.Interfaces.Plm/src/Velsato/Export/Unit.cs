using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Unit standard.
	/// </summary>
	[Serializable]
	public enum Unit
	{
		/// <summary>
		/// Millimeter (standard).
		/// </summary>
		Milimeter,
		/// <summary>
		/// Inch.
		/// </summary>
		Inch
	}
}
