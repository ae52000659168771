/*
 * Items a nesting filter can target: Profile 0, Material 1, Treatment 2.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
	public enum FilteredItem
	{
		Profile = 0,
		Material = 1,
		Treatment = 2
	}
}
