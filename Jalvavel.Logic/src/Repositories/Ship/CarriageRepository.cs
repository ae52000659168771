/*
 * Serves dashboard carriage queries by passing the company id and date range straight to the
 * carriage provider supplied at construction. The repository holds no cache or other data of its
 * own; apart from the provider reference it only keeps a flag that Dispose sets.
 */
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Ship;
using Jalvavel.Logic.Objects.Ship;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Ship
{
    /// <summary>
    /// Carriage repository
    /// </summary>
    internal class CarriageRepository : RepositoryBase, ICarriageRepository
    {
        #region Attributs

        #region Caches

        #endregion Caches

        #region Autres attributs

        /// <summary>
        /// Implémentation du Carriage provider
        /// </summary>
        private ICarriageProvider carriageProvider;
        #endregion

        #endregion Attributs

        #region Constructeur

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="carriageProvider">The Carriage provider</param>
        public CarriageRepository(ICarriageProvider carriageProvider)
        {
            // Stored without a null check; a null provider surfaces only when
            // GetCarriagesForDashboard is called.
            this.carriageProvider = carriageProvider;
        }

        #endregion Constructeur

        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Get the carriage for dashboard
        /// </summary>
        /// <param name="companyId">Company identifier</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        public List<ICarriage> GetCarriagesForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            // The arguments reach the provider unchanged; the dates are not validated or reordered
            // here, so an end date before the start date is forwarded as is.
            return this.carriageProvider.GetCarriagesForDashboard(companyId, startDate, endDate);
        }

        #endregion Méthodes publiques

        #region Méthodes privées

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Flips the flag on the first call only; nothing else is released and the disposing
        /// argument is unused.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support

        #endregion Méthodes privées

        #endregion Méthodes
    }
}
