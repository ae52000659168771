using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
	/// <summary>
	/// PRIROBEX Entity's Properties
	/// </summary>
	public enum PlmProperty
	{
		/// <summary>
		/// Undefined PLM Property.
		/// </summary>
		[TradKeyWord("Indefini")]
		Undefined = 0,

		/// <summary>
		/// Affair description.
		/// </summary>
		[TradKeyWord("Description")]
		Description = 1,

		/// <summary>
		/// Affair comment.
		/// </summary>
		[TradKeyWord("Commentaire 1")]
		Comment1 = 2,

		/// <summary>
		/// Drawing comment.
		/// </summary>
		[TradKeyWord("Commentaire 2")]
		Comment2 = 3,

		/// <summary>
		/// Assembly comment.
		/// </summary>
		[TradKeyWord("Commentaire 3")]
		Comment3 = 4,

		/// <summary>
		/// Part comment.
		/// </summary>
		[TradKeyWord("Commentaire 4")]
		Comment4 = 5,
	}
}
