/*
 * Marking techniques; Undefined comes first, so it is the default value 0.
 */
namespace Jalvavel.Interfaces.Plm
{
	public enum MarkingTechno
	{
		Undefined, Disc, Scribing, LeadCut, Inkjet, DotMarking
	}
}
