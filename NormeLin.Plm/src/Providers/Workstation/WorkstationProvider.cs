/*
 * Loads workstations by ids, by company ids or all at once. Each call passes the shared Connection
 * from ProviderBase to Ws_Factory and turns the factory result into a list of IWorkstation with
 * WorkstationMapper.ToWorkstationList.
 */
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Plm.Providers.Mappers.Workstation;
using NormeLin.Plm.Ws;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers.Workstation;
using Jalvavel.Logic.Objects.Workstation;

namespace NormeLin.Plm.Providers.Workstation
{
    internal class WorkstationProvider : ProviderBase, IWorkstationProvider
    {
        #region Ctors

        public WorkstationProvider(IDbParams dbParams) : base(dbParams) { }

        #endregion


        #region Nonstatic funcs

        public List<IWorkstation> GetByIds(HashSet<int> ids)
        {
            return WorkstationMapper.ToWorkstationList(Ws_Factory.GetByIds(ids, Connection));
        }

        public List<IWorkstation> GetByCompanyIds(HashSet<int> companyIds)
        {
            return WorkstationMapper.ToWorkstationList(
                Ws_Factory.GetByCpyIds(companyIds, Connection));
        }

        public List<IWorkstation> GetAll()
        {
            return 
               WorkstationMapper.ToWorkstationList(
                Ws_Factory.GetAll(Connection));
        }

        #endregion
    }
}
