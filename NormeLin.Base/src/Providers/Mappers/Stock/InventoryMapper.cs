/*
 * Converts inventory database rows to logic-layer Inventory objects and back. On the read side,
 * InventoryTableToInventoryList walks each inventory row, looks up the matching stock article,
 * tracking and supplier rows by key in whichever of those tables are given, and hands them to
 * InventoryRowToInventory. That method fills the object from the row's own columns and builds the
 * nested storage, location, plate offcut, article, tracking and supplier objects. On the write
 * side, ToNewRow/ToRow serve IInventorySave and InventoryToNewInventoryRow/InventoryToInventoryRow
 * serve IInventory. Each "new" method creates a row on the table, then delegates the column copy,
 * which also stores the source object on the row's LogicObject.
 */
using System.Linq.Expressions;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Inventory;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Supplier;
using NormeLin.Base.Tracking;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Objects.Stock;

namespace NormeLin.Base.Providers.Mappers.Stock
{
	internal static class InventoryMapper
	{
		/// <summary>
		/// Returns null when inventoryRow is null; the optional joined rows only change where
		/// article, tracking and supplier data come from.
		/// </summary>
		internal static Jalvavel.Logic.Objects.Stock.Inventory InventoryRowToInventory(
			Inventory_Row inventoryRow,
			StockArticle_Row stockArticleRow,
			Tracking_Row trackingRow,
			Supplier_Row supplierRow = null)
		{
			Jalvavel.Logic.Objects.Stock.Inventory inventory = null;

			if (inventoryRow != null)
			{
				// On essaie de chercher dans la référence global si l'objet exite déjà.
				inventory = inventoryRow.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.Inventory>();

				// <-- Caractéristiques de l'inventaire.
				inventory.Id = inventoryRow.INV_ID.ToInt32(0);
				inventory.CompanyId = inventoryRow.CPY_ID.ToInt32(0);
				inventory.ErrorMessage = inventoryRow.INV_ERROR.ToTrimNullable();
				inventory.CertificateNumber = inventoryRow.INV_CRT_NUMBER.ToStringValue();

				inventory.LocationId = inventoryRow.LOC_ID.ToInt32(0);
				inventory.Length = inventoryRow.INV_LEN.ToDouble(0.0);
				inventory.Width = inventoryRow.INV_WDT.ToDouble(0.0);
				inventory.HeatNumbers = inventoryRow.INV_HEA_NUMBER.ToStringValue();
				inventory.Quantity = inventoryRow.INV_QTY.ToDoubleEx(0.0);
				inventory.InventoryDateTime = inventoryRow.INV_DAT.ToDateTime(true);
				inventory.StorageId = inventoryRow.STR_ID.ToInt32(0);
				inventory.Price = inventoryRow.INV_PRICE.ToDoubleNullable();
				inventory.SupplierId = inventoryRow.SUP_ID.ToInt32(0);
				// The flag is derived only from a missing price: a null INV_PRICE gives IsPMP
				// true, a price of 12.5 gives false. InventoryToInventoryRow relies on this flag
				// to write the price back as null.
				inventory.IsPMP = !inventory.Price.HasValue;

				// A null or zero STR_ID converts to 0, so no Storage is built and the object's
				// existing Storage value is left as it was.
				if (inventoryRow.STR_ID.ToInt32(0) > 0)
					inventory.Storage = new Jalvavel.Logic.Objects.Base.Storage
					{
						Id = inventoryRow.STR_ID.ToInt32(0),
						Name = inventoryRow.STR_NAM.ToTrim(),
						CompanyId = inventory.CompanyId,
						MaxLength = inventoryRow.STR_MAX_LEN.ToDouble(0.0)
					};

				// Must run after the storage block, because the location points to the Storage
				// object just built (or to whatever Storage already held).
				if (inventoryRow.LOC_ID.ToInt32(0) > 0)
					inventory.Location = new Jalvavel.Logic.Objects.Base.Location
					{
						Id = inventoryRow.LOC_ID.ToInt32(0),
						Name = inventoryRow.LOC_NAM.ToTrim(),
						StorageId = inventory.StorageId,
						Storage = inventory.Storage
					};

				// Only positive ids produce a PlateOffcut; its name and weight come from the same
				// row's PLO_ columns.
				int plateOffcutId = inventoryRow.PLO_ID.ToInt32(0);

				if (plateOffcutId > 0)
					inventory.PlateOffcut = new Jalvavel.Logic.Objects.Nesting.PlateOffcut()
					{
						Id = plateOffcutId,
						Name = inventoryRow.PLO_NAM.ToTrimNullable(),
						Weight = inventoryRow.PLO_PDS.ToDouble(0.0)
					};

				// A joined article row wins: it gives the full StockArticle and its own id and
				// name. Without one, only the id and name copied onto the inventory row are used,
				// and StockArticle is not set.
				if (stockArticleRow != null)
				{
					inventory.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticleRow);
					inventory.StockArticleId = stockArticleRow.STA_ID.ToInt32(0);
					inventory.StockArticleName = stockArticleRow.STA_NAM.ToTrim();
				}
				else
				{
					inventory.StockArticleId = inventoryRow.STA_ID.ToInt32(0);
					inventory.StockArticleName = inventoryRow.STA_NAM.ToTrim();
				}

				// Same rule as for the article. In the fallback, the id is kept nullable, while
				// the joined branch always gives an int.
				if (trackingRow != null)
				{
					inventory.Tracking = TrackingMapper.TrackingRowToTracking(trackingRow, null, null);
					inventory.TrackingId = trackingRow.TRK_ID.ToInt32(0);
					inventory.TrackingName = trackingRow.TRK_NAM.ToTrim();
				}
				else
				{
					inventory.TrackingId = inventoryRow.TRK_ID.ToInt32Nullable();
					inventory.TrackingName = inventoryRow.TRK_NAM.ToTrim();
				}

				// SupplierId was filled with a default of 0, so a supplier object is made only for
				// a positive id. A full joined row is preferred, otherwise only the id and SUP_NAM
				// are used.
				if (inventory.SupplierId > 0)
				{
					if (supplierRow != null)
					{
						inventory.Supplier = supplierRow.ToPoco();
					}
					else
					{
						inventory.Supplier = new Jalvavel.Logic.Objects.Stock.Supplier
						{
							Id = inventory.SupplierId.Value,
							Name = inventoryRow.SUP_NAM.ToTrimNullable()
						};
					}
				}
			}

