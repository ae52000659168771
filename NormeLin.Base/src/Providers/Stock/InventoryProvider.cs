/*
 * Reads, saves, creates, updates and deletes inventory rows through table factories that share the
 * provider's Connection, and turns the rows into logic objects with InventoryMapper. The methods
 * that return lists gather the distinct positive stock article, tracking and supplier ids from the
 * loaded rows and fetch each related table once, or leave it null when no row refers to it.
 * SaveInventories makes a company's stored rows match a given list, and ManageInventories puts
 * stock article creation and inventory inserts, updates and deletes into one SP_Database save.
 */
#region Using

using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base.Extensions;
using NormeLin.Base.Inventory;
using NormeLin.Base.Providers.Mappers.Stock;
using NormeLin.Base.StockArticle;
using NormeLin.Base.Supplier;
using NormeLin.Base.Tracking;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Providers.Stock;
using Jalvavel.Logic.Objects.Stock;
using Model = ZalneBex;

#endregion

namespace NormeLin.Base.Providers.Stock
{
	public class InventoryProvider : ProviderBase, IInventoryProvider
	{
		public InventoryProvider(IDbParams dbParams)
			: base(dbParams)
		{
		}

		/// <summary>
		/// The query is picked in order: a non-empty inventoryIds set wins, then a positive cpyId
		/// with trackingIds passed on, and otherwise every row is loaded. For example, cpyId 5 with
		/// inventoryIds {3} loads only row 3.
		/// </summary>
		public InventoryList GetInventory(int? cpyId, HashSet<int> inventoryIds, HashSet<int> trackingIds = null)
		{
			var result = new InventoryList();
			Inventory_Table inventories = null;

			if (inventoryIds != null && inventoryIds.Any())
			{
				inventories = Inventory_Factory.GetByIds(inventoryIds, Connection);
			}
			else if (cpyId != null && cpyId > 0)
			{
				inventories = Inventory_Factory.GetByCompanyId(cpyId.ToInt32(), trackingIds, Connection);
			}
			else
			{
				inventories = Inventory_Factory.GetAll(Connection);
			}

			StockArticle_Table sa = null;
			// Ids of zero or less mean no link and are skipped, so the stock article query runs
			// only when some row refers to an article; otherwise sa stays null for the mapper.
			var staIds = new HashSet<int>(inventories.Where(inv => inv.STA_ID.ToInt32() > 0).Select(det => det.STA_ID.ToInt32()).Distinct());
			if (staIds.Count > 0)
			{
				sa = StockArticle_Factory.GetByIds(staIds, Connection);
			}

			Tracking_Table tracking = null;
			var trackingIdsValues = new HashSet<int>(inventories.Where(inv => inv.TRK_ID.ToInt32() > 0).Select(det => det.TRK_ID.ToInt32()).Distinct());
			if (trackingIdsValues.Count > 0)
			{
				// Tracking ids are gathered from every row that has a positive tracking id.
				tracking = Tracking_Factory.GetByIds(trackingIdsValues, Connection);
			}

			Supplier_Table supplier = null;
			var supIds = new HashSet<int>(inventories.Where(inv => inv.SUP_ID.ToInt32() > 0).Select(det => det.SUP_ID.ToInt32()).Distinct());
			if (supIds.Count > 0)
			{
				supplier = Supplier_Factory.GetByIds(supIds, Connection);
			}

			// Any of the three related tables may be null here; the mapper gets them together with
			// the inventory rows.
			return InventoryMapper.InventoryTableToInventoryList(inventories, sa, tracking, supplier);
		}

