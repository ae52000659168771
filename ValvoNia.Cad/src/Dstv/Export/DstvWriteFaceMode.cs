using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>
	/// Serializable enum for DSTV face writing mode.
	/// </para>
	/// </summary>
	public enum DstvWriteFaceMode
	{
		/// <summary>
		/// <para>Written in Column NIV.</para>
		/// </summary>
		[TradKeyWord("Automatique")]
		Automatic = 0,
		/// <summary>
		/// <para>Written in Column NIV.</para>
		/// </summary>
		[TradKeyWord("Sauf ame arriere")]
		AlwaysForAllExceptBackWeb = 1,
		/// <summary>
		/// <para>Written in Column NIV.</para>
		/// </summary>
		[TradKeyWord("Toutes")]
		AlwaysForAll = 2
	}
}
