/*
 * Serves contracts through IContractProvider by querying Contract_Factory on the connection
 * inherited from ProviderBase and passing the results through ContractMapper. List methods return
 * null when the query gives no rows, because the mapper returns null for an empty table. Otherwise
 * they convert the List<Contract> into a List<IContract>.
 */
using NormeLin.Base.Contract;
using NormeLin.Base.Providers.Mappers.ProjectManager;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Providers.ProjectManager;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.ProjectManager
{
    public class ContractProvider : ProviderBase, IContractProvider
    {
        public ContractProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        public List<IContract> GetAll()
        {
            // GetAll reuses the company lookup, passing -1 as the company id, rather than running
            // a separate query.
            var contracts = ContractMapper.ContractTableToContractsList(Contract_Factory.GetByCpyId(-1, true, Connection));

            if (contracts is null)
                return null;

            // ToList<IContract> builds a new list typed as the interface, because a List<Contract>
            // cannot be returned directly as a List<IContract>.
            return contracts.ToList<IContract>();
        }
        public List<IContract> GetByCpyId(int cpyId)
        {
            var contracts = ContractMapper.ContractTableToContractsList(
                Contract_Factory.GetByCpyId(cpyId, true, Connection));

            if (contracts is null)
                return null;

            return contracts.ToList<IContract>();
        }
        public IContract GetContract(int cntId)
        {
            // If GetFirst yields no row, the mapper's null check makes this method return null.
            return ContractMapper.ContractRowToContract(Contract_Factory.GetById(cntId, Connection).GetFirst());
        }

        public List<IContract> GetContracts(HashSet<int> cntIds)
        {
            var contracts = ContractMapper.ContractTableToContractsList(
                Contract_Factory.GetByIds(cntIds, Connection));

            if (contracts is null)
                return null;

            return contracts.ToList<IContract>();
        }
    }
}
