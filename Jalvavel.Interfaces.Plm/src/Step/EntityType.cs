using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Step
{
	/// <summary>
	/// Detail list of entit type.
	/// </summary>
	public enum EntityType
	{
		/// <summary>
		/// Step is a part entity.
		/// </summary>
		[TradKeyWord("Piece")]
		Part,
		/// <summary>
		/// Step is an assembly entity.
		/// </summary>
		[TradKeyWord("Assemblage")]
		Assembly,

		/// <summary>
		/// Bar nesting.
		/// </summary>
		[TradKeyWord("Mise en Barre")]
		BarNesting
	}
}
