#region Using Directives

using System;
using System.IO;
using System.Data;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;

#endregion

namespace NormeLin
{
    /// <summary>
    /// <para>Connection à une base de donnée Microsoft SQL</para>
    /// </summary>
    public partial class ConnectionMsSql : ConnectionMsSqlBase
    {
        #region Membres

        /// <summary>
        /// Informations sur la base courante
        /// </summary>
        private DataBaseInfo info = null;

        /// <summary>
        /// Set only through the constructor. It decides whether ConstruitChaineConnexion targets
        /// the archive database.
        /// </summary>
        private bool isArchive = false;

        #endregion

        #region Propriétés

        /// <summary>
        /// dataBaseInfo de la base courante
        /// </summary>
        public DataBaseInfo Info
        {
            // Loaded on first access and then kept for the life of this instance. Later changes to
            // the database are not seen until a new connection object is created.
            get
            {
                if (info == null)
                    info = DataBaseInfo.Load(this);
                return info;
            }
        }

        /// <summary>
        /// Alternative ServeurName
        /// </summary>
        public string AltServerName
        {
            get { return altServerName; }
            set { altServerName = value; }
        }

        /// <summary>
        /// Alternative DbName
        /// </summary>
        public string AltDbName
        {
            get { return altDbName; }
            set { altDbName = value; }
        }

        /// <summary>
        /// Alternative UserName
        /// </summary>
        public string AltUserName
        {
            get { return altUserName; }
            set { altUserName = value; }
        }

        /// <summary>
        /// Alternative UserPwd
        /// </summary>
        public string AltUserPwd
        {
            get { return altUserPwd; }
            set { altUserPwd = value; }
        }
        #endregion

        #region Variables

        /// <summary>
        /// Empty by default, which means no override. See ConstruitChaineConnexion for how each
        /// value replaces its root parameter.
        /// </summary>
        string altServerName = "";
        string altDbName = "";
        string altUserName = "";
        string altUserPwd = "";

        #endregion

        #region Constructeurs

        /// <summary>
        /// <para>Connecteur Microsoft SQL</para>
        /// </summary>
        public ConnectionMsSql()
        {
            
        }

        /// <summary>The T-SQL literal of a bit value (NormeLin.Plm's CamBuilder puts it in a select list).</summary>
        public string GetBit(bool value) => value ? "1" : "0";

        /// <summary>
        /// <para>Connecteur Microsoft SQL</para>
        /// </summary>
        public ConnectionMsSql(bool archive) : this()
        {
            isArchive = archive;
        }
        #endregion

        #region Méthodes

        #region Private

        /// <summary>
        /// Protège un identifiant SQL placé entre crochets
        /// </summary>
        /// <param name="name">Identifiant</param>
        /// <returns>Identifiant protégé</returns>
        private static string EscapeIdentifier(string name)
        {
            // Doubles every closing bracket so a name stays inside its [ ] quoting: "a]b" becomes
            // "a]]b" and is read back by SQL Server as the single identifier a]b. A null name is
            // returned as null, and the caller's string.Format then writes empty brackets.
            return name == null ? null : name.Replace("]", "]]");
        }

        #endregion

        #region Protected

        /// <summary>
        /// Obtenir le nom de la base de donnée
        /// </summary>
        /// <returns>le nom de la base de donnée</returns>
        protected virtual string GetDataBaseName()
        {
            // Overridable, so a derived connection can target another base. AltDbName still takes
            // precedence over whatever this returns.
            return ValvoNia.Base.Variables.RootParameters.DatabaseName;
        }

        /// <summary>
        /// <para>Construction de la chaine de connexion</para>
        /// </summary>
        /// <returns>Chaine de connexion</returns>
        protected override string ConstruitChaineConnexion()
        {
            string srv, usr, pwr, db, bradavan;
            string connectionString = string.Empty;

            // The root parameters are decrypted before the user name and password are read below.
            // Reading them first would pick up the stored form instead of the usable one.
            if (ValvoNia.Base.Variables.RootParameters.Crypted)
                ValvoNia.Base.Variables.RootParameters.NewDecrypt();

            usr = ValvoNia.Base.Variables.RootParameters.UserName;
            pwr = ValvoNia.Base.Variables.RootParameters.UserPassword;

            srv = ValvoNia.Base.Variables.RootParameters.ServerName;
            // Each alternative value wins only when it is non-empty. An empty string means "use
            // the root parameters". These fields start as "" and must not be set to null, because
            // .Length is read here without a null check.
            usr = altUserName.Length > 0 ? altUserName : usr;
            pwr = altUserPwd.Length > 0 ? altUserPwd : pwr;
            srv = altServerName.Length > 0 ? altServerName : srv;

            // Name resolution order is: this method, then AltDbName if non-empty, then the archive
            // prefix.
            db = GetDataBaseName();
            db = altDbName.Length > 0 ? altDbName : db;

            // The archive database is the normal database name with a fixed prefix: "Plm" gives
            // "Archive_Plm". The prefix is added after the alternative name, so AltDbName "Test"
            // with archive on gives "Archive_Test". Only a non-archive connection writes the
            // shared Variables.DatabaseName, so opening an archive connection leaves that shared
            // name on the main base.
            if (isArchive)
                db = "Archive_" + db;
            else
                Variables.DatabaseName = db;

            connectionString = ConstruitChaineConnexion(usr, pwr, db, srv);
            // serverName and dbName are cached here. They are the names the other methods fall
            // back to, for example CheckDataBase and ShrinkDataBase when no database name is
            // given.
            serverName = srv;
            dbName = db;

            return connectionString;
        }

        #endregion

        #region Public

        #region StartInitBase

