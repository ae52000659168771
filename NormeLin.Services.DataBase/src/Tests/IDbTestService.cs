/*
 * Defines two contracts on top of IDbService: one that reads GenericTest items, optionally
 * filtered by company id, and one that also inherits IWorkUnitService and returns a work-unit
 * builder from two ids.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.WorkUnit;
using GarteVia.Core.SqlData.Services.Database;
using ObvaTec.Process;

namespace NormeLin.Services.DataBase.Tests
{
    public interface IDbEntityService : IDbService
    {
        Task<Result<IReadOnlyList<GenericTest>>> GetAll(int? companyId = null, CancellationToken cancellationToken = default);
    }

    public interface IDbTestService : IDbService, IWorkUnitService
    {
        /// <summary>
        /// Returns an IWorkUnitBuilder directly, not a Result, built from id and newId.
        /// </summary>
        Task<IWorkUnitBuilder> GetWorkUnitWithResult(int id, int newId, CancellationToken cancellationToken = default);
    }
}
