/*
 * Whether a treatment may be used in production; 0, the default, means not usable.
 */
using ValvoNia.Base.Attributes;

namespace ZalneBex.Enums.Base
{
	public enum TreatmentScope
	{
		NotUsableInProduction,
		UsableInProduction
	}
}
