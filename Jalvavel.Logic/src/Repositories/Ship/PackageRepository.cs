/*
 * Answers dashboard package queries for one company over a date range by forwarding them to the
 * package provider given to the constructor. No result is cached or altered; the only other state
 * is a flag set on disposal.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Providers.Ship;
using Jalvavel.Logic.Objects.Ship;
using Jalvavel.Logic.Objects.Providers;

namespace Jalvavel.Logic.Repositories.Ship
{
    /// <summary>
    /// Repository de package
    /// </summary>
    internal class PackageRepository : RepositoryBase, IPackageRepository
    {
        #region Attributs

        #region Caches

        #endregion

        #region Autres attributs

        /// <summary>
        /// impelementet package provider
        /// </summary>
        private IPackageProvider packageProvider;
        #endregion

        #endregion Attributs

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="packageProvider">package provider</param>
        public PackageRepository(IPackageProvider packageProvider)
        {
            // Kept as given with no null check, so a missing provider shows up at the first
            // dashboard query.
            this.packageProvider = packageProvider;

        }

        #endregion

        #region Méthodes

        #region Méthodes publiques

        /// <summary>
        /// Get the package for dashboard
        /// </summary>
        /// <param name="companyId">Company identifier</param>
        /// <param name="startDate">Start date</param>
        /// <param name="endDate">End date</param>
        public List<IPackage> GetPackagesForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            // The provider's list is returned directly, so a null or empty result reaches the
            // caller unchanged.
            return this.packageProvider.GetPackagesForDashboard(companyId, startDate, endDate);
        }

        #endregion Méthodes publiques

        #region Méthodes privées

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The first call sets the flag and later calls find it set and return at once; no other
        /// cleanup is done.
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
