/*
 * Hands out one SQL Server connection per provider, created lazily from the injected database
 * parameters and replaced when its transaction state no longer matches the ambient transaction.
 * Every read of Connection either builds a missing connection or runs the Helper transaction
 * checks on the existing one, and renews it if any check trips. Renewal closes the old connection,
 * detaches its open handler and builds a new one. Dispose runs the same teardown without building
 * a replacement.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects;

namespace NormeLin.Base.Providers
{
    public class ConnectionProvider : IConnectionProvider, IDisposable
    {
        protected IDbParams dbParams;

        public ParametredConnectionMsSql Connection
        {
            get
            {
                // On first access, after disposal, or when the wrapper has lost its underlying
                // connection, a new one is built and no transaction checks run.
                if (currentConnection == null
                    || currentConnection.DbConnection == null)
                {
                    CreateConnection();
                }
                else if (currentConnection.DbConnection != null)
                {
                    var connection = currentConnection.DbConnection;

                    bool isEscalated = false;
                    bool isEnlistedInTransaction = false;
                    bool isEnlistedInCurrentTransaction = false;

                    // When the connection sits in an aborted transaction only that flag is set,
                    // but the ambient-transaction test below still runs because
                    // isEnlistedInTransaction stays false.
                    if (Helper.IsEnlistedInAbortedTransaction(connection))
                        isEscalated = true;
                    else
                    {
                        // Without an ambient transaction, a connection still enlisted in some
                        // transaction gets flagged.
                        if (!Helper.CurrentTransactionExists())
                            isEnlistedInTransaction = Helper.IsEnlistedInTransaction(connection);
                    }
                    if (!isEnlistedInTransaction)
                    {
                        // The result is negated, so with an ambient transaction the flag is true
                        // when the connection is not enlisted in that transaction.
                        if (Helper.CurrentTransactionExists())
                            isEnlistedInCurrentTransaction = !Helper.IsEnlistedInCurrentTransaction(connection);
                    }

                    Log.WriteLog(LogEventType.Parameters, string.Format("Connection Transaction IsEscalated {0}", isEscalated));
                    Log.WriteLog(LogEventType.Parameters, string.Format("Connection Transaction IsEnlistedInTransaction {0}", isEnlistedInTransaction));
                    Log.WriteLog(LogEventType.Parameters, string.Format("Connection Transaction IsEnlistedInCurrentTransaction {0}", isEnlistedInCurrentTransaction));

                    // Any one flag is enough to renew, and the getter then returns the replacement
                    // rather than the old connection.
                    if (isEscalated || isEnlistedInTransaction || isEnlistedInCurrentTransaction)
                    {
                        RenewConnection();
                    }
                }
                return currentConnection;
            }
            private set
            {
                currentConnection = value;
            }
        }
        private ParametredConnectionMsSql currentConnection;
        /// <summary>
        /// Generated once in the constructor and kept across renewals, so log lines from successive
        /// connections of one provider share the same id.
        /// </summary>
        private Guid conId = Guid.Empty;

        public ConnectionProvider(IDbParams dbParams)
        {
            this.dbParams = dbParams;
            conId = Guid.NewGuid();
        }

        /// <summary>
        /// Permet de connaitre l'utilisation de la connexion
        /// </summary>
        private void OnConnectionOpened(object sender, EventArgs e)
        {
            string className = GetType().Name;
            Helper.DebugCurrentTransaction(className);
            Log.WriteLog(LogEventType.Parameters, $"{className} [{conId}]");
        }

        private void CreateConnection()
        {
            currentConnection = new ParametredConnectionMsSql(dbParams.DbServer, dbParams.DbDatabase, dbParams.DbUser, dbParams.DbPassword, dbParams.EmpId, dbParams.UserId);
            // Removed again in DisposeConnection, so renewals do not leave handlers attached to
            // discarded connections.
            currentConnection.ConnectionOpened += OnConnectionOpened;
        }

        protected void RenewConnection()
        {
            string className = GetType().Name;
            Log.WriteLog(LogEventType.Parameters, $"{className} Renew connexion [{conId}]");

            // Teardown comes first because CreateConnection overwrites currentConnection, and the
            // old object would otherwise stay open and subscribed.
            DisposeConnection();
            CreateConnection();
        }

        protected void DisposeConnection()
        {
            if (currentConnection != null)
            {
                // Only a connected instance is closed, but the handler is detached and the
                // reference cleared in every case, so the next Connection read builds afresh.
                if (currentConnection.IsConnected())
                {
                    currentConnection.CloseConnexion();
                    Log.WriteLog(LogEventType.Parameters, $"{GetType().Name} Dispose: [{conId}]");
                }

                currentConnection.ConnectionOpened -= OnConnectionOpened;
                currentConnection = null;
            }
        }

        public void Dispose()
        {
            DisposeConnection();
        }
    }
}
