/*
 * Reads, counts, deletes and saves INVENTORY rows through a ConnectionFlavorBase, falling back to
 * ConnexionManager.Default whenever a method gets no connection. Each read wraps the connection's
 * result in an Inventory_Table and, through the ref argument, leaves its data adapter in the
 * static field da. Save later writes a table back with whatever adapter the latest read left
 * there. Methods taking a set of ids need list parameters that only ConnectionMsSqlBase offers, so
 * any other connection type gets ArgumentOutOfRangeException. GetByCompanyId builds its own joined
 * SQL instead of calling a stored procedure.
 */
using DbDataAdapter = System.Data.Common.DbDataAdapter;
using IDbCommand = System.Data.Common.DbCommand;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin;
using ValvoNia.Base;
using System.Data.SqlClient;
using System.Data.Common;

namespace NormeLin.Base.Inventory
{
	public static class Inventory_Factory
	{
		/// <summary>
		/// Static, so every caller shares it: each read replaces it with the adapter of its own
		/// query, and Save uses the current one, so a table should be saved before another read
		/// swaps it out.
		/// </summary>
		static DbDataAdapter da = null;

		public static Inventory_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
				cnxObject = ConnexionManager.Default;
            }
			// da is passed by ref so the connection can set it to the adapter behind this stored
			// procedure.
			return new Inventory_Table(cnxObject.GetSPAll("INVENTORY_GETALL", ref da));
		}

        public static Inventory_Table GetById(int idInventory, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
			return new Inventory_Table(cnxObject.GetSPById("INVENTORY_GetById", "@INV_ID", idInventory, ref da));
		}

		public static Inventory_Table GetByIds(HashSet<int> inventoryIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
			// Only the MS SQL connection class has the id-list call, so the as-cast picks between
			// the query and the throw.
			ConnectionMsSqlBase cnxMssql = cnxObject as ConnectionMsSqlBase;
			if (cnxMssql != null)
            {
				return new Inventory_Table(cnxMssql.GetSPByIds("INVENTORY_GetByIds", "@INVENTORY_IDS", inventoryIds, ref da));
			}
			throw new ArgumentOutOfRangeException("connexion type");
		}

		public static Inventory_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
			// Returns the INVENTORY schema with no rows, giving callers a table to add rows to,
			// and leaves an adapter in da for a later Save.
			return new Inventory_Table(cnxObject.GetEmptyDataTable("INVENTORY", ref da));
		}

        /// <summary>
        /// Returns one company's rows with INV_QTY above zero, plus names from related tables,
        /// optionally limited to some tracking ids; a null or empty set means no tracking filter.
        /// Any failure, including a non-MS SQL connection when ids are given, is logged and
        /// returned as null, not thrown.
        /// </summary>
        public static Inventory_Table GetByCompanyId(int cpyId, HashSet<int> trackingIds = null, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            try
            {
                string trackingArgument = null;
                if (trackingIds != null && trackingIds.Count > 0)
                {
                    // For cpyId 5 and trackingIds {3, 7}, the query ends with I.CPY_ID=@CPY_ID AND
                    // I.TRK_ID IN (SELECT * FROM @TRACKING_IDS), the ids going in as a list
                    // parameter below.
                    trackingArgument = " AND I.TRK_ID IN (SELECT * FROM @TRACKING_IDS)";
                }

                // The tracking filter is appended after "@CPY_ID" as an AND clause on I.TRK_ID.
                // The inner joins drop any inventory row that lacks a matching
                // company, tracking, reference, location, storage, pile, type or unit. Users come
                // from a left join, so their names may be null.
                string sqlStatement = @"
SELECT I.*, COMPANY.CPY_NAM, TRK_REFERENCE.TRK_REF_CLIENT, TRACKING.TRK_CODE,
	   LOCATION.LOC_NAM, LOCATION.LOC_SMALL_DES, LOCATION.LOC_PICKING,
	   STORAGE.STR_NAM, STORAGE.STR_MAX_LENGTH, STORAGE.STR_TYPE,STORAGE.STR_EXIT_STOCK,STORAGE.STR_ENTRY_STOCK,
	   PILE.PLO_NAM, PILE.PLO_PDS,
	   TRACKING.TRK_ORD_ID,TRACKING.TRK_ORL_ID,
	   TYPE.TYP_NAM, UNIT.UNI_MESURE,TYPE.TYP_FED_KG as TYP_PRICE,
	   TRACKING.TRK_USER_ID,USERS.USR_FNAME,USERS.USR_LNAME
  FROM INVENTORY AS I
 INNER JOIN COMPANY
	ON I.CPY_ID = COMPANY.CPY_ID
 INNER JOIN TRACKING
	ON I.TRK_ID = TRACKING.TRK_ID
 INNER JOIN TRK_REFERENCE
	ON COMPANY.CPY_ID = TRK_REFERENCE.CPY_ID AND
	   TRACKING.REF_ID = TRK_REFERENCE.REF_ID
 INNER JOIN LOCATION
	ON I.LOC_ID = LOCATION.LOC_ID
 INNER JOIN STORAGE
	ON LOCATION.STR_ID = STORAGE.STR_ID
 INNER JOIN PILE
	ON TRACKING.PLO_ID = PILE.PLO_ID
 INNER JOIN TYPE
	ON TRACKING.TYP_ID = TYPE.TYP_ID
 INNER JOIN UNIT
	ON TYPE.UNI_ID = UNIT.UNI_ID
LEFT OUTER JOIN USERS
	ON TRACKING.TRK_USER_ID = USERS.USR_ID
 WHERE INV_QTY > 0 AND I.CPY_ID=@CPY_ID" + trackingArgument;

                IDbCommand sqlCmd = cnxObject.GetCommand(sqlStatement);
                cnxObject.AddIntParameter(sqlCmd, "@CPY_ID", cpyId);
                // trackingArgument is set only for a non-null, non-empty set, so the Count check
                // never reads a null set.
                if (trackingArgument != null && trackingIds.Count > 0)
                {
                    if (cnxObject is ConnectionMsSqlBase)
                    {
                        ((ConnectionMsSqlBase)cnxObject).AddIdListParameter(sqlCmd, trackingIds, "@TRACKING_IDS");
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("connexion type");
                    }
                }
                SP_DataTable dt = null;
                // dt is created through the ref argument, and the returned adapter replaces da so
                // a later Save works against this query.
                da = cnxObject.GetSPTableEtDataAdapter(sqlCmd, ref dt);
                // Lifting the not-null rule lets rows with nulls, such as user names left null by
                // the outer join, be held or added without a DataTable constraint exception.
                dt.Columns["INV_ID"].AllowDBNull = true;
                dt.Columns["TRK_ID"].AllowDBNull = true;
                dt.Columns["LOC_ID"].AllowDBNull = true;
                dt.Columns["STA_ID"].AllowDBNull = true;
                dt.Columns["SUP_ID"].AllowDBNull = true;
                dt.Columns["INV_ERROR"].AllowDBNull = true;
                dt.Columns["TYP_NAM"].AllowDBNull = true;
                dt.Columns["USR_FNAME"].AllowDBNull = true;
                dt.Columns["USR_LNAME"].AllowDBNull = true;
                return new Inventory_Table(dt);
            }
            catch(Exception ex)
            {
                // Swallowed after logging: callers must check for null.
                Log.WriteLog(ex, "", "", false);
                return null;
            }
		}


        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.DeleteAll("INVENTORY_DeleteAll");
        }

        public static int NbEnregistrements(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Counts every INVENTORY row, whatever its company or quantity.
            return cnxObject.GetRowCount("INVENTORY");
        }

        public static void Save(Inventory_Table tblInventory, ConnectionFlavorBase cnxObject = null)
		{
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // No adapter is built for tblInventory; the one left in da by the latest read here
            // does the writing.
            cnxObject.SaveTable(da, tblInventory);
		}

        public static int DeleteById(int invId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return cnxObject.DeleteById("INVENTORY_Delete", "@INVENTORY_ID", invId);
        }

        public static int DeleteByIds(HashSet<int> inventoryIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            ConnectionMsSqlBase cnxMssql = cnxObject as ConnectionMsSqlBase;
            if (cnxMssql != null)
            {
                // A null inventoryIds throws ArgumentNullException from ToArray before the delete
                // runs.
                return cnxMssql.DeleteByIds("INVENTORY_DELETEBYIDS", "@INVENTORY_IDS", inventoryIds.ToArray());
            }
            throw new ArgumentOutOfRangeException("connexion type");
        }

        public static IDbCommand GetDeleteByIdsCommand(HashSet<int> inventoryIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            ConnectionMsSqlBase cnxMssql = cnxObject as ConnectionMsSqlBase;
			if (cnxMssql != null)
			{
				// Same stored procedure and parameter as DeleteByIds, but hands back the command
				// instead of a count.
				return cnxMssql.GetDeleteByIdsCommand("INVENTORY_DELETEBYIDS", "@INVENTORY_IDS", inventoryIds.ToArray());
			}
			throw new ArgumentOutOfRangeException("connexion type");
        }

    }
}
