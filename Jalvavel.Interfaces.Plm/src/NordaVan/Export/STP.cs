/*
 * Two-way choice; Automatic is value 0, so it is the default.
 */
namespace Jalvavel.Interfaces.Plm.NordaVan.Export
{
	[System.Serializable]
	public enum STP
	{
		Automatic,
		
		Manual
	}
}
