/*
 * Reads employees through the SQL repository base by turning each lookup into a predicate or an
 * ordering for its generic Get and GetAll; every call passes false and null in the same argument
 * slots.
 */
using Microsoft.EntityFrameworkCore;
using ObvaTec;
using ZalneBex.Core.SqlData;
using ZalneBex.Default.Entities.Common.Employee;
using System.Linq.Expressions;

namespace ZalneBex.Default.SqlData.Entities.Common.Employee;

public class EmployeeRepository : SqlRepository<EmployeeEntity>, IEmployeeRepository {

    public EmployeeRepository(IDbContext db) : base(db) {}

    public async Task<EmployeeEntity> GetById(int id, CancellationToken cancellationToken = default)
    => await Get(false, x => x.Id == id, null, cancellationToken);

    public async Task<EmployeeEntity> GetByNumber(string number, CancellationToken cancellationToken = default)
    => await Get(false, x => x.RegistrationNumber == number, null, cancellationToken);

    /// <summary>
    /// Sorts by Id so the list's order is set here rather than left to the database.
    /// </summary>
    public Task<IReadOnlyList<EmployeeEntity>> GetAll(CancellationToken cancellationToken = default)
    => GetAll(false, null, o => o.OrderBy(x => x.Id), null, cancellationToken);
}