		/// <summary>
		/// inventoryList is treated as the full wanted set for company cpyId: items with a positive
		/// id update stored rows, stored rows with no match are deleted, and items with an id of
		/// zero or less are inserted. A null or empty list deletes all of the company's rows and
		/// returns an empty list.
		/// </summary>
		public InventoryList SaveInventories(int cpyId, InventoryList inventoryList)
		{
			var result = new InventoryList();

			var inventories = Inventory_Factory.GetByCompanyId(cpyId, null, Connection);

			if (inventoryList != null && inventoryList.Count > 0)
			{
				// deletedIds holds the stored ids that no positive-id item matches, and it filters
				// them out of the result after the reload. For example, stored {1,2,3} and list
				// ids {2,0} give {1,3}.
				var deletedIds = inventories.Select(x => x.INV_ID.ToInt32()).Where(id => !inventoryList.Any(inv => inv.Id > 0 && inv.Id == id)).ToHashSet();
				using (var trans = new DbTransactionManager(Connection))
				{
					if (inventoryList.Any(inv => inv.Id > 0))
					{
						var inventoriesIdsToDelete = new HashSet<int>();
						foreach (Inventory_Row inventoryRow in inventories)
						{
							// Each stored row is looked up in the list by id; a row with no match
							// is queued for deletion, and a matched row gets the item's values
							// copied onto it.
							var invFromValues = inventoryList.FirstOrDefault(inv => inv.Id == inventoryRow.INV_ID.ToInt32());
							if (invFromValues is null)
							{
								inventoriesIdsToDelete.Add(inventoryRow.INV_ID.ToInt32());
							}
							else
							{
								InventoryMapper.InventoryToInventoryRow(invFromValues, inventoryRow);
							}
						}

						if (inventoriesIdsToDelete.Count > 0)
						{
							Inventory_Factory.DeleteByIds(inventoriesIdsToDelete, Connection);
						}

						Inventory_Factory.Save(inventories, Connection);
					}
					else
					{
						// When no item has a positive id, nothing can match, so every stored row
						// of the company is deleted.
						Inventory_Factory.DeleteByIds(inventories.Select(x => x.INV_ID.ToInt32()).Distinct().ToHashSet(), Connection);
					}

					if (inventoryList.Any(inv => inv.Id <= 0))
					{
						foreach (var invToAdd in inventoryList.Where(inv => inv.Id <= 0))
						{
							// New rows are added to the same table that was just saved, so the
							// later mapping covers updated and inserted rows alike.
							var invRow = new Inventory_Row(inventories.GetTable());
							InventoryMapper.InventoryToInventoryRow(invToAdd, invRow);
							inventories.NewRow(invRow);
						}
						Inventory_Factory.Save(inventories, Connection);
					}

					// Deletes, updates and inserts are committed together; the related lookups
					// below only read.
					trans.Commit();

					StockArticle_Table sa = null;
					var staIds = new HashSet<int>(inventories.Where(inv => inv.STA_ID.ToInt32() > 0).Select(det => det.STA_ID.ToInt32()).Distinct());
					if (staIds.Count > 0)
					{
						sa = StockArticle_Factory.GetByIds(staIds, Connection);
					}

					Tracking_Table tracking = null;
					var trackingIdsValues = new HashSet<int>(inventories.Where(inv => inv.TRK_ID.ToInt32() > 0).Select(det => det.TRK_ID.ToInt32()).Distinct());
					if (trackingIdsValues.Count > 0)
					{
						tracking = Tracking_Factory.GetByIds(trackingIdsValues, Connection);
					}

					Supplier_Table supplier = null;
					var supIds = new HashSet<int>(inventories.Where(inv => inv.SUP_ID.ToInt32() > 0).Select(det => det.SUP_ID.ToInt32()).Distinct());
					if (supIds.Count > 0)
					{
						supplier = Supplier_Factory.GetByIds(supIds, Connection);
					}

					var inventoryListTmp = InventoryMapper.InventoryTableToInventoryList(inventories, sa, tracking, supplier);
					if (inventoryListTmp is not null && inventoryListTmp.Count > 0)
					{
						// Rows whose ids were deleted are left out, so only the rows that were
						// kept or added are returned.
						result.AddRange(inventoryListTmp.Where(inv => !deletedIds.Contains(inv.Id)));
					}
				}
			}
			else
			{
				Inventory_Factory.DeleteByIds(inventories.Select(x => x.INV_ID.ToInt32()).Distinct().ToHashSet(), Connection);
			}

			return result;
		}

