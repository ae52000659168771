using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>
	/// Serializable enum for DstvBarPathManagement.
	/// </para>
	/// </summary>
	public enum DstvBarPathManagement
	{
		/// <summary>
		/// Chemin absolu
		/// </summary>
        [TradKeyWord("Absolu")]
		Absolute = 0,
		/// <summary>
		/// Chemin utilisateur
		/// </summary>
        [TradKeyWord("Relatif")]
        Relative = 1,
		/// <summary>
		/// pas de chemin
		/// </summary>
        [TradKeyWord("Vide")]
		Empty = 2
	}
}
