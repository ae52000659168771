/*
 * Loads, counts, copies and updates shipment rows in the plm database. Each query method either
 * builds SQL text or names a stored procedure, binds parameters through a connection object, and
 * wraps the result in a Shipment_Table. Most methods fall back to ConnexionManager.PlmMain when no
 * connection is passed, and several use it no matter what. Every method that returns a
 * Shipment_Table stores its adapter in the shared static dataAdapter field, and Save writes
 * changes back through whichever adapter was stored last. So a loaded table has to be saved before
 * any other load runs. Many loaders swallow exceptions and return null, while the GetCommand...
 * methods only build commands that the caller runs.
 */
using System.Data.Common;
using System.Data;
using NormeLin;
using ValvoNia.Base;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Linq;
using NormeLin.Plm.Production;
using System;
using Jalvavel.Fnc;
using NormeLin.Base.Supplier;
using DevComponents.Schedule.Model;

using ValvoNia.Cn;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;

namespace NormeLin.Plm.Ship.Shipment
{
	public static class Shipment_Factory
	{
		/// <summary>
		/// Holds the adapter from the most recent load. Because the field is static, every caller
		/// on every thread shares one slot. It is assigned by each method returning a
		/// Shipment_Table and by SetAll and GetShipmentForTreeView. Save is the only method that
		/// hands it on without refilling it first.
		/// </summary>
		static DbDataAdapter dataAdapter;

        /// <summary>
        /// Reads every shipment through the stored procedure. The field is passed by reference so
        /// the call can put its own adapter into it, ready for a later Save of this table.
        /// </summary>
        public static Shipment_Table GetAll(ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			return new Shipment_Table(cnxObject.GetSPAll("plm.Shipment_SP_Sel_All", ref dataAdapter));
		}

