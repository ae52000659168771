using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for nc, structure niv.</para>
	/// </summary>
	public enum DstvNivStructure
	{
		/// <summary>
		/// <para>Niv ame.</para>
		/// </summary>
		[TradKeyWord("v")]
		v = 0,
		/// <summary>
		/// <para>Niv aile sup.</para>
		/// </summary>
		[TradKeyWord("o")]
		o = 1,
		/// <summary>
		/// <para>Niv aile inf.</para>
		/// </summary>
		[TradKeyWord("u")]
		u = 2,
		/// <summary>
		/// <para>Niv ame arriere.</para>
		/// </summary>
		[TradKeyWord("h")]
		h = 3
	}
}
