/*
 * Sends bar data for a workstation through the handling provider and returns the provider's
 * success flag unchanged; disposal only sets a flag and leaves the provider alone.
 */
using Jalvavel.Logic.Objects.Providers.Handling;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Handling
{
    public class HandlingRepository : RepositoryBase, IHandlingRepository, IDisposable
    {
        #region Fields

        private bool disposedValue;

        private IHandlingProvider handlingProvider;

        #endregion Fields

        #region Constructors

        public HandlingRepository(IHandlingProvider handlingProvider)
        {
            this.handlingProvider = handlingProvider;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The nested dictionary is passed through as given, without any null or empty check here.
        /// </summary>
        public bool Send(int workstationId, Dictionary<int, Dictionary<int, Tuple<double, string>>> dicBarsInfos)
        {
            return this.handlingProvider.Send(workstationId, dicBarsInfos);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion Methods
    }
}
