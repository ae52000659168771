using System;

namespace Jalvavel.Interfaces.Plm.Danobat
{
	/// <summary>
	/// Unit standard
	/// </summary>
	[Serializable]
	public enum Unit
	{
		/// <summary>
		/// Millimeter (standard)
		/// </summary>
		MM,

		/// <summary>
		/// Inch
		/// </summary>
		Inch
	}
}
