/*
 * Holds one extension method that translates the local StockType enum into the core library's
 * StockType, using a switch with one case for each named local value. Every input gets a core
 * value back, including values that none of those cases names.
 */
using CoreStockType = ValvoNia.Base.Enums.StockType;

namespace Jalvavel.Pni
{
	public static class Extensions
	{
		/// <summary>
		/// Maps each stock type to the core type of the same kind (the core names are French).
		/// </summary>
		public static CoreStockType ToEnumStockType(this Jalvavel.Pni.StockType value)
		{
			switch (value)
			{
				case Jalvavel.Pni.StockType.Purchase:
					return CoreStockType.Approvisionnement;

				case Jalvavel.Pni.StockType.Order:
					return CoreStockType.Commande;

				case Jalvavel.Pni.StockType.Stock:
					return CoreStockType.Stock;

				case Jalvavel.Pni.StockType.Remnant:
					return CoreStockType.Chute_stock;

				case Jalvavel.Pni.StockType.ProjectOrder:
					return CoreStockType.Commande_affaire;

				case Jalvavel.Pni.StockType.BookedProjectOrder:
					return CoreStockType.Stock_reserve_affaire;

				case Jalvavel.Pni.StockType.ProjectRemnant:
					return CoreStockType.Stock_chute_affaire;

				case Jalvavel.Pni.StockType.LinearNestingStock:
					return CoreStockType.Stock_Sortie_Mise_en_barre;

				case Jalvavel.Pni.StockType.UnmanagedStock:
					return CoreStockType.Stock_Non_Gere;

				case Jalvavel.Pni.StockType.OptionalRemnant:
					return CoreStockType.Chute_Option;

				case Jalvavel.Pni.StockType.DrawingBooked:
					return CoreStockType.Stock_reserve_Plan;

				// Any value not matched above, such as an integer cast to StockType, maps to
				// Stock_Non_Gere, the same result as UnmanagedStock, so the conversion never
				// throws.
				default:
					return CoreStockType.Stock_Non_Gere;
			}
		}
	}	// class
}
