/*
 * Gives the logic layer fabjob reads and a production check update by forwarding each call
 * unchanged to the provider given at construction; no method adds checks, caching or conversion.
 */
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Providers.Fabjob;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Repositories.Fabjob
{
    internal class FabjobRepository : RepositoryBase, IFabjobRepository
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and used by every method; a null provider only fails at the
        /// first call.
        /// </summary>
        private IFabjobProvider fabjobProvider;

        #endregion Fields

        #region Constructors

        public FabjobRepository(IFabjobProvider fabjobProvider)
        {
            this.fabjobProvider = fabjobProvider;
        }

        #endregion Constructors

        #region Methods

        public Dictionary<int, IFabjob> GetFabJobByNestingIds(HashSet<int> nestingIds)
        {
            return this.fabjobProvider.GetFabJobByNestingIds(nestingIds);
        }

        public void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds)
        {
            this.fabjobProvider.UpdateFabJobProductionFullCheck(fabjobIds);
        }

        public List<IFabjob> GetFabjobsForDashboard(int companyId, DateTime startDate, DateTime endDate)
        {
            return this.fabjobProvider.GetFabjobsForDashboard(companyId, startDate, endDate);
        }

        #endregion Methods
    }
}
