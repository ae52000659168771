/*
 * Tube and milling cycle choices; Undefined and TenPrograms are each enum's zero default.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Plm
{
	public enum TubeType
	{
		Undefined, DrillThrough, Multipasses
	}
	public enum MillingCycleType
	{
		TenPrograms,
		TenProgramsWithStraightPass,
		SevenPrograms
	}
}
