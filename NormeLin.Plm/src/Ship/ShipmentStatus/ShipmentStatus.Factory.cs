/*
 * Reads and writes shipment status history (table SHP_SSP, views SHP_SSP_V and ALL_SHP_SSP_V) and
 * wraps query results in ShipmentStatus_Table. Every loader keeps the data adapter it used in one
 * shared static field, and Save writes a table back through that adapter. A table should therefore
 * be saved after the load that produced it and before another load replaces the adapter. The
 * GetCommand* methods only build commands, which the caller runs. Each GetBy* lookup returns null
 * on an exception, and all but GetByShpId log the message first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Ship.ShipmentStatus
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    public static class ShipmentStatus_Factory
    {
        /// <summary>
        /// Shared by every method here: each load overwrites it, and Save uses whatever it holds at
        /// that moment.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        public static ShipmentStatus_Table GetAll()
        {
            return new ShipmentStatus_Table(ConnexionManager.PlmMain.GetSPAll("SHP_SSP_SEL", ref dataAdapter));
        }

        public static ShipmentStatus_Table GetByShpId(int shpId, ConnectionMsSql cnxObject = null)
        {
            try
            {
                // Without a connection argument the main connection is used, so callers can run on
                // their own connection or on the shared one.
                if (cnxObject is null)
                    cnxObject = ConnexionManager.PlmMain;

                SP_DataTable dt = null;
                string sql = "SELECT *" + Environment.NewLine;

                sql += @"FROM SHP_SSP_V " + Environment.NewLine;
                sql += @"WHERE SHP_ID = @SHP_ID" + Environment.NewLine;
                // Ascending by date, so a shipment's history reads from earliest to latest.
                sql += @"ORDER BY SHS_DAT" + Environment.NewLine;

                var cmd = cnxObject.GetCommand(sql);

                cnxObject.AddParameter(cmd, "@SHP_ID", DbType.Int32, shpId);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
                return new ShipmentStatus_Table(dt);
            }
            catch
            {
                // Any failure yields null with no log entry, so callers must check for null.
                return null;
            }
        }

        public static ShipmentStatus_Table GetByCpyId(int cpyId)
        {
            try
            {
                SP_DataTable dt = null;
                string sql = "";
                sql += @"SELECT * " + Environment.NewLine;
                // Unlike the other lookups, this reads ALL_SHP_SSP_V and has no ORDER BY, so row
                // order is whatever the database returns.
                sql += @"FROM ALL_SHP_SSP_V " + Environment.NewLine;
                sql += @"WHERE CPY_ID = @CPY_ID " + Environment.NewLine;
                var cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, cpyId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);


                return new ShipmentStatus_Table(dt);
            }
            catch (Exception e)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "GetByCpyId : " + e.Message);
                return null;
            }
        }

        public static ShipmentStatus_Table GetByShpIds(List<int> shpIds, ConnectionMsSql cnxObject = null)
        {
            try
            {
                if (cnxObject is null)
                    cnxObject = ConnexionManager.PlmMain;
                SP_DataTable dt = null;
                string sql = "SELECT *" + Environment.NewLine;

                sql += @"FROM SHP_SSP_V " + Environment.NewLine;
                // The IN fragment built here and the binding below must use the same name and the
                // same list, or the query refers to parameters that are not bound.
                sql += @"WHERE SHP_ID " + cnxObject.CreateIntInListParameter("@SHP_ID", shpIds) + Environment.NewLine;
                sql += @"ORDER BY SHS_DAT" + Environment.NewLine;

                var cmd = cnxObject.GetCommand(sql);

                cnxObject.AddIntListParameter(cmd, "@SHP_ID", shpIds);

                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
                return new ShipmentStatus_Table(dt);
            }
            catch (Exception e)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "GetByShpIds : " + e.Message);
                return null;
            }
        }

        public static ShipmentStatus_Table GetByCarId(int carId)
        {
            SP_DataTable dt = null;
            try
            {
                string sql = "";
                // DISTINCT collapses a status row that would repeat if more than one SHP_H row
                // matched its SHP_ID.
                sql += @"SELECT DISTINCT SSP.* " + Environment.NewLine;
                sql += @"FROM SHP_SSP_V SSP " + Environment.NewLine;
                sql += @"INNER JOIN SHP_H SH " + Environment.NewLine;
                sql += @"     ON SH.SHP_ID = SSP.SHP_ID " + Environment.NewLine;
                sql += @"    AND SH.CAR_ID = @CAR_ID " + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_ID", DbType.Int32, carId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

                return new ShipmentStatus_Table(dt);
            }
            catch (Exception e)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "GetByCarId : " + e.Message);
                return null;
            }
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills the caller's table from GETSHP_SSP_EMPTY and replaces the shared adapter that
            // Save writes through.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("GETSHP_SSP_EMPTY", ref dataAdapter));
        }

        public static void DeleteAll()
        {
            // Removes history only for shipments whose SHP_H row has SHP_STA_GLO = 0.
            ConnexionManager.PlmMain.DeleteAll("SHP_SSP WHERE SHP_SSP.SHP_ID IN (SELECT SHP_ID FROM SHP_H WHERE SHP_STA_GLO = 0) ");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("SHP_SSP");
        }

        public static void Save(ShipmentStatus_Table tbl, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject is null)
                cnxObject = ConnexionManager.PlmMain;
            // Writes through the adapter left by the most recent load in this class, not through
            // one tied to tbl.
            cnxObject.SaveTable(dataAdapter, tbl);
        }

        public static System.Data.Common.DbCommand GetCommandDeleteByShpIds(List<int> shpIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject is null)
                cnxObject = ConnexionManager.PlmMain;
            // An empty list returns null, because an empty IN list is not valid SQL, so callers
            // must check before executing.
            if (shpIds.Count > 0)
            {
                string sql = "";
                sql += @"DELETE FROM SHP_SSP" + Environment.NewLine;
                // Ids are joined into the SQL text, e.g. [3, 7] gives IN  ( 3,7), and no
                // parameters are added.
                sql += @" WHERE SHP_ID IN  ( " + string.Format("{0})",
                    string.Join(",", shpIds.ToArray())) + Environment.NewLine;

                return cnxObject.GetCommand(sql);
            }
            return null;

        }

        /// <summary>
        /// Builds an INSERT that adds one status row per SHP_H row with this CAR_ID, so a carrier
        /// with no shipments inserts nothing.
        /// </summary>
        public static System.Data.Common.DbCommand GetCommandInsertByCarId(int carId, int shpSta, DateTime shsDat, int empId)
        {
            object empIdValue;
            string sql = "";

            // With a user, @USR_ID is bound below and then reassigned from VAR_USR when USR_LOG
            // matches LOWER(USER), keeping the bound value if no row matches. Without a user,
            // @USR_ID is declared as 0 and a default variation id comes from
            // dbo.GetDefaultVarId().
            if (CurrentUser.ID > 0)
            {
                sql += @"SELECT @USR_ID = USR_ID FROM VAR_USR WHERE USR_LOG = LOWER(USER)" + Environment.NewLine;
            }
            else
            {
                sql += @"DECLARE @USR_ID INT = 0" + Environment.NewLine;
                sql += @"DECLARE @DefaultVariationIdForMainConnexion INT = dbo.GetDefaultVarId();" + Environment.NewLine;
            }
            sql += @"SET DATEFORMAT DMY" + Environment.NewLine;

            sql += @"INSERT INTO SHP_SSP (SHP_ID, SHS_STA, SHS_DAT, EMP_ID, VAR_ID, USR_ID)" + Environment.NewLine;
            sql += @"SELECT SHP_ID, @SHS_STA, @SHS_DAT, " + Environment.NewLine;
            sql += @"       CASE WHEN ISNULL(@EMP_ID, 0) > 0 THEN @EMP_ID END AS EMP_ID, " + Environment.NewLine;
            // VAR_ID uses the same CurrentUser.ID test as the preamble, so the variable it names
            // is declared or bound in that branch; the two tests must stay in step.
            sql += @" " + (CurrentUser.ID > 0 ? "@USR_ID" : "@DefaultVariationIdForMainConnexion") + ", " + Environment.NewLine;
            sql += @"       @USR_ID " + Environment.NewLine;
            sql += @" FROM SHP_H" + Environment.NewLine;
            sql += @" WHERE CAR_ID = @CAR_ID" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(sql);

            ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_ID", DbType.Int32, carId);

            ConnexionManager.PlmMain.AddParameter(cmd, "@SHS_STA", DbType.Int32, shpSta);

            ConnexionManager.PlmMain.AddParameter(cmd, "@SHS_DAT", DbType.DateTime, shsDat);

            // Non-positive ids are sent as NULL, and the SQL CASE maps NULL or non-positive values
            // to NULL as well: empId 0 becomes DBNull, ISNULL turns that into 0, and NULL is
            // inserted.
            if (empId <= 0)
                empIdValue = DBNull.Value;
            else
                empIdValue = empId;

            ConnexionManager.PlmMain.AddParameter(cmd, "@EMP_ID", DbType.Int32, empIdValue);

            // Bound only when a user is set, because otherwise the SQL declares @USR_ID itself and
            // a parameter of the same name would clash.
            if (CurrentUser.ID > 0)
                ConnexionManager.PlmMain.AddParameter(cmd, "@USR_ID", DbType.Int32, CurrentUser.ID);


            return cmd;
        }

        /// <summary>
        /// Same insert as the carrier version, but the source rows are SHIP_ORDER rows with this
        /// PACKAGE_ID, one status row per order.
        /// </summary>
        public static System.Data.Common.DbCommand GetCommandInsertByPkgId(int pkgId, PackageStatus shpSta, DateTime shsDat, int empId)
        {
            object empIdValue;
            string sql = "";

            if (CurrentUser.ID > 0)
            {
                sql += @"SELECT @USR_ID = USR_ID FROM VAR_USR WHERE USR_LOG = LOWER(USER)" + Environment.NewLine;
            }
            else
            {
                sql += @"DECLARE @USR_ID INT = 0" + Environment.NewLine;
                sql += @"DECLARE @DefaultVariationIdForMainConnexion INT = dbo.GetDefaultVarId();" + Environment.NewLine;
            }
            sql += @"SET DATEFORMAT DMY" + Environment.NewLine;

            sql += @"INSERT INTO SHP_SSP (SHP_ID, SHS_STA, SHS_DAT, EMP_ID, VAR_ID, USR_ID)" + Environment.NewLine;
            sql += @"SELECT SHIP_ORDER.SHP_ID, @SHS_STA, @SHS_DAT, " + Environment.NewLine;
            sql += @"       CASE WHEN ISNULL(@EMP_ID, 0) > 0 THEN @EMP_ID END AS EMP_ID, " + Environment.NewLine;
            sql += @" " + (CurrentUser.ID > 0 ? "@USR_ID" : "@DefaultVariationIdForMainConnexion") + ", " + Environment.NewLine;
            sql += @"       @USR_ID " + Environment.NewLine;
            sql += @" FROM SHIP_ORDER" + Environment.NewLine;
            sql += @" WHERE SHIP_ORDER.PACKAGE_ID = @PKG_ID" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(sql);

            ConnexionManager.PlmMain.AddParameter(cmd, "@PKG_ID", DbType.Int32, pkgId);

            ConnexionManager.PlmMain.AddParameter(cmd, "@SHS_STA", DbType.Int32, shpSta);

            ConnexionManager.PlmMain.AddParameter(cmd, "@SHS_DAT", DbType.DateTime, shsDat);

            if (empId <= 0)
                empIdValue = DBNull.Value;
            else
                empIdValue = empId;

            ConnexionManager.PlmMain.AddParameter(cmd, "@EMP_ID", DbType.Int32, empIdValue);

            if (CurrentUser.ID > 0)
                ConnexionManager.PlmMain.AddParameter(cmd, "@USR_ID", DbType.Int32, CurrentUser.ID);

            return cmd;
        }


    }
}
