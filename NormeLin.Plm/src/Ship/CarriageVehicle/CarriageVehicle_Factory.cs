/*
 * Reads, counts, deletes and saves CARRIAGE_VEHICLE rows, which link a carriage id to a vehicle
 * id. The read methods return a CarriageVehicle_Table, or null on error, and each one stores its
 * data adapter in a shared static field. Save later writes a table through whichever adapter the
 * most recent read left there, so a save depends on the read that came just before it. GetAll,
 * DeleteAll, NbEnregistrement and Save default to ConnexionManager.Default. The two keyed queries
 * always use ConnexionManager.PlmMain.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ZalneBex;

namespace NormeLin.Plm.Ship.CarriageVehicle
{
    public static class CarriageVehicle_Factory
    {
        /// <summary>
        /// Shared by every read and by Save. It is null until GetAll, GetByCarId or GetByCpyId has
        /// run, and each of these calls replaces it.
        /// </summary>
        static DbDataAdapter dataAdapter;
        public static CarriageVehicle_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to the default one. The same fallback appears in
            // DeleteAll, NbEnregistrement and Save.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return new CarriageVehicle_Table(cnxObject.GetSPAll(Constants.T_CARRIAGE_VEHICLE, out dataAdapter));
        }

        public static CarriageVehicle_Table GetByCarId(int carId)
        {
            DbCommand dbc;
            CarriageVehicle_Table res;
            SP_DataTable dt = null;

            try
            {
                // Loads only this table's own columns for one carriage. The car id is bound as an
                // Int32 parameter rather than concatenated into the text.
                string sqlCommand = @"SELECT CAR_ID," +
                                            @"VHC_ID, " +
                                            @"DATEC," +
                                            @"DATEM " +
                                            @"FROM CARRIAGE_VEHICLE WHERE CAR_ID=@CAR_ID";
                dbc = ConnexionManager.PlmMain.GetCommand(sqlCommand);

                ConnexionManager.PlmMain.AddParameter(
                  dbc,
                  @"@CAR_ID",
                  System.Data.DbType.Int32,
                  carId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, out dt);
                // Relaxes null constraints on the loaded table so that rows with DBNull dates or
                // no vehicle can be held in memory. The row's VHC_ID getter reports ids that are
                // not above zero as DBNull.
                dt.Columns["DATEC"].AllowDBNull = true;
                dt.Columns["DATEM"].AllowDBNull = true;
                dt.Columns["VHC_ID"].AllowDBNull = true;
                res = new CarriageVehicle_Table(dt);

            }
            catch
            {
                // Any failure, whether in building the command, in the query or in a missing
                // column, gives null, so callers must test the result.
                res = null;
            }
            return res;
        }

        public static CarriageVehicle_Table GetByCpyId(int cpyId)
        {
            DbCommand dbc;
            CarriageVehicle_Table res;
            SP_DataTable dt = null;

            try
            {
                // Adds the vehicle-class columns (VHC_NAM, VHC_CLS_ID, VHC_CLS_NAM, VHC_IMM,
                // VHC_IMM2) to each link row. When no vehicle table is attached, the row's
                // read-only properties fall back to these columns.
                string sqlCommand = @"SELECT c.CAR_ID," +
                                            @"c.VHC_ID, " +
                                            @"c.DATEC," +
                                            @"c.DATEM, " +
                                            @"v.VHC_NAM," +
                                            @"v.VHC_CLS_ID, " +
                                            @"v.VHC_CLS_NAM," +
                                            @"v.VHC_IMM, " +
                                            @"v.VHC_IMM2 " +
                                            @"FROM CARRIAGE_VEHICLE c" + System.Environment.NewLine;

                // The subquery keeps the vehicle classes that CARRIAGE_CPY ties to the given
                // company through NUM. Because the join is inner, link rows whose VHC_ID has no
                // such class are left out.
                sqlCommand = sqlCommand + @"JOIN (SELECT vc.VHC_CLS_ID, vc.NUM, cc.CPY_ID, vc.VHC_CLS_NAM, vc.VHC_IMM, vc.VHC_IMM2, vc.CLS_ORD, vc.VHC_NAM FROM CARRIAGE_CPY cc JOIN VEHICLE_CLS vc on cc.NUM = vc.NUM WHERE cc.CPY_ID = @CPY_ID) v ON c.VHC_ID = v.VHC_CLS_ID " + System.Environment.NewLine;

                // Rows come back in the class order (CLS_ORD), not in id order.
                sqlCommand = sqlCommand + @"ORDER BY v.CLS_ORD";

                dbc = ConnexionManager.PlmMain.GetCommand(sqlCommand);
                
                ConnexionManager.PlmMain.AddParameter(
                  dbc,
                  @"@CPY_ID",
                  System.Data.DbType.Int32,
                  cpyId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbc, out dt);
                res = new CarriageVehicle_Table(dt);
            }
            catch
            {
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Removes every row of the table through the chosen connection, with no filter.
        /// </summary>
        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll(Constants.T_CARRIAGE_VEHICLE);
        }

        /// <summary>
        /// Returns the row count of the whole table, not of any loaded subset.
        /// </summary>
        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount(Constants.T_CARRIAGE_VEHICLE);
        }

        public static void Save(CarriageVehicle_Table tblCarriageVehicle, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            // Uses the adapter stored by the last read. A table loaded by one method and saved
            // after another read goes through the later read's adapter.
            cnxObject.SaveTable(dataAdapter, tblCarriageVehicle);
        }

        /// <summary>
        /// Only builds the delete command and does not run it, so the caller executes it, for
        /// example together with other commands. It always uses an MS SQL connection, PlmMain by
        /// default.
        /// </summary>
        public static DbCommand GetCommandDeleteByCarIds(List<int> carIds, ConnectionMsSql cnxObject = null)
        {
            DbCommand cmd;
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // The id list goes in as a single parameter, and the table function SP_GET_INT_TABLE
            // supplies the ids that the IN clause matches.
            string sqlCommandDelete = "DELETE FROM CARRIAGE_VEHICLE WHERE CAR_ID IN (SELECT * From [DBO].[SP_GET_INT_TABLE](@CAR_ID))";
            cmd = cnxObject.GetCommand(sqlCommandDelete);
            cnxObject.AddIntListParameter(cmd, "@CAR_ID", carIds);

            return cmd;
        }
    }
}
