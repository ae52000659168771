using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for dstv header fields.</para>
	/// </summary>
	public enum DstvHeaderStructure
	{
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Aucun")]
		None = 0,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Contrat")]
		Contract = 1,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Affaire")]
		Project = 2,
		/// <summary>
		/// <para>Display entity if exist.</para>
		/// </summary>
		[TradKeyWord("Plan")]
		Drawing = 3,
		/// <summary>
		/// <para>Display entity if exist.</para>
		/// </summary>
		[TradKeyWord("Assemblage")]
		Assembly = 4,
		/// <summary>
		/// <para>Display entity if exist.</para>
		/// </summary>
		[TradKeyWord("Piece")]
		Part = 5,
		// Other-version member that 116's DSTV export writes as "part_guid"; own value (chosen).
		GUID = 6,
		// Other-version member that 116's Garvefen export sets on row 3 in file mode; own value (chosen: the converter writes nothing for it).
		GeometryAndScribing = 7
	}
}
