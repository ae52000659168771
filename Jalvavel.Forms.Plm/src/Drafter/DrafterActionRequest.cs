/*
 * Two drafter action requests, each tagged with a French translation key.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Forms.Plm.Drafter
{
	public enum DrafterActionRequest
	{
		[TradKeyWord("Convertir en Leadcut")]
		ConvertToLeadcut,

		[TradKeyWord("Inverser Parcours")]
		ReversePath
	}
}
