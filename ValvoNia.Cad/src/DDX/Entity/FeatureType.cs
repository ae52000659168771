/*
 * Internal feature kinds: Undefined at zero, then five kinds.
 */
namespace ValvoNia.Cad.DDX.Entity
{
	internal enum FeatureType
	{
		Undefined = 0,
		Hole = 1,
		Macro = 2,
		Marking = 3,
		Break = 4,
		Flare = 5
	}
}
