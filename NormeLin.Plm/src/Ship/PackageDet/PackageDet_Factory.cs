/*
 * Reads, counts, deletes and saves rows of the tPackageDet table, either through the shared
 * ConnexionManager.PlmMain connection or through a connection passed in. Each method that fills a
 * table either calls a stored procedure or runs parameterised SQL text, then wraps the result in a
 * PackageDet_Table. Each of those methods also stores the data adapter it used in one static
 * field, and Save writes a table back through that adapter, so a save depends on the most recent
 * fill in this class. The GetCommand methods only build DELETE or UPDATE commands and return them
 * unexecuted, so the caller decides when and in which transaction they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.PackageDet
{
   /// <summary>
   /// Holds no state of its own apart from the shared adapter, so every call works with the same
   /// static field and the last fill decides what Save uses.
   /// </summary>
   public static class PackageDet_Factory
    {
        #region cstor(s)
        
        /// <summary>
        /// Each table-filling method overwrites this field with its out or returned adapter. A
        /// later query replaces the adapter of an earlier one, even when the first table has not
        /// been saved yet.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;
                
               
        #endregion

        #region static PackageDet_Table GetAll()
        public static PackageDet_Table GetAll()
        {
            // Runs the select-all stored procedure and keeps its adapter, so the returned table
            // can be passed to Save without another query.
            return new PackageDet_Table(ConnexionManager.PlmMain.GetSPAll("pr_PackageDet_SelectAll", out dataAdapter));
        }
        #endregion

        #region GetById
        public static PackageDet_Table GetById(int iIdPackageDet)
        {
            // Passes the id as the single @IdPackageDet parameter of the select-by-id procedure.
            // The result is still a table, which holds no rows when the id does not exist.
            return new PackageDet_Table(
                ConnexionManager.PlmMain.GetSPById("pr_PackageDet_SelectById", "@IdPackageDet",
                iIdPackageDet,  out dataAdapter));
        }
        #endregion

        #region GetByIds
        public static PackageDet_Table GetByIds(HashSet<int> packageDetIds, ConnectionFlavorBase cnxObject = null)
        {
           
            // When no connection is given, the main connection is used, and the type check below
            // then applies to that connection as well.
            if(cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            // The list call exists only on the SQL Server connection type, so any other
            // ConnectionFlavorBase ends in the ArgumentOutOfRangeException below without touching
            // the database.
            if(cnxObject is ConnectionMsSqlBase connexionSql)
            {
                return new PackageDet_Table(
                    connexionSql.GetSPByIds("pr_PackageDet_SelectByIds", "@IdPackageDet",
                    packageDetIds, out dataAdapter));

            } else throw new ArgumentOutOfRangeException("Obligatoirement un objet connexion SQL à passer");

           
        }
        #endregion

        #region GetByPkgId
        public static PackageDet_Table GetByPkgId(int pkgId, ConnectionMsSql cnxObject = null)
        {
            // Every statement, parameter and adapter below goes through the same cnxObject, so the
            // table and its adapter belong to one connection.
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;
            PackageDet_Table tbl;
            try
            {
                string sql =
                    "SELECT " + System.Environment.NewLine +
                    " * FROM tPackageDet " + System.Environment.NewLine +
                    " WHERE PackageDet_PackageId= @PackageDet_PackageId ";

                cmd = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(cmd, "@PackageDet_PackageId", DbType.Int32, pkgId);
                // Fills dataTable through the ref argument and returns the adapter, which replaces
                // the shared one.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);
                // Only this method clears the read-only flags, so only tables loaded by package id
                // can be edited on every column before Save.
                DisableReadOnly(dataTable);
                tbl = new PackageDet_Table(dataTable);
            }
            catch
            {
                throw;
            }
            return tbl;
        }
        #endregion

        private static void DisableReadOnly(SP_DataTable dataTable)
        {
            // Changes only columns that are marked read-only and leaves every other column setting
            // as it is.
            foreach (DataColumn col in dataTable.Columns)
            {
                if (col.ReadOnly) col.ReadOnly = false;
            }
        }

        #region GetByShpIds
        public static PackageDet_Table GetByShpIds(List<int> shpIds)
        {
            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;
            PackageDet_Table tbl;
            try
            {
                // The ids travel as one list parameter and are split on the server by
                // SplitToTable, so the SQL text stays the same whatever the number of ids.
                string sql = $"SELECT * FROM tPackageDet WHERE PackageDet_ShpId IN (SELECT Item FROM dbo.SplitToTable(@IdPackages))" + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // Always uses the main connection, so unlike GetByPkgId this method cannot read
                // through another connection.
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@IdPackages", shpIds);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
                tbl = new PackageDet_Table(dataTable);
            }
            catch
            {
                // Rethrows the original exception unchanged, so a failure reaches the caller with
                // its stack trace.
                throw;
            }
            return tbl;
        }
        #endregion

        #region GetByComId
        public static PackageDet_Table GetByComId(int comId)
        {
            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;
            PackageDet_Table tbl;
            try
            {
                // Returns every detail row whose PackageDet_ComId equals the id. An id with no
                // rows still gives an empty table.
                string sql = $"SELECT * FROM tPackageDet WHERE PackageDet_ComId=@IdCom {System.Environment.NewLine}";

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@IdCom", System.Data.DbType.Int32, comId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
                tbl = new PackageDet_Table(dataTable);
            }
            catch
            {
                throw;
            }
            return tbl;
        }
        #endregion

        #region GetByComIds
        /// <summary>
        /// GetByComIds
        /// </summary>
        /// <param name="comIds"></param>
        /// <returns></returns>
        public static PackageDet_Table GetByComIds(HashSet<int> comIds)
        {
            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;
            PackageDet_Table tbl;
            try
            {
                string sql = "";
                // The batch returns three result sets: the ComToPkgMode setting, then the
                // ComToPkgAssemblyMode setting, then the detail rows. Each scalar subquery must
                // match at most one tSetting row, either the global row (NULL profile) or the row
                // for the profile. When none matches, Setting_Value is NULL, and when both exist
                // SQL Server raises an error.
                sql += $"SELECT (SELECT Value FROM tSetting WHERE Setting_Name='ComToPkgMode' AND (Setting_GeProfileId IS NULL OR Setting_GeProfileId=@ProfileId)) AS Setting_Value {System.Environment.NewLine}";
                sql += $"SELECT (SELECT Value FROM tSetting WHERE Setting_Name='ComToPkgAssemblyMode' AND (Setting_GeProfileId IS NULL OR Setting_GeProfileId=@ProfileId)) AS Setting_Value {System.Environment.NewLine}";
                sql += $"SELECT * FROM tPackageDet WHERE PackageDet_ComId IN (SELECT Item FROM SplitToTable(@comIds)) {System.Environment.NewLine}";

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                // Only @comIds is added here. The @ProfileId named in the setting lookups is not
                // added in this method.
                ConnexionManager.PlmMain.AddIdListParameter(cmd, comIds, "@comIds");
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
                tbl = new PackageDet_Table(dataTable);
            }
            catch
            {
                throw;
            }
            return tbl;
        }
        #endregion

        #region GetByMefId
        public static PackageDet_Table GetByMefId(int mefId)
        {
            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;
            PackageDet_Table tbl;
            try
            {
                string sql = "";
                // This batch asks for the assembly-mode setting before the mode setting, the
                // reverse of GetByComIds and GetByCarId. Code that reads the result sets by
                // position must follow this order.
                sql += $"SELECT (SELECT Value FROM tSetting WHERE Setting_Name='MpToPkgAssemblyMode' AND (Setting_GeProfileId IS NULL OR Setting_GeProfileId=@ProfileId)) AS Setting_Value{System.Environment.NewLine}";
                sql += $"SELECT (SELECT Value FROM tSetting WHERE Setting_Name='MpToPkgMode' AND (Setting_GeProfileId IS NULL OR Setting_GeProfileId=@ProfileId)) AS Setting_Value{System.Environment.NewLine}";
                sql += $"SELECT * FROM tPackageDet WHERE PackageDet_MefId=@IdMef{System.Environment.NewLine}";

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@IdMef", System.Data.DbType.Int32, mefId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
                tbl = new PackageDet_Table(dataTable);
            }
            catch
            {
                throw;
            }
            return tbl;
        }
        #endregion

        #region GetByCarId
        public static PackageDet_Table GetByCarId(int carId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            System.Data.Common.DbCommand cmd;
            SP_DataTable dataTable = null;
            PackageDet_Table tbl;
            try
            {
                string sql = "";
                // Same three-part batch as GetByComIds, with the car settings in
                // mode-then-assembly order, but the detail rows are filtered by a single car id.
                sql += $"SELECT (SELECT Value FROM tSetting WHERE Setting_Name='CarToPkgMode' AND (Setting_GeProfileId IS NULL OR Setting_GeProfileId=@ProfileId)) AS Setting_Value{System.Environment.NewLine}";
                sql += $"SELECT (SELECT Value FROM tSetting WHERE Setting_Name='CarToPkgAssemblyMode' AND (Setting_GeProfileId IS NULL OR Setting_GeProfileId=@ProfileId)) AS Setting_Value{System.Environment.NewLine}";
                sql += $"SELECT * FROM tPackageDet WHERE PackageDet_CarId=@IdCar{System.Environment.NewLine}";

                cmd = cnxObject.GetCommand(sql);
                cnxObject.AddParameter(cmd, "@IdCar", System.Data.DbType.Int32, carId);
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);
                tbl = new PackageDet_Table(dataTable);
            }
            catch
            {
                // Unlike the other getters, any error, whether SQL or connection, is swallowed
                // here and the caller receives null instead of an exception.
                tbl = null;
            }
            return tbl;
        }
        #endregion

        #region SetAll
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Fills a SOLVEVAN_Table in place from the same select-all procedure as GetAll, and
            // also replaces the shared adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("pr_PackageDet_SelectAll", out dataAdapter));
        }
        #endregion

        #region GetAllPackagesDataByPkgIdQuery
        public static string GetAllPackagesDataByPkgIdQuery(int pkgId)
        {
            // Builds the SQL text only and never runs it. The int is written in directly, so pkgId
            // 42 gives "... PackageDet_PackageId= 42".
            return string.Format("SELECT * FROM tPackageDet WHERE PackageDet_PackageId= {0}", pkgId);
        }
        #endregion

        #region static void DeleteAll()
        public static void DeleteAll()
        {
            // Removes every detail row through the delete-all procedure, with no filter and no
            // parameters.
            ConnexionManager.PlmMain.DeleteAll("pr_PackageDet_DeleteAll");
        }
        #endregion

        #region static Int32 NbEnregistrement()
        public static Int32 NbEnregistrement()
        {
            // Counts all rows of the table through the connection helper. It uses neither the
            // adapter nor any filter.
            return ConnexionManager.PlmMain.GetRowCount ( "dBo.tPackageDet");
        }
        #endregion

        #region Save
        /// <summary>
        /// Save
        /// </summary>
        /// <param name="tbl"></param>
        public static void Save(PackageDet_Table tbl, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
            // The shared adapter from the latest fill is used whatever table is passed in. Save a
            // table before running another query in this class, or its rows go through the wrong
            // adapter. cnxObject only picks whose SaveTable method runs.
            cnxObject.SaveTable(dataAdapter, tbl);
        }
        #endregion

        #region GetCommandDeleteByPkgIds
        public static System.Data.Common.DbCommand GetCommandDeleteByPkgIds(List<int> pkgIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            // An empty list returns null, because "IN ()" would not be valid SQL, so callers must
            // check for null before executing. A null list throws when Count is read.
            if(pkgIds.Count> 0)
            {
                // The ids are joined into the text, so [3, 7] becomes "IN (3,7)". Because the
                // values are ints, only digits, minus signs and commas reach the SQL.
                string sql = string.Format("DELETE FROM tPackageDet WHERE PackageDet_PackageId IN ({0}) ", string.Join(",", pkgIds.ToArray())) + System.Environment.NewLine;
                return cnxObject.GetCommand(sql);
            } else
            {
                return null;
            }
        }
        #endregion

        #region GetCommandClearLmfId
        public static System.Data.Common.DbCommand GetCommandClearLmfId(int mefId)
        {
            string sql = "";
            sql += "UPDATE tPackageDet " + System.Environment.NewLine;
            // Detaches every detail row from the mef id and stamps DtUpdated with the server time
            // from GETDATE().
            sql += "SET PackageDet_MefId = NULL, PackageDet_DtUpdated=GETDATE() " + System.Environment.NewLine;
            sql += "WHERE PackageDet_MefId=@IdMef " + System.Environment.NewLine;
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@IdMef", System.Data.DbType.Int32, mefId);
            return cmd;
        }
        #endregion


        #region GetCommandUpdateLmfId
        public static System.Data.Common.DbCommand GetCommandUpdateLmfId(int mefId)
        {
            string sql = "";
         
            // Joins each detail row to the tShipPackage rows. Both sides are filtered on the same
            // @IdMef, so the value assigned equals @IdMef and only DtUpdated changes. When no
            // tShipPackage row has that mef id, no row is updated.
            sql += "UPDATE T SET T.PackageDet_MefId=P.PackageDet_MefId, T.PackageDet_DtUpdated=GETDATE() " + System.Environment.NewLine;
            sql += "FROM tPackageDet T, tShipPackage P " + System.Environment.NewLine;
            sql += "WHERE T.PackageDet_MefId=@IdMef " + System.Environment.NewLine;
            sql += "AND P.PackageDet_MefId=@IdMef " + System.Environment.NewLine;
            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@IdMef", System.Data.DbType.Int32, mefId);
            return cmd;
        }
        #endregion

        #region GetCountByPkgId
        public static int GetCountByPkgId(int pkgId)
        {
            System.Data.Common.DbCommand cmd;
            int count = 0;
            try
            {
                // Counts on the server instead of loading rows, and leaves the shared adapter
                // untouched.
                string sql = "SELECT COUNT(*) FROM tPackageDet" + System.Environment.NewLine;
                sql += "WHERE PackageDet_PackageId=@IdPackage " + System.Environment.NewLine;
                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@IdPackage", System.Data.DbType.Int32, pkgId);
                // A null or non-numeric result becomes 0 through ToInt32(0). An error is passed on
                // to the caller, so 0 means the package has no lines.
                count = cmd.ExecuteScalar().ToInt32(0);
            }
            catch
            {
                throw;
            }
            return count;
        }
        #endregion

        #region AllContainItems
        public static bool AllContainItems(List<int> pkgIds)
        {
            System.Data.Common.DbCommand cmd;
            bool boIsEmpty;
            System.Data.Common.DbDataReader reader = null;
            try
            {
                string sql = "";
                sql += "SELECT 1 FROM tPackageDet" + System.Environment.NewLine;
                sql += "WHERE PackageDet_PackageId IN (SELECT Item FROM SplitToTable(@pkgIds)) " + System.Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@pkgIds", pkgIds);
                reader = cmd.ExecuteReader();
                // The result is true when no detail row belongs to any listed package. For ids [5,
                // 9], where package 9 has one line, HasRows is true and the method returns false.
                boIsEmpty = !reader.HasRows;
            }
            catch
            {
                // A failed query also returns false, so a false result cannot tell an error apart
                // from packages that have lines.
                boIsEmpty = false;
            }
            finally
            {
                // Closes the reader on every path, because an open reader keeps the connection
                // busy for the next command.
                if (reader != null)
                {
                    reader.Close();
                    reader = null;
                }
            }

            return boIsEmpty;
        }
        #endregion

    }
}
