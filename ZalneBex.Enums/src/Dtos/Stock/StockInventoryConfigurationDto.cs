using ValvoNia.Base.Enums;

namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StockInventoryConfigurationDto
	{
		public Unite DefaultStockUnit { get; set; }
		public bool ProductsManagementEnabled { get; set; }
		public Unite Unit { get; set; }
		public bool ValuationEnabled { get; set; }
	}
}