        /// <summary>
        /// Démare une demande de création de base
        /// </summary>
        /// <param name="companyName">Nom de l'entreprise</param>
        /// <param name="userName">Nom de l'utilisateur</param>
        /// <param name="baseFolder">Dossier des fichiers de la base</param>
        /// <returns>0 si ok 1 si onprogress sinon code erreur</returns>
        public override int StartInitBase(string companyName, string userName, string baseFolder)
        {
            int retour = -1;
            // The stored procedure reports its result through the @Res output parameter and not as
            // a result set. The scalar returned by ExecuteScalar is ignored.
            DbCommand command = GetCommand("SP_AskForNew");

            AddParameter(
                command,
                "@CompanyName",
                DbType.String,
                companyName);

            AddParameter(
                command,
                "@UserName",
                DbType.String,
                userName);

            AddParameter(
                command,
                "@BaseFolder",
                DbType.String,
                baseFolder);

            // The type is set before execution; without it the procedure name would be sent as
            // plain text.
            command.CommandType = CommandType.StoredProcedure;

            DbParameter returnValue = AddOutputParameter(
                command,
                "@Res",
                DbType.Int32);

            command.ExecuteScalar();
            // A null or non-numeric @Res is read as 0 by ToInt32(0). Documented codes are 0 for
            // started, 1 for already in progress, and anything else for an error.
            retour = returnValue.Value.ToInt32(0);

            return retour;
        }

        #endregion

        #region SaveBulk

        /// <summary>
        /// <para>Sauvegarde en masse</para>
        /// </summary>
        /// <param name="tbl">Table source</param>
        /// <param name="sTableDestination">Table de destination</param>
        /// <param name="bSave">Sauvegarde de la table source</param>
        /// <remarks>Si bsave est true tbl.BeginSave() doit être appelé avant tous!</remarks>
        public void SaveBulk(SOLVEVAN_Table tbl, string sTableDestination, bool bSave)
        {
            // BeginSave runs before GetTable so the table handed to the bulk copy reflects the
            // pending save. When bSave is false, the caller must already have called it.
            if (bSave == true)
                tbl.BeginSave();

            // The DataTable overload below does the copy, the error logging and the AcceptChanges.
            DataTable dt = tbl.GetTable();
            SaveBulk(dt, sTableDestination);

            return;
        }

        /// <summary>
        /// <para>Sauvegarde en masse</para>
        /// </summary>
        /// <param name="tbl">Table source</param>
        /// <param name="sTableDestination">Table de destination</param>
        public void SaveBulk(DataTable dt, string sTableDestination)
        {
            // Create the SQL bulk copy object using the existing connection
            SqlBulkCopy sbc = new SqlBulkCopy(
                 GetSavingConnection() as SqlConnection,
                 SqlBulkCopyOptions.Default,
                 (SqlTransaction)transaction
                 );

            // Set the destination table name
            sbc.DestinationTableName = sTableDestination;

            // Set the number of records / rows to be written per batch
            sbc.BatchSize = 1000;

            // Set the timeout in seconds, for the WriteToServer operation
            // The default is 30 seconds, setting to 0 indicates no limit
            sbc.BulkCopyTimeout = 60;

            // add mappings
            for (int i = 0; i < dt.Columns.Count; i++)
                sbc.ColumnMappings.Add(i, i);

            // Only rows in the Added state are sent, so modified or deleted rows in the same table
            // are ignored. Columns are mapped by position, so the source column order must match
            // the destination table: column 0 goes to column 0, and so on. With a batch size of
            // 1000, 2500 added rows go to the server in three batches of 1000, 1000 and 500. Each
            // batch is limited to 60 seconds.
            try
            { sbc.WriteToServer(dt, DataRowState.Added); }
            catch (Exception e)
            {
                // A failure is written to importError.log under Param.sBaseFolder and is not
                // rethrown. The caller gets no exception and has to read that file to know the
                // import failed. Each block starts with a timestamped header and ends with a
                // dashed separator so several failures stay readable in the same file.
                string err = string.Format(
                        "{0} [ConnectionMsSql::SaveBulk]"
                        , DateTime.Now)
                        + Environment.NewLine;

                err += string.Format(
                    "{0} erreur importation [{1}]"
                , DateTime.Now
                , e.Message)
                + Environment.NewLine;

                err += string.Format(
                       "{0} Table source [{1}] dest [{2}]"
                       , DateTime.Now
                       , dt.TableName
                       , sTableDestination)
                       + Environment.NewLine;

                // The inner message is added only when present; it often holds the server-side
                // reason, such as a type or length mismatch.
                if (e.InnerException != null)
                    err += string.Format("{0} inner [{1}]"
                    , DateTime.Now
                    , e.InnerException.Message)
                    + Environment.NewLine;

                err += "--------------------" + Environment.NewLine;

                File.AppendAllText(Path.Combine(Param.sBaseFolder, "importError.log"), err);
            }

            // Runs whether or not the copy succeeded. All rows become Unchanged, so calling
            // SaveBulk again on the same table sends nothing.
            dt.AcceptChanges();

            // Closes the bulk copy object only. The saving connection and its transaction stay
            // open for the caller.
            sbc.Close();
        }

        #endregion

        #region TableIdUse

        /// <summary>
        /// <para>Indique si un id de table est utilisé</para>
        /// </summary>
        /// <param name="tableName">Nom de la table</param>
        /// <param name="Id">Id de la table</param>
        /// <returns>True si utilisé</returns>
        public bool TableIdUse(string tableName, int Id, TableAndColumnCollection exclude)
        {
            int use = 0;
            bool bRetour = false;

            DbCommand command = GetCommand("SP_TableIdUsed");
            command.CommandType = CommandType.StoredProcedure;
            AddParameter(command, "@TableName", DbType.String, tableName);
            AddParameter(command, "@Id", DbType.Int32, Id);
            // The exclusion list travels as a table-valued parameter. Each pair names a table and
            // column whose references are not counted.
            AddTableParameter(command, "@Exclude", exclude, "");

            // The procedure must return exactly 0 (not used) or 1 (used). Any other number throws
            // below, and a null result fails here on ToString.
            use = int.Parse(command.ExecuteScalar().ToString());

            if (use == 0)
                bRetour = false;
            else if (use == 1)
                bRetour = true;
            else
                throw new Exception("Erreur d'execution de SP_TableIdUsed");

            return bRetour;
        }
        /// <summary>
        /// <para>Indique si un id de table est utilisé</para>
        /// </summary>
        /// <param name="tableName">Nom de la table</param>
        /// <param name="Id">Id de la table</param>
        /// <returns>True si utilisé</returns>
        public bool TableIdUse(string tableName, int Id)
        {
            // The short overload sends a list holding one empty table/column pair instead of an
            // empty collection. No real column matches an empty name, so nothing is excluded.
            return TableIdUse(tableName, Id, new TableAndColumnCollection() { new TableAndColumn("", ""), });
        }
        #endregion

