
/*
 * Holds the five MySQL connection settings as a fixed set. The constructor copies them into
 * fields, and read-only properties expose them. The port is kept as a string.
 */
namespace NormeLin.MySQL
{
    public class MySQLConfig
    {
        #region Members

        string server;
        string databaseName;
        string user;
        string password;
        string port;


        #endregion Members

        #region Properties

        public string Server => server;
        public string DatabaseName => databaseName;
        public string User => user;
        public string Password => password;
        public string Port => port;

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Values are stored without checks, so null or empty arguments pass through unchanged.
        /// </summary>
        public MySQLConfig(string server, string dbName, string user, string password, string port)
        {
            this.server = server;
            this.databaseName = dbName;
            this.user = user;
            this.password = password;
            this.port = port;
        }
        #endregion Constructors

    }
}
