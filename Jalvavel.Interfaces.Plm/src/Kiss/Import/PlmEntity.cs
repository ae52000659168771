using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
	/// <summary>
	/// This enumaration list the current possible PlmEntity for the Property Mapping manager
	/// </summary>
	public enum PlmEntity
	{
		/// <summary>
		/// Undefined PLM Entity.
		/// </summary>
		[TradKeyWord("Indefini")]
		Undefined = 0,
		/// <summary>
		/// Affair PLM Entity.
		/// </summary>
		[TradKeyWord("Affaire")]
		Project = 1,
		/// <summary>
		/// Drawing PLM Entity.
		/// </summary>
		[TradKeyWord("Plan")]
		Drawing = 2,
		/// <summary>
		/// Assembly PLM Entity.
		/// </summary>
		[TradKeyWord("Assemblage")]
		Assembly = 3,
		/// <summary>
		/// Part PLM Entity.
		/// </summary>
		[TradKeyWord("Piece")]
		Part = 4,
	}
}
