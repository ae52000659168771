/*
 * Exposes pre-processing lookups for bars and bundles by forwarding each request unchanged to the
 * processing provider given at construction. That provider is the only state besides a disposal
 * flag. Both lookup methods take a list of ids and return whatever list the provider builds, with
 * no filtering, caching or null checks here.
 */
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Providers;
using Jalvavel.Logic.Objects.Providers.Feedback;
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Handling.Interfaces;

namespace Jalvavel.Logic.Repositories.Processing
{
    /// <summary>
    /// Processing repository
    /// </summary>
    public class ProcessingRepository : RepositoryBase, IProcessingRepository
    {
        #region Attributs

        #region Caches

        #endregion Caches

        #region Autres attributs

        /// <summary>
        /// Processing provider.
        /// </summary>
        private IProcessingProvider processingProvider;
        #endregion Autres attributs

        #endregion Attributs

        #region Constructeur

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="processingProvider">Processing provider</param>
        public ProcessingRepository(IProcessingProvider processingProvider)
        {
            // The provider is stored as given with no null check, so a null provider only fails
            // when a lookup method is first called.
            this.processingProvider = processingProvider;
        }

        #endregion

        #region Méthodes

        #region Méthodes publiques
        
        /// <summary>
        /// Get for processing bar.
        /// </summary>
        /// <param name="processingIds">Pre-processings ids.</param>
        /// <returns>Pre-processings.</returns>
        public List<IHandlingNestingEntity> GetForProcessingBar(List<int> processingIds)
        {
            return this.processingProvider.GetForProcessingBar(processingIds);
        }

        /// <summary>
        /// Get for processing bundle.
        /// </summary>
        /// <param name="processingIds">Pre-processings ids.</param>
        /// <returns>Pre-processings.</returns>
        public List<IHandlingNestingEntity> GetForProcessingBundle(List<int> processingIds)
        {
            return this.processingProvider.GetForProcessingBundle(processingIds);
        }

        #endregion Méthodes publiques

        #region Méthodes privées

        #region IDisposable Support
        /// <summary>
        /// Set once by Dispose(bool) and never reset, so repeated Dispose calls do nothing further.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Only marks the instance as disposed; the disposing argument is not read, and the
        /// provider reference is kept.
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
            // Tells the runtime not to run a finalizer for this instance, since disposal has
            // already happened.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Support

        #endregion Méthodes privées

        #endregion Méthodes
    }
}
