/*
 * Reads, writes and builds SQL for the plm.WsPackage table, mostly through stored procedures. Each
 * read wraps the rows in a Package_Table and stores the data adapter it used in one static field,
 * which Save later uses to write edited rows back. The helpers that return DbCommand objects or
 * SQL strings never run them; the caller executes them, often inside its own transaction. Most
 * readers use ConnexionManager.PlmMain unless given a connection, while GetEmptyTable and
 * GetPackageNextNum use ConnexionManager.Default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Ship.Package
{
    using PackageStatus = ValvoNia.Base.Enums.PackageStatus;
    /// <summary>
    /// Stateless apart from _daAdapter, so the order in which its methods are called across the
    /// whole application decides which adapter Save uses.
    /// </summary>
    public static class Package_Factory
    {
        /// <summary>
        /// Adapter from the most recent read through this class, whichever table that read filled;
        /// every Get method, SetAll and GetEmptyTable replaces it, so a Save must come before any
        /// other read whose adapter would not fit the table being saved.
        /// </summary>
        static DbDataAdapter _daAdapter;

        /// <summary>
        /// Unlike the other readers, this one has no try/catch, so connection or procedure errors
        /// reach the caller instead of becoming a null result.
        /// </summary>
        public static Package_Table GetAll(ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            return new Package_Table(cnxObject.GetSPAll("SP_PKG_Select_All", out _daAdapter));
        }

        #region GetById

        /// <summary>
        /// Runs SP_PKG_Select_By_ID with an int parameter; any exception on the way, from building
        /// the command to filling the table, is dropped and null is returned, so callers cannot
        /// tell a failure apart from a null they must test for.
        /// </summary>
        public static Package_Table GetById(int pkgId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;
            try
            {
                string sSql = "EXECUTE SP_PKG_Select_By_ID  " + Environment.NewLine;
                sSql += ",@PKG_ID = @PKG_ID" + Environment.NewLine;
                var cmd = cnxObject.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands
                cnxObject.AddIntParameter(cmd, "@PKG_ID", pkgId);
                // Keeps the adapter built for this command so a later Save can push changes made
                // to this table.
                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl);

                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                // The exception is neither logged nor rethrown.
                return null;
            }
        }

        #endregion

        #region GetByComId

        /// <summary>
        /// Same pattern as GetById, but the id is bound through AddParameter with an explicit
        /// DbType.Int32 and the procedure selects by company id.
        /// </summary>
        public static Package_Table GetByComId(int comId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;
            try
            {
                string sSql = "EXECUTE SP_PKG_Select_By_ComID  " + Environment.NewLine;
                sSql += ",@COM_ID = @COM_ID" + Environment.NewLine;
                var cmd = cnxObject.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands                
                cnxObject.AddParameter(cmd, "@COM_ID", DbType.Int32, comId);
                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl);
                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetByComIds

        public static Package_Table GetByComIds(HashSet<int> comIds, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;
            try
            {                
                string sSql = "EXECUTE SP_PKG_Select_By_ComIds  " + Environment.NewLine;
                sSql += ",@COM_IDS = '@COM_IDS'" + Environment.NewLine;
                
                var cmd = cnxObject.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands                
                cnxObject.AddIdListParameter(cmd, comIds, "@COM_IDS");
                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl);
                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetByJobId

        /// <summary>
        /// Builds the procedure call from company, phase and job ids; a phase id of zero or less
        /// means no phase filter.
        /// </summary>
        public static Package_Table GetByJobId(int comId, int  fasId, int jobId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;
            try
            {
                string sSql = "EXECUTE SP_PKG_Select_By_JobId  " + Environment.NewLine;
                sSql += ",@COM_ID = @COM_ID" + Environment.NewLine;
                if (fasId > 0)
                    sSql += ",@FAS_ID = @FAS_ID" + Environment.NewLine;
                else
                sSql += ",@FAS_ID = null" + Environment.NewLine;
                sSql += ",@JOB_ID = @JOB_ID" + Environment.NewLine;
                
                var cmd = cnxObject.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands                
                cnxObject.AddParameter(cmd, "@COM_ID", DbType.Int32, comId);
                cnxObject.AddParameter(cmd, "@FAS_ID", DbType.Int32, fasId);
                cnxObject.AddParameter(cmd, "@JOB_ID", DbType.Int32, jobId);
                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl);
                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetByCpyId

        /// <summary>
        /// listeStatuts is an optional comma-separated list of status numbers; when given, it goes
        /// through SanitizeStatusList before it is appended to the command text.
        /// </summary>
        public static Package_Table GetByCpyId(int cpyId, ConnectionMsSql cnxObject = null, string listeStatuts = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;
            try
            {
                string sSql = "EXECUTE SP_PKG_Select_By_COM_CPY  " + Environment.NewLine;
                sSql += ",@COM_CPY = @COM_CPY" + Environment.NewLine;

                if (listeStatuts != null)
                    sSql += string.Format("and pkg.PKG_STA in ({0})" + Environment.NewLine, SanitizeStatusList(listeStatuts));


                var cmd = cnxObject.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands                
                cnxObject.AddParameter(cmd, "@COM_CPY", DbType.Int32, cpyId);
                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl);
                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetNotShippedByCpyId

        public static Package_Table GetNotShippedByCpyId(int cpyId, ConnectionMsSql cnxObject = null, string listeStatuts = null, DateTime? DateDebut = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tbl = null;
            try
            {
                string sSql = "EXECUTE SP_PKG_Select_Not_Shipped_By_COM_CPY  " + Environment.NewLine;
                sSql += ",@COM_CPY = @COM_CPY" + Environment.NewLine;

                if (listeStatuts != null)
                    sSql += string.Format("and pkg.PKG_STA in ({0})" + Environment.NewLine, SanitizeStatusList(listeStatuts));

                if (DateDebut != null)
                    sSql += ",@DATE_DEBUT = @DATE_DEBUT" + Environment.NewLine;                    


                var cmd = cnxObject.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands                
                cnxObject.AddParameter(cmd, "@COM_CPY", DbType.Int32, cpyId);

                if (DateDebut != null)
                    cnxObject.AddParameter(cmd, "@DATE_DEBUT", DbType.DateTime, DateDebut);

                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl);
                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Keeps only the pieces that parse as int and rewrites them from the parsed value, so only
        /// digits and minus signs reach the SQL; for "1, 2,x, 04" the result is "1, 2, 4".
        /// </summary>
        private static string SanitizeStatusList(string listeStatuts)
        {
            var statuts = new List<string>();
            foreach (var part in listeStatuts.Split(','))
            {
                int statut;
                // Trim allows spaces around the commas; pieces that fail to parse, including empty
                // ones, are skipped silently.
                if (int.TryParse(part.Trim(), out statut))
                    statuts.Add(statut.ToString());
            }
            // If no piece parses, the result is an empty string and the IN list written by the
            // caller is empty.
            return string.Join(", ", statuts);
        }
        
        #region GetByIds

        /// <summary>
        /// Always runs on ConnexionManager.PlmMain; the id list is bound as one parameter through
        /// AddIntListParameter rather than written into the text.
        /// </summary>
        public static Package_Table GetByIds(List<int> pkgIds)
        {
            SP_DataTable tbl = null;
            try
            {
                string sSql = "EXECUTE SP_PKG_Select_By_IDS  " + Environment.NewLine;
                sSql += ",@PKG_IDS = @PKG_IDS" + Environment.NewLine;                

                var cmd = ConnexionManager.PlmMain.GetCommand(sSql); // pour remplir le CreateTableAddupdateAndSaveCommands                
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PKG_IDS", pkgIds);

                _daAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbl);

                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetByMefId
        /// <summary>
        /// Plain SQL rather than a procedure: finds packages of the company named by the mef's
        /// MEF_COM_ORIG, leaving out those with PKG_STA 1 and parts with PA_MAT 3.
        /// </summary>
        public static Package_Table GetByMefId(int mefId)
        {
            SP_DataTable tbl = null;
            try
            {
                string sSql = "";
                sSql += "SELECT DISTINCT                               " + Environment.NewLine;
                sSql += "pkg.PKG_ID                                    " + Environment.NewLine;
                sSql += ",pkg.PKG_COM_ID                               " + Environment.NewLine;
                sSql += ",pkg.PKG_NUM                                  " + Environment.NewLine;
                sSql += ",pkg.PKG_CREA_STA                             " + Environment.NewLine;
                sSql += ",pkg.PKG_CREA_DAT                             " + Environment.NewLine;
                sSql += ",pkg.PKG_SHP_ID                               " + Environment.NewLine;
				sSql += ",pkg.PKG_CAR_ID                               " + Environment.NewLine;
                sSql += ",pkg.PKG_STA                                  " + Environment.NewLine;
                sSql += ",pkg.PKG_IS_USR                               " + Environment.NewLine;
                sSql += ",pkg.PKG_NET_WGT                              " + Environment.NewLine;
                sSql += ",pkg.PKG_GRS_WGT                              " + Environment.NewLine;
                sSql += "FROM plm.WsPackage pkg                        " + Environment.NewLine;
                // The join yields one row per part, so DISTINCT in the select list folds them back
                // to one row per package.
                sSql += "INNER JOIN plm.WsPart pa ON pa.PA_PKG = pkg.PKG_ID" + Environment.NewLine;
                sSql += "WHERE pkg.COM_CPY_ID = (SELECT MEF_COM_ORIG FROM plm.Mef where MEF_ID = @MEF_ID) " + Environment.NewLine;
                sSql += "AND pkg.PKG_STA <> 1" + Environment.NewLine;
                sSql += "AND pa.PA_MAT <> 3" + Environment.NewLine;
                // Drops every candidate package as soon as some piece of this mef sits on a bar
                // that has a BAR_PROT_ID and is placed in another package than the part's own.
                sSql += "	AND NOT EXISTS" + Environment.NewLine;
                sSql += "(" + Environment.NewLine;
                sSql += "		SELECT" + Environment.NewLine;
                sSql += "		1" + Environment.NewLine;
                sSql += "		FROM plm.WsPiece p" + Environment.NewLine;
                sSql += "		INNER JOIN plm.WsBar b ON b.BAR_ID=p.PCE_BAR" + Environment.NewLine;
                sSql += "		WHERE p.PCE_MEF=@MEF_ID" + Environment.NewLine;
                sSql += "		AND (b.BAR_PROT_ID IS NOT NULL)" + Environment.NewLine;
                sSql += "		AND (b.BAR_PKG <> pa.PA_PKG)" + Environment.NewLine;
                sSql += ")" + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEF_ID", DbType.Int32, mefId);
                _daAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbl);
                
                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }
        #endregion

        #region GetByShpIds
        /// <summary>
        /// retourne une table des package pour los <paramref name="shpIds"/>
        /// </summary>
        /// <param name="shpIds">List des Shp_Id</param>
        /// <returns>la table des <see cref="Package_Table"/></returns>
        public static Package_Table GetByShpIds(List<int> shpIds)
        {
            SP_DataTable tbl = null;
            try
            {
                var sSql = "";
                sSql += "SELECT *                                                       " + Environment.NewLine;
                // Adds an unnamed column holding the total PA_NUM of the package's parts; SUM over
                // no rows gives NULL, so a package without parts has NULL there.
                sSql += ",(SELECT SUM(PA_NUM) FROM plm.WsPart WHERE PA_PKG = PKG_ID)    " + Environment.NewLine;
                sSql += "FROM plm.WsPackage                                             " + Environment.NewLine;
                // The ids are joined straight into the text; they are ints, so only digits and
                // minus signs get in, and an empty list leaves "IN()", which makes the query fail
                // and the method return null.
                sSql += "WHERE PKG_SHP_ID IN(" + string.Join(",", shpIds.ToArray()) + ")" + Environment.NewLine;
                sSql += "ORDER BY PKG_NUM                                               " + Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(sSql); 
                _daAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbl);

                return new Package_Table(tbl);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetIdShipmentNotSentOrNotInShipment

        public static Package_Table GetIdShipmentNotSentOrNotInShipment(int cpyId)
        {
            try
            {
                const string sSp = "SP_PKG_SELECT_ID_STATUS";
                return new Package_Table(ConnexionManager.PlmMain.GetSP(ref _daAdapter, sSp,                                                     
                                                     "@CPY_ID", cpyId));
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region GetForDashboard

        /// <summary>
        /// Date-bounded read joining shipper, company, carrier and user; a companyId of zero or
        /// less leaves out the company filter, and the parameter is only added in that same case.
        /// </summary>
        public static Package_Table GetForDashboard(int companyId, DateTime startDate, DateTime endDate, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable tbl = null;
            try
            {
                string sSql = $@"SELECT                                                                 
                                    * 
                                FROM 
	                                plm.WsPackage pkg  
	                                INNER JOIN plm.Company shipper			ON shipper.CPY_ID=pkg.PKG_COM_ID
	                                INNER JOIN plm.Company Company			ON Company.CPY_ID=pkg.COM_CPY_ID
	                                LEFT OUTER JOIN plm.Carrier car			on car.CAR_ID=pkg.PKG_CAR_ID
	                                Left outer join plm.user_ usr			ON usr.USR_ID = pkg.PKG_IS_USR  
	                            WHERE
		                            pkg.PKG_CREA_DAT >= @START_DATE
		                            AND pkg.PKG_CREA_DAT < @END_DATE
                                    { (companyId > 0 ? "AND pkg.COM_CPY_ID = @COM_ID" : "") }
	                            ";

                var cmd = cnxObject.GetCommand(sSql); 
                // Both bounds are cut to midnight. The end bound is the next midnight, excluded, so
                // with end 2024-03-05 14:00, every package created on 2024-03-05 matches.
                cnxObject.AddDateParameter(cmd, "@START_DATE", startDate.Date);
                cnxObject.AddDateParameter(cmd, "@END_DATE", endDate.Date.AddDays(1));
                if (companyId > 0)
                    cnxObject.AddIntParameter(cmd, "@COM_ID", companyId);

                // The table is wrapped only after the try block, so it is built only when the
                // query succeeded.
                _daAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, out tbl, false);
            }
            catch (Exception e)
            {
                // Unlike most readers here, a failure is logged and then rethrown rather than
                // turned into a null result.
                ValvoNia.Base.Log.WriteLog(e, "", "", false);
                throw e;
            }

            return new Package_Table(tbl);
        }

        #endregion

        /// <summary>
        /// Fills a caller-supplied table in place instead of returning a new one, and still
        /// replaces _daAdapter.
        /// </summary>
        public static void SetAll(SOLVEVAN_Table tbl)
        {            
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SP_PKG_Select_All", out _daAdapter));
        }

        /// <summary>
        /// Returns a batch that starts a transaction and asks sp_getapplock for the 'WSPACKAGE'
        /// resource in exclusive mode; a negative result raises an error of severity 16 and rolls
        /// back. The transaction is left open, so the caller must commit or roll back, and the
        /// application lock, owned by the transaction by default, is held until then.
        /// </summary>
        public static string GetLockRequestFromPackageId(int pkgId)
        {
            //requête SQL pour vérouiller la table des package sous excusive mode.
            //utiliser quand exportation des packages. cela permet de faire l'exportation que si personne en train de packager.
             return string.Empty + "BEGIN TRAN" + Environment.NewLine +
				"DECLARE @LockResult INT" + Environment.NewLine +
				"EXEC @LockResult = sp_getapplock @Resource = 'WSPACKAGE', @LockMode = 'Exclusive'" + Environment.NewLine +
				"IF @LockResult < 0" + Environment.NewLine +
				"BEGIN" + Environment.NewLine +
				string.Empty + "RAISERROR('Erreur d''obtention du verrou exclusif pour la fonction  ', 16, 1)" + Environment.NewLine +
				"ROLLBACK TRAN" + Environment.NewLine +
				"END" + Environment.NewLine +
				"SELECT PKG_ID FROM plm.WsPackage" + Environment.NewLine +
				"WHERE PKG_ID=" +
				pkgId.ToString();
        }

        /// <summary>
        /// Same lock batch as GetLockRequestFromPackageId, ending with a select over the given ids
        /// joined into the text; an empty list leaves "IN ()", which SQL Server rejects.
        /// </summary>
        public static string GetLockRequestFromPackagesIds(List<int> pkgIds)
        {
            //requête SQL pour vérouiller la table des package sous excusive mode.
			//utiliser quand exportation des packages. cela permet de faire l'exportation que si personne en train de packager.
		    return string.Empty + "BEGIN TRAN" + Environment.NewLine +
				"DECLARE @LockResult INT" + Environment.NewLine +
				"EXEC @LockResult = sp_getapplock @Resource = 'WSPACKAGE', @LockMode = 'Exclusive'" + Environment.NewLine +
				"IF @LockResult < 0" + Environment.NewLine +
				"BEGIN" + Environment.NewLine +
				string.Empty + "RAISERROR('Erreur d''obtention du verrou exclusif pour la fonction  ', 16, 1)" + Environment.NewLine +
				"ROLLBACK TRAN" + Environment.NewLine +
				"END" + Environment.NewLine + string.Format("SELECT PKG_ID FROM plm.WsPackage WHERE PKG_ID IN ({0})", string.Join(", ", pkgIds.ToArray()));
        }

        /// <summary>
        /// Returns query text only; comId is an int formatted into the text, so only digits and a
        /// minus sign can enter it.
        /// </summary>
        public static string GetAllPackagesDataByComIdQuery(int comId)
        {
            return string.Format(@"select 
                    pkages.pkg_id,
                    pkages.pkg_sta,
                    pkages.pkg_num
                    from
                    plm.wspackage pkages
                    where com_cpy_id = {0}", comId);
        }

		/// <summary>
		/// Text-only query for the company's packages with PKG_STA 2 and PKG_REL 0.
		/// </summary>
		public static string GetPackagesByComIdQuery(int comId)
		{
			return string.Format(@"select
				pkages.pkg_id,
				pkages.pkg_num
				from
				plm.wspackage pkages
				where com_cpy_id = {0} AND pkages.PKG_STA=2 AND pkages.PKG_REL=0", comId);
		}

        /// <summary>
        /// Same shape as GetPackagesByComIdQuery, with PKG_STA 3 instead of 2.
        /// </summary>
        public static string GetLockPackagesByComIdQuery(int comId)
        {
            return string.Format(@"
                SELECT
				pkages.pkg_id,
				pkages.pkg_num
				FROM
				plm.wspackage pkages
				WHERE com_cpy_id = {0} AND pkages.PKG_STA=3 AND pkages.PKG_REL=0", comId);
        }

		/// <summary>
		/// Defaults to ConnexionManager.Default, not PlmMain; the result has the joined columns but
		/// no rows, and its adapter is stored in _daAdapter so rows added to it can be saved.
		/// </summary>
		public static Package_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
				cnxObject = ConnexionManager.Default;
			return new Package_Table(cnxObject.GetEmptyDataTable(@"SELECT * 
			FROM
			plm.WsPackage Package
			INNER JOIN plm.Company com ON com.CPY_ID=Package.COM_CPY_ID
			INNER JOIN plm.Company com1 ON com1.CPY_ID=Package.PKG_COM_ID
			LEFT OUTER JOIN plm.Carrier Carrier ON Carrier.CAR_ID=Package.PKG_CAR_ID
			LEFT OUTER JOIN plm.user_ Username ON Username.USR_ID=Package.PKG_IS_USR
			WHERE Package.PKG_ID = -1 /*on rajoute une clause inexistante pour avoir une table vide*/", out _daAdapter));

		}

		/// <summary>
		/// Deletes through PlmMain's DeleteAll on "WsPackage", with no filter given.
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("WsPackage");
		}

		/// <summary>
		/// Row count of plm.WsPackage through PlmMain's GetRowCount.
		/// </summary>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("plm.WsPackage");
		}

		/// <summary>
		/// Writes the table back through the adapter of the latest read in this class; the
		/// connection argument does not change which adapter is used.
		/// </summary>
		public static void Save(Package_Table tblPackage, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            cnxObject.SaveTable(_daAdapter, tblPackage);
        }

        #region Commandes SQL

        /// <summary>
        /// Builds, without running, an update that gives every package of one shipment the same
        /// status.
        /// </summary>
        public static DbCommand GetCommandUpdateByShpId(int shpId, int pkgSta)
        {
            string sSql = "";
            sSql += "UPDATE plm.WsPackage" + Environment.NewLine;
            sSql += "   SET PKG_STA           = @PKG_STA" + Environment.NewLine;
            sSql += "WHERE  PKG_SHP_ID        = @SHP_ID" + Environment.NewLine;
            sSql += "" + Environment.NewLine;
            var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@SHP_ID", DbType.Int32, shpId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PKG_STA", DbType.Int32, pkgSta);

            return cmd;
        }

        /// <summary>
        /// Builds an update only for the carrier's packages that have PKG_STA 2 and no shipment
        /// yet.
        /// </summary>
        public static DbCommand GetCommandUpdateByCarId(int carId, int pkgSta)
        {
            string sSql = "";
            sSql += "Update plm.WsPackage" + Environment.NewLine;
            sSql += "Set PKG_STA            = @PKG_STA" + Environment.NewLine;
            // The old status is fixed at 2 in the text, so packages in any other status keep
            // theirs.
            sSql += "Where PKG_STA				= 2" + Environment.NewLine;
            sSql += "And PKG_CAR_ID=@CAR_ID" + Environment.NewLine;
            sSql += "AND PKG_SHP_ID IS NULL" + Environment.NewLine;
            sSql += "" + Environment.NewLine;
            var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CAR_ID", DbType.Int32, carId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PKG_STA", DbType.Int32, pkgSta);

            return cmd;
        }

        /// <summary>
        /// Builds, without running, an update that sets status 2, PKG_EXP to 1 and the export date
        /// to the server clock.
        /// </summary>
        public static DbCommand SetPackagesAsExported(int pkgId)
        {
            string sSql = string.Empty;
            sSql += "UPDATE plm.WsPackage" + Environment.NewLine;
            sSql += "SET PKG_STA = 2," + Environment.NewLine;
            sSql += "PKG_EXP = 1," + Environment.NewLine;
            sSql += "PKG_EXP_DAT = GETDATE()" + Environment.NewLine;
            sSql += "WHERE PKG_ID = " + Environment.NewLine;
            // The inner select returns the id only while PKG_EXP != 1, so a package already marked
            // exported keeps its first PKG_EXP_DAT when the command runs again.
            sSql += "(SELECT PKG_ID FROM plm.WsPackage" + Environment.NewLine;
            sSql += "WHERE PKG_ID = @PKG_ID" + Environment.NewLine;
            sSql += "AND PKG_EXP != 1 " + Environment.NewLine;
            sSql += ")" + Environment.NewLine;
			var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PKG_ID", pkgId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PKG_EXP", 1);
            
            return cmd;
        }

        /// <summary>
        /// Builds, without running, a status update that also stamps PKG_DATE_LNE with the server
        /// date.
        /// </summary>
        public static DbCommand GetCommandUpdatePackagesStatus(List<int> pkgIs, PackageStatus pkgSta)
        {
            DbCommand cmd = null;
            // With exactly one id the id is bound as a plain int under @PKG_ID_0; any other count,
            // null included, goes to the list form.
            if (pkgIs != null && pkgIs.Count == 1)
            {
                string sSql = String.Empty;
                sSql += "UPDATE plm.WsPackage" + Environment.NewLine;
                sSql += "SET PKG_STA = @PKG_STA" + Environment.NewLine;
                sSql += ",PKG_DATE_LNE = GetDate()" + Environment.NewLine;
                sSql += "WHERE" + Environment.NewLine;
                sSql += "PKG_ID =  @PKG_ID_0" + Environment.NewLine;
                sSql += "" + Environment.NewLine;
                
                cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@PKG_ID_0", pkgIs[0]);
            }
            else
            {

                string sSql = "";
                sSql += "UPDATE plm.WsPackage" + Environment.NewLine;
                sSql += "SET PKG_STA = @PKG_STA" + Environment.NewLine;
				sSql += ",PKG_DATE_LNE = GetDate()" + Environment.NewLine;
				sSql += "WHERE" + Environment.NewLine;
				sSql += "PKG_ID IN (@PKG_IDS)"+Environment.NewLine;
		        cmd = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PKG_IDS", pkgIs);
            }
            // Bound after either branch, so both texts receive @PKG_STA.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PKG_STA", (int)pkgSta);

            return cmd;
        }

        #endregion

        /// <summary>
        /// Returns MAX(PKG_NUM) for the company, or null on failure; the command comes from
        /// cnxObject while its parameter is added through PlmMain's AddParameter.
        /// </summary>
        public static long? GetPackageNextNum(int comId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            string sSql = "SELECT MAX(PKG_NUM) FROM plm.WsPackage WHERE PKG_COM_ID = @PKG_COM_ID ";
            var cmd = cnxObject.GetCommand(sSql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@PKG_COM_ID", DbType.Int32, comId);
            long? n = null;
            try
            {
                // When the company has no packages, MAX yields DBNull, Convert.ToInt64 throws
                // InvalidCastException and the empty catch leaves n null, so null covers both no
                // packages and a failed query.
                n = Convert.ToInt64(cmd.ExecuteScalar());
            }
            catch
            {
            }

            return n;
        }

        /// <summary>
        /// Reads COM_PKG_MAX_WGT of one company; errors are not caught here.
        /// </summary>
        public static double GetComPkgMaxWgt(int comId)
        {
            string sSql = "";
            sSql += "SELECT COM_PKG_MAX_WGT" + Environment.NewLine;
            sSql += "FROM plm.Company" + Environment.NewLine;
            sSql += "WHERE COM_ID = @COM_ID" + Environment.NewLine;
            var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@COM_ID", comId);

            return ObjectExtensions.ToDouble(cmd.ExecuteScalar(), 0d);
        }

        /// <summary>
        /// True when at least one of the given packages has no row in plm.WsPart; the ids are
        /// joined into the text as ints.
        /// </summary>
        public static bool IsThereEmptyPackage(List<int> pkgIds)
        {
            bool emptyPkgNotFound;
            try
            {
                string sSql = "";
                sSql += "SELECT COUNT(PKG_ID)" + Environment.NewLine;
                sSql += "FROM plm.WsPackage" + Environment.NewLine;
                sSql += "WHERE NOT EXISTS(SELECT 1 FROM plm.WsPart WHERE PA_PKG = PKG_ID)" + Environment.NewLine;
                sSql += string.Format("AND PKG_ID IN ( {0})" + Environment.NewLine, string.Join(", ", pkgIds.ToArray()));

                // COUNT over the packages without parts; any count above zero gives true.
                emptyPkgNotFound = ObjectExtensions.ToInt32(ConnexionManager.PlmMain.GetCommand(sSql).ExecuteScalar(), 0) > 0;
            }
            catch
            {
                // Any exception, including an empty or null list, gives false, so false means
                // either no empty package or a query that did not run.
                emptyPkgNotFound = false;
            }

            return emptyPkgNotFound;
        }

        /// <summary>
        /// Builds, without running, a delete of the company's part-free packages whose status is
        /// one of the three bound values; it filters on PKG_COM_ID, not COM_CPY_ID.
        /// </summary>
        public static DbCommand GetCommandDeleteEmptyPackages(int comId)
        {
            string sSql = "";
            sSql += "DELETE" + Environment.NewLine;
            sSql += "FROM plm.WsPackage" + Environment.NewLine;
            // NOT EXISTS leaves every package that still holds a part, whatever its status.
            sSql += "WHERE  PKG_STA  IN (@STA_PATTERN, @STA_OPEN, @STA_TAKEN)" + Environment.NewLine;
            sSql += "AND    NOT EXISTS (SELECT 1 FROM plm.WsPart WHERE PA_PKG = PKG_ID)" + Environment.NewLine;
            sSql += "AND    PKG_COM_ID = @COM_ID" + Environment.NewLine;
        
            var cmd = ConnexionManager.PlmMain.GetCommand(sSql);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@STA_PATTERN", 1);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@STA_OPEN", 0);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@STA_TAKEN", 4);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@COM_ID", comId);

            return cmd;
        }

        public static DataTable GetPreparedPackagesContent(int cpyId)
        {
            DataTable DtResult = null;
            try
            {
                const string sSp = "[SP_PKG_GetPreparedPackageContent]";
                SP_DataTable tbl = null;
                var cmd = ConnexionManager.PlmMain.GetCommand(sSp);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@PKG_STA_PAQ", 256);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@COM_ID", cpyId);
                // The third argument false is passed to GetSPTableEtDataAdapter as in
                // GetForDashboard.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tbl, false);
                DtResult = tbl;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "", "", false);
            }

            // Null when the call failed, since the error is only logged.
            return DtResult;
        }
    }
}