			return inventory;
		}

		internal static InventoryList InventoryTableToInventoryList(
			Inventory_Table inventoryTable,
			StockArticle_Table stockArticleTable,
			Tracking_Table trackingTable,
			Supplier_Table supplierTable)
		{
			InventoryList inventoryList = null;

			if (inventoryTable != null)
			{
				// A null table gives null, while an empty table gives an empty list.
				inventoryList = new InventoryList();

				foreach (var inventoryRow in inventoryTable)
				{
					// A null foreign-key column is looked up as key 0, and whatever FindPrimaryKey
					// returns is passed on unchecked.
					var inventory = InventoryRowToInventory(
						inventoryRow, stockArticleTable != null ? stockArticleTable.FindPrimaryKey(inventoryRow.STA_ID.ToInt32(0)) : null,
						trackingTable != null ? trackingTable.FindPrimaryKey(inventoryRow.TRK_ID.ToInt32(0)) : null,
						supplierTable != null ? supplierTable.FindPrimaryKey(inventoryRow.SUP_ID.ToInt32(0)) : null);

					inventoryList.Add(inventory);
				}
			}

			return inventoryList;
		}

		internal static Inventory_Row ToNewRow(this IInventorySave inventory, Inventory_Table inventoryTable)
		{
			// INV_ID is not set on this path, unlike InventoryToNewInventoryRow.
			var inventoryRow = new Inventory_Row(inventoryTable.GetTable());
			inventory.ToRow(inventoryRow);

			return inventoryRow;
		}

