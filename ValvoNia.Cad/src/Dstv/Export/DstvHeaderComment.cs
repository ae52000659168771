using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Dstv.Export
{
	/// <summary>
	/// <para>Serializable enum for nc, nc1, nc2, cnc file header fields.</para>
	/// </summary>
	public enum DstvHeaderComment
	{
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Aucun")]
		None = 0,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Description")]
		Description = 1,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Commentaire 1")]
		Comment1 = 2,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Commentaire 2")]
		Comment2 = 3,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Commentaire 3")]
		Comment3 = 4,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Commentaire 4")]
		Comment4 = 5,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Traitement")]
		Treatment = 6,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Peinture")]
		Painting = 7,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Nom Machine suivante")]
		NextWSName = 8,
		/// <summary>
		/// <para>Display entity if exists.</para>
		/// </summary>
		[TradKeyWord("Description Machine suivante")]
		NextWSDes = 9
	}
}