        #region GetIdentity

        /// <summary>
        /// <para>Récupérer le dernier ID créé</para>
        /// </summary>
        /// <returns>Le dernier ID créé</returns>
        public int GetIdentity()
        {
            DbCommand command;
            // Returns the last identity value produced on this connection. int.Parse throws when
            // nothing has been inserted yet, because the value is then NULL and ToString gives an
            // empty string.
            command = GetCommand("SELECT @@IDENTITY");
            return int.Parse(command.ExecuteScalar().ToString());
        }

        #endregion

        #region Filestream

        /// <summary>
        /// Activer le "filestream"
        /// </summary>
        /// <param name="dataBaseName">Nom de la base de donnée</param>
        /// <param name="fileStreamPath">Dossier du filestream</param>
        /// <returns>true if ok</returns>
        public bool ActivateFilestream(string dataBaseName = "", string fileStreamPath = "")
        {
            // Only null is rejected. Empty strings are the defaults and are passed through to the
            // procedure as they are.
            if (dataBaseName == null)
                throw new ArgumentNullException("dataBaseName");

            if (fileStreamPath == null)
                throw new ArgumentNullException("fileStreamPath");

            // Runs on the shared PlmMain connection, not on this instance, so it works whichever
            // database this object points at.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("SP_ActivateFilestream");
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@DataBaseName", dataBaseName);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@FileStreamPath", fileStreamPath);
            cmd.CommandType = CommandType.StoredProcedure;

            // Only a scalar of exactly 1 counts as success; a null result becomes 0 and returns
            // false.
            if (ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).ToInt32(0) == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Est-ce que le filestream est activé
        /// </summary>
        /// <returns>true si filestream activé</returns>
        public bool IsFilestreamActivated()
        {
            string sqlCommand = string.Empty;

            // Reads the server-wide FILESTREAM access level. Only a value_in_use of exactly 1 is
            // treated as activated here.
            sqlCommand = sqlCommand + "SELECT value_in_use FROM sys.configurations WHERE name ='filestream access level'" + Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            cmd.CommandType = CommandType.Text;

            if (ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).ToInt32(0) == 1)
                return true;
            else
                return false;
        }

        #endregion

        #region ActivateCLR

        /// <summary>
        /// Activer le CLR
        /// </summary>
        public void ActivateCLR()
        {
            DbCommand cmd = null;
            // The batch switches the shared PlmMain connection to master for the configuration,
            // then switches it back to the main database at the end.
            string sqlCommand = "USE [master]" + Environment.NewLine;

            // 'show advanced options' has to be on, and applied by RECONFIGURE, before
            // sp_configure will accept the CLR options that follow.
            sqlCommand = sqlCommand + "EXEC sp_configure 'show advanced options', 1;" + Environment.NewLine;
            sqlCommand = sqlCommand + "RECONFIGURE;" + Environment.NewLine;
            sqlCommand = sqlCommand + "EXEC sp_configure 'clr enabled', 1;" + Environment.NewLine;
            sqlCommand = sqlCommand + "EXEC sp_configure 'clr strict security', 0;" + Environment.NewLine;
            // A second RECONFIGURE is needed for the CLR settings to take effect without a
            // restart.
            sqlCommand = sqlCommand + "RECONFIGURE;" + Environment.NewLine;
            sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            cmd.CommandType = CommandType.Text;
            ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).ToInt32(0);

