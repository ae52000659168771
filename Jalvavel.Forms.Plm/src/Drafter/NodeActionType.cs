/*
 * Actions a drafter node may offer, each with a French translation key; None is 0 and the others
 * follow in declared order.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Forms.Plm.Drafter
{
	public enum NodeActionType
	{
		[TradKeyWord("Aucun")]
		None,

		[TradKeyWord("Deselectionner")]
		Unselect,

		[TradKeyWord("Selectionner")]
		Select,

		[TradKeyWord("Ajouter")]
		Add,

		[TradKeyWord("Supprimer")]
		Delete,

		[TradKeyWord("Editer")]
		Edit,

		[TradKeyWord("Convertir en leadcut")]
		ConvertToLeadcut,

		[TradKeyWord("Inverser Parcours")]
		ReversePath
	}
}
