using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Origins.
	/// </summary>
	[Serializable]
	public enum Origins
	{
		/// <summary>
		/// Set zero point on end of the part.
		/// </summary>
		ZeroPoint1,
		/// <summary>
		/// Set zero point on centre of the part.
		/// </summary>
		ZeroPoint2,
	}
}