            // Drops the function only when it exists, so the call can be repeated without error.
            sqlCommand = "IF OBJECT_ID(N'[dbo].[QueryTrim]') IS NOT NULL DROP FUNCTION [dbo].[QueryTrim];" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            cmd.CommandType = CommandType.Text;
            ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).ToInt32(0);

            sqlCommand = "SET ANSI_NULLS ON" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);
            cmd.CommandType = CommandType.Text;
            ConnexionManager.PlmMain.ExecDbCommandScalar(cmd, false).ToInt32(0);

            return;
        }
        #endregion

        #region NbDayStatisticsNotUpdate
        /// <summary>
        /// Calcul du nombre de jours depuis lequel au moins une statistique n'a pas été mise à jour (basé sur la valeur future)
        /// </summary>
        /// <returns>Le nombre de jours depuis lequel au moins une statistique n'a pas été mise a jour</returns>
        public int NbDayStatisticsNotUpdate()
        {
            string sqlCommand = string.Empty;

            // Collects the age in days of each statistic, then keeps the largest. The result is
            // the number of days since the oldest statistic was last updated: if the stalest one
            // was updated ten days lorsaza, the method returns 10.
            sqlCommand = sqlCommand + "WITH Dup(SNAME, tab, stat, u_name, value, DNoUpdate) AS" + Environment.NewLine;
            sqlCommand = sqlCommand + "(" + Environment.NewLine;
            sqlCommand = sqlCommand + "	SELECT" + Environment.NewLine;
            sqlCommand = sqlCommand + "		sch.name SNAME," + Environment.NewLine;
            sqlCommand = sqlCommand + "		DB_NAME() tab," + Environment.NewLine;
            sqlCommand = sqlCommand + "		s.name stat," + Environment.NewLine;
            sqlCommand = sqlCommand + "		user_name() u_name," + Environment.NewLine;
            sqlCommand = sqlCommand + "		convert(varchar(20),STATS_DATE(t.object_id, stats_id))+convert(varchar(20),' il y a '),	" + Environment.NewLine;
            // DATEDIFF in DD counts day boundaries crossed. An update made yesterday at 23:59
            // already counts as 1.
            sqlCommand = sqlCommand + "		DATEDIFF(DD, STATS_DATE(t.object_id, stats_id), GETDATE()) DNoUpdate" + Environment.NewLine;
            sqlCommand = sqlCommand + "	FROM sys.stats s" + Environment.NewLine;
            sqlCommand = sqlCommand + "		JOIN sys.tables t" + Environment.NewLine;
            sqlCommand = sqlCommand + "			ON s.object_id = t.object_id" + Environment.NewLine;
            sqlCommand = sqlCommand + "		JOIN sys.schemas sch" + Environment.NewLine;
            sqlCommand = sqlCommand + "			ON t.schema_id = sch.schema_id" + Environment.NewLine;
            sqlCommand = sqlCommand + "	WHERE users is null" + Environment.NewLine;
            sqlCommand = sqlCommand + "	UNION" + Environment.NewLine;
            sqlCommand = sqlCommand + "	SELECT" + Environment.NewLine;
            sqlCommand = sqlCommand + "		cp.name SNAME," + Environment.NewLine;
            sqlCommand = sqlCommand + "		db.name tab," + Environment.NewLine;
            sqlCommand = sqlCommand + "		o.name + '.' + cp.name stat,	" + Environment.NewLine;
            sqlCommand = sqlCommand + "		'N/A' u_name," + Environment.NewLine;
            sqlCommand = sqlCommand + "		convert(varchar(20), last_update)+convert(varchar(20), ' ') value," + Environment.NewLine;
            sqlCommand = sqlCommand + "		DATEDIFF(DD, last_update, GETDATE()) DNoUpdate   " + Environment.NewLine;
            sqlCommand = sqlCommand + "	FROM sys.sql_logins sp" + Environment.NewLine;
            sqlCommand = sqlCommand + "	JOIN sys.syscolpars cp" + Environment.NewLine;
            sqlCommand = sqlCommand + "		ON cp.colstat&1 = 1" + Environment.NewLine;
            sqlCommand = sqlCommand + "	JOIN sys.sysobjects o" + Environment.NewLine;
            sqlCommand = sqlCommand + "		ON cp.id = o.id" + Environment.NewLine;
            sqlCommand = sqlCommand + "		AND o.uid = user_id()" + Environment.NewLine;
            sqlCommand = sqlCommand + "	JOIN sys.sysusers u" + Environment.NewLine;
            sqlCommand = sqlCommand + "		ON o.uid = u.uid" + Environment.NewLine;
            sqlCommand = sqlCommand + "	JOIN sys.sysdatabases db" + Environment.NewLine;
            sqlCommand = sqlCommand + "		ON db.dbid = db_id()" + Environment.NewLine;
            sqlCommand = sqlCommand + "	JOIN sys.sysindexes i" + Environment.NewLine;
            sqlCommand = sqlCommand + "		ON cp.id = i.id" + Environment.NewLine;
            sqlCommand = sqlCommand + "		AND cp.number=i.indid" + Environment.NewLine;
            sqlCommand = sqlCommand + "		AND INDEXPROPERTY(cp.id,i.name,'IsStatistics')=1"
                                                + Environment.NewLine;
            sqlCommand = sqlCommand + ")" + Environment.NewLine;
            sqlCommand = sqlCommand + "SELECT MAX(DNoUpdate) FROM Dup" + Environment.NewLine;

            // MAX returns NULL when no statistic is found; ToInt32(0) turns that into 0 days.
            return GetCommand(sqlCommand).ExecuteScalar().ToInt32(0);
        }
        #endregion

        #region GetDataTableInDatabase

        /// <summary>
        /// <para>Obtenir un dataTable en spécifiant la base de données</para>
        /// </summary>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        /// <returns>DataTable résultat</returns>
        public DataTable GetDataTableInDatabase(string dataBaseName = "")
        {
            SP_DataTable res = null;
            string cmd = string.Empty;

            // The query reads sys.tables of the current database, so USE switches to the requested
            // one first.
            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                cmd = cmd + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            cmd = cmd + "SELECT t.name" + Environment.NewLine;
            cmd = cmd + "FROM sys.tables t" + Environment.NewLine;
            cmd = cmd + "    JOIN sys.schemas s ON t.schema_id = s.schema_id" + Environment.NewLine;
            // Only tables in the dbo schema are listed, sorted by name.
            cmd = cmd + "WHERE s.name = 'dbo'        " + Environment.NewLine;
            cmd = cmd + "         AND t.TYPE != 'V' " + Environment.NewLine;
            cmd = cmd + "ORDER By t.name ASC" + Environment.NewLine;

            // The batch switches back to the main database at the end. Without this the shared
            // connection would stay on the other database for every following command. The same
            // pattern is used by the other maintenance methods below.
            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                cmd = cmd + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            DbCommand command = GetCommand(cmd);
            GetSPTableEtDataAdapter(command, ref res, false);
            return res;
        }
        #endregion

        #region ReindexDataTable

        /// <summary> 
        /// Reconstruire les index d'une table puis mettre à jour ses statistiques
        /// </summary>
        /// <param name="tableName">le nom de la table</param>
        /// <param name="fillfactor">le pourcentage d'espace libre sur chaque page d'index</param>
        public void ReindexDataTable(string tableName, double fillfactor = 100.0f)
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            sqlCommand = "SELECT name " + Environment.NewLine;
            sqlCommand = sqlCommand + @"FROM sys.indexes " + Environment.NewLine;
            // index_id 0 is the heap itself, which cannot be rebuilt with ALTER INDEX; only real
            // indexes are kept.
            sqlCommand = sqlCommand + @"WHERE index_id > 0 -- tas " + Environment.NewLine;
            // OBJECT_NAME ignores the schema, so a table of the same name in another schema would
            // also be matched.
            sqlCommand += @"	AND OBJECT_NAME(OBJECT_ID) = @tableName;";

            command = GetCommand(sqlCommand);
            AddParameter(command, "@tableName", tableName);

            List<string> indexNames = new List<string>();
            DbDataReader reader = GetReader(command);
            try
            {
                while (reader.Read())
                {
                    // A NULL index name is skipped instead of producing an empty ALTER INDEX.
                    if (reader[0] != DBNull.Value)
                        indexNames.Add(reader.GetString(0).Trim());
                }
            }
            finally
            {
                // The reader is closed in every case before the rebuilds and the statistics
                // update, so they never run while the reader still holds the connection.
                reader.Close();
            }

            foreach (string indexName in indexNames)
            {
                sqlCommand = "ALTER INDEX [" + EscapeIdentifier(indexName)
                    + "] ON [" + EscapeIdentifier(tableName)
                    + "] REBUILD WITH (FILLFACTOR = " + fillfactor.ToString()
                    + ");";
                DbCommand indexCommand = GetCommand(sqlCommand);
                // No time limit, because a rebuild on a large table can run far longer
                // than the default command timeout.
                indexCommand.CommandTimeout = 0;
                indexCommand.ExecuteNonQuery();
            }

            // Statistics are refreshed after all rebuilds, on the main database, with a full scan.
            ConnexionManager.PlmMain.UpdateTableStatistics(tableName, "");
        }
        #endregion

        #region CheckDataBase

        /// <summary>
        /// <para>Chercher et réparer les erreurs dans une base de donnée</para>
        /// </summary>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        public void CheckDataBase(string dataBaseName = "")
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            // With no name given, the cached dbName is checked. REPAIR_REBUILD is only accepted by
            // SQL Server when the database is in single-user mode; otherwise the command fails.
            sqlCommand = sqlCommand + string.Format("DBCC CHECKDB( [{0}], REPAIR_REBUILD ) WITH ALL_ERRORMSGS, EXTENDED_LOGICAL_CHECKS;", EscapeIdentifier(string.IsNullOrWhiteSpace(dataBaseName) ? dbName : dataBaseName)) + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            command = GetCommand(sqlCommand);
            // Integrity checks and shrinking run without a time limit.
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region ShrinkDataBase

        /// <summary>
        /// <para>Attention, avant de réutiliser la base, la faire avec la méthode BringToProduction!</para>
        /// <para>Réduction de la taille d'une base de donnée </para>
        /// </summary>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        public void ShrinkDataBase(string dataBaseName = "")
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            // Shrinking moves pages and can fragment indexes, which is why the summary asks for
            // BringToProduction before the base is used again.
            sqlCommand = sqlCommand + string.Format("DBCC SHRINKDATABASE( [{0}]);", EscapeIdentifier(string.IsNullOrWhiteSpace(dataBaseName) ? dbName : dataBaseName)) + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            command = GetCommand(sqlCommand);
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region ShrinkLogFile

        /// <summary>
        /// <para>Réduction de la taille du log d'une base de donnée </para>
        /// </summary>
        /// <param name="dataBaseName">Nom de la base de donnée, peut pas être vide</param>
        public void ShrinkLogFile(
            string dataBaseName)
        {
            // A name is required here, unlike the other maintenance methods, because the log file
            // is looked up inside that database.
            if (string.IsNullOrWhiteSpace(dataBaseName))
                throw new ArgumentNullException("ConnectionMsSql::ShrinkLogFile::dataBaseName");

            DbCommand command = null;
            string sqlCommand = string.Empty;

            sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;
            sqlCommand = sqlCommand + "DECLARE @log_name char(255) ;" + Environment.NewLine;
            // The log file is found by its physical file name containing "_log.". A log file named
            // any other way is not found, and @log_name stays NULL.
            sqlCommand = sqlCommand + "SELECT @log_name = name FROM sys.sysfiles WHERE filename like '%_log.%';" + Environment.NewLine;
            // TRUNCATEONLY only releases free space at the end of the file; no pages are moved,
            // and the target size of 1 MB is not applied in this mode.
            sqlCommand = sqlCommand + "DBCC SHRINKFILE(@log_name, 1, TRUNCATEONLY);" + Environment.NewLine;

            // Switches back only when the target is not already the main database. The comparison
            // ignores case, as SQL Server names usually do.
            if (string.Compare(dataBaseName, ConnexionManager.PlmMain.DbName, StringComparison.InvariantCultureIgnoreCase) != 0)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            command = GetCommand(sqlCommand);
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region ClearHistory

        /// <summary>
        /// <para>Suppresion des historiques de bases</para>
        /// </summary>
        /// <param name="oldestDate">Date la plus ancienne à prendre en compte</param>
        /// <param name="backupDirectory">dossier ou mettre les backups</param>
        /// <remarks>
        /// <para>La date la plus ancienne (validAfterDate) n'exste pas, on prend la date courante +1 minute (via le serveur)</para>
        /// <para>S'il n'y a pas d'historique, pas de backup et rien n'est effacé</para>
        /// </remarks>
        public void ClearHistory(DateTime oldestDate, string backupDirectory)
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            // The date and folder are bound as parameters, not written into the text. Per the
            // remarks, the procedure backs up and then deletes history older than the given date,
            // and does nothing when there is no history.
            sqlCommand = sqlCommand + "EXEC SP_ClearHistory" + Environment.NewLine;
            sqlCommand = sqlCommand + "	@validAfterDate" + Environment.NewLine;
            sqlCommand = sqlCommand + "	,@backupDirectory" + Environment.NewLine;
            command = GetCommand(sqlCommand);
            AddParameter(command, "@validAfterDate", DbType.DateTime, oldestDate);
            AddParameter(command, "@backupDirectory", DbType.String, backupDirectory);
            // No time limit, since a backup is taken before deletion.
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region UpdateTableStatistics

        /// <summary>
        /// <para>Mise à jours des statitiques d'une table</para>
        /// </summary>
        /// <param name="dataTableName">Nom de la table</param>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        public void UpdateTableStatistics(string dataTableName, string dataBaseName = "")
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            // FULLSCAN reads every row. It is slower than sampling but gives exact statistics.
            sqlCommand = sqlCommand + string.Format("UPDATE STATISTICS [{0}] WITH FULLSCAN;", EscapeIdentifier(dataTableName)) + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            command = GetCommand(sqlCommand);
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region GetIndexInDatabase

        /// <summary>
        /// <para>Obtenir un dataTable en spécifiant la base de données</para>
        /// </summary>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        /// <returns>L'index de la base en cours ou base de donnée (vide = dbName)</returns>
        /// <remarks>
        /// <para>PK_ pour des primary keys</para>
        /// <para>SP_ pour des stats non autocrées</para>
        /// <para>_dta_ pour des index autocrés par outils d'indexation</para>
        /// <para>_WA_ pour des index autocrés pour stats</para>
        /// </remarks>
        public DataTable GetIndexInDatabase(string dataBaseName = "")
        {
            SP_DataTable res = null;
            string cmd = string.Empty;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                cmd = cmd + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            cmd = cmd + "SELECT " + Environment.NewLine;
            // Only non-system dbo user tables are listed. Names matching the patterns in the
            // remarks are left out, so that only indexes created by the application are returned,
            // ordered by table then index.
            cmd = cmd + "	  'indName' = i.name" + Environment.NewLine;
            cmd = cmd + "FROM sys.indexes i" + Environment.NewLine;
            cmd = cmd + "	JOIN sys.tables t ON i.object_id = t.object_id" + Environment.NewLine;
            cmd = cmd + "	JOIN sys.schemas s ON t.schema_id = s.schema_id" + Environment.NewLine;
            cmd = cmd + "WHERE  t.type = 'U'" + Environment.NewLine;
            cmd = cmd + "AND s.name = 'dbo' " + Environment.NewLine;
            cmd = cmd + "		AND  ( " + Environment.NewLine;
            cmd = cmd + "			i.name not like '%PK_%'" + Environment.NewLine;
            cmd = cmd + "			AND i.name not like '%SP_%'" + Environment.NewLine;
            cmd = cmd + "			AND i.name not like '%_dta_%'" + Environment.NewLine;
            cmd = cmd + "			AND i.name not like '%_WA_%'" + Environment.NewLine;
            cmd = cmd + "			)" + Environment.NewLine;
            cmd = cmd + "ORDER BY s.schema_id, t.name, i.name" + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                cmd = cmd + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            DbCommand command = GetCommand(cmd);
            GetSPTableEtDataAdapter(command, ref res, false);
            return res;
        }
        #endregion

        #region RebuildIndex

        /// <summary>
        /// <para>Rebuild index sur une table</para> 
        /// </summary>
        /// <param name="objectName">nom de la table</param>
        /// <param name="indexName">nom de l'index</param>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        public void RebuildIndex(string objectName, string indexName, string dataBaseName = "")
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            // The table is always taken from the dbo schema.
            sqlCommand = sqlCommand + string.Format("ALTER INDEX [{0}] ON [dbo].[{1}] REBUILD;", EscapeIdentifier(indexName), EscapeIdentifier(objectName)) + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            command = GetCommand(sqlCommand);
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region ReorganizeIndex

        /// <summary>
        /// <para>Réorganiser index sur une table.</para> 
        /// </summary>
        /// <param name="objectName">nom de la table</param>
        /// <param name="indexName">nom de l'index</param>
        /// <param name="dataBaseName">Nom de la base de donnée (vide = dbName)</param>
        public void ReorganizeIndex(string objectName, string indexName, string dataBaseName = "")
        {
            DbCommand command = null;
            string sqlCommand = string.Empty;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(dataBaseName)) + Environment.NewLine;

            // REORGANIZE works online and in small steps. REBUILD in RebuildIndex recreates the
            // whole index.
            sqlCommand = sqlCommand + string.Format("ALTER INDEX [{0}] ON [dbo].[{1}] REORGANIZE;", EscapeIdentifier(indexName), EscapeIdentifier(objectName)) + Environment.NewLine;

            if (string.IsNullOrWhiteSpace(dataBaseName) == false)
                sqlCommand = sqlCommand + string.Format("USE [{0}]", EscapeIdentifier(ConnexionManager.PlmMain.DbName)) + Environment.NewLine;

            command = GetCommand(sqlCommand);
            command.CommandTimeout = 0;
            command.ExecuteNonQuery();
        }
        #endregion

        #region TruncateTable
        /// <summary>
        /// <para>Vider entierement une table</para>
        /// </summary>
        /// <param name="tableName">Nom de la table</param>
        public void TruncateTable(string tableName)
        {
            // The table name is placed as given, with no brackets added.
            string sqlCommand = "TRUNCATE TABLE " + tableName;
            GetCommand(sqlCommand).ExecuteNonQuery();
        }
        #endregion

        #region ServerKnowDirectory

        /// <summary>
        /// <para>Est-ce que un dossier est connu par le serveur</para>
        /// <para>Demande une compatibilité à partir de SQL 2012, </para>
        /// </summary>
        /// <param name="directoryName">le chemin du dossier à questionner</param>
        /// <returns>true si connu</returns>
        public bool ServerKnowDirectory(string directoryName)
        {
            bool exist = false;

            if (string.IsNullOrWhiteSpace(directoryName))
                throw new ArgumentNullException("directoryName");

            try
            {
                // Single quotes in the path are doubled so it stays a single T-SQL string literal.
                // The doubled braces are string.Format escapes and emit one literal brace.
                string sqlCommand = string.Format("EXEC xp_instance_regread 'HKEY_LOCAL_MACHINE', 'SYSTEM\\CurrentControlSet\\Control\\hivelist', '\\??\\{0}\\System Volume Information\\_restore{{', 1", directoryName.Replace("'", "''")) + Environment.NewLine;

                SP_DataTable spDt = null;
                DbCommand command = GetCommand(sqlCommand);
                GetSPTableEtDataAdapter(command, ref spDt, false);

                // Existence is read from the second column of the first row. Any other shape of
                // result leaves the answer false.
                if (spDt != null
                    && spDt.Rows.Count > 0
                    && spDt.Columns.Count > 1)
                    if (spDt.Rows[0][1].ToInt32(0) == 1)
                        exist = true;
            }
            catch (Exception e)
            {
                // Any failure, including missing rights on the extended procedure, is logged and
                // reported as "not known" instead of thrown.
                Log.WriteLog(e, "ServerKnowDirectory", "", false);
                return false;
            }

            return exist;
        }
        #endregion

        #region ReplaceItemByAnother

        /// <summary>
        /// <para>Remplace un id de table par un autre</para>
        /// </summary>
        /// <param name="tableName">Nom de la table</param>
        /// <param name="oldId">Ancien id</param>
        /// <param name="newId">Nouvel id</param>
        public void ReplaceItemByAnother(string tableName, int oldId, int newId)
        {
            // Same empty exclusion pair as in TableIdUse: nothing is excluded.
            ReplaceItemByAnother(tableName, oldId, newId, new TableAndColumnCollection() { new TableAndColumn("", ""), });
            return;
        }

        /// <summary>
        /// <para>Remplace un id de table par un autre</para>
        /// </summary>
        /// <param name="tableName">Nom de la table</param>
        /// <param name="oldId">Ancien id</param>
        /// <param name="newId">Nouvel id</param>
        /// <param name="exclude">les exceptions</param>
        public void ReplaceItemByAnother(string tableName, int oldId, int newId, TableAndColumnCollection exclude)
        {
            // Blank names are rejected before anything is sent to the server.
            if (string.IsNullOrEmpty(tableName)
                || string.IsNullOrWhiteSpace(tableName))
                throw new ArgumentNullException("tableName");

            string sqlFunc = string.Empty;

            sqlFunc = sqlFunc + "--ANSI_NULLS ON" + Environment.NewLine;
            sqlFunc = sqlFunc + "--GO" + Environment.NewLine;
            sqlFunc = sqlFunc + "--SET QUOTED_IDENTIFIER ON " + Environment.NewLine;
            sqlFunc = sqlFunc + "--GO" + Environment.NewLine;
            sqlFunc = sqlFunc + "-- ============================================= " + Environment.NewLine;
            sqlFunc = sqlFunc + "-- Author:   <Durand, PDU> " + Environment.NewLine;
            sqlFunc = sqlFunc + "-- Create date: <08/05/2015>" + Environment.NewLine;
            sqlFunc = sqlFunc + "-- Description: <C# function Create_dateForSQL> " + Environment.NewLine;
            sqlFunc = sqlFunc + "-- ============================================= " + Environment.NewLine;
            sqlFunc = sqlFunc + "CREATE PROCEDURE [dbo].[SP_ReplaceItemByAnother]" + Environment.NewLine;
            sqlFunc = sqlFunc + "	@TableName varchar(max)" + Environment.NewLine;
            sqlFunc = sqlFunc + "	,@OldId int" + Environment.NewLine;
            sqlFunc = sqlFunc + "	,@NewId int" + Environment.NewLine;
            sqlFunc = sqlFunc + "	,@Exclude uDtColumnAndTable READONLY" + Environment.NewLine;
            sqlFunc = sqlFunc + "AS" + Environment.NewLine;
            sqlFunc = sqlFunc + "BEGIN " + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "SET NOCOUNT ON;" + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            // Inside the batch, each integer column of the table whose name contains "Id" is
            // visited in turn, except the table's own <table>_Id key and columns containing
            // "info". The OldId value is replaced by NewId in that column. An error on one column
            // is returned as a result row, and the loop goes on with the next column.
            sqlFunc = sqlFunc + "DECLARE @ColumnName NVARCHAR(1000);" + Environment.NewLine;
            sqlFunc = sqlFunc + "DECLARE @Count INT;" + Environment.NewLine;
            sqlFunc = sqlFunc + "SET @Count = 0;" + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "DECLARE @Ids TABLE" + Environment.NewLine;
            sqlFunc = sqlFunc + "(" + Environment.NewLine;
            sqlFunc = sqlFunc + "	tableName Varchar(max),ColumnName Varchar(max),ItemFk int" + Environment.NewLine;
            sqlFunc = sqlFunc + ");" + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "INSERT INTO @Ids" + Environment.NewLine;
            sqlFunc = sqlFunc + "	(tableName,ColumnName,ItemFk)" + Environment.NewLine;
            sqlFunc = sqlFunc + "	SELECT " + Environment.NewLine;
            sqlFunc = sqlFunc + "		@TableName, colonne.name, t.id " + Environment.NewLine;
            sqlFunc = sqlFunc + "	FROM " + Environment.NewLine;
            sqlFunc = sqlFunc + "		syscolumns colonne" + Environment.NewLine;
            sqlFunc = sqlFunc + "		JOIN systypes type " + Environment.NewLine;
            sqlFunc = sqlFunc + "			ON colonne.xtype = type.xtype" + Environment.NewLine;
            sqlFunc = sqlFunc + "			and colonne.name NOT LIKE '%info%'" + Environment.NewLine;
            sqlFunc = sqlFunc + "			and type.name LIKE '%int%'" + Environment.NewLine;
            sqlFunc = sqlFunc + "		JOIN sysobjects t " + Environment.NewLine;
            sqlFunc = sqlFunc + "			ON colonne.id = t.id" + Environment.NewLine;
            sqlFunc = sqlFunc + "			AND colonne.name LIKE '%Id%'" + Environment.NewLine;
            sqlFunc = sqlFunc + "			AND t.name = @TableName" + Environment.NewLine;
            sqlFunc = sqlFunc + "			AND colonne.name != (CONVERT(varchar(max),t.name) + '_Id')" + Environment.NewLine;
            sqlFunc = sqlFunc + "	ORDER BY t.id + 0" + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "WHILE (SELECT COUNT(1) FROM @Ids) > @Count" + Environment.NewLine;
            sqlFunc = sqlFunc + "BEGIN" + Environment.NewLine;
            sqlFunc = sqlFunc + "	SELECT " + Environment.NewLine;
            sqlFunc = sqlFunc + "		@ColumnName = tableName + '.' + ColumnName " + Environment.NewLine;
            sqlFunc = sqlFunc + "	FROM " + Environment.NewLine;
            sqlFunc = sqlFunc + "		@Ids R" + Environment.NewLine;
            sqlFunc = sqlFunc + "		JOIN (SELECT " + Environment.NewLine;
            sqlFunc = sqlFunc + "				tableName" + Environment.NewLine;
            sqlFunc = sqlFunc + "				,ColumnName" + Environment.NewLine;
            sqlFunc = sqlFunc + "				,(ROW_NUMBER() OVER (ORDER BY ItemFk)) AS RowNum" + Environment.NewLine;
            sqlFunc = sqlFunc + "				,ItemFk" + Environment.NewLine;
            sqlFunc = sqlFunc + "			FROM @Ids" + Environment.NewLine;
            sqlFunc = sqlFunc + "			) tmp " + Environment.NewLine;
            sqlFunc = sqlFunc + "			ON R.ItemFk = tmp.ItemFk" + Environment.NewLine;
            sqlFunc = sqlFunc + "			AND tmp.RowNum = (SELECT @Count + 1) " + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "	BEGIN TRY " + Environment.NewLine;
            sqlFunc = sqlFunc + "		SET @Count = @Count + 1; " + Environment.NewLine;
            sqlFunc = sqlFunc + "		" + Environment.NewLine;
            sqlFunc = sqlFunc + "		DECLARE @query AS NVARCHAR(MAX) " + Environment.NewLine;
            sqlFunc = sqlFunc + "		DECLARE @ParamDefinition AS NVARCHAR(MAX)" + Environment.NewLine;
            sqlFunc = sqlFunc + "		SET @query = N'UPDATE ' + @ColumnName " + Environment.NewLine;
            sqlFunc = sqlFunc + "			+ ' SET ' + @ColumnName + ' = ' + Convert(varchar(max),@NewId) " + Environment.NewLine;
            sqlFunc = sqlFunc + "			+ ' WHERE ' + @ColumnName + ' = ' + Convert(varchar(max),@OldId)" + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "		SELECT @query = @query + " + Environment.NewLine;
            sqlFunc = sqlFunc + "				' AND ' + ColumnName " + Environment.NewLine;
            sqlFunc = sqlFunc + "				+ ' NOT IN (SELECT t.' + ColumnName + '" + Environment.NewLine;
            sqlFunc = sqlFunc + "					FROM ' + tableName + ' t" + Environment.NewLine;
            sqlFunc = sqlFunc + "					WHERE t.deleteInfo_Id = 0" + Environment.NewLine;
            sqlFunc = sqlFunc + "					)'" + Environment.NewLine;
            sqlFunc = sqlFunc + "		FROM " + Environment.NewLine;
            sqlFunc = sqlFunc + "			@Exclude ex" + Environment.NewLine;
            sqlFunc = sqlFunc + "		WHERE" + Environment.NewLine;
            sqlFunc = sqlFunc + "			ex.tableName + '.' + ex.columnName != @ColumnName;" + Environment.NewLine;
            sqlFunc = sqlFunc + "		" + Environment.NewLine;
            sqlFunc = sqlFunc + "		--PRINT 'SQL : ' + @query;" + Environment.NewLine;
            sqlFunc = sqlFunc + "		EXEC sp_executesql @query" + Environment.NewLine;
            sqlFunc = sqlFunc + "	END TRY " + Environment.NewLine;
            sqlFunc = sqlFunc + "	BEGIN CATCH " + Environment.NewLine;
            sqlFunc = sqlFunc + "		SET NOCOUNT OFF; " + Environment.NewLine;
            sqlFunc = sqlFunc + "		SELECT " + Environment.NewLine;
            sqlFunc = sqlFunc + "			@ColumnName Erreur" + Environment.NewLine;
            sqlFunc = sqlFunc + "			,ERROR_NUMBER() AS ErrorNumber " + Environment.NewLine;
            sqlFunc = sqlFunc + "			,ERROR_SEVERITY() AS ErrorSeverity " + Environment.NewLine;
            sqlFunc = sqlFunc + "			,ERROR_STATE() AS ErrorState " + Environment.NewLine;
            sqlFunc = sqlFunc + "			,ERROR_LINE () AS ErrorLine " + Environment.NewLine;
            sqlFunc = sqlFunc + "			,ERROR_MESSAGE() AS ErrorMessage; " + Environment.NewLine;
            sqlFunc = sqlFunc + "	END CATCH;  " + Environment.NewLine;
            sqlFunc = sqlFunc + "END " + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "SET NOCOUNT OFF;" + Environment.NewLine;
            sqlFunc = sqlFunc + "" + Environment.NewLine;
            sqlFunc = sqlFunc + "END" + Environment.NewLine;

            // Runs on the saving connection, the same one SaveBulk uses.
            // The procedure is created only when missing, then called with the bound parameters.
            DbCommand createCommand = GetCommandOnSavingConnection("IF OBJECT_ID(N'[dbo].[SP_ReplaceItemByAnother]') IS NULL EXEC(N'" + sqlFunc.Replace("'", "''") + "')");
            createCommand.ExecuteNonQuery();

            DbCommand command = GetCommandOnSavingConnection("SP_ReplaceItemByAnother");
            command.CommandType = CommandType.StoredProcedure;
            AddStringParameter(command, "@TableName", tableName);
            AddIntParameter(command, "@OldId", oldId);
            AddIntParameter(command, "@NewId", newId);
            // The exclusion list is sent as the uDtColumnAndTable table type, which must exist on
            // the server.
            AddTableParameter(command, "@Exclude", exclude, "uDtColumnAndTable");

            command.ExecuteNonQuery();

            return;
        }
        #endregion

        #region DeleteRevision
        public int DeleteRevision()
        {
            DbCommand command;

            command = GetCommand("SP_DeleteRevision");
            command.CommandType = CommandType.StoredProcedure;
            // Returns the row count as reported by the server for the procedure.
            return command.ExecuteNonQuery();
        }
        #endregion

        #region IsTableFieldExists

        /// <summary>
        /// <para>Vérifie si la table a le champs</para>
        /// </summary>
        /// <param name="tableName">Nom da la table</param>
        /// <param name="fieldName">Nom du champ à vérifier</param>
        /// <returns>true si le champ existe</returns>
        public bool IsTableFieldExists(string tableName, string fieldName)
        {
            DbCommand command;
            string sqlCommand = null;

            // sqlCommand starts as null; concatenating null with a string in C# gives the string,
            // so the first line is built normally.
            sqlCommand = sqlCommand + "SELECT TOP (1) C.name" + Environment.NewLine;
            sqlCommand = sqlCommand + "FROM sys.tables T" + Environment.NewLine;
            sqlCommand = sqlCommand + "	JOIN sys.columns C ON (T.object_id = C.object_id)" + Environment.NewLine;
            // is_ms_shipped = 0 and type 'U' restrict the search to user tables, not system ones.
            sqlCommand = sqlCommand + "WHERE T.is_ms_shipped = 0" + Environment.NewLine;
            sqlCommand = sqlCommand + "	AND T.TYPE = 'U'" + Environment.NewLine;
            sqlCommand = sqlCommand + "	AND T.name = @TableName" + Environment.NewLine;
            sqlCommand = sqlCommand + "	AND C.name = @FieldName" + Environment.NewLine;

            command = GetCommand(sqlCommand);
            AddStringParameter(command, "@TableName", tableName);
            AddStringParameter(command, "@FieldName", fieldName);

            // ExecuteScalar returns null when no row matches, which is what makes the result
            // false. A match returns the column name.
            object result = command.ExecuteScalar();

            return result != null;
        }
        #endregion

        #endregion

        #endregion
    }
}
