/*
 * Reads and writes rows of the PACKAGE_STATUS table, where each row ties a package id to a status
 * number with its date, confirm flag, user stamp, timestamp and employee. The Get methods build
 * SQL or name a stored procedure and run it through a ConnectionMsSql (ConnexionManager.PlmMain
 * unless one is passed). They wrap the result in a PackageStatus_Table, or return null if anything
 * throws. The GetCommand methods only build a DbCommand and leave running it to the caller. Loads
 * that reach the adapter step replace one shared static adapter, and Save writes back through
 * whichever adapter the latest load left, so a table should be saved before another load runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Ship.PackageStatus
{
    public static class PackageStatus_Factory
    {
        /// <summary>
        /// Adapter from the most recent load, shared by every caller of the class and read by Save.
        /// It must come from the query that produced the table being saved.
        /// </summary>
        private static DbDataAdapter dataAdapter;

        /// <summary>
        /// Recupere les informations de la table une fois l'operation.
        /// </summary>
        /// <returns></returns>
        public static PackageStatus_Table GetAll()
        {
            // Runs the PACKAGE_STATUS_GET_ALL stored procedure; the out argument replaces the
            // shared adapter, so a later Save goes through this load.
            return new PackageStatus_Table(ConnexionManager.PlmMain.GetSPAll("PACKAGE_STATUS_GET_ALL", out dataAdapter));
        }

        /// <summary>
        /// Recupere une ligne a partir de la primary key
        /// </summary>
        /// <returns></returns>
        public static PackageStatus_Table GetByPkgId(int pkgId, ConnectionMsSql cnxObject = null)
        {
            // Falls back to the main connection when none is given, which lets a caller run the
            // query on a connection it already holds.
            cnxObject = cnxObject ?? ConnexionManager.PlmMain;
            DbCommand dcdCmd = null;
            SP_DataTable stp = null;
            PackageStatus_Table returnValue = null;
            String sqlCmd = "SET NOCOUNT ON;" + Environment.NewLine;
            try
            {
                sqlCmd += "SELECT pks_Pkg_id_f,pks_Date,pks_Status,pks_Confirm," + Environment.NewLine;
                sqlCmd += "pks_UserStamp,pks_TimeStamp,pks_Employe" + Environment.NewLine;
                sqlCmd += "FROM [PACKAGE_STATUS]" + Environment.NewLine;
                sqlCmd += "WHERE ([pks_Pkg_id_f]=@pkgId)" + Environment.NewLine;
                // Sorting by status descending puts the package's highest status first; e.g. rows
                // with statuses 1, 3 and 5 come back as 5, 3, 1.
                sqlCmd += "ORDER BY pks_pkg_id_f, pks_status DESC" + Environment.NewLine;

                dcdCmd = cnxObject.GetCommand(sqlCmd);
                cnxObject.AddParameter(dcdCmd, "@pkgId", DbType.Int32, pkgId);
                // Fills stp and stores the adapter for Save; if this call throws, the adapter from
                // the previous load stays in place.
                dataAdapter = cnxObject.GetSPTableEtDataAdapter(dcdCmd, out stp);
                returnValue = new PackageStatus_Table(stp);
            }
            catch
            {
                // Any failure, from building the command to reading rows, yields null instead of
                // an exception, so callers must test the result for null.
                returnValue = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Recupere les statuts des packages
        /// </summary>
        /// <returns></returns>
        public static PackageStatus_Table GetByPkgIds(List<int> pkgIds)
        {
            DbCommand dcdCmd = null;
            SP_DataTable stp = null;
            PackageStatus_Table returnValue = null;
            String sqlCmd = "SET NOCOUNT ON;" + Environment.NewLine;
            try
            {
                sqlCmd += "WITH cte_package_status AS (SELECT [pks_Pkg_id_f], [pks_status], [pks_Date],pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_Employe" + Environment.NewLine;
                // Numbers each package's rows from its highest status down, and keeping pksRwn = 1
                // below leaves one row per package; e.g. package 7 with statuses 2 and 4 returns
                // only its status 4 row.
                sqlCmd += "			,ROW_NUMBER() OVER(PARTITION BY pks_pkg_id_f ORDER BY pks_pkg_id_f,[pks_status] DESC) AS pksRwn" + Environment.NewLine;
                // @pkgIds is read as a table with a val column, which is the shape
                // AddIntListParameter binds below.
                sqlCmd += "			FROM PACKAGE_STATUS WHERE pks_Pkg_id_f IN (SELECT val FROM @pkgIds))" + Environment.NewLine;
                sqlCmd += "	SELECT pks_Pkg_id_f,pks_Status,pks_Date,pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_Employe FROM cte_package_status" + Environment.NewLine;
                sqlCmd += "	WHERE pksRwn = 1" + Environment.NewLine;

                dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
                ConnexionManager.PlmMain.AddIntListParameter(dcdCmd, "@pkgIds", pkgIds);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dcdCmd, out stp);
                returnValue = new PackageStatus_Table(stp);
            }
            catch
            {
                returnValue = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Recupere les statuts des packages d'une commande
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static PackageStatus_Table GetByCpyId(int cpyId)
        {
            DbCommand dcdCmd = null;
            SP_DataTable stp = null;
            PackageStatus_Table returnValue = null;
            String sqlCmd = "";
            try
            {
                sqlCmd += "WITH cte_package_status AS (SELECT [pks_Pkg_id_f], [pks_status], [pks_Date],pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_Employe" + Environment.NewLine;
                sqlCmd += "		,ROW_NUMBER() OVER(PARTITION BY pks_pkg_id_f,[pks_status] ORDER BY pks_pkg_id_f,[pks_status]) AS pksRwn" + Environment.NewLine;
                sqlCmd += "		FROM PACKAGE_STATUS" + Environment.NewLine;
                // Filters on the pks_cpy_id_f column of the status row itself rather than going
                // through PACKAGE.
                sqlCmd += "		WHERE pks_cpy_id_f = @cpyId)" + Environment.NewLine;
                sqlCmd += "	SELECT pks_Pkg_id_f,pks_Status,pks_Date,pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_Employe FROM cte_package_status" + Environment.NewLine;

                dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
                ConnexionManager.PlmMain.AddParameter(dcdCmd, "@cpyId", DbType.Int32, cpyId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dcdCmd, out stp);
                returnValue = new PackageStatus_Table(stp);
            }
            catch
            {
                // Same null-on-failure rule as the other loads; the shared adapter keeps its old
                // value when the fill throws.
                returnValue = null;
            }
            return returnValue;
        }

        /// <summary>
        /// Recupere les statuts des packages d'un chargement
        /// </summary>
        /// <param name="carId"></param>
        /// <returns></returns>
        public static PackageStatus_Table GetByCarId(int carId)
        {
            DbCommand dcdCmd = null;
            SP_DataTable stp = null;
            PackageStatus_Table returnValue = null;
            String sqlCmd = "";
            try
            {
                sqlCmd += "WITH cte_package_status AS (SELECT [pks_Pkg_id_f], [pks_status], [pks_Date],pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_Employe" + Environment.NewLine;
                sqlCmd += "		,ROW_NUMBER() OVER(PARTITION BY pks_pkg_id_f,[pks_status] ORDER BY pks_pkg_id_f,[pks_status]) AS pksRwn" + Environment.NewLine;
                sqlCmd += "		FROM PACKAGE_STATUS" + Environment.NewLine;
                // Filters on the pks_car_id_f column stored on each status row.
                sqlCmd += "		WHERE pks_car_id_f = @carId)" + Environment.NewLine;
                sqlCmd += "	SELECT pks_Pkg_id_f,pks_Status,pks_Date,pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_Employe FROM cte_package_status" + Environment.NewLine;

                dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
                ConnexionManager.PlmMain.AddParameter(dcdCmd, "@carId", DbType.Int32, carId);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dcdCmd, out stp);
                returnValue = new PackageStatus_Table(stp);
            }
            catch
            {
                returnValue = null;
            }
            return returnValue;
        }

        public static DbCommand GetUpdateEmployee(int pkgId, int pkgSta, object empId)
        {
            // A null or DBNull employee becomes the SQL literal null, and any other value goes
            // through ToInt32, so this slot of the text holds only an integer or null.
            string empValue = CompareFunctions.NullOrDbNull(empId) ? "null" : empId.ToInt32().ToString();
            // Values are formatted into the text; e.g. pkgId 10, pkgSta 3, empId 5 gives set
            // pks_Employe = 5 where pks_Pkg_id_f = 10 and pks_Status = 3, touching only that
            // package's row with that status.
            string sqlCmd = string.Format(@"update package_status set pks_Employe = {2} where pks_Pkg_id_f = {0} and pks_Status = {1}", pkgId, pkgSta, empValue) + Environment.NewLine;
            // The command is returned without being run.
            return ConnexionManager.PlmMain.GetCommand(sqlCmd);
        }

        /// <summary>
        /// Recupere le contenu de la table apres l'mise a jour.
        /// </summary>
        /// <param name="tbl"></param>
        public static void SetAll(SOLVEVAN_Table tbl)
        {
            // Refills the given table from the same stored procedure as GetAll and, like it,
            // replaces the shared adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PACKAGE_STATUS_GET_ALL", out dataAdapter));
        }

        /// <summary>
        /// Supprime l'ensemble des lignes de la table.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every row through a stored procedure; nothing here limits it to particular
            // packages.
            ConnexionManager.PlmMain.DeleteAll("PACKAGE_STATUS_DELETE_ALL");
        }

        /// <summary>
        /// Renvoi le nombre d'enregistrement.
        /// </summary>
        /// <returns></returns>
        public static System.Int32 NbEnregistrement()
        {
            // Counts rows through a stored procedure rather than by loading the table.
            return ConnexionManager.PlmMain.GetRowCount("PACKAGE_STATUS_NB_ROW");
        }

        /// <summary>
        /// Met a jour les modifications sur la table.
        /// </summary>
        /// <param name="tbl"></param>
        public static void Save(PackageStatus_Table tbl)
        {
            // Writes the table's pending changes through the adapter of the latest load, which is
            // not necessarily the one that filled tbl.
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tbl);
        }

        /// <summary>
        /// Effacement des lignes des status POUR les packages donnes
        /// </summary>
        /// <param name="pkgIds"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DbCommand GetCommandDeleteByPkgIds(List<int> pkgIds, ConnectionMsSql cnxObject = null)
        {
            cnxObject = cnxObject ?? ConnexionManager.PlmMain;
            // An empty list returns null instead of a command, so callers must check for null
            // before running it. The list itself must not be null, since Count is read first.
            if (pkgIds.Count > 0)
            {
                string sqlCmd = "";
                sqlCmd += "DELETE FROM [PACKAGE_STATUS]" + Environment.NewLine;
                sqlCmd += "WHERE pks_Pkg_id_f IN" + Environment.NewLine;
                // Ids are joined into the text; e.g. [4, 9] gives (4,9) and deletes every status
                // row of packages 4 and 9.
                sqlCmd += string.Format("({0})", string.Join(",", pkgIds.ToArray())) + Environment.NewLine;
                return cnxObject.GetCommand(sqlCmd);
            }
            return null;
        }

        /// <summary>
        /// Recupere la commandes d'insertion sur le table des status
        /// </summary>
        /// <param name="carId"></param>
        /// <param name="pksSta"></param>
        /// <param name="pksDat"></param>
        /// <param name="empId"></param>
        /// <returns></returns>
        public static DbCommand GetCommandInsertByCarId(int carId, int pksSta, DateTime pksDat, int empId)
        {
            var dcdCmd = default(DbCommand);

            String sqlCmd = "";
            // With a logged-in user (ID above zero), the column list and SELECT both gain
            // pks_UserStamp fed by @pksUsr, and each branch keeps column and value counts aligned.
            if (CurrentUser.ID > 0)
            {
                sqlCmd += "INSERT INTO [PACKAGE_STATUS]([pks_Pkg_id_f],pks_UserStamp,[pks_Status],[pks_Date],pks_Confirm,pks_TimeStamp,pks_employe)" + Environment.NewLine;
                sqlCmd += "SELECT pkg_id,@pksUsr," + Environment.NewLine;
            }
            else
            {
                sqlCmd += "INSERT INTO [PACKAGE_STATUS]([pks_Pkg_id_f],[pks_Status],[pks_Date],pks_Confirm,pks_TimeStamp,pks_employe)" + Environment.NewLine;
                sqlCmd += "SELECT pkg_id," + Environment.NewLine;
            }
            // Status and date come from parameters, pks_Confirm is the constant 1 and
            // pks_TimeStamp is the server time; one row is inserted for each package whose
            // pkg_car_id_f matches.
            sqlCmd += "@pksSta,@pksDat,1," + Environment.NewLine;
            sqlCmd += "getdate()," + Environment.NewLine;
            sqlCmd += "@empId" + Environment.NewLine;
            sqlCmd += "FROM [PACKAGE]" + Environment.NewLine;
            sqlCmd += "WHERE pkg_car_id_f = @carId" + Environment.NewLine;
            dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddParameter(dcdCmd, "@carId", DbType.Int32, carId);
            ConnexionManager.PlmMain.AddParameter(dcdCmd, "@pksSta", DbType.Int32, pksSta);
            ConnexionManager.PlmMain.AddParameter(dcdCmd, "@pksDat", DbType.DateTime, pksDat);
            object empValue = DBNull.Value;
            // An employee id of zero or less is stored as NULL.
            if (empId > 0)
            {
                empValue = empId;
            }
            ConnexionManager.PlmMain.AddParameter(dcdCmd, "@empId", DbType.Int32, empValue);
            if (CurrentUser.ID > 0)
            {
                // Added under the same test as the text that references @pksUsr; this overload
                // passes a source column name and a row version instead of a value.
                ConnexionManager.PlmMain.AddParameter(dcdCmd, "@pksUsr", DbType.Int32, "@pksUsr", DataRowVersion.Current);
            }
            return dcdCmd;
        }

        /// <summary>
        /// Recupere la commandes d'insertion sur le table des status POUR les expedition donnees.
        /// </summary>
        /// <param name="shpId"></param>
        /// <param name="pksSta"></param>
        /// <param name="pksDat"></param>
        /// <param name="empId"></param>
        /// <returns></returns>
        public static DbCommand GetCommandInsertByShpId(int shpId, int pksSta, DateTime pksDat, int empId)
        {
            var dcdCmd = default(DbCommand);

            String sqlCmd = "INSERT INTO [PACKAGE_STATUS]([pks_Pkg_id_f],[pks_Status],[pks_Date],pks_Confirm,pks_UserStamp,pks_TimeStamp,pks_employe)" + Environment.NewLine;
            // Inserts one status row for each package of the shipment, and this column list always
            // includes pks_UserStamp.
            sqlCmd += "SELECT pkg_id,@pksSta,@pksDat,@pksCfm,@pksUsr,getdate(),@empId FROM [PACKAGE] WHERE pkg_shp_id_f = @shpId";

            dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@shpId", shpId);
            ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@pksSta", pksSta);
            ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@pksCfm", 1);
            ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@usrId", 2);
            ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@pksFlg", 4);
            ConnexionManager.PlmMain.AddDateTimeParameter(dcdCmd, "@pksDat", pksDat);
            object empValue = DBNull.Value;
            // As in the load insert, a non-positive employee id becomes NULL.
            if (empId > 0)
            {
                empValue = empId;
            }
            ConnexionManager.PlmMain.AddParameter(dcdCmd, "@empId", DbType.Int32, empValue);
            // Here only an ID of exactly -1 counts as no user and gets a NULL stamp. A zero ID
            // still takes the first branch, unlike the above-zero test in the other insert
            // builders.
            if (CurrentUser.ID != -1)
            {
                ConnexionManager.PlmMain.AddParameter(dcdCmd, "@pksUsr", DbType.Int32, "@usrId", DataRowVersion.Current);
            }
            else
            {
                ConnexionManager.PlmMain.AddParameter(dcdCmd, "@pksUsr", DbType.Int32, DBNull.Value);
            }
            return dcdCmd;
        }

        /// <summary>
        /// Recupere la commandes d'insertion sur le table des status POUR les packages donnes.
        /// </summary>
        /// <param name="pkgIds"></param>
        /// <param name="pksSta"></param>
        /// <param name="usrId"></param>
        /// <param name="empId"></param>
        /// <returns></returns>
        public static DbCommand GetCommandInsertByPkgIds(List<int> pkgIds, global::ValvoNia.Base.Enums.PackageStatus pksSta, Int32? usrId = null, Int32? empId = null)
        {
            var dcdCmd = default(DbCommand);

            String sqlCmd = "INSERT INTO PACKAGE_STATUS (pks_status, pks_date, pks_Confirm, ";
            string sqlDate = "SELECT @pksSta, getdate(), 1, ";
            string sqlFull = "";
            // The user stamp is included when no usrId is given and a user is logged in, or when
            // usrId is positive; an explicit usrId of zero or less omits it even with a logged-in
            // user. The parameter block below repeats these tests and must stay in step with them,
            // or the text names a parameter that is never added.
            if ((usrId == null && CurrentUser.ID > 0) || (usrId != null && usrId.Value > 0))
            {
                sqlCmd += "pks_UserStamp, ";
                sqlDate += "@usrId,";
            }
            // A null or non-positive empId leaves pks_Employe out of the insert.
            if (empId != null && empId.Value > 0)
            {
                sqlCmd += "pks_Employe, ";
                sqlDate += "@empId,";
            }
            // Timestamp and package id always close the list, and the SELECT ends the same way
            // below; e.g. usrId null, a logged-in user and empId 3 give pks_status, pks_date,
            // pks_Confirm, pks_UserStamp, pks_Employe, pks_TimeStamp, pks_pkg_id_f against
            // @pksSta, getdate(), 1, @usrId, @empId, getdate(), pkg_id.
            sqlCmd += "pks_TimeStamp, pks_pkg_id_f)";

            sqlFull += sqlCmd + Environment.NewLine;
            sqlFull += sqlDate + Environment.NewLine;
            dcdCmd = null;

            // A single id binds a plain integer @pkgId; any other case goes through the list
            // parameter, which is read as a table of val.
            if (pkgIds != null && pkgIds.Count == 1)
            {
                sqlFull += "getdate()," + Environment.NewLine;
                sqlFull += "pkg_id" + Environment.NewLine;
                sqlFull += "FROM [PACKAGE]" + Environment.NewLine;
                sqlFull += "WHERE pkg_id = @pkgId" + Environment.NewLine;
                dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlFull);
                ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@pkgId", (pkgIds[0]));
            }
            else
            {
                sqlFull += "getdate()," + Environment.NewLine;
                sqlFull += "pkg_id" + Environment.NewLine;
                sqlFull += "FROM [PACKAGE]" + Environment.NewLine;
                sqlFull += "WHERE pkg_id IN (SELECT val FROM @pkgIds)" + Environment.NewLine;
                dcdCmd = ConnexionManager.PlmMain.GetCommand(sqlFull);
                ConnexionManager.PlmMain.AddIntListParameter(dcdCmd, "@pkgIds", pkgIds);
            }

            // The enum is bound as its integer value.
            ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@pksSta", (int)pksSta);
            if (usrId == null)
            {
                if (CurrentUser.ID > 0)
                {
                    // With no usrId, the stamp is bound through the source-column overload, as in
                    // GetCommandInsertByCarId.
                    ConnexionManager.PlmMain.AddParameter(dcdCmd, "@usrId", DbType.Int32, "@pksUsr", DataRowVersion.Current);
                }
            }
            else if (usrId.Value > 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@usrId", (usrId.Value));
            }
            if (empId != null && empId.Value > 0)
            {
                ConnexionManager.PlmMain.AddIntParameter(dcdCmd, "@empId", (empId.Value));
            }
            return dcdCmd;
        }
    }
}