        /// <summary>
        /// Return an empty table 
        /// </summary>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Shipment_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            // Unlike most loaders here, this one falls back to ConnexionManager.Default instead of
            // PlmMain. The adapter it returns replaces the shared one, so a Save after this call
            // goes through the empty-table adapter.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Shipment_Table(cnxObject.GetEmptyDataTable("plm.Shipment_SP_Sel_Empty", ref dataAdapter));
        }
        /// <summary>
        /// Loads one shipment by SHP_ID. When excludeSubcontracting is set, it hides a shipment
        /// whose supplier is flagged as a subcontractor by returning an empty table instead of the
        /// row. With excludeSubcontracting left false, the loaded table is returned as is, even
        /// when it has no rows.
        /// </summary>
        public static Shipment_Table GetById(int iIdShipment, bool excludeSubcontracting = false, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            Shipment_Table result = new Shipment_Table(cnxObject.GetSPById("plm.Shipment_SP_Sel", "SHP_ID", iIdShipment, ref dataAdapter));

            // Only the first row is checked. That fits because the lookup is by a single SHP_ID,
            // and an empty result skips the whole test and returns the empty table.
            if (excludeSubcontracting)
            {
                Shipment_Row firstRow = result.FirstOrDefault();

                if (firstRow != null)
                {
                    if (firstRow.SUP_ID != null)
                    {
                        // Fetches the supplier on the same connection. ToInt32(0) turns the
                        // nullable SUP_ID into an int with 0 as the fallback.
                        NormeLin.Base.Supplier.Supplier_Row supplierRow = NormeLin.Base.Supplier.Supplier_Factory.GetById(firstRow.SUP_ID.ToInt32(0), cnxObject).FirstOrDefault();
                        // Example: SUP_ID 7 whose supplier has SUP_CON 1 gives an empty table. The
                        // same supplier with SUP_CON 0, a null SUP_CON, or a SUP_ID of 0 leaves
                        // the loaded row in place.
                        if (firstRow != null && firstRow.SUP_ID.ToInt32(0) > 0 && supplierRow.SUP_CON != null && supplierRow.SUP_CON.ToInt32(0) == 1)
                        {
                            // GetEmptyTable is called without the caller's connection, so it runs
                            // on ConnexionManager.Default. Its adapter replaces the one this
                            // method stored a few lines earlier.
                            return GetEmptyTable();
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Looks shipments up by name, optionally within one project. The name is sent as a
        /// parameter, so it is not spliced into SQL text.
        /// </summary>
        public static Shipment_Table GetByName(string shipmentName, int projectId = -1, ConnectionFlavorBase cnx = null)
        {
            if (cnx == null)
            {
                cnx = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            // Any projectId of 0 or below selects the name-only procedure and skips @PROJECT_ID.
            // For example, the default -1 searches every project, while 12 calls the procedure
            // that also filters on project 12.
            string commandText = projectId > 0 ? "plm.Shipment_SP_Sel_ByNamAndProject" : "plm.Shipment_SP_Sel_ByName";
            DbCommand command = cnx.GetCommand(commandText);
            if (projectId > 0)
            {
                cnx.AddIntParameter(command, "@PROJECT_ID", projectId);
            }
            cnx.AddStringParameter(command, "@SHP_NAM", shipmentName);

            // The helper returns the adapter and fills tbl through the out parameter. The adapter
            // goes into the shared field so Save can later write this table back.
            dataAdapter = cnx.GetSPTableEtDataAdapter(command, out tbl);
            return new Shipment_Table(tbl);
        }
        public static Shipment_Table GetByIds(List<int> bradavanShpId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            string commandText = "";
            commandText = commandText + " SELECT * FROM plm.Shipment" + Environment.NewLine;
            commandText = commandText + " WHERE SHP_ID IN (SELECT * FROM dbo.SplitIntList(@Ids))" + Environment.NewLine;
            
            // The command is created, and its list parameter added, through
            // ConnexionManager.PlmMain. Only the fill step at the end goes through cnxObject.
            DbCommand command = ConnexionManager.PlmMain.GetCommand(commandText);
            ConnexionManager.PlmMain.AddIntListParameter(command, "@Ids", bradavanShpId);

            dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out tbl);
            return new Shipment_Table(tbl);

        }
        /// <summary>
        /// Sends one batch of six SELECT statements keyed on a single shipment: the shipment
        /// itself, its top-level packages, its delivery carriage, that carriage's delivery client,
        /// and two sets of activity rows. Only the SP_DataTable returned through the out parameter
        /// is wrapped and handed back.
        /// </summary>
        public static Shipment_Table GetByIdWithCarriageAndClient(int idShipment, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable tbl = null;
			string commandText = "";
			// @CAR_ID is read from the shipment's SHP_CAR_DLV_ID so later statements can reach the
			// carriage without a second parameter. A shipment with no delivery carriage leaves
			// @CAR_ID NULL, and the carriage, client and carriage-activity selects then match
			// nothing, because CAR_ID = NULL is never true.
			commandText = commandText + "DECLARE @CAR_ID int = (SELECT SHP_CAR_DLV_ID FROM plm.Shipment WHERE SHP_ID = @SHP_ID)" + Environment.NewLine;
			commandText = commandText + "SELECT * FROM plm.Shipment " + Environment.NewLine;
			commandText = commandText + " WHERE SHP_ID = @SHP_ID" + Environment.NewLine;
			commandText = commandText + Environment.NewLine;
			// PKG_PARENT_ID = 0 keeps only packages with no parent. The ORDER BY lists those with
			// the most children first, and ties are broken by PKG_ID.
			commandText = commandText + "SELECT * FROM plm.VUE_Package_ALL" + Environment.NewLine;
			commandText = commandText + " WHERE PKG_PARENT_ID = 0" + Environment.NewLine;
			commandText = commandText + "   AND SHP_ID = @SHP_ID" + Environment.NewLine;
			commandText = commandText + " ORDER BY PKG_PARENT_ID, PKG_CHILD_CNT DESC, PKG_ID";
			commandText = commandText + Environment.NewLine;
			commandText = commandText + Environment.NewLine;
            commandText = commandText + "SELECT * FROM Carriage" + Environment.NewLine;
            commandText = commandText + "WHERE CAR_ID = @CAR_ID" + Environment.NewLine;
            commandText = commandText + Environment.NewLine;
            // The client is found through the carriage's CAR_CLI_DLV_ID, so the shipment's own
            // company column plays no part here.
            commandText = commandText + "SELECT * FROM Client" + Environment.NewLine;
            commandText = commandText + "WHERE CLI_ID in (SELECT [CAR_CLI_DLV_ID] FROM [dbo].[Carriage] WHERE [CAR_ID] = @CAR_ID)" + Environment.NewLine;
            commandText = commandText + Environment.NewLine;
            commandText = commandText + "-- PLANNING ACTIVITY";
            commandText = commandText + Environment.NewLine;
			// Activity rows of WSA_WP_TYPE 2 are keyed by the shipment id. The next select uses
			// type 3 keyed by the carriage id, so the same view serves both levels.
			commandText = commandText + "SELECT * FROM dbo.VUE_WSA_ALL1" + Environment.NewLine;
			commandText = commandText + "WHERE WSA_WP_TYPE = 2 AND WSA_WP_ID = @SHP_ID" + Environment.NewLine;
			commandText = commandText + Environment.NewLine;
			commandText = commandText + "-- CARRIAGE ACTIVITY";
			commandText = commandText + Environment.NewLine;
			commandText = commandText + "SELECT * FROM dbo.VUE_WSA_ALL1" + Environment.NewLine;
			commandText = commandText + "WHERE WSA_WP_TYPE = 3 AND WSA_WP_ID = @CAR_ID" + Environment.NewLine;
			commandText = commandText + Environment.NewLine;

			
			// Only @SHP_ID is bound; @CAR_ID is computed inside the batch.
			DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
             ((ConnectionFlavorBase)cnxObject).AddParameter(command, "@SHP_ID", DbType.Int32, idShipment);
			dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
			return new Shipment_Table(tbl);
		}

        /// <summary>
        /// Get shipments for given responsible company id
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="withComNam">false si on ne veut pas les colonnes A_CPY_COM et FDR_COM</param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Shipment_Table GetByComId(int comId, bool withComNam =false, ConnectionMsSql cnxObject = null )
        {
            // Falls back to PlmMain when no connection is given. Any exception raised while
            // building or filling the command is caught below, and null is returned instead of a
            // table.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            try
            {
                string commandText = "";
                commandText = commandText + "SELECT [SHP_ID]" + Environment.NewLine;
                commandText = commandText + "    ,[SHP_NAM]" + Environment.NewLine;
                commandText = commandText + "    ,[SHP_CPY_ID]" + Environment.NewLine;
                // With withComNam set, A_CPY_COM and FDR_COM come back as CPY_COM and RSP_COM.
                // Without it those columns are absent, so code that reads them needs the flag set
                // to true.
                if (withComNam) commandText = commandText + "    ,[A_CPY_COM] AS CPY_COM" + Environment.NewLine;
                commandText = commandText + "    ,[SHP_RSP_ID]" + Environment.NewLine;
                if (withComNam) commandText = commandText + "    ,[FDR_COM] AS RSP_COM" + Environment.NewLine;
                commandText = commandText + " FROM [plm].[Shipment]" + Environment.NewLine;
                // The filter is on SHP_RSP_ID only; rows matching comId just as SHP_CPY_ID are not
                // returned.
                commandText = commandText + " WHERE SHP_RSP_ID = @SHP_RSP_ID" + Environment.NewLine;
                commandText = commandText + " ORDER BY SHP_NAM	";
                commandText = commandText + Environment.NewLine;

                DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
                ((ConnectionFlavorBase)cnxObject).AddParameter(command, "@SHP_RSP_ID", DbType.Int32, comId);
                dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
                return new Shipment_Table(tbl);
            }
            catch
            {
                // A null result covers every failure, so callers must test for null before using
                // the table.
                return (Shipment_Table)null;
            }
        }

        /// <summary>
        /// Finds the shipments that own any of the given packages, going through
        /// Package.PKG_SHP_ID. The ids are packed into one list parameter and expanded by
        /// dbo.SplitIntList, whose val column feeds the inner IN.
        /// </summary>
        public static Shipment_Table GetShipmentByPkgIds(IEnumerable<int> pkgIdsHs, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable tbl = null;
            string commandText = "";
            commandText = commandText + "SELECT * FROM plm.Shipment " + Environment.NewLine;
            // A shipment holding several of the listed packages appears once, since the outer
            // query selects shipments by IN rather than joining to packages.
            commandText = commandText + " WHERE SHP_ID in (SELECT [PKG_SHP_ID] FROM [dbo].[Package] WHERE PKG_ID in (SELECT val FROM dbo.SplitIntList(@PKG_IDS)))" + Environment.NewLine;
            commandText = commandText + " ORDER BY SHP_NAM";

            DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
            ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(command, "@PKG_IDS", pkgIdsHs);
            dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
            return new Shipment_Table(tbl);
        }
        /// <summary>
        /// Get shipments for given client id
        /// </summary>
        /// <param name="cliId"></param>
        /// <returns></returns>
        public static Shipment_Table GetByCliId(int cliId)
        {
            // Collects shipments tied to a client in two ways and merges them with UNION, which
            // also drops rows repeated between the two halves. This method has no connection
            // parameter and always runs on ConnexionManager.PlmMain; any failure returns null.
            try
            {
                string commandText = "";
                commandText = commandText + "SELECT * FROM [plm].[Shipment]" + Environment.NewLine;
                // First half: shipments whose delivery carriage names this client in
                // CAR_CLI_DLV_ID.
                commandText = commandText + " WHERE SHP_CAR_DLV_ID in (SELECT CAR_ID FROM dbo.Carriage WHERE CAR_CLI_DLV_ID = @CLI_ID)" + Environment.NewLine;
                commandText = commandText + " UNION" + Environment.NewLine;
                commandText = commandText + "SELECT *" + Environment.NewLine;
                commandText = commandText + "FROM [plm].[Shipment]" + Environment.NewLine;
                // Second half: shipments on a carriage whose CAR_CLI_ID is this client, minus
                // those whose own SHP_CPY_ID is the client. Example: client 5 on carriage 30 keeps
                // a shipment with SHP_CPY_ID 8 and drops one with SHP_CPY_ID 5 from this half,
                // though the first half can still return the latter.
                commandText = commandText + "WHERE SHP_CAR_ID IN " + Environment.NewLine;
                commandText = commandText + "(SELECT [CAR_ID]" + Environment.NewLine;
                commandText = commandText + "FROM [dbo].[Carriage]" + Environment.NewLine;
                commandText = commandText + "WHERE CAR_CLI_ID = @CLI_ID )" + Environment.NewLine;
                commandText = commandText + "AND SHP_CPY_ID !=  @CLI_ID" + Environment.NewLine;
                commandText = commandText + Environment.NewLine;

                DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@CLI_ID", DbType.Int32, cliId);

                SP_DataTable tbl = null;
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
                return new Shipment_Table(tbl);
            }
            catch
            {
                return (Shipment_Table)null;
            }
        }
		/// <summary>
		/// Returns every shipment whose SHP_CPY_ID equals cpyId, or null on any failure.
		/// </summary>
		public static Shipment_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			try
			{
				SP_DataTable tbl = null;
				string commandText = "SELECT * FROM plm.Shipment"    + Environment.NewLine;
				commandText = commandText + " WHERE SHP_CPY_ID = @SHP_CPY_ID" + Environment.NewLine;

				DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
				((ConnectionFlavorBase)cnxObject).AddParameter(command, "@SHP_CPY_ID", DbType.Int32, (object)cpyId);
				dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}

        /// <summary>
        /// Returns shipments matching either the company or the responsible id. Both default to -1,
        /// and that value is bound as is, so an unset id only matches rows that actually hold -1.
        /// </summary>
        public static Shipment_Table GetForCpyIdByComId(int cpyId = -1,  int comId = -1, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            try
            {
                SP_DataTable tbl = null;
                string commandText = "SELECT * FROM plm.Shipment" + Environment.NewLine;
                commandText = commandText + " WHERE SHP_CPY_ID = @SHP_CPY_ID" + Environment.NewLine;
                // Because the two conditions are joined by OR, cpyId 5 with comId 9 returns
                // shipments of company 5 together with shipments whose responsible is 9.
                commandText = commandText + " OR SHP_RSP_ID = @SHP_RSP_ID" + Environment.NewLine;

                DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
                ((ConnectionFlavorBase)cnxObject).AddIntParameter(command, "@SHP_RSP_ID", comId);
                ((ConnectionFlavorBase)cnxObject).AddIntParameter(command, "@SHP_CPY_ID", cpyId);
                dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
                return new Shipment_Table(tbl);
            }
            catch
            {
                return null;
            }
        }
		/// <summary>
		/// Returns shipments of a company together with shipments delivered to it on a carriage and
		/// not in status 4. excludeSubcontracting swaps the responsible condition in both halves of
		/// the UNION. Exceptions are not caught here, so they reach the caller.
		/// </summary>
		public static Shipment_Table GetNotDeliveredByCpyId(int cpyId, bool excludeSubcontracting = false, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable tbl = null;
			string commandText = "";
			commandText = commandText + "SELECT * FROM [plm].[Shipment]" + Environment.NewLine;
			commandText = commandText + " WHERE SHP_CPY_ID = @SHP_CPY_ID" + Environment.NewLine;
			if (!excludeSubcontracting)
			{
				// Without exclusion, the first half reads SHP_CPY_ID = @id OR SHP_RSP_ID = @id,
				// which adds shipments where the company is the responsible.
				commandText = commandText + "   OR SHP_RSP_ID = @SHP_CPY_ID" + Environment.NewLine;
			}
			else
			{
				// With exclusion, a shipment is kept if it has no responsible, or if @SHP_CPY_ID
				// is not the company of a SUP_CON = 1 supplier whose SUP_ID is that responsible.
				// isnull maps a NULL SHP_RSP_ID to 0 for this test.
				commandText = commandText + "   AND (isnull(SHP_RSP_ID, 0) = 0 OR @SHP_CPY_ID NOT in (SELECT [SUP_CPY_ID] FROM [dbo].[Supplier] WHERE [dbo].[Supplier].SUP_ID = [plm].[Shipment].[SHP_RSP_ID] and [dbo].[Supplier].SUP_CON = 1 ))" + Environment.NewLine;
			}
			commandText = commandText + " UNION " + Environment.NewLine;
			commandText = commandText + "SELECT * FROM [plm].[Shipment] " + Environment.NewLine;
			commandText = commandText + "WHERE    SHP_CAR_DLV_ID in (SELECT CAR_ID FROM dbo.Carriage WHERE CAR_CLI_DLV_ID = @SHP_CPY_ID)" + Environment.NewLine;
			// SQL binds AND tighter than OR. In the non-excluding form the second half therefore
			// reads as (delivery carriage of this client AND status not 4) OR responsible is the
			// company.
			commandText = commandText + " AND     SHP_SHS_CUR_STA_ID <> 4" + Environment.NewLine;
			if (!excludeSubcontracting)
			{
				commandText = commandText + "   OR SHP_RSP_ID = @SHP_CPY_ID" + Environment.NewLine;
			}
			else
			{
				commandText = commandText + "   AND (isnull(SHP_RSP_ID, 0) = 0 OR @SHP_CPY_ID NOT in (SELECT [SUP_CPY_ID] FROM [dbo].[Supplier] WHERE [dbo].[Supplier].SUP_ID = [plm].[Shipment].[SHP_RSP_ID] and [dbo].[Supplier].SUP_CON = 1 ))" + Environment.NewLine;
			}
			commandText = commandText + Environment.NewLine;

			DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
			((ConnectionFlavorBase)cnxObject).AddParameter(command, "@SHP_CPY_ID", DbType.Int32, (object)cpyId);
			dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
			return new Shipment_Table(tbl);
		}
		/// <summary>
		/// Merges shipments assigned to an employee through SHP_EMP_ID with shipments on carriages
		/// whose CAR_EMP_ID is that employee. It always uses ConnexionManager.PlmMain and returns
		/// null on failure.
		/// </summary>
		public static Shipment_Table GetByEmpId(int empId)
		{
			try
			{
				SP_DataTable tbl = null;
				string commandText = "";
				commandText = commandText + "SELECT * FROM plm.Shipment" + Environment.NewLine;
				commandText = commandText + " WHERE SHP_EMP_ID = @SHP_EMP_ID" + Environment.NewLine;
				commandText = commandText + " UNION " + Environment.NewLine;
				commandText = commandText + "SELECT *" + Environment.NewLine;
				// This half reads dbo.Shipment while the first reads plm.Shipment. UNION needs
				// both sources to produce the same number of columns with compatible types, or the
				// query fails and null is returned.
				commandText = commandText + "FROM   dbo.Shipment" + Environment.NewLine;
				commandText = commandText + "WHERE  (SHP_CAR_ID IN" + Environment.NewLine;
				commandText = commandText + "                     (SELECT CAR_ID" + Environment.NewLine;
				commandText = commandText + "                      FROM   dbo.Carriage" + Environment.NewLine;
				commandText = commandText + "                      WHERE  CAR_EMP_ID = @SHP_EMP_ID))" + Environment.NewLine;

				DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_EMP_ID", DbType.Int32, (object)empId);
				dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		/// <summary>
		/// Builds a shipment table shaped like the carriage-joined variants but with empty-string
		/// carriage columns. It covers shipments a client owns or is responsible for, makes CAR_ID
		/// writable and nullable, and keys the table on SHP_ID.
		/// </summary>
		public static Shipment_Table GetByCliIdWithCarId(int cliId)
		{
			try
			{
				// The subcontracting setting is read once per call. It decides both the two extra
				// placeholder columns and the extra filter, so every select in the UNION gets the
				// same column list.
				var subContractingSetting = Param.SubContracting;
				SP_DataTable tbl = null;
				string commandText = "";
                commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
                // These '' columns only exist so the result has the same column names as tables
                // that carry real carriage data. Each holds an empty string on every row.
                commandText = commandText + ",'' AS CAR_CLI_DLV_IDS" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_COU_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_COU_DLV_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_CAL" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_MKG_LIM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_MKG_SET" + Environment.NewLine;
                if (subContractingSetting)
                {
                    commandText = commandText + ",'' AS CAR_DLV_TO_SUP_COUNT" + Environment.NewLine;
                    commandText = commandText + ",'' AS CAR_DLV_TO_SUP_LIST" + Environment.NewLine;
                }
                commandText = commandText + ",'' AS CAR_EMP_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_FIL_NAM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_NAM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_PASS" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_PKG_NBR" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_SHP_COUNT" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_SHS_CUR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_STA_NAM " + Environment.NewLine;
                commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
                commandText = commandText + "WHERE SHP_CPY_ID = @CLI_ID" + Environment.NewLine;
                // When subcontracting is on, shipments the client is also responsible for are left
                // out of this half. A NULL SHP_RSP_ID fails the != test and is left out as well.
                if (subContractingSetting)
                {
                    commandText = commandText + "AND  SHP_RSP_ID != @CLI_ID" + Environment.NewLine;
                }
                commandText = commandText + Environment.NewLine;
                commandText = commandText + "UNION" + Environment.NewLine;
                commandText = commandText + "" + Environment.NewLine;
                commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_CLI_DLV_IDS" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_COU_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_COU_DLV_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_CAL" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_MKG_LIM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_MKG_SET" + Environment.NewLine;
                if (subContractingSetting)
                {
                    commandText = commandText + ",'' AS CAR_DLV_TO_SUP_COUNT" + Environment.NewLine;
                    commandText = commandText + ",'' AS CAR_DLV_TO_SUP_LIST" + Environment.NewLine;
                }
                commandText = commandText + ",'' AS CAR_EMP_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_FIL_NAM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_NAM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_PASS" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_PKG_NBR" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_SHP_COUNT" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_SHS_CUR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_STA_NAM " + Environment.NewLine;
                commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
                // Second half: shipments where the client is the responsible but not the owning
                // company. Together with the first half, this returns each shipment at most once.
                commandText = commandText + "WHERE SHP_RSP_ID = @CLI_ID" + Environment.NewLine;
                commandText = commandText + "  AND SHP_CPY_ID != @CLI_ID" + Environment.NewLine;
                commandText = commandText + Environment.NewLine;
                
				DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@CLI_ID", DbType.Int32, (object)cliId);
				// The post-processing below looks up CAR_ID by name. The DataColumnCollection
				// indexer returns null for a missing column, so if the view has no CAR_ID the
				// property access throws and the catch returns null.
				dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
				((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
				((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
				((DataTable)tbl).PrimaryKey = new DataColumn[1]
				{
					((DataTable)tbl).Columns["SHP_ID"]
				};
				// The SHP_ID primary key lets callers use Rows.Find. Assigning it throws if an
				// SHP_ID appears twice, and the catch turns that into null.
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
        /// <summary>
        /// Returns the shipments a supplier is responsible for, with the same placeholder carriage
        /// columns, CAR_ID adjustments and SHP_ID key as GetByCliIdWithCarId. It has no company
        /// filter and no UNION.
        /// </summary>
        public static Shipment_Table GetBySupIdWithCarId(int supId)
        {
            try
            {
                var subContractingSetting = Param.SubContracting;
                SP_DataTable tbl = null;
                string commandText = "";
                commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_CLI_DLV_IDS" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_COU_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_COU_DLV_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_CAL" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_MKG_LIM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_DAT_MKG_SET" + Environment.NewLine;
                if (subContractingSetting)
                {
                    commandText = commandText + ",'' AS CAR_DLV_TO_SUP_COUNT" + Environment.NewLine;
                    commandText = commandText + ",'' AS CAR_DLV_TO_SUP_LIST" + Environment.NewLine;
                }
                commandText = commandText + ",'' AS CAR_EMP_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_FIL_NAM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_NAM" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_PASS" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_PKG_NBR" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_SHP_COUNT" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_SHS_CUR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",'' AS CAR_STA_NAM " + Environment.NewLine;
                commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
                commandText = commandText + "WHERE SHP_RSP_ID = @SUP_ID" + Environment.NewLine;

            

                DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SUP_ID", DbType.Int32, supId);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
                ((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
                ((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
                ((DataTable)tbl).PrimaryKey = new DataColumn[1]
                {
                    ((DataTable)tbl).Columns["SHP_ID"]
                };
                return new Shipment_Table(tbl);
            }
            catch
            {
                return (Shipment_Table)null;
            }
        }
        /// <summary>
        /// Like GetByCliIdWithCarId, but it joins the real Carriage row so CAR_NAM, CAR_ID,
        /// CAR_STA_ID and CAR_STA_NAM hold actual values.
        /// </summary>
        public static Shipment_Table GetByCpyIdWithCarId(int cpyId)
		{
			try
			{
				var subContractingSetting = Param.SubContracting;
				SP_DataTable tbl = null;
				string commandText = "";
				commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
				commandText = commandText + ",CAR_NAM"+ Environment.NewLine; 
				commandText = commandText + ",CAR_ID"+ Environment.NewLine; 
				commandText = commandText + ",CAR_STA_ID"+ Environment.NewLine; 
				commandText = commandText + ",CAR_STA_NAM "+ Environment.NewLine; 
				commandText = commandText + "FROM [plm].[VUE_Shipment]"+ Environment.NewLine; 
				// The INNER JOIN on SHP_CAR_DLV_ID drops every shipment that has no delivery
				// carriage.
				commandText = commandText + "INNER JOIN [dbo].[Carriage] On [dbo].[Carriage].CAR_ID = [plm].[VUE_Shipment].SHP_CAR_DLV_ID"+ Environment.NewLine;
				commandText = commandText + "WHERE SHP_CPY_ID = @CPY_ID" + Environment.NewLine;
				if (subContractingSetting)
				{
					// With subcontracting on, company 5 loses its own shipments whose responsible
					// is also 5. The second half then brings back only shipments where 5 is
					// responsible and not the owner.
					commandText = commandText + "AND  SHP_RSP_ID != @CPY_ID" + Environment.NewLine;
				}
				commandText = commandText + Environment.NewLine;
				commandText = commandText + "UNION" + Environment.NewLine;
				commandText = commandText + "" + Environment.NewLine;
				commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
				commandText = commandText + ",CAR_NAM" + Environment.NewLine;
				commandText = commandText + ",CAR_ID" + Environment.NewLine;
				commandText = commandText + ",CAR_STA_ID" + Environment.NewLine;
				commandText = commandText + ",CAR_STA_NAM " + Environment.NewLine;
				commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
				commandText = commandText + "INNER JOIN [dbo].[Carriage] On [dbo].[Carriage].CAR_ID = [plm].[VUE_Shipment].SHP_CAR_DLV_ID" + Environment.NewLine;
				commandText = commandText + "WHERE SHP_RSP_ID = @CPY_ID" + Environment.NewLine;
				commandText = commandText + "  AND SHP_CPY_ID != @CPY_ID" + Environment.NewLine;
				// This ORDER BY sorts the combined result of both selects by shipment name.
				commandText = commandText + "ORDER BY SHP_NAM"+ Environment.NewLine;

				DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@CPY_ID", DbType.Int32, (object)cpyId);
				dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
				((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
				((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
				((DataTable)tbl).PrimaryKey = new DataColumn[1]
				{
					((DataTable)tbl).Columns["SHP_ID"]
				};
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		/// <summary>
		/// Returns carriage-joined shipments for one responsible company, sorted by name. With
		/// subcontracting on, shipments that the same company also owns are excluded.
		/// </summary>
		public static Shipment_Table GetByComIdWithCarId(int comId)
		{
			try
			{

				var subContractingSetting = Param.SubContracting;
				SP_DataTable tbl = null;
				string commandText = "";
				commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
				commandText = commandText + ",CAR_NAM" + Environment.NewLine;
				commandText = commandText + ",CAR_ID" + Environment.NewLine;
				commandText = commandText + ",CAR_STA_ID" + Environment.NewLine;
				commandText = commandText + ",CAR_STA_NAM " + Environment.NewLine;
				commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
				commandText = commandText + "INNER JOIN [dbo].[Carriage] On [dbo].[Carriage].CAR_ID = [plm].[VUE_Shipment].SHP_CAR_DLV_ID" + Environment.NewLine;
                commandText = commandText + "WHERE SHP_RSP_ID = @COM_ID" + Environment.NewLine;
                if (subContractingSetting)
				{
                    commandText = commandText + "  AND  SHP_CPY_ID != @COM_ID" + Environment.NewLine;
				}
			
				commandText = commandText + Environment.NewLine;
				commandText = commandText + "ORDER BY SHP_NAM" + Environment.NewLine;


				DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@COM_ID", DbType.Int32, (object)comId);
				dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
				((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
				((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
				((DataTable)tbl).PrimaryKey = new DataColumn[1]
				{
					((DataTable)tbl).Columns["SHP_ID"]
				};
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		/// <summary>
		/// Returns carriage-joined shipments whose company equals the MEF_FDR_CPY_ID produced by
		/// the inserted fragment, and whose responsible is the given id or empty.
		/// </summary>
		public static Shipment_Table GetByMefIdWithCarId(int mefId)
		{
			try
			{
				var subContractingSetting = Param.SubContracting;
				SP_DataTable tbl = null;
				string commandText = "";
				commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
				commandText = commandText + ",CAR_NAM" + Environment.NewLine;
				commandText = commandText + ",CAR_ID" + Environment.NewLine;
				commandText = commandText + ",CAR_STA_ID" + Environment.NewLine;
				commandText = commandText + ",CAR_STA_NAM " + Environment.NewLine;
				commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
				commandText = commandText + "INNER JOIN [dbo].[Carriage] On [dbo].[Carriage].CAR_ID = [plm].[VUE_Shipment].SHP_CAR_DLV_ID" + Environment.NewLine;
				// The text from Commons.QueriesFactory.GetSdOfMef goes between the join and the
				// WHERE. The filter below relies on it supplying a MEF_FDR_CPY_ID column. @MEF_ID
				// is still bound separately for the responsible test.
				commandText = commandText + Commons.QueriesFactory.GetSdOfMef(mefId);
				commandText = commandText + "WHERE SHP_CPY_ID = MEF_FDR_CPY_ID" + Environment.NewLine;
				// Parentheses keep the NULL check inside the responsible test, so it cannot widen
				// the company condition.
				commandText = commandText + "AND (SHP_RSP_ID = @MEF_ID OR SHP_RSP_ID IS NULL) "+ Environment.NewLine ;
				if (subContractingSetting)
				{
					commandText = commandText + "  AND  SHP_CPY_ID != MEF_FDR_CPY_ID" + Environment.NewLine;
				}

				commandText = commandText + Environment.NewLine;
				commandText = commandText + "ORDER BY SHP_NAM" + Environment.NewLine;

				DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@MEF_ID", DbType.Int32, mefId);
				dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
				((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
				((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
				((DataTable)tbl).PrimaryKey = new DataColumn[1]
				{
					((DataTable)tbl).Columns["SHP_ID"]
				};
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		/// <summary>
		/// Returns a company's shipments that are either not yet on a delivery carriage or sit on a
		/// carriage whose CAR_STA_ID is 3 or 4. The responsible filter is applied to both halves of
		/// the UNION. Any failure returns null.
		/// </summary>
		public static Shipment_Table GetNotInCarriageByCpyId(int cpyId, bool excludeSubcontracting = false, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			try
			{
				SP_DataTable tbl = null;
				string commandText = "";
				commandText = commandText + "SELECT * FROM plm.Shipment " + Environment.NewLine;
				// SHP_CAR_DLV_ID IS NULL selects the shipments not yet assigned to a delivery
				// carriage.
				commandText = commandText + " WHERE SHP_CAR_DLV_ID is Null" + Environment.NewLine;
				commandText = commandText + "  AND SHP_CPY_ID = @SHP_CPY_ID" + Environment.NewLine;
				// Without exclusion, only shipments with no responsible, or with the company
				// itself as responsible, are kept. Shipments handled by another company are
				// dropped.
				if (!excludeSubcontracting)
				{
					commandText = commandText + "  AND ([SHP_RSP_ID] is null or [SHP_RSP_ID] = @SHP_CPY_ID)" + Environment.NewLine;
				}
				else
				{
					// With exclusion, the supplier lookup from GetNotDeliveredByCpyId is reused: a
					// shipment stays unless its responsible is a SUP_CON = 1 supplier belonging to
					// this company.
					commandText = commandText + "  AND (isnull(SHP_RSP_ID, 0) = 0 OR @SHP_CPY_ID NOT in (SELECT [SUP_CPY_ID] FROM [dbo].[Supplier] WHERE [dbo].[Supplier].SUP_ID = [plm].[Shipment].[SHP_RSP_ID] and [dbo].[Supplier].SUP_CON = 1 ))" + Environment.NewLine;
				}
				commandText = commandText + Environment.NewLine;
				commandText = commandText + "UNION" + Environment.NewLine;
				commandText = commandText + "SELECT plm.Shipment.*" + Environment.NewLine;
				commandText = commandText + "FROM   plm.Shipment INNER JOIN                  dbo.Carriage ON plm.Shipment.SHP_CAR_DLV_ID = dbo.Carriage.CAR_ID" + Environment.NewLine;
				// The INNER JOIN limits this half to shipments that do have a carriage, and that
				// carriage must be in status 3 or 4.
				commandText = commandText + "WHERE  (SHP_CPY_ID = @SHP_CPY_ID) AND (dbo.Carriage.CAR_STA_ID IN (3, 4))" + Environment.NewLine;
				if (!excludeSubcontracting)
				{
					commandText = commandText + "  AND ([SHP_RSP_ID] is null or [SHP_RSP_ID] = @SHP_CPY_ID)" + Environment.NewLine;
				}
				else
				{
					commandText = commandText + "  AND (isnull(SHP_RSP_ID, 0) = 0 OR @SHP_CPY_ID NOT in (SELECT [SUP_CPY_ID] FROM [dbo].[Supplier] WHERE [dbo].[Supplier].SUP_ID = [plm].[Shipment].[SHP_RSP_ID] and [dbo].[Supplier].SUP_CON = 1 ))" + Environment.NewLine;
				}

				DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
				((ConnectionFlavorBase)cnxObject).AddParameter(command, "@SHP_CPY_ID", DbType.Int32, (object)cpyId);
				dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}

        /// <summary>
        /// Shipment used in Customer role
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Shipment_Table GetByCpyIdWithCarIdFiltered(int cpyId )
        {
            // Picks carriage-joined shipments for the customer view. A shipment qualifies when the
            // carriage delivers to the company or the company owns it, and in both cases the
            // company is not the responsible. It sets the same CAR_ID and SHP_ID table adjustments
            // as the other WithCarId loaders.
            try
            {
                SP_DataTable tbl = null;
                string commandText = "";
                commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
                commandText = commandText + ",CAR_NAM" + Environment.NewLine;
                commandText = commandText + ",CAR_ID" + Environment.NewLine;
                commandText = commandText + ",CAR_STA_ID" + Environment.NewLine;
                commandText = commandText + ",CAR_STA_NAM " + Environment.NewLine;
                commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
                commandText = commandText + "INNER JOIN [dbo].[Carriage] On [dbo].[Carriage].CAR_ID = [plm].[VUE_Shipment].SHP_CAR_DLV_ID" + Environment.NewLine;
                // The explicit IS NULL test is needed because SHP_RSP_ID != @CPY_ID is unknown for
                // NULL. Without it, shipments with no responsible would be dropped.
                commandText = commandText + "  WHERE (CAR_CLI_DLV_ID = @CPY_ID AND (SHP_RSP_ID is Null OR SHP_RSP_ID != @CPY_ID) " + Environment.NewLine;
                commandText = commandText + "  OR " + Environment.NewLine;
                commandText = commandText + "  (SHP_CPY_ID =  @CPY_ID AND (SHP_RSP_ID is Null OR SHP_RSP_ID != @CPY_ID))  ) " + Environment.NewLine;
                commandText = commandText + Environment.NewLine;
                DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);               
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@CPY_ID", DbType.Int32, (object)cpyId);
                dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
                ((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
                ((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
                ((DataTable)tbl).PrimaryKey = new DataColumn[1]
                {
                    ((DataTable)tbl).Columns["SHP_ID"]
                };
                return new Shipment_Table(tbl);
            }
            catch
            {
                return (Shipment_Table)null;
            }
        }
        /// <summary>
        /// Overload that adds optional filters on responsible and city to the not-in-carriage
        /// query. It always runs on ConnexionManager.PlmMain.
        /// </summary>
        public static Shipment_Table GetNotInCarriageByCpyId(int cpyId, int comId = -1, int ctyId = -1, string adrCit = null)
		{
			try
			{
				SP_DataTable tbl = null;
				string commandText = "";
				commandText = commandText + "SELECT * FROM plm.Shipment " + Environment.NewLine;
				commandText = commandText + " WHERE SHP_CAR_DLV_ID is Null" + Environment.NewLine;
				commandText = commandText + "  AND SHP_CPY_ID = @SHP_CPY_ID" + Environment.NewLine;
				// comId above 0 keeps shipments with no responsible or with comId as responsible.
				// The default -1 skips the filter entirely.
				if (comId > 0)
				{
					commandText = commandText + "  AND ([SHP_RSP_ID] is null or [SHP_RSP_ID] = @SHP_RSP_ID)" + Environment.NewLine;
				}
				// The city block is added when either a city id or a non-blank city text is given.
				// Its parenthesis stays open until the closing ")" a few lines below.
				if (ctyId > 0 || !string.IsNullOrWhiteSpace(adrCit))
				{
					// Example: ctyId -1 with a city text yields AND ([SHP_CTY_ID] = @SHP_CTY_ID OR
					// [SHP_ADR_CIT] = @SHP_ADR_CIT). The id test then compares against -1 and the
					// text match does the work.
					commandText = commandText + "  AND ([SHP_CTY_ID] = @SHP_CTY_ID";
					if (ctyId > 0)
					{
						commandText = commandText + "    OR [CTY_ID] = @SHP_CTY_ID" + Environment.NewLine;
					}
					if (!string.IsNullOrWhiteSpace(adrCit))
					{
						commandText = commandText + "    OR [SHP_ADR_CIT] = @SHP_ADR_CIT";
					}
					commandText = commandText + ")" + Environment.NewLine;
				}
				
				commandText = commandText + "UNION" + Environment.NewLine;
				commandText = commandText + "SELECT plm.Shipment.*" + Environment.NewLine;
				commandText = commandText + "FROM   plm.Shipment INNER JOIN" + Environment.NewLine;
				commandText = commandText + " dbo.Carriage ON plm.Shipment.SHP_CAR_DLV_ID = dbo.Carriage.CAR_ID" + Environment.NewLine;
				commandText = commandText + " WHERE (SHP_CPY_ID = @SHP_CPY_ID) AND (dbo.Carriage.CAR_STA_ID IN (3, 4))" + Environment.NewLine;

				if (comId > 0)
				{
					commandText = commandText + "  AND ([SHP_RSP_ID] is null or [SHP_RSP_ID] = @SHP_RSP_ID)" + Environment.NewLine;
				}
				if (ctyId > 0 || !string.IsNullOrWhiteSpace(adrCit))
				{
					commandText = commandText + "  AND ([SHP_CTY_ID] = @SHP_CTY_ID";
					if (ctyId > 0)
					{
						commandText = commandText + "    OR [CTY_ID] = @SHP_CTY_ID" + Environment.NewLine;
					}
					if (!string.IsNullOrWhiteSpace(adrCit))
					{
						commandText = commandText + "    OR [SHP_ADR_CIT] = @SHP_ADR_CIT";
					}
					commandText = commandText + ")" + Environment.NewLine;
				}

				// All four parameters are bound on every call, including ones the text may not
				// reference, and the unset ids are sent as -1.
				DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_RSP_ID", DbType.Int32, (object)comId);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_CTY_ID", DbType.Int32, (object)ctyId);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_CPY_ID", DbType.Int32, (object)cpyId);
				((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_ADR_CIT", DbType.String, (object)adrCit);
				dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		public static Shipment_Table GetIdNotSent(int cpyId)
		{
			try
			{
				string commandText = "plm.Shipment_SP_Sel_IdNotSent";
                return new Shipment_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSP(out dataAdapter, commandText, new object[2]
				{
					"@SHP_CPY_ID",
					cpyId
				}));
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		/// <summary>
		/// Obtenir les expéditions pour le chargement donné.
		/// </summary>
		/// <param name="carId"></param>
		/// <param name="getDepends"></param>
		/// <param name="excludeSubcontracting"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static Shipment_Table GetByCarId(int carId, bool getDepends = false, bool excludeSubcontracting = false, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			try
			{
				// The subcontracting setting is read once here. It keeps the placeholder columns
				// and the WHERE clause in step with each other.
				var subContractingSetting = Param.SubContracting;
				SP_DataTable tbl = null;
				string commandText = "";
				// getDepends chooses between a joined query with real carriage, city and status
				// columns and a cheaper query that fills those names with empty strings. In both
				// forms, CAR_ID, cty_name, WSC_COD and DLV_COU_COD exist, so callers see the same
				// column names.
				if (getDepends)
				{
					commandText = commandText + "SELECT [plm].[VUE_Shipment].*" + Environment.NewLine;
                    commandText = commandText + " , CAR_NAM " + Environment.NewLine;
                    commandText = commandText + ",CAR_ID" + Environment.NewLine;
                    commandText = commandText + ",cty_name" + Environment.NewLine;
                    commandText = commandText + ",[SHP_WGT_COEF]" + Environment.NewLine;
                    commandText = commandText + ",[SHP_WGT_COEF_TXT]" + Environment.NewLine;
                    commandText = commandText + ",ISNULL ((SELECT STA_NAM" + Environment.NewLine;
                    // WSC_COD takes the STA_NAM of the carriage activity status when a type 13
                    // status matches. Otherwise ISNULL falls back to the delivery country code.
                    commandText = commandText + "FROM  [plm].[Status] WHERE (actSta.STA_TYP = 13) AND STA_ID = actSta.WSA_STA_ID),CODCOU.COU_COD) AS WSC_COD" + Environment.NewLine;
                    commandText = commandText + ",CODCOU.cou_cod as DLV_COU_COD" + Environment.NewLine;
                    commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
					commandText = commandText + "INNER JOIN [dbo].[Carriage] On [dbo].[Carriage].CAR_ID = [plm].[VUE_Shipment].SHP_CAR_DLV_ID" + Environment.NewLine;
					// Because this country join is INNER, a carriage whose CAR_COU_ID has no
					// Country row removes its shipments from the result. The joins that follow are
					// LEFT and keep the rows.
					commandText = commandText + "INNER JOIN Country CARCOU ON CARCOU.COU_ID = dbo.Carriage.CAR_COU_ID" + Environment.NewLine;
					commandText = commandText + "LEFT JOIN[dbo].[Country] CODCOU ON CODCOU.[COU_ID] = dbo.Carriage.CAR_COU_DLV_ID" + Environment.NewLine;
					commandText = commandText + "left join Country on Country.COU_ID = SHP_COU_ID" + Environment.NewLine;
					commandText = commandText + "left join City on City.CTY_ID = SHP_CTY_ID" + Environment.NewLine;
					// A LEFT JOIN to the activity view can return one row per activity. Each extra
					// row repeats the SHP_ID, and the primary key assignment below needs every
					// SHP_ID to appear once.
					commandText = commandText + "left JOIN plm.VUE_WSA_ALL1 actSta on actSta.WSA_WP_ID = SHP_CAR_DLV_ID and WSA_WP_TYPE = 3" + Environment.NewLine;
				}
				else
				{
					commandText = commandText + "SELECT [SHP_ID],[SHP_NAM],[SHP_LEN],[SHP_NBR],[SHP_RAT],[SHP_UNI_PRI],[SHP_DAT_PRV],[SHP_DAT],[SHP_CPY_ID],[SHP_CTA_ID],[SHP_ADR_ID],[SHP_ADR_NAM],[SHP_ADR_NAM_2],[SHP_ADR_NAM_3],[SHP_ADR_ZIP],[SHP_ADR_CIT],[SHP_ADR_CTY],[SHP_CTY_ID],[SHP_ADR_COU_ID],[SHP_RCA_ID],[SHP_RCA_NAM],[SHP_PKG_NBR_ALL],[SHP_PKG_LEN],[SHP_PKG_WGT],[SHP_PKG_VOL],[SHP_WGT_GRS],[SHP_WGT_NET],[SHP_PRC],[SHP_DAT_CRT],[SHP_DAT_MDF],[SHP_CAR_ID],[SHP_TYP],[SHP_CAR_DLV_ID],[SHP_USR_CRT],[SHP_USR_MDF],[SHP_SHS_CUR_STA_ID],[SHP_SHS_CUR_STA_NAM],[SHP_TRB_ID],[SHP_TRB_NAM],[SHP_PRT_LIM_NAM],[SHP_EMP_ID],[SHP_EMP_NAM],[SHP_DAT_LOD],[SHP_DAT_DEP],[SHP_DAT_BRK],[SHP_DAT_LOD_CPY],[SHP_DAT_DEP_CPY],[SHP_DAT_BRK_CPY],[SHP_DAT_DLV_CPY],[SHP_PRT_ID],[SHP_PRT_NAM],[SHP_PRT_ID_ARV],[SHP_PRT_NAM_ARV],[SHP_TRM_ID],[SHP_TRM_COD],[SHP_XPN_ID],[SHP_XPN_COD],[SHP_DAT_ARV],[SHP_PAL],[SHP_PAL_DIM_CM],[SHP_PAL_WGT_KG],[SHP_DAT_PRV_ARV],[SHP_DAT_PRV_DEP],[PSH_ID],[SHP_STA_CPT_CAL],[SHP_WGT_COEF],[SHP_WGT_COEF_TXT],[SHP_SHPTYP],[SHP_RSP_ID],[SHP_RSP_NAM] ,'' AS CAR_CLI_DLV_IDS" + Environment.NewLine;
					commandText = commandText + ",'' AS FDR_NAM" + Environment.NewLine;
					// In this branch, CAR_ID is simply the shipment's SHP_CAR_DLV_ID, so it is
					// filled without joining Carriage.
					commandText = commandText + ",[SHP_CAR_DLV_ID] AS CAR_ID" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_COU_ID" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_COU_DLV_ID" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_DAT" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_DAT_CAL" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_DAT_MKG_LIM" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_DAT_MKG_SET" + Environment.NewLine;
					if (subContractingSetting)
					{
						commandText = commandText + ",'' AS CAR_DLV_TO_SUP_COUNT" + Environment.NewLine;
						commandText = commandText + ",'' AS CAR_DLV_TO_SUP_LIST" + Environment.NewLine;
					}
					commandText = commandText + ",'' AS CAR_EMP_ID" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_FIL_NAM" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_NAM" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_PASS" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_PKG_NBR" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_SHP_COUNT" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_SHS_CUR_STA_ID" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_STA_ID" + Environment.NewLine;
					commandText = commandText + ",'' AS cty_name" + Environment.NewLine;
					commandText = commandText + ",'' AS CAR_STA_NAM " + Environment.NewLine;
                    commandText = commandText + ",'' AS WSC_COD  " + Environment.NewLine;
                    commandText = commandText + ",'' AS DLV_COU_COD  " + Environment.NewLine;
                    commandText = commandText + "FROM [plm].[VUE_Shipment]" + Environment.NewLine;
				}
				// The non-short-circuit & on two bools gives the same result as && here. The
				// narrower filter applies only when both the setting and the argument are true.
				if (subContractingSetting & excludeSubcontracting)
				{
					// Example: carId 12 with the narrow filter keeps a shipment of company 5 when
					// carriage 12 delivers to client 5, and drops it when the carriage delivers to
					// client 6.
					commandText = commandText + "WHERE SHP_CAR_DLV_ID in (SELECT CAR_ID FROM dbo.Carriage WHERE CAR_ID = @CAR_ID and CAR_CLI_DLV_ID = SHP_CPY_ID)" + Environment.NewLine;
				}
				else
				{
					commandText = commandText + "WHERE SHP_CAR_DLV_ID = @CAR_ID" + Environment.NewLine;
				}

				commandText = commandText + Environment.NewLine;
				commandText = commandText + "ORDER BY SHP_NAM" + Environment.NewLine;

				DbCommand command = ((ConnectionFlavorBase)cnxObject).GetCommand(commandText);
				((ConnectionFlavorBase)cnxObject).AddParameter(command, "@CAR_ID", DbType.Int32, (object)carId);

				// The CAR_ID adjustments let callers assign or clear the carriage in memory. The
				// SHP_ID key supports Rows.Find. Any failure, including a repeated key, returns
				// null.
				dataAdapter = ((ConnectionFlavorBase)cnxObject).GetSPTableEtDataAdapter(command, out tbl);
				((DataTable)tbl).Columns["CAR_ID"].AllowDBNull = true;
				((DataTable)tbl).Columns["CAR_ID"].ReadOnly = false;
				((DataTable)tbl).PrimaryKey = new DataColumn[1]
				{
					((DataTable)tbl).Columns["SHP_ID"]
				};
				return new Shipment_Table(tbl);
			}
			catch
			{
				return (Shipment_Table)null;
			}
		}
		/// <summary>
		/// Retourne les identifiants des expéditions dont la date est comprise entre les dates données, filtrées par société si elle est fournie.
		/// </summary>
		/// <param name="companyId"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static Shipment_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
		{
			// Falls back to PlmMain when no connection is given. Unlike most loaders, it logs the
			// exception and rethrows it instead of returning null.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			SP_DataTable tbl = null;
			string commandText;
		
			
			// string.Format puts the company condition at {0} only when companyId is above 0, so
			// zero or a negative id means every company.
			commandText = string.Format("SELECT \n" +
										"SHP_ID \n" +
										"FROM \n" +
										"plm.VUE_Shipment_ALL\n" +
										"WHERE \n" +
										"SHP_DAT >@startDate \n" +
										"and SHP_DAT <@endDate \n" +
										"{0}", companyId > 0 ? "and SHP_CPY_ID = @companyId \n" : "");

            try
			{
				DbCommand command = cnxObject.GetCommand(commandText);

				// Both bounds are truncated to midnight and compared strictly. A shipment dated on
				// the end day after midnight is excluded, and one dated exactly at midnight on the
				// start day is excluded too.
				cnxObject.AddDateParameter(command, "@endDate", endDate.Date);
				cnxObject.AddDateParameter(command, "@startDate", startDate.Date);
				if (companyId > 0)
				{
					// @companyId is bound only when the text references it, which keeps the
					// parameter list matched to the SQL.
					cnxObject.AddIntParameter(command, "@companyId", companyId);
				}

				dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, out tbl, false);

				return new Shipment_Table(tbl);
			}
			catch (Exception e)
			{
				Log.WriteLog(e);
				throw e;
			}
		}
        /// <summary>
        /// Counts shipments tied to a carriage, either directly through SHP_CAR_DLV_ID or through a
        /// PackageLink row with PKG_LNK_NOM_ID 1 from a package on that carriage. It runs on
        /// PlmMain without touching the shared adapter.
        /// </summary>
        public static int GetCountByCarId(int carId)
        {
            try
            {
                string commandText = "";
                commandText = commandText + "SELECT Count(*)" + Environment.NewLine;
                commandText = commandText + "FROM plm.Shipment" + Environment.NewLine;
                commandText = commandText + " WHERE SHP_CAR_DLV_ID = @CAR_ID" + Environment.NewLine;
                // The OR with the IN subquery counts a shipment once even when it matches both
                // ways, since COUNT(*) works on shipment rows.
                commandText = commandText + " OR SHP_ID IN" + Environment.NewLine;
                commandText = commandText + "   (SELECT DISTINCT" + Environment.NewLine; 
                commandText = commandText + " PKG_LNK_ID" + Environment.NewLine; 
                commandText = commandText + " FROM plm.PackageLink" + Environment.NewLine; 
                commandText = commandText + "                         WHERE" + Environment.NewLine; 
                commandText = commandText + "                         PKG_LNK_NOM_ID=1 " + Environment.NewLine; 
                commandText = commandText + "and PKG_ID in " + Environment.NewLine;
                commandText = commandText + "                             (SELECT pkg.PKG_ID " + Environment.NewLine;
                commandText = commandText + "                              FROM plm.VUE_Package_ALL pkg  " + Environment.NewLine;
                commandText = commandText + "                              WHERE PKG_CAR_DLV_ID = @CAR_ID)" + Environment.NewLine;
                commandText = commandText + "                         )" + Environment.NewLine;
                DbCommand dbCommand = null;
                dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
                ConnexionManager.PlmMain.AddParameter(dbCommand, "@CAR_ID", DbType.Int32, (object)carId);
                // ExecuteScalar returns the single count value, and ToInt32(0) converts it with 0
                // as the fallback.
                return dbCommand.ExecuteScalar().ToInt32(0);
            }
            catch
            {
                // Failures also return 0, so a result of 0 cannot tell an empty carriage from a
                // failed query.
                return 0;
            }
        }
        /// <summary>
        /// Asks the stored procedure for the next shipment number for a company. The number is
        /// returned as a nullable long.
        /// </summary>
        public static long? GetShipmentNextNum(int comId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                // Defaults to ConnexionManager.Default. The @COM_ID parameter is then added
                // through ConnexionManager.PlmMain onto this command.
                cnxObject = ConnexionManager.Default;
            }
            string commandText = "plm.Shipment_SP_GetShipmentNextNum";
            DbCommand command = cnxObject.GetCommand(commandText);
            ConnexionManager.PlmMain.AddParameter(command, "@COM_ID", DbType.Int32, comId);

            long? result = null;
            try
            {
                // Convert.ToInt64 gives 0 when ExecuteScalar returns null because there are no
                // rows. It throws on DBNull, and that case falls into the catch.
                result = Convert.ToInt64(command.ExecuteScalar());
            }
            catch
            {
                // Any exception leaves result at null, so null means the number could not be
                // obtained.
                return result;
            }
            return result;
        }
        /// <summary>
        /// Get the shipment ID of shipments integrated in a carriage by the carriage ID. Getting the shipment containing packages packed into the carriage AND 
        /// all the shipments added to the carriage without generating packages (CLI ONLY) 
        /// </summary>
        /// <param name="carId"></param>
        /// <returns></returns>
        public static List<String> GetShpIdsByCarId(int carId)
        {
            string commandText = "";
            List<String> bradavanShpId = new List<String>();

            commandText = "";
            // Starts from packages on the carriage and climbs PackageLink three times. Links of
            // type 3 give the parents of those packages, type 2 gives their parents, and type 4
            // gives the parents returned here under the alias PKG_LNK_ID.
            commandText = commandText + "SELECT plm.PackageLink.PKG_LNK_ID_PAR as PKG_LNK_ID" + Environment.NewLine;
            commandText = commandText + "FROM plm.PackageLink" + Environment.NewLine;
            commandText = commandText + "WHERE plm.PackageLink.PKG_LNK_NOM_ID = 4 AND plm.PackageLink.PKG_LNK_ID IN " + Environment.NewLine;
            commandText = commandText + "                                        (SELECT plm.PackageLink.PKG_LNK_ID_PAR" + Environment.NewLine;
            commandText = commandText + "                                        FROM plm.PackageLink" + Environment.NewLine;
            commandText = commandText + "                                        WHERE plm.PackageLink.PKG_LNK_NOM_ID = 2 AND plm.PackageLink.PKG_LNK_ID IN " + Environment.NewLine;
            commandText = commandText + "                                                                            (SELECT plm.PackageLink.PKG_LNK_ID_PAR" + Environment.NewLine;
            commandText = commandText + "                                                                             FROM plm.PackageLink" + Environment.NewLine;
            commandText = commandText + "                                                                             WHERE plm.PackageLink.PKG_LNK_NOM_ID = 3 AND plm.PackageLink.PKG_LNK_ID IN " + Environment.NewLine;
            commandText = commandText + "                                                                                                                        (SELECT plm.Package.PKG_ID" + Environment.NewLine;
            commandText = commandText + "                                                                                                                        FROM plm.Package" + Environment.NewLine;
            commandText = commandText + "                                                                                                                        WHERE plm.Package.PKG_CAR_DLV_ID = @CAR_ID)))" + Environment.NewLine;
            commandText = commandText + "UNION" + Environment.NewLine;
            // Adds the SHP_ID of shipments placed directly on the carriage under the same alias.
            // UNION removes ids found both ways.
            commandText = commandText + "SELECT Shipment.SHP_ID as PKG_LNK_ID" + Environment.NewLine;
            commandText = commandText + "    FROM plm.Shipment" + Environment.NewLine;
            commandText = commandText + "    WHERE plm.Shipment.SHP_CAR_DLV_ID = @CAR_ID" + Environment.NewLine;
            DbCommand dbCommand = ConnexionManager.PlmMain.GetCommand(commandText);
            ConnexionManager.PlmMain.AddParameter(dbCommand, "@CAR_ID", DbType.Int32, carId);
            // The reader is closed in the finally block and disposed again by the using block.
            // Closing an already closed reader does not throw.
            using (DbDataReader dataReader = ConnexionManager.PlmMain.GetReader(dbCommand))
            {
                try
                {
                    // A read error is swallowed by the empty catch, so the list may hold only the
                    // ids read before the failure.
                    while (dataReader.Read())
                    {
                        // Ids are stored as strings produced by ToString on the column value, so
                        // callers parse them to get integers.
                        bradavanShpId.Add(dataReader["PKG_LNK_ID"].ToString());
                    }
                }
                catch { }
                finally
                {
                    // Always call Close when done reading.
                    dataReader.Close();
                }

            }
            return bradavanShpId;
        }
        public static int CopySubcontractorShipmentToSubcontractor(int selectedShpId, string destinationShipmentName, int destinationSubcontractorId, int shpWeightCoeff, int userId, ConnectionFlavorBase connection = null)
        {
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }

            string commandText = "plm.Shipment_SP_CopySubcontractorShipmentToSubcontractor";

            DbCommand command = connection.GetCommand(commandText);

            connection.AddIntParameter(command, "@SELECTED_SHP_ID", selectedShpId);
            connection.AddIntParameter(command, "@SHP_RSP_ID", destinationSubcontractorId);
            connection.AddStringParameter(command, "@CLONED_SHP_NAM", destinationShipmentName);
            connection.AddIntParameter(command, "@SHP_WGT_COEF", shpWeightCoeff);
            connection.AddIntParameter(command, "@USER_ID", userId);


            return connection.ExecDbCommandNonQuery(command, false);
        }

        /// <summary>
        /// Cloning a shipment and either. packages if mode = 1 
        /// or shipment only if mode = 0
        /// </summary>
        /// <param name="selectedShpId"> the id of the shipment to clone</param>
        /// <param name="destinationShipmentName"> the destination shipment name</param>
        /// <param name="shpWeightCoeff">the shipment weight coeff</param>
        /// <param name="userId">ther user id</param>
        /// <param name="mode">if mode = 0 cloning shipment only else all shipments</param>
        /// <param name="connection"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static int CopySubcontractorShipmentToShipment(int mode, int selectedShpId, string destinationShipmentName, int shpWeightCoeff, int userId, ConnectionFlavorBase connection = null)
        {
            // The mode is checked before any connection work, so a value outside 0 or 1 throws
            // ArgumentException without touching the database.
            if (mode > 1 || mode < 0)
            {
                throw new ArgumentException("the mode parameter must be either 0 or 1");
            }

            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }
            string commandText = "plm.Shipment_SP_CopySubcontractorShipmentToShipment";

            DbCommand command = connection.GetCommand(commandText);

            connection.AddIntParameter(command, "@USER_ID", userId);
            connection.AddStringParameter(command, "@NAM", destinationShipmentName);
            // Convert.ToBoolean maps mode 0 to false and mode 1 to true, and the procedure
            // receives that as @WITH_PKG.
            connection.AddBooleanParameter(command, "@WITH_PKG", Convert.ToBoolean(mode));
            connection.AddIntParameter(command, "@SHP_WGT_COEF", shpWeightCoeff);
            connection.AddIntParameter(command, "@SELECTED_SHP_ID", selectedShpId);


            // Parameter order differs from the other copy method. Each value is bound by name, so
            // the order does not affect the call.
            return connection.ExecDbCommandNonQuery(command, false);
        }

        /// <summary>
        /// Returns SQL text only, with comId written in by string.Format rather than bound as a
        /// parameter. The caller runs it, and it selects shipments whose responsible is comId.
        /// </summary>
        public static string GetShipmentsByComIdQuery(int comId)
        {
            return string.Format(@"
                SELECT * 
                FROM plm.Shipment 
                WHERE Shp_Rsp_Id = {0}
                ", comId);

        }
       

        /// <summary>
        /// Text for shipments where comId is the responsible, plus shipments whose delivery
        /// carriage delivers to comId. Nothing is executed here.
        /// </summary>
        public static string GetAllShipmentsByComIdQuery(int comId)
        {
            return string.Format(@"
                SELECT * 
                FROM plm.Shipment 
                WHERE SHp_Rsp_Id = {0} 
                or 
                Shp_Car_dlv_id in 
                (SELECT Car_id 
                FROM plm.Carriage 
                WHERE Car_Cli_Dlv_Id={0})	 
                ", comId);
        }

        /// <summary>
        /// Text for shipments with Shp_Sta_Id above 1 that belong to comId. A shipment belongs to
        /// comId either as its responsible, or by having no responsible while its delivery carriage
        /// delivers to comId.
        /// </summary>
        public static string GetLockShipmentsByComIdQuery(int comId)
        {
            return string.Format(@"
                SELECT * 
                FROM plm.Shipment 
                WHERE 
                Shp_Sta_Id >1 and
                (Shp_Rsp_Id = {0} 
				or (Shp_Rsp_Id is NULL
                and Shp_Car_dlv_id in 
                (SELECT Car_id 
                FROM plm.Carriage 
                WHERE Car_Cli_Dlv_Id={0})))		
                ", comId);
        }

        /// <summary>
        /// Builds text selecting the shipments linked to one package through PackageLink rows of
        /// PKG_LNK_NOM_ID 1. The integer pkgId is appended directly into the text.
        /// </summary>
        public static string GetLockShipmentsByPkgIdQuery(int pkgId)
        {
            var query = "";
            query = query + " SELECT *" + Environment.NewLine;
            query = query + " FROM plm.Shipment" + Environment.NewLine;
            query = query + " WHERE SHP_ID IN" + Environment.NewLine;
            query = query + "           (SELECT DISTINCT" + Environment.NewLine;
            query = query + "            PKG_LNK_ID" + Environment.NewLine;
            query = query + "            FROM plm.PackageLink" + Environment.NewLine;
            query = query + "            WHERE" + Environment.NewLine;
            query = query + "            PKG_LNK_NOM_ID = 1" + Environment.NewLine;
            query = query + "            and PKG_Id = " + pkgId.ToString() + Environment.NewLine;
            return query;
        }
      
        /// <summary>
        /// Refills a caller-supplied table with every shipment through SetTable. The shared adapter
        /// is updated so a later Save matches this table.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
		{
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("plm.Shipment_SP_Sel_All", ref dataAdapter));
		}

		/// <summary>
		/// Builds a supplier list for choosing a source or destination. One synthetic row (SUP_ID
		/// -2000, translated customer label as SUP_COD, SUP_CON -1000, translated workshop label as
		/// SUP_NAM) is unioned with every supplier whose SUP_CON is 1.
		/// </summary>
		public static Supplier_Table GetAllSrcDestSubContractor()
		{
			SP_DataTable tbl = null;
			var subContractingName = Traduction.TradWord(Traduction.GetTradEnumKeyWord(NormeLin.Plm.Ship.ShipmentComponentView.ShipmentLocationType.Subcontractor));
			var customerName = Traduction.TradWord(Traduction.GetTradEnumKeyWord(NormeLin.Plm.Ship.ShipmentComponentView.ShipmentLocationType.Customer));
			var workshopName = Traduction.TradWord(Traduction.GetTradEnumKeyWord(NormeLin.Plm.Ship.ShipmentComponentView.ShipmentLocationType.Workshop));
			// ORDER BY SUP_CON DESC places the real suppliers (SUP_CON 1) before the synthetic row
			// (SUP_CON -1000). Names then sort within each group.
			string commandText = @"SELECT -2000 as SUP_ID,
												@CUSTOMER_NAM as SUP_COD
												,-1000 as SUP_CON,
												@WORKSHOP_NAM as SUP_NAM"
				+ " UNION SELECT SUP_ID,SUP_COD,SUP_CON,SUP_NAM FROM plm.Supplier WHERE SUP_CON=1 ORDER BY SUP_CON DESC,SUP_NAM";
			// The translated labels are bound as parameters, so their text never becomes part of
			// the SQL.
			DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddStringParameter(command, "@CUSTOMER_NAM", customerName);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddStringParameter(command, "@WORKSHOP_NAM", workshopName);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(command, out tbl);
			// The adapter from this fill is discarded rather than stored in the shared field, so
			// Save cannot write this table.
			var result = new NormeLin.Base.Supplier.Supplier_Table(tbl);
			// Keying on SUP_ID lets callers find the synthetic row by its -2000 id.
			result.SetPrimaryKey("SUP_ID");
			return result;
		}
		/// <summary>
		/// Retourne une commande qui sélectionne les chargements et expéditions liés à un package ID (le package lui-même et les packages de composition).
		/// </summary>
		/// <param name="pkgId"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static DbCommand GetCommandUpdateChkByPkgId(int pkgId, ConnectionFlavorBase cnxObject = null)
		{
			// Only builds and returns the command, without executing it. The caller owns the
			// command and decides when to run it.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string commandText = "";
			// The CTE unions three selects of carriage, shipment and package ids for the package,
			// two of them through PackageLink rows with link type 1. The final SELECT DISTINCT
			// drops repeats and keeps rows that have at least a carriage or a shipment.
			commandText = @"WITH cte(CarId, ShpId, PkgId)                            
                        AS
                            (SELECT car_id
                             , shp_id
                             , pkg_id
                           FROM plm.VUE_Package_ALL 
	                       WHERE  plm.VUE_Package_ALL.pkg_id = @PKG_ID
                           UNION
	                       SELECT car_id
                             , shp_id
                             , plm.VUE_Package_ALL.pkg_id
	                       FROM plm.VUE_Package_ALL inner join plm.PackageLink on pkg_id_par = plm.VUE_Package_ALL.pkg_id
	                       WHERE  pkg_nom_lnk_id = 1 and plm.VUE_Package_ALL.pkg_id = @PKG_ID 
                           UNION
	                       SELECT car_id
                             , shp_id
                             , plm.VUE_Package_ALL.pkg_id
	                       FROM plm.VUE_Package_ALL inner join plm.PackageLink on pkg_id_par = plm.VUE_Package_ALL.pkg_id
	                       WHERE  pkg_nom_lnk_id = 1 and pkg_id_par in
                               (SELECT plm.VUE_Package_ALL.pkg_id 
                                FROM plm.VUE_Package_ALL 
                                WHERE plm.VUE_Package_ALL.pkg_id = @PKG_ID 
                               )
                            ) SELECT distinct *
                              FROM [cte] 
                              WHERE Carid is not null or shpid is not null";

			DbCommand command = null;
            command = cnxObject.GetCommand(commandText);
            cnxObject.AddParameter(command, "@PKG_ID", DbType.Int32, pkgId);

			return command;
		}

		/// <summary>
		/// Retourne une commande qui sélectionne les chargements et expéditions liés à un package ID, avec le status de package en paramètre.
		/// </summary>
		/// <param name="pkgId"></param>
		/// <param name="packageStatus"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static DbCommand GetCommandUpdateStaByPkgId(int pkgId, ValvoNia.Base.Enums.PackageStatus packageStatus, ConnectionMsSql cnxObject = null)
		{
			// Builds, but does not run, the status variant of the package lookup. The command is
			// created and bound on ConnexionManager.PlmMain.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string commandText = "";
            // The AS_ columns of the view supply the ids and statuses. The aliases keep the CTE
            // column order: CarId, ShpId, PkgId, CarStaId, ShpStaId.
            commandText = commandText + @"WITH cte(CarId, ShpId, PkgId, CarStaId, ShpStaId)
                            AS
                            (SELECT AS_CAR_id AS car_id
                             , AS_shp_id AS shp_id
                             , AS_pkg_id AS pkg_id
                             , AS_CAR_sta_id AS car_sta_id
                             , AS_shp_sta_id AS shp_sta_id
                             FROM plm.VUE_Package_ALL
                             WHERE  plm.VUE_Package_ALL.pkg_id = @PKG_ID
                             UNION
                             SELECT AS_car_id AS car_id
                             , AS_shp_id AS shp_id
                             , AS_pkg_id AS pkg_id
                             , AS_car_sta_id AS car_sta_id
                             , AS_shp_sta_id AS shp_sta_id
                             FROM plm.VUE_Package_ALL 
                             inner join plm.PackageLink on pkg_id_par = AS_PKG_ID
                             WHERE pkg_nom_lnk_id = 1 and plm.VUE_Package_ALL.pkg_id = @PKG_ID
                             UNION
                             SELECT AS_car_id AS car_id
                             , AS_shp_id AS shp_id
                             , AS_pkg_id AS pkg_id
                             , AS_car_sta_id AS car_sta_id
                             , AS_shp_sta_id AS shp_sta_id
                             FROM plm.VUE_Package_ALL 
                             inner join plm.PackageLink on pkg_id_par = AS_PKG_ID
                             WHERE  pkg_nom_lnk_id = 1 and pkg_id_par in (SELECT plm.VUE_Package_ALL.AS_pkg_id 
                                FROM plm.VUE_Package_ALL WHERE plm.VUE_Package_ALL.pkg_id = @PKG_ID)) 
                             SELECT distinct * FROM cte WHERE Carid is not null or shpid is not null ";
 
			DbCommand command = null;
			command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@PKG_ID", DbType.Int32, pkgId);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@PKG_STA_ID", DbType.Int32, (int)packageStatus);

			return command;
		}

		/// <summary>
		/// Met à jour les status des expéditions à partir d'un ID Chargement
		/// </summary>
		/// <param name="carId"></param>
		/// <param name="shpSta"></param>
		/// <returns></returns>
		public static DbCommand GetCommandUpdateByCarId(int carId, int shpSta)
		{
			// Returns an unexecuted UPDATE that sets SHP_SHS_CUR_STA_ID to shpSta. It targets the
			// shipments on the carriage, directly or through link type 1 packages, using the same
			// two conditions GetCountByCarId counts with.
			string commandText = "";
            commandText = @"UPDATE Shipment SET SHP_SHS_CUR_STA_ID = @SHP_STA
                         WHERE 
                         SHP_CAR_DLV_ID  = @CAR_ID
                         OR
                         SHP_ID IN
                         (SELECT DISTINCT
                         PKG_LNK_ID
                         FROM plm.PackageLink
                         WHERE
                         PKG_LNK_NOM_ID=1 and PKG_ID IN ( 
                         SELECT pkg.PKG_ID  
                         FROM  plm.VUE_Package_ALL pkg                         
                         WHERE PKG_CAR_DLV_ID = @CAR_ID)
                         )";
			DbCommand command = null;
			command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_STA", DbType.Int32, shpSta);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@CAR_ID", DbType.Int32, carId);

			return command;
		}
		/// <summary>
		/// Retourne une commande qui sélectionne les chargements et expéditions liés à un package, avec les écarts de poids en paramètres.
		/// </summary>
		/// <param name="pkgId"></param>
		/// <param name="grsWgtDelta"></param>
		/// <param name="netWgtDelta"></param>
		/// <param name="cnxObject"></param>
		/// <returns></returns>
		public static DbCommand GetCommandUpdateWgtByPkgId(int pkgId, double grsWgtDelta, double netWgtDelta, ConnectionFlavorBase cnxObject = null)
		{
			// Builds the package lookup used for weight updates. It is the same CTE as
			// GetCommandUpdateChkByPkgId, and it also binds the two weight deltas.
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			string commandText = "";

            commandText = @"WITH cte(CarId, ShpId, PkgId)                            
                        AS
                            (SELECT car_id
                             , shp_id
                             , pkg_id
                           FROM plm.VUE_Package_ALL
	                       WHERE  plm.VUE_Package_ALL.pkg_id = @PKG_ID
                           UNION
	                       SELECT car_id
                             , shp_id
                             , plm.VUE_Package_ALL.pkg_id
	                       FROM plm.VUE_Package_ALL inner join plm.PackageLink on pkg_id_par = plm.VUE_Package_ALL.pkg_id
	                       WHERE  pkg_nom_lnk_id = 1 and plm.VUE_Package_ALL.pkg_id = @PKG_ID 
                           UNION
	                       SELECT car_id
                             , shp_id
                             , plm.VUE_Package_ALL.pkg_id
	                       FROM plm.VUE_Package_ALL inner join plm.PackageLink on pkg_id_par = plm.VUE_Package_ALL.pkg_id
	                       WHERE  pkg_nom_lnk_id = 1 and pkg_id_par in (SELECT plm.VUE_Package_ALL.pkg_id 
                                FROM plm.VUE_Package_ALL WHERE plm.VUE_Package_ALL.pkg_id = @PKG_ID )
                            ) SELECT distinct * FROM [cte] WHERE Carid is not null or shpid is not null
                            ";
			DbCommand command = null;
            command = cnxObject.GetCommand(commandText);
            cnxObject.AddParameter(command, "@PKG_ID", DbType.Int32, pkgId);
            // The deltas are sent as doubles named @PKG_GRS_WGT and @PKG_NET_WGT. The caller
            // executes the command and gets the rows of the final SELECT.
            cnxObject.AddParameter(command, "@PKG_GRS_WGT", DbType.Double, grsWgtDelta);
            cnxObject.AddParameter(command, "@PKG_NET_WGT", DbType.Double, netWgtDelta);
			return command;
        }

		public static void DeleteAll()
		{
			// Runs the delete-all procedure on PlmMain, so every shipment it covers is removed in
			// one call.
			ConnexionManager.PlmMain.DeleteAll("plm.SP_Shipment_Del_All");
		}

		public static int NbEnregistrement()
		{
			// Returns the row count produced by the count procedure on PlmMain.
			return ConnexionManager.PlmMain.GetRowCount("plm.SP_Shipment_Sel_Count");
		}

		/// <summary>
		/// Pushes the table's pending changes through the shared adapter. That adapter must still
		/// be the one from the load that produced tblShipment, so no other load may run in between.
		/// </summary>
		public static void Save(Shipment_Table tblShipment, ConnectionMsSql cnxObject = null)
		{
			if (cnxObject == null)
			{
				cnxObject = ConnexionManager.PlmMain;
			}
			((ConnectionFlavorBase)cnxObject).SaveTable(dataAdapter, (SOLVEVAN_Table)tblShipment);
		}
		/// <summary>
		/// Get shipment Data to display in treeview.
		/// </summary>
		/// <param name="carId"></param>
		public static System.Data.DataTable GetShipmentForTreeView(int carId  ,int filterId, int filterType)
        {
			// Builds an unparameterised query for the tree view. The integer filters are appended
			// into the text, and the rows come back as a plain DataTable ordered by SHP_ID.
			SP_DataTable tbl = null;
			string commandText;

			commandText = "";
			// where 1 = 1 lets each optional filter start with AND whether or not an earlier one
			// was added.
			commandText += "SELECT * FROM plm.VUE_Shipment_ALL where 1 = 1 " + Environment.NewLine;
			// Any carId of 0 or above filters on that carriage, while -1 or below returns
			// shipments of every carriage.
			if (carId > - 1 )
            {
				commandText = commandText + "AND SHP_CAR_DLV_ID = " + carId + Environment.NewLine;
			}
			if (filterType >-1)
            {
				if (filterId > 0)
                {
					// filterType 0 filters on company and 1 on responsible, and only when filterId
					// is above 0. Example: carId -1, filterType 1, filterId 8 gives ... where 1 =
					// 1 AND SHP_RSP_ID = 8 ORDER BY SHP_ID.
					switch (filterType)
					{
						case 0:
							commandText = commandText + "AND SHP_CPY_ID = " + filterId + Environment.NewLine;
							break;
						case 1:
							commandText = commandText + "AND SHP_RSP_ID = " + filterId + Environment.NewLine;
							break;
						default:
							break;
					}
				}
            }
			commandText += "ORDER BY  SHP_ID"; 
			// This overload takes the command text directly, and its adapter replaces the shared
			// one.
			dataAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(commandText, out tbl);
			return tbl;
		}

		/// <summary>
		/// Met à jour le status d'une expédition
		/// </summary>
		/// <param name="shipId"></param>
		/// <param name="shpSta"></param>
		/// <returns></returns>
		public static int UpdateStatus(int shipId, int shpSta)
		{
			// Changes only SHP_SHS_CUR_STA_ID of a single shipment. Both values are bound as Int32
			// parameters.
			string commandText = "UPDATE plm.Shipment SET SHP_SHS_CUR_STA_ID = @SHP_STA WHERE SHP_ID = @SHP_ID";
			DbCommand command = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(commandText);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_ID", DbType.Int32, shipId);
			((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(command, "@SHP_STA", DbType.Int32, shpSta);
			// Returns the value from ExecDbCommandNonQuery. No loaded table is refreshed, so
			// tables already in memory keep the old status.
			return ((ConnectionFlavorBase)ConnexionManager.PlmMain).ExecDbCommandNonQuery(command, false);
		}
    }
}