		/// <summary>
		/// Nothing happens when every list is null or empty. Deletes on their own go straight to
		/// DeleteByIds, and any create or update sends all changes through a single db.Save.
		/// </summary>
		public void ManageInventories(IInventoryManager inventoryManager)
		{
			if (inventoryManager is null)
			{
				throw new System.ArgumentNullException("inventoryManager");
			}

			bool hasToCreateStockArticle = inventoryManager.StockArticleToCreateKeyList?.Any() == true;
			bool hasToCreateInventory = inventoryManager.InventoryToCreateList?.Any() == true;
			bool hasToUpdateInventory = inventoryManager.InventoryToUpdateList?.Any() == true;
			bool hasToDeleteInventory = inventoryManager.InventoryToDeleteList?.Any() == true;

			if (hasToCreateInventory || hasToUpdateInventory)
			{
				Inventory_Table inventories = null;
				NormeLin.Base.StockArticle.StockArticle_Table stockArticles = null;

				if (hasToUpdateInventory)
				{
					// Load existing inventories from Db
					inventories = Inventory_Factory.GetByIds(inventoryManager.InventoryToUpdateList.GetKeys(), Connection);
				}
				else
				{
					// Just create an empty table
					inventories = Inventory_Factory.GetEmptyTable(Connection);
				}

				var db = new SP_Database(null) { UseListConnectionsForDbcExec = true };
				db.Add(inventories);

				if (hasToCreateStockArticle)
				{
					// Load existing SA from Db
					var staIds = inventories.Select(inv => inv.STA_ID.ToInt32()).ToHashSet();
					if (inventoryManager.UsedStockArticleIdList?.Any() == true)
					{
						staIds.UnionWith(inventoryManager.UsedStockArticleIdList);
					}
					if (staIds is not null && staIds.Any())
					{
						stockArticles = StockArticle_Factory.GetByIds(staIds, Connection);
					}
					else
					{
						stockArticles = StockArticle_Factory.GetEmptyTable(Connection);
					}

					// Specify we will create SA before updating or creating inventories
					db.Add(stockArticles);
					db.AddDependency(inventories, new[] { "STA_ID" }, stockArticles, new[] { "STA_ID" }, "");
				}

				if (hasToDeleteInventory)
				{
					// The delete command is added to db rather than executed here, so it runs as
					// part of db.Save.
					db.dbcExecBeforeFirstTable.Add(Inventory_Factory.GetDeleteByIdsCommand(inventoryManager.InventoryToDeleteList, Connection));
				}

				if (hasToCreateStockArticle)
				{
					// Fill SA ids we just created
					foreach (var stockArticleToSave in inventoryManager.StockArticleToCreateKeyList)
					{
						var row = StockArticleMapper.ToNewRow(stockArticleToSave, stockArticles);
						stockArticles.NewRow(row);
						// The key read from the new row is stored on the item, so inventory items
						// that point at this article can copy it below.
						stockArticleToSave.Id = row.STA_ID.ToInt32();
					}
				}

				if (hasToUpdateInventory)
				{
					// Fill rows from SA ids and update list
					foreach (IInventorySave inventorySave in inventoryManager.InventoryToUpdateList)
					{
						// A negative StockArticleId is the key into StockArticleToCreateKeyList
						// and is replaced by that article's Id set above.
						if (inventorySave.StockArticleId < 0)
						{
							inventorySave.StockArticleId = inventoryManager.StockArticleToCreateKeyList[inventorySave.StockArticleId.Value].Id;
						}

						// Search the right row from pk in table
						var inventoryRow = inventories.FindPrimaryKey(inventorySave.InventoryId);

						if (inventoryRow is not null)
						{
							// Set row values
							InventoryMapper.ToRow(inventorySave, inventoryRow);
						}
						else
						{
							// An update whose row was not loaded throws before db.Save, so none of
							// the queued changes are written.
							throw new LogicException(Model.Enums.ErrorCode.DbCommand,
															"PROVIDER_ManageInventories_UpdateRowNotFound",
															$"Update command can't update inventory with id {inventorySave.InventoryId}");
						}
					}
				}

				if (hasToCreateInventory)
				{
					// Fill rows from created SA id
					foreach (var inventorySave in inventoryManager.InventoryToCreateList)
					{
						if (inventorySave.StockArticleId < 0)
						{
							inventorySave.StockArticleId = inventoryManager.StockArticleToCreateKeyList[inventorySave.StockArticleId.Value].Id;
						}

						var invRow = InventoryMapper.ToNewRow(inventorySave, inventories);
						inventories.NewRow(invRow);
					}
				}

				db.Save(null);

				if (hasToCreateInventory)
				{
					// Fill logic object created
					foreach (Inventory_Row invRow in inventories)
					{
						// After the save, each row whose LogicObject is an IInventorySave still
						// holding an id of zero or less receives the saved INV_ID. Updated items
						// already have positive ids and are left as they are.
						var inv = invRow.LogicObject as IInventorySave;
						if (inv is not null && inv.InventoryId <= 0)
						{
							inv.InventoryId = invRow.INV_ID.ToInt32();
						}
					}
				}
			}
			else
			{
				if (hasToDeleteInventory)
				{
					Inventory_Factory.DeleteByIds(inventoryManager.InventoryToDeleteList, Connection);
				}
			}
		}

