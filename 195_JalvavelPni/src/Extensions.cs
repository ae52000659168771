using CoreStockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.Pni
{
	public static class Extensions
	{
		/// <summary>
		/// Maps each stock type to the core type with the same name.
		/// </summary>
		public static CoreStockType ToEnumStockType(this Jalvavel.Pni.StockType value)
		{
			switch (value)
			{
				case Jalvavel.Pni.StockType.Purchase:
					return CoreStockType.Purchase;

				case Jalvavel.Pni.StockType.Order:
					return CoreStockType.Order;

				case Jalvavel.Pni.StockType.Stock:
					return CoreStockType.Stock;

				case Jalvavel.Pni.StockType.Remnant:
					return CoreStockType.Remnant;

				case Jalvavel.Pni.StockType.ProjectOrder:
					return CoreStockType.ProjectOrder;

				case Jalvavel.Pni.StockType.BookedProjectOrder:
					return CoreStockType.BookedProjectOrder;

				case Jalvavel.Pni.StockType.ProjectRemnant:
					return CoreStockType.ProjectRemnant;

				case Jalvavel.Pni.StockType.LinearNestingStock:
					return CoreStockType.LinearNestingStock;

				case Jalvavel.Pni.StockType.UnmanagedStock:
					return CoreStockType.UnmanagedStock;

				case Jalvavel.Pni.StockType.OptionalRemnant:
					return CoreStockType.OptionalRemnant;

				case Jalvavel.Pni.StockType.DrawingBooked:
					return CoreStockType.DrawingBooked;

				// Any value not listed, such as an undefined cast integer, falls back to
				// UnmanagedStock instead of throwing, so new PNI stock types must be added here or
				// they will be mapped silently.
				default:
					return CoreStockType.UnmanagedStock;
			}
		}
	}	// class
}
