// This part's connection to the set-up SQL Server database, which did not come: written as 021 (Lorbevia) holds its own
// copy (021/src/ConnectionSQLServer.cs, namespace Jalvavel.Interfaces.Lorbevia, on Lorbevia's ConnectionOptions), with the
// members that this part's factories, import and export call.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using NormeLin;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Alnelix.Base
{
    internal class ConnectionSQLServer : ConnectionFlavorBase
    {
        /// <summary>
        /// Shared by the table and factory classes for every command; it must be assigned before
        /// any of them is used.
        /// </summary>
        public static ConnectionSQLServer CurrentConnection;

        public ConnectionSQLServer(ConnectionOptions connectionOptions)
        {
            this.Server = connectionOptions.Server;
            this.User = connectionOptions.User;
            this.IntegratedSecurity = connectionOptions.IntegratedSecurity;
            this.Database = connectionOptions.Database;
            this.Password = connectionOptions.PasswordDecrypted;
        }

        public String Server { get; private set; }
        public String Database { get; private set; }
        public String User { get; private set; }
        public String Password { get; private set; }
        public Boolean IntegratedSecurity { get; private set; }

        /// <summary>
        /// A 64-bit integer parameter (the work-order procedure's LastId, a program's ID), as ConnectionFlavorBase's AddIntParameter.
        /// </summary>
        public void AddInt64Parameter(DbCommand dc, string parameterName, long parameterValue)
        {
            AddParameter(dc, parameterName, DbType.Int64, parameterValue);
        }

        protected override string ConstruitChaineConnexion()
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("Data source={0};", this.Server);
            result.AppendFormat("Database={0};", this.Database);
            result.AppendFormat("Connect Timeout={0};", "30");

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