		/// <summary>
		/// Throws on null, inserts one row into an empty table and saves it. It then loads the
		/// linked stock article and tracking and maps the first row together with them.
		/// </summary>
		public IInventory CreateInventory(IInventory inventory)
		{
			if (inventory is null)
			{
				throw new System.ArgumentNullException("inventory");
			}

			var inventories = Inventory_Factory.GetEmptyTable(Connection);

			var invRow = InventoryMapper.InventoryToNewInventoryRow(inventory, inventories);
			inventories.NewRow(invRow);

			//Save the inventory
			Inventory_Factory.Save(inventories, Connection);

			var stockArticle = StockArticle_Factory.GetById(inventory.StockArticleId).FirstOrDefault();
			var tracking = Tracking_Factory.GetById((inventory.TrackingId).ToInt32(-1)).FirstOrDefault();

			return InventoryMapper.InventoryRowToInventory(inventories.GetFirst(), stockArticle, tracking);
		}

		/// <summary>
		/// Loads the row by invId and copies the values onto it. The stock article is reloaded only
		/// when the object carries none and has a positive StockArticleId; otherwise null goes to
		/// the mapper.
		/// </summary>
		public IInventory UpdateInventory(int invId, IInventory inventory)
		{
			var inventories = Inventory_Factory.GetById(invId, Connection);

			InventoryMapper.InventoryToInventoryRow(inventory, inventories.GetFirst());
			Inventory_Factory.Save(inventories, Connection);

			StockArticle_Row stockArticle = null;
			Tracking_Row tracking = null;

			if (inventory.StockArticle is null && inventory.StockArticleId > 0)
			{
				stockArticle = StockArticle_Factory.GetById(inventory.StockArticleId).FirstOrDefault();
			}

			// The tracking is reloaded when the caller gave a positive TrackingId.
			if ((inventory.TrackingId).ToInt32(-1) > 0)
			{
				tracking = Tracking_Factory.GetById((inventory.TrackingId).ToInt32(-1)).FirstOrDefault();
			}

			return InventoryMapper.InventoryRowToInventory(inventories.GetFirst(), stockArticle, tracking);
		}

		/// <summary>
		/// Returns whatever DeleteById reports for the given id.
		/// </summary>
		public int DeleteInventory(int invId)
		{
			return Inventory_Factory.DeleteById(invId, Connection);
		}
	}
}
