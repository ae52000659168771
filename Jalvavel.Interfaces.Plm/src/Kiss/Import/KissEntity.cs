using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
	/// <summary>
	/// This enumeration list the Kiss link object
	/// </summary>
	public enum KissEntity
	{
		/// <summary>
		/// Undefined
		/// </summary>
		[TradKeyWord("Indefini")]
		Undefined,

		/// <summary>
		/// Header
		/// </summary>
		[TradKeyWord("KISS Entete")]
		Header,

		/// <summary>
		/// Detail
		/// </summary>
		[TradKeyWord("KISS Detail")]
		Detail,

		/// <summary>
		/// Labor
		/// </summary>
		[TradKeyWord("KISS Travail")]
		Labor,

		/// <summary>
		/// Sequence
		/// </summary>
		[TradKeyWord("KISS Sequence")]
		Sequence,

		/// <summary>
		/// Abm
		/// </summary>
		[TradKeyWord("KISS Nomenclature")]
		Abm,
		
		/// <summary>
		/// Drawing
		/// </summary>
		[TradKeyWord("KISS Plan")]
		Drawing,
		
		/// <summary>
		/// Assembly
		/// </summary>
		[TradKeyWord("KISS Assemblage")]
		Assembly
	}
}
