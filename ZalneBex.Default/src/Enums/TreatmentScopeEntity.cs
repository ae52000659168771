/*
 * Whether a treatment may be used in production, 0 for no and 1 for yes.
 */
namespace ZalneBex.Default.Enums;

public enum TreatmentScopeEntity
{
	NotUsableInProduction = 0,
	UsableInProduction = 1
}
