namespace NormeLin.MySQL
{
    /// <summary>
    /// The texts SP_SQLDatabaseException shows for a failed database call (they did not come with
    /// the commit).
    /// </summary>
    public partial class ConnectionMySQL
    {
        public const string MSG_SQLCONNECTION_TITLE = "Database connection";
        public const string MSG_SQLCONNECTION_ERROR = "The database returned an error.";
        public const string MSG_SQLCONNECTION_TIMEOUT = "The database did not answer in time.";
        public const string MSG_SQLCONNECTION_DB_ERROR = "The database cannot be reached.";
        public const string MSG_SQLCONNECTION_COLUMN_ERROR = "A column is missing or does not match the database.";
        // The MySQL server's text when it closed an idle connection (its wait_timeout elapsed).
        public const string MSG_SQLCONNECTION_WAIT_TIMEOUT = "The client was disconnected by the server because of inactivity.";
    }
}
