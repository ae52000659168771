using System;

namespace NormeLin
{
    /// <summary>
    /// Interface de gestion des transactions
    /// </summary>
    public interface IDbTransactionManager : IDisposable
    {
        /// <summary>
        /// Indique si le gestionnaire a été libéré
        /// </summary>
        bool IsDisposed { get; }

        /// <summary>
        /// Connexion principale
        /// </summary>
        ConnectionFlavorBase Connection { get; }

        /// <summary>
        /// Ensemble des connexions
        /// </summary>
        ConnectionFlavorBase[] Connections { get; }

        /// <summary>
        /// Valide la transaction
        /// </summary>
        void Commit();

        /// <summary>
        /// Signale une erreur sur la base de données
        /// </summary>
        /// <param name="dataBase"></param>
        void SetError(SP_Database dataBase);
    }
}
