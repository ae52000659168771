using System;

namespace Jalvavel.Interfaces.Plm.Velsato.Export
{
	/// <summary>
	/// Rotation.
	/// </summary>
	[Serializable]
	public enum Rotation
	{
		/// <summary>
		/// Aucune.
		/// </summary>
		None,
		/// <summary>
		/// 90 degre.
		/// </summary>
		Positif90,
		/// <summary>
		/// -90 degre.
		/// </summary>
		Negatif90,
	}
}
