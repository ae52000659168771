/*
 * Declares the asynchronous country operations: list, single lookup, add, update, delete and
 * template retrieval. Each takes its own query or command DTO and an optional cancellation token,
 * and returns its payload wrapped in a Result.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.Add;
using NormeLin.HttpServices.Countries.Endpoints.Delete;
using NormeLin.HttpServices.Countries.Endpoints.GetAll;
using NormeLin.HttpServices.Countries.Endpoints.GetById;
using NormeLin.HttpServices.Countries.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Endpoints.Update;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Countries;

public interface ICountryHttpService
{
    Task<Result<ItemsResponseDto<CountryDto>>> GetAll(
        GetAllCountryQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<CountryDto>> GetById(
        GetCountryByIdQueryDto query,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Add and Update both return a CountryDto rather than a bare status.
    /// </summary>
    Task<Result<CountryDto>> Add(
        AddCountryCommandDto command,
        CancellationToken cancellationToken = default);

    Task<Result<CountryDto>> Update(
        UpdateCountryCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Delete yields a DeleteResponseDto, not the country it removed.
    /// </summary>
    Task<Result<DeleteResponseDto>> Delete(
        DeleteCountryCommandDto command,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// The template payload is typed as DataCountryDto, a different type from the CountryDto
    /// returned by the other calls.
    /// </summary>
    Task<Result<TemplateResponseDto<DataCountryDto>>> GetTemplate(
        GetCountryTemplateQueryDto query,
        CancellationToken cancellationToken = default);
}
