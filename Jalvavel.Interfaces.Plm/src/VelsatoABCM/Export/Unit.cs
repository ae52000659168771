using System;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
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
