/*
 * Project filter with translation keys: Null is -1, Project is 0.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Forms.Plm.Plan
{
	public enum ProductionPlanningProjectFilter
	{
		[TradKeyWord("Aucun")]
		Null = -1,

		[TradKeyWord("En cours")]
		Project = 0
	}
}
