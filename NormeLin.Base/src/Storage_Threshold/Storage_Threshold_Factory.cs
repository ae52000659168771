/*
 * Loads, deletes and saves storage threshold rows through a ConnectionFlavorBase, falling back to
 * ConnexionManager.Default when none is given, except GetStorageThresholds, which falls back to
 * ConnexionManager.PlmMain. Most methods accept only ConnectionMsSqlBase connections and throw
 * ArgumentOutOfRangeException for any other flavor. The static dad field is shared by every
 * method. GetStorageThresholds, GetByIds and GetEmptyTable each replace it. Save writes through
 * whichever adapter was stored last, so a table should be saved after the load that produced it
 * and before another load replaces the adapter.
 */
namespace NormeLin.Base.Storage_Threshold
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;

    public static class Storage_Threshold_Factory
    {
		/// <summary>
		/// Set by the most recent GetStorageThresholds, GetByIds or GetEmptyTable call and read by
		/// Save; it belongs to the class, not to any one returned table.
		/// </summary>
		private static DbDataAdapter dad;

		/// <summary>
		/// Reads thresholds together with the article, storage and location names and the
		/// purchase-article category from its left joins. The read can be limited to a set of
		/// article ids and to one company. A null set yields a null Count, and null &gt; 0 is
		/// false, so null is handled exactly like an empty set. With ids {5, 7} and companyId 3
		/// both conditions hold, and the company test is joined with AND.
		/// </summary>
		public static Storage_Threshold_Table GetStorageThresholds(int companyId, HashSet<int> stockArticleIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable dt = null;
			// The company filter is written with AND when it follows the IN clause, and with WHERE
			// when there are no article ids.
			string cmdText = string.Format(@"
SELECT 
	STORAGE_THRESHOLD.STT_ID, 
	STORAGE_THRESHOLD.STA_ID, 
	STORAGE_THRESHOLD.CPY_ID, 
	STORAGE_THRESHOLD.STR_ID, 
	STORAGE_THRESHOLD.LOC_ID, 
	STORAGE_THRESHOLD.STT_LEN, 
	STORAGE_THRESHOLD.STT_WDT, 
	STORAGE_THRESHOLD.STT_MIN, 
	STORAGE_THRESHOLD.STT_MAX, 
	STORAGE_ARTICLE.STA_NAM, 
	STORAGE.STR_NAM, 
	STORAGE_LOCATION.LOC_NAM, 
	PURCHASE_ARTICLE.PRF_CAT 
FROM STORAGE_THRESHOLD 
LEFT JOIN STORAGE_ARTICLE 
ON STORAGE_THRESHOLD.STA_ID = STORAGE_ARTICLE.STA_ID 
LEFT JOIN PURCHASE_ARTICLE 
ON STORAGE_ARTICLE.PRA_ID = PURCHASE_ARTICLE.PRA_ID 
LEFT JOIN STORAGE 
ON STORAGE_THRESHOLD.STR_ID = STORAGE.STR_ID 
LEFT JOIN STORAGE_LOCATION 
ON STORAGE_THRESHOLD.LOC_ID = STORAGE_LOCATION.LOC_ID
{0}{1}", "WHERE STORAGE_THRESHOLD.STA_ID IN (SELECT Value FROM #IdList)".If(stockArticleIds?.Count > 0), ((stockArticleIds?.Count > 0 ? "AND" : "WHERE") + " STORAGE_THRESHOLD.CPY_ID = @CPY_ID").If(companyId > 0));
			
            DbCommand dbCommand = cnxObject.GetCommand(cmdText);
			// @CPY_ID is added whether or not companyId is positive, even when the query text has
			// no company condition.
			cnxObject.AddIntParameter(dbCommand, "@CPY_ID", companyId);
			if (cnxObject is ConnectionMsSqlBase)
			{
				var cnx = (ConnectionMsSqlBase)cnxObject;
				if (stockArticleIds?.Count > 0)
				{
					// Called only under the same Count > 0 test that wrote the IN clause over
					// #IdList into the query text.
					cnx.AddIdListParameter(dbCommand, stockArticleIds, "@PRA_ID");
				}
			}
			else
			{
				throw new ArgumentOutOfRangeException("Methode non codee pour MySQL");
			}
			// Keeps the adapter in dad so that a later Save of the returned table can write
			// through it.
			dad = cnxObject.GetSPTableEtDataAdapter(dbCommand, ref dt, false, false);
			return new Storage_Threshold_Table(dt);
		}

		/// <summary>
		/// Deletes by STT_ID through the MsSql helper and returns its result. A null set throws
		/// from ToArray before any database call is made.
		/// </summary>
		public static int DeleteByIds(HashSet<int> storageThresholdIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			ConnectionMsSqlBase cms = cnxObject as ConnectionMsSqlBase;
			if (cms != null)
			{
				return cms.DeleteByIds("STORAGE_THRESHOLD", "STT_ID", storageThresholdIds.ToArray<int>());
			}
			throw new ArgumentOutOfRangeException("Méthode non codée pour MySQL");
		}

		/// <summary>
		/// Removes every threshold of one stock article with a parameterized DELETE. Unlike the
		/// id-based methods it has no MsSql check, so it runs on any connection flavor and returns
		/// what ExecDbCommandNonQuery reports.
		/// </summary>
		public static int DeleteByStockArticleId(int stockArticleId, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			string cmdText = "DELETE FROM STORAGE_THRESHOLD WHERE STA_ID = @STA_ID";
			DbCommand dbCommand = cnxObject.GetCommand(cmdText);
			cnxObject.AddIntParameter(dbCommand, "@STA_ID", stockArticleId);
			return cnxObject.ExecDbCommandNonQuery(dbCommand, false);
		}

		/// <summary>
		/// Builds the same delete as DeleteByIds without running it, leaving execution, and any
		/// transaction around it, to the caller.
		/// </summary>
		public static DbCommand GetDeleteByIdsCommand(HashSet<int> storageThresholdIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			ConnectionMsSqlBase cms = cnxObject as ConnectionMsSqlBase;
			if (cms != null)
			{
				return cms.GetDeleteByIdsCommand("STORAGE_THRESHOLD", "STT_ID", storageThresholdIds.ToArray<int>());
			}
			throw new ArgumentOutOfRangeException("Méthode non codée pour MySQL");
		}

		/// <summary>
		/// Loads rows by STT_ID; the ref argument stores the adapter in dad, so rows edited in the
		/// returned table can be saved.
		/// </summary>
		public static Storage_Threshold_Table GetByIds(HashSet<int> storageThresholdIds, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			ConnectionMsSqlBase cms = cnxObject as ConnectionMsSqlBase;
			if (cms != null)
			{
				string additionnalWhereClause = "";
				return new Storage_Threshold_Table(cms.GetSPByIds("STORAGE_THRESHOLD", "STT_ID", storageThresholdIds, ref dad, additionnalWhereClause));
			}
			throw new ArgumentOutOfRangeException("Méthode non codée pour MySQL");
		}

		/// <summary>
		/// Gives a table with the STORAGE_THRESHOLD layout and no rows, and refreshes dad so that
		/// rows added to it can be saved.
		/// </summary>
		public static Storage_Threshold_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			return new Storage_Threshold_Table(cnxObject.GetEmptyDataTable("STORAGE_THRESHOLD", ref dad));
		}

		/// <summary>
		/// Writes tbl through dad, the adapter of the last load, not one built for tbl. A factory
		/// load must therefore have run before this is called.
		/// </summary>
		public static void Save(Storage_Threshold_Table tbl, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.Default;
			}
			cnxObject.SaveTable(dad, tbl);
		}

	}
}
