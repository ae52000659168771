/*
 * Exposes fabjob reads and one fabjob update over the connection inherited from ProviderBase. Each
 * method passes its arguments plus Connection to Fabjob_Factory, and the two reads convert the
 * returned data with FabjobMapper into logic-layer objects.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Providers;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Fabjob;
using Jalvavel.Logic.Objects.Providers.Fabjob;

namespace NormeLin.Plm.Providers.Fabjob
{
    class FabjobProvider : ProviderBase,IFabjobProvider
    {
        
        public FabjobProvider(IDbParams dbParams): base (dbParams)
        {
        }

        public Dictionary<int, IFabjob> GetFabJobByNestingIds(HashSet<int> nestingIds)
        {
            return Mappers.Fabjob.FabjobMapper.ToPocoDictionaryByNesId(
                Plm.Fabjob.Fabjob_Factory.GetByNestingIds(nestingIds, Connection));
        }

        /// <summary>
        /// Returns nothing, so callers learn neither how many fabjobs were updated nor whether any
        /// of the given ids matched.
        /// </summary>
        public void UpdateFabJobProductionFullCheck(HashSet<int> fabjobIds)
        {
           Plm.Fabjob.Fabjob_Factory.UpdateFabJobProductionFullCheck(fabjobIds, Connection);
        }

        /// <summary>
        /// Both dates and the company id are forwarded unchanged; any range checking is left to the
        /// factory.
        /// </summary>
        public List<IFabjob> GetFabjobsForDashboard(int companyId,DateTime startDate,DateTime endDate)
        {
            return Mappers.Fabjob.FabjobMapper.ToPocoList(Plm.Fabjob.Fabjob_Factory.GetForDashboard(companyId,startDate,endDate,Connection));
        }
    }
}
