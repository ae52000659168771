/*
 * Modules the application can start in, with fixed non-contiguous ids and None at -1.
 */
namespace ZalneBex.Default.Enums;

public enum StartingModuleEntity
{
	None = -1,

	ProjectManager = 2,
	Fabjob = 34,
	SectionNesting = 38,
	PlateNesting = 39,
	Shipping = 52,
	Analyse = 62,
	ProductionManager = 64,
	ProvisionalScheduling = 86,
	ProductionScheduling = 87,
	Feedback = 114
}
