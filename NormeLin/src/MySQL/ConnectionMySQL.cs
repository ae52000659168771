/*
 * Provides the MySQL flavor of the connection base class. The constructor stores the server,
 * database, user, password and port. ConstruitChaineConnexion joins these into one key=value
 * connection string. The factory overrides return MySql.Data connection, command, command builder
 * and data adapter objects.
 */
namespace NormeLin.MySQL
{
    using System;
    using System.Data.Common;

    using global::MySql.Data.MySqlClient;

    public partial class ConnectionMySQL : ConnectionFlavorBase
    {
        #region Members
        //----------------------------------------------------------
        private string userName;
        /// <summary>
        /// Kept as text and placed in the connection string exactly as given.
        /// </summary>
        private string portNumber;
        //----------------------------------------------------------
        #endregion

        #region Constructors

        public ConnectionMySQL(string server, string database, string user, string password, string port)
        {
            //----------------------------------------------------------
            this.serverName = server;
            this.dbName = database;
            this.userName = user;
            this.password = password;
            this.portNumber = port;
            //----------------------------------------------------------
        }

        #endregion Constructors

        #region Methods

        #region Flavored Methods

        /// <summary>
        /// Construit la chaine de connection à la base de donnée
        /// </summary>
        /// <returns></returns>
        protected override string ConstruitChaineConnexion()
        {
            string chaineConnexion = String.Empty;

            // With server "localhost", database "app" and port "3306", the result begins "Data
            // Source=localhost;Database=app" and ends ";Port=3306". The User and Password values
            // are placed in between in the same way.
            chaineConnexion = "Data Source=" + this.serverName +
                               ";Database=" + this.dbName +
                               ";User=" + this.userName +
                               ";Password=" + this.password +
                               ";Port=" + this.portNumber;

            return chaineConnexion;
        }

        /// <summary>
        /// Only the command text is set here; no connection or parameters are attached.
        /// </summary>
        protected override DbCommand NewInstanceOfFlavorCommand(string commandText)
        {
            return new MySqlCommand(commandText);
        }

        protected override DbCommandBuilder NewInstanceOfFlavorCommandBuilder()
        {
            return new MySqlCommandBuilder();
        }

        protected override DbConnection NewInstanceOfFlavorConnection(string cnxString)
        {
            return new MySqlConnection(cnxString);
        }

        protected override DbDataAdapter NewInstanceOfFlavorDataAdapter()
        {
            return new MySqlDataAdapter();
        }

        /// <summary>
        /// Returns -1 without using any of its arguments.
        /// </summary>
        public override Int32 StartInitBase(string companyName, string userName, string baseFolder)
        {
            return -1;
        }

        /// <summary>
        /// Does nothing with iVal.
        /// </summary>
        public override void SetContextInfo(int iVal)
        {
        }

        #endregion Flavored Methods

        /// <summary>
        /// The is test is true for MySqlException and any type derived from it, and false for other
        /// exceptions or null.
        /// </summary>
        static public Boolean IsException(System.Exception ex)
        {
            return ex is MySqlException;
        }

        #endregion Methods
    }
}
