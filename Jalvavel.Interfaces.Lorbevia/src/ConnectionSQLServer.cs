/*
 * Supplies the SQL Server details that ConnectionFlavorBase needs. It keeps the server, database
 * and credential settings copied from ConnectionOptions and turns them into a connection string.
 * When the base class asks, it creates SqlClient connection, command, command builder and adapter
 * objects. Other classes in this namespace reach the live instance through the static
 * CurrentConnection field to build commands, fill tables and save them.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using ValvoNia.Base.Extensions;
using NormeLin;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Lorbevia
{
    internal class ConnectionSQLServer : ConnectionFlavorBase
    {
        /// <summary>
        /// The part feedback factory and table read this field on every call, so it must be set
        /// before GetEmptyTable, Save or BuildInsertCommand run.
        /// </summary>
        public static ConnectionSQLServer CurrentConnection;

        #region Constructeur(s)
        /// <summary>
        /// The values are copied once, so later changes to connectionOptions are not seen here; the
        /// password comes from PasswordDecrypted.
        /// </summary>
        public ConnectionSQLServer(ConnectionOptions connectionOptions)
        {
            this.Server = connectionOptions.Server;
            this.User = connectionOptions.User;
            this.IntegratedSecurity = connectionOptions.IntegratedSecurity;
            this.Database = connectionOptions.Database;
            this.Password = connectionOptions.PasswordDecrypted;
        }
        #endregion

        #region Propriétés
        public String Server { get; private set; }
        public String Database { get; private set; }
        public String User { get; private set; }
        public String Password { get; private set; }
        public Boolean IntegratedSecurity { get; private set; }
        #endregion

        #region Méthodes
        /// <summary>
        /// Logs the command first, then delegates to the base helper with bSchema set to false.
        /// </summary>
        public DbDataAdapter GetAdapter(DbCommand dc, ref SP_DataTable dt)
        { 
            Log.WriteDbCommand(dc);
            return this.GetSPTableEtDataAdapter(dc, ref dt, bSchema: false); 
        }
        #endregion

        /// <summary>
        /// Example: with Server "srv", Database "db", user "u" and no integrated security, the
        /// result is "Data source=srv;Database=db;Connect Timeout=30;User
        /// ID=u;Password=…;Application Name=&lt;entry assembly name&gt;;".
        /// </summary>
        protected override string ConstruitChaineConnexion()
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("Data source={0};", this.Server);
            result.AppendFormat("Database={0};", this.Database);
            result.AppendFormat("Connect Timeout={0};", "30");

            // With integrated security, neither User ID nor Password is written into the string.
            if (this.IntegratedSecurity)
                result.Append(""); // Security Integrated=true
            else
            {
                result.AppendFormat("User ID={0};", this.User);
                result.AppendFormat("Password={0};", this.Password);
            }
            result.AppendFormat("Application Name={0};", Variables.GetEntryAssembly().GetName().Name);
            return result.ToString();
        }

        /// <summary>
        /// This override and the three after it supply SqlClient types, so the base class can work
        /// against the Db* abstractions only.
        /// </summary>
        protected override DbCommand NewInstanceOfFlavorCommand(string commandText)
        {
            return new SqlCommand(commandText);
        }

        protected override DbCommandBuilder NewInstanceOfFlavorCommandBuilder()
        {
            return new SqlCommandBuilder();
        }

        protected override DbConnection NewInstanceOfFlavorConnection(string cnxString)
        {
            return new SqlConnection(cnxString);
        }

        protected override DbDataAdapter NewInstanceOfFlavorDataAdapter()
        {
            return new SqlDataAdapter();
        }

        public override int StartInitBase(string companyName, string userName, string baseFolder)
        {
            return -1;
        }

        public override void SetContextInfo(int iVal)
        {
           
        }
    }
}
