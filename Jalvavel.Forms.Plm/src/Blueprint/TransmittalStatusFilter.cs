/*
 * Transmittal status values used as a filter, each with a French translation key and description;
 * Null is -1, outside the 0 to 4 range of the real statuses.
 */
using ValvoNia.Base.Attributes;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Blueprint
{
	public enum TransmittalStatusFilter
	{
		[TradKeyWord("Aucun")]
		[Description("Aucun")]
		Null = -1,

		[TradKeyWord("Pret")]
		[Description("Pret")]
		Ready = 0,

		[TradKeyWord("Envoye")]
		[Description("Envoye")]
		Sent = 1,

		[TradKeyWord("Valide")]
		[Description("Valide")]
		ReturnedOk = 2,

		[TradKeyWord("Non valide")]
		[Description("Non valide")]
		ReturnedKo = 3,

		[TradKeyWord("Abandonne")]
		[Description("Abandonne")]
		Aborted = 4
	}
}
