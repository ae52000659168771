/*
 * Declares an asynchronous database service for parameters: reading one domain's parameters,
 * reading them in bulk, and updating global and per-company values in a single call, with each
 * result wrapped in a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.SqlData.Services.Database;
using Jalvavel.DbUtils.Parameters;
using Jalvavel.DbUtils.Parameters.Reading;

namespace Jalvavel.DbUtils.Services.DataBase.Parameters;

public interface IDbParameterService : IDbService, IService
{
    Task<Result<IReadOnlyDictionary<string, IDatabaseParameter>>> GetByDomain(string domainName, int? companyId, CancellationToken cancellationToken = default);
    /// <summary>
    /// With no arguments this asks for global parameters with no company id; both filters can be
    /// changed independently.
    /// </summary>
    Task<Result<ParameterCollection>> GetAll(bool globalParameters = true, int? companyId = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// Global and per-company updates go in together, and the call returns a ParameterCollection
    /// instead of a plain success flag.
    /// </summary>
    Task<Result<ParameterCollection>> Update(List<UpdateParameter> global, Dictionary<int, List<UpdateParameter>> companies, CancellationToken cancellationToken = default);
}