		internal static void ToRow(this IInventorySave inventory, Inventory_Row inventoryRow)
		{
			inventoryRow.LogicObject = inventory;

			inventoryRow.CPY_ID = inventory.CompanyId.ToInt32(0);
			inventoryRow.STA_ID = inventory.StockArticleId.ToInt32Nullable();
			// Non-positive ids are stored as null, for example a TrackingId of 0 becomes null and
			// 7 stays 7; the plate offcut id follows the same rule.
			inventoryRow.TRK_ID = (inventory.TrackingId > 0) ? inventory.TrackingId.ToInt32Nullable() : null;
			inventoryRow.PLO_ID = (inventory.PlateOffcutId > 0) ? inventory.PlateOffcutId.ToInt32Nullable() : null;
			inventoryRow.INV_WDT = inventory.Width.ToDouble(0.0);
			inventoryRow.LOC_ID = inventory.LocationId.ToInt32Nullable();
			inventoryRow.INV_PRICE = inventory.Price.ToDoubleNullable();
			inventoryRow.SUP_ID = inventory.SupplierId.ToInt32Nullable();
			inventoryRow.INV_DAT = inventory.InventoryDateTime.ToDateTime(true);
			inventoryRow.INV_QTY = inventory.Quantity.ToDoubleEx(0.0);
			inventoryRow.INV_ERROR = inventory.ErrorMessage.ToTrimNullable();
			inventoryRow.INV_LEN = inventory.Length.ToDouble(0.0);
			inventoryRow.INV_HEA_NUMBER = inventory.HeatNumbers.ToTrimNullable();
			inventoryRow.INV_CRT_NUMBER = inventory.CertificateNumber.ToTrimNullable();
			inventoryRow.STR_ID = inventory.StorageId.ToInt32Nullable();
		}

		internal static Inventory_Row InventoryToNewInventoryRow(
			IInventory inventory,
			Inventory_Table inventoryTable)
		{
			// The key is copied before the other columns, and a null id becomes 0.
			var inventoryRow = new Inventory_Row(inventoryTable.GetTable())
			{
				INV_ID = inventory.Id.ToInt32(0)
			};

			InventoryToInventoryRow(inventory, inventoryRow);

			return inventoryRow;
		}

		internal static void InventoryToInventoryRow(IInventory inventory, Inventory_Row inventoryRow)
		{
			inventoryRow.LogicObject = inventory;


			inventoryRow.STA_ID = inventory.StockArticleId.ToInt32(0);
			inventoryRow.CPY_ID = inventory.CompanyId.ToInt32(0);
			inventoryRow.TRK_ID = inventory.TrackingId.ToInt32Nullable();
			// The offcut id is read from the PlateOffcut object, so an inventory with no offcut
			// writes null.
			inventoryRow.PLO_ID = inventory.PlateOffcut?.Id.ToInt32Nullable();

			inventoryRow.INV_CRT_NUMBER = inventory.CertificateNumber.ToTrimNullable();
			// Here location, storage and article ids default to 0 instead of null, while ToRow
			// keeps them nullable.
			inventoryRow.LOC_ID = inventory.LocationId.ToInt32(0);
			inventoryRow.INV_WDT = inventory.Width.ToDoubleNullable();
			inventoryRow.SUP_ID = inventory.SupplierId.ToInt32Nullable();
			inventoryRow.STR_ID = inventory.StorageId.ToInt32(0);
			inventoryRow.INV_LEN = inventory.Length.ToDoubleNullable();
			inventoryRow.INV_HEA_NUMBER = inventory.HeatNumbers.ToTrimNullable();
			inventoryRow.INV_ERROR = inventory.ErrorMessage.ToTrimNullable();
			inventoryRow.INV_DAT = inventory.InventoryDateTime.ToDateTime(true);
			inventoryRow.INV_QTY = inventory.Quantity.ToDoubleEx(0.0);
			// A PMP inventory always writes a null price, whatever Price holds.
			inventoryRow.INV_PRICE = inventory.IsPMP ? null : inventory.Price.ToDoubleNullable();
		}
	}
}
