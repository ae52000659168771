/*
 * Builds on the plain IRepository rather than the id-keyed one, so this contract declares lookups
 * by int id and by string number itself, next to a full listing.
 */
using ZalneBex.Core;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZalneBex.Default.Entities.Common.Employee;

public interface IEmployeeRepository : IRepository<EmployeeEntity>
{
  Task<IReadOnlyList<EmployeeEntity>> GetAll(CancellationToken cancellationToken = default (CancellationToken));

  Task<EmployeeEntity> GetById(int id, CancellationToken cancellationToken = default (CancellationToken));

  Task<EmployeeEntity> GetByNumber(string number, CancellationToken cancellationToken = default (CancellationToken));
}
