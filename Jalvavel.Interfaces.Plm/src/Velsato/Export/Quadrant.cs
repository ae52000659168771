using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Quadrant.
	/// </summary>
	[Serializable]
	public enum Quadrant
	{
		/// <summary>
		/// Zero points on first quadrant.
		/// </summary>
		Q1,
		/// <summary>
		/// Zero points on second quadrant.
		/// </summary>
		Q2,
		/// <summary>
		/// Zero points on third quadrant.
		/// </summary>
		Q3,
		/// <summary>
		/// Zero points on forth quadrant.
		/// </summary>
		Q4,
	}
}
