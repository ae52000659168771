/*
 * Stock filters: AnyFilter is -1, and the others run from 0 to 3.
 */
namespace Jalvavel.Forms.Plm.Stock
{
	public enum MainStockFilter
	{
		AnyFilter = -1,
		ProfilFilter = 0,
		FunctFamilyFilter = 1,
		ProjectFilter = 2,
		ContractFilter = 3
	}
}
