/*
 * A thin service over the fabjob repository. Each method passes its arguments straight to one
 * repository call. Only the nesting lookup converts its result, mapping the repository objects
 * into DTOs in a dictionary keyed by int.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Logic.Mappers.Fabjob;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Repositories.Fabjob;
using ZalneBex.Fabjob;

namespace Jalvavel.Logic.Services.Fabjob
{
    internal class FabjobService : ServiceBase, IFabjobService
    {
        private IFabjobRepository fabjobRepository;

        public FabjobService(IFabjobRepository fabjobRepository)
        {
            this.fabjobRepository = fabjobRepository;
        }

        public Dictionary<int, IFabjobDto> GetFabJobDictionaryByNestingIds(HashSet<int> nestingIds)
        {
            var fabjobs = this.fabjobRepository.GetFabJobByNestingIds(nestingIds);

            // The mapper both builds the DTOs and chooses the dictionary keys, so any rule for
            // nestings that share a key lives there.
            return FabjobMapper.ToDtoDictionaryByNesId(fabjobs);
        }

        public void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds)
        {
            this.fabjobRepository.UpdateFabJobProductionFullCheck(fabjobIds);
        }

        public List<IFabjob> GetFabjobsForDashboardPOCO(int companyId, DateTime startDate, DateTime endDate)
        {
            // Unlike the nesting lookup, this returns the repository's objects as they are, with
            // no DTO mapping.
            return this.fabjobRepository.GetFabjobsForDashboard(companyId, startDate, endDate);
        }
    }
}
