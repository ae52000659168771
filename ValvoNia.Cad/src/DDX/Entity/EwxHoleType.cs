/*
 * Ewx hole kinds: Default at zero, Tapping at one.
 */
namespace ValvoNia.Cad.DDX.Entity
{
	public enum EwxHoleType
	{
        Default = 0,
        Tapping = 1,
	}
}
