using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>
	/// Serializable enum for DstvBarPosUpn.
	/// </para>
	/// </summary>
	public enum DstvBarPosUpn
	{
		/// <summary>
		/// <para>
		///	U en position ailes en haut
		///	</para>
		///	</summary>
		[TradKeyWord("Ailes en haut")]
		FlangeUp = 0,
		/// <summary>
		/// <para>
		///	U en position ailes en bas
		///	</para>
		///	</summary>
		[TradKeyWord("Ailes en bas")]
		FlangeDown = 1
	}
}
