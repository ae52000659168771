namespace NormeLin.MySQL
{
    using System;

    /// <summary>
    /// Holds one shared MySQL connection, created lazily from MySQLConfig; nothing here is
    /// synchronised between threads.
    /// </summary>
    public static class MySQLConnexionManager
    {
        #region Properties

        /// <summary>
        /// Retourne toujours une connexion non nulle
        /// Utilise la conf acutelle dans le MySQLConfig
        /// </summary>
        static public ConnectionMySQL Connexion
        {
            get
            {
                // Created on first access after startup or after CloseConnection; MySQLConfig must
                // be set by then or this throws.
                if (mySQLConnection == null)
                {
                    if (mySQLConfig == null)
                        throw new InvalidOperationException("Le config MySQL n'est pas initialisé");

                    mySQLConnection = new ConnectionMySQL(mySQLConfig.Server, mySQLConfig.DatabaseName, mySQLConfig.User, mySQLConfig.Password, mySQLConfig.Port);
                }
                // Changing MySQLConfig does not affect an existing connection; call
                // CloseConnection so the next access rebuilds it.
                return mySQLConnection;
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// La connexion au serveur MySQL courante
        /// </summary>
        private static ConnectionMySQL mySQLConnection;

        private static MySQLConfig mySQLConfig;

        #endregion

        #region Methods

        /// <summary>
        /// Safe to call when no connection exists; clearing the field makes the next Connexion
        /// access build a new one.
        /// </summary>
        static public void CloseConnection()
        {
            // Close the old connection, if any
            if (mySQLConnection != null)
                mySQLConnection.CloseConnexion();

            // New one will be created on Connection property call
            mySQLConnection = null;
        }

        #endregion Methods

        static public MySQLConfig MySQLConfig 
        {
            get => mySQLConfig;
            set => mySQLConfig = value;
        }


    }
}
