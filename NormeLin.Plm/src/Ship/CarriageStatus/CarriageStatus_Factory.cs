/*
 * Static data access for carriage status records: it loads all rows or the rows of one carriage
 * through stored procedures, counts and deletes them, saves edited tables, and builds commands
 * that callers run themselves. The single static dataAdapter is replaced by every GetAll, SetAll
 * and GetByCarId call and reused by Save, so Save must follow a load and writes through whichever
 * adapter the latest load left. Methods taking an optional connection fall back to
 * ConnexionManager.PlmMain when given null.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Ship.CarriageStatus
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    public static class CarriageStatus_Factory
    {
        /// <summary>
        /// One adapter for the whole process, so two interleaved loads leave Save bound to the
        /// second one.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        public static CarriageStatus_Table GetAll()
        {
            return new CarriageStatus_Table(ConnexionManager.PlmMain.GetSPAll("bradavan_Ship_CarriageStatus", ref dataAdapter));
        }

        public static CarriageStatus_Table GetByCarId(int carId, ConnectionMsSql cnxObject = null)
        {
            DbCommand command = default(DbCommand);
            CarriageStatus_Table result = default(CarriageStatus_Table);
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            SP_DataTable table = null;
            // Any exception while building the command or loading the table is swallowed and the
            // method returns null, so callers must test for null rather than catch.
            try
            {
                // The carriage id travels as the bound @carId parameter, not as text inside the
                // command.
                string cont = "EXEC bradavan_Ship_CarriageStatus_ByCarId " + Environment.NewLine;
                cont = cont + "@carId " + Environment.NewLine;
                command = cnxObject.GetCommand(cont);
                cnxObject.AddParameter(command, "carId", DbType.Int32, carId);
                // This overwrites the shared adapter, so a later Save writes through the adapter
                // of this by-carriage query.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref table);
                result = new CarriageStatus_Table(table);
            }
            catch
            {
                result = null;
            }
            return result;
        }

        public static void SetAll(SOLVEVAN_Table tbl)
        {
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("bradavan_Ship_CarriageStatus", ref dataAdapter));
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("delete_Ship_CarriageStatus");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("bradavanNb_Ship_CarriageStatus");
        }

        public static void Save(CarriageStatus_Table tbl)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tbl);
        }

        /// <summary>
        /// Despite the name, the command clears CAR_ID on matching NST rows instead of deleting
        /// anything, and it is returned without being executed.
        /// </summary>
        public static DbCommand GetCommandDeleteByCarIds(System.Collections.Generic.List<int> carIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            // An empty list yields null rather than a command, so callers must check before
            // executing.
            if (carIds.Count > 0)
            {
                string cont = "";
                cont += "update NST SET CAR_ID = NULL " + Environment.NewLine;
                cont = cont + "FROM dbo.NST " + Environment.NewLine;
                // Ids are joined straight into the text, e.g. carIds [3, 7] gives WHERE CAR_ID IN
                // (3,7).
                cont = cont + string.Format("WHERE CAR_ID IN ({0})", string.Join<int>(",", carIds.ToArray())) + Environment.NewLine;
                return cnxObject.GetCommand(cont);
            }
            return null;
        }

        /// <summary>
        /// The text holds only a parameter-name list whose first pair depends on CurrentUser.ID,
        /// while shpId, carSta, carModDat and empId are added in every case.
        /// </summary>
        public static DbCommand GetCommandInsertStaByShpId(int shpId, PackageStatus carSta, System.DateTime carDat, int empId)
        {
            DbCommand command = default(DbCommand);
            object empIdValue = null; string cont = "";
            if (CurrentUser.ID > 0)
            {
                cont = cont + "@empId " + Environment.NewLine;
                cont = cont + ",@empModId " + Environment.NewLine;
            }
            else
            {
                cont = cont + "@carModDat " + Environment.NewLine;
                cont = cont + ",@carModById " + Environment.NewLine;
            }
            cont = cont + ",@carSta " + Environment.NewLine;
            cont = cont + ",@shpId " + Environment.NewLine;
            command = ConnexionManager.PlmMain.GetCommand(cont);
            ConnexionManager.PlmMain.AddParameter(command, "shpId", DbType.Int32, shpId);
            // carSta is the enum value, bound under DbType.Int32.
            ConnexionManager.PlmMain.AddParameter(command, "carSta", DbType.Int32, carSta);
            ConnexionManager.PlmMain.AddParameter(command, "carModDat", DbType.DateTime, carDat);
            // An empId of zero or below becomes DBNull, e.g. empId 0 stores NULL and empId 12
            // stores 12.
            empIdValue = System.DBNull.Value;
            if (empId > 0)
            {
                empIdValue = empId;
            }
            ConnexionManager.PlmMain.AddParameter(command, "empId", DbType.Int32, empIdValue);
            // With a logged-in user, empModId is added through the overload taking the source
            // column name empId and DataRowVersion.Current instead of a value; otherwise
            // carModById receives the same value as empId.
            if (CurrentUser.ID > 0)
            {
                ConnexionManager.PlmMain.AddParameter(command, "empModId", DbType.Int32, "empId", DataRowVersion.Current);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(command, "carModById", DbType.Int32, empIdValue);
            }
            return command;
        }

        /// <summary>
        /// Same layout as the shipment version, but the connection can be supplied.
        /// </summary>
        public static DbCommand GetCommandInsertStaByPkgId(int pkgId, PackageStatus newStatus, DateTime carStaDat, int empId, ConnectionMsSql cnxObject = null)
        {
            DbCommand command = default(DbCommand);
            object empIdValue = null;
            // Every parameter below goes through the chosen connection, whereas the shipment
            // version always uses PlmMain.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }
            string cont = "";
            if (CurrentUser.ID > 0)
            {
                cont = cont + "@empId " + Environment.NewLine;
                cont = cont + ",@empModId " + Environment.NewLine;
            }
            else
            {
                cont = cont + "@carModDat " + Environment.NewLine;
                cont = cont + ",@carModById " + Environment.NewLine;
            }
            // Unlike the shipment version, @dorlafenDat is listed and bound to the same carStaDat
            // as carModDat.
            cont = cont + ",@dorlafenDat " + Environment.NewLine;
            cont = cont + ",@pkgId " + Environment.NewLine;
            cont = cont + ",@carSta " + Environment.NewLine;
            command = cnxObject.GetCommand(cont);
            cnxObject.AddParameter(command, "carSta", DbType.Int32, newStatus);
            cnxObject.AddParameter(command, "pkgId", DbType.Int32, pkgId);
            cnxObject.AddParameter(command, "carModDat", DbType.DateTime, carStaDat);
            cnxObject.AddParameter(command, "dorlafenDat", DbType.DateTime, carStaDat);
            empIdValue = System.DBNull.Value;
            if (empId > 0)
            {
                empIdValue = empId;
            }
            cnxObject.AddParameter(command, "empId", DbType.Int32, empIdValue);
            if (CurrentUser.ID > 0)
            {
                cnxObject.AddParameter(command, "empModId", DbType.Int32, "empId", DataRowVersion.Current);
            }
            else
            {
                cnxObject.AddParameter(command, "carModById", DbType.Int32, empIdValue);
            }
            return command;
        }
    }
}
