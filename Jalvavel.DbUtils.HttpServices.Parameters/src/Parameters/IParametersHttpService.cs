using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using Jalvavel.DbUtils.HttpServices.Parameters.Dto.Reading;
using Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.GetByDomain;

namespace Jalvavel.DbUtils.HttpServices.Parameters;

/// <summary>
/// Interface for the HTTP client for consuming Parameters reading data (parameters and values).
/// </summary>
public interface IParametersHttpService
{
    /// <summary>Search parameters and values by their domains.</summary>
    Task<Result<IReadOnlyDictionary<string, DataBaseParameterDto>>> GetByDomain(
        GetByDomainQueryDto query, CancellationToken cancellationToken = default);
}
