using ValvoNia.Base.Attributes;
using System;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for nc, structure refs.</para>
	/// </summary>
	public enum DstvReferenceStructure
	{
		/// <summary>
		/// <para>Ref o.</para>
		/// </summary>
		[TradKeyWord("o")]
		Refo = 0,
		/// <summary>
		/// <para>Ref s.</para>
		/// </summary>
		[TradKeyWord("s")]
		Refs = 1,
		/// <summary>
		/// <para>Ref u.</para>
		/// </summary>
		[TradKeyWord("u")]
		Refu = 2,
	}
}
