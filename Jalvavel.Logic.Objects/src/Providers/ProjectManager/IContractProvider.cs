/*
 * Reads all contracts, those of one company, one by id, or those in a set of ids.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.ProjectManager {
	public interface IContractProvider {
		List<IContract> GetAll();
		List<IContract> GetByCpyId(int cpyId);
		IContract GetContract(int cntId);
		List<IContract> GetContracts(HashSet<int> cntIds);
	}
}
