/*
 * Declares company retrieval: GetAll returns companies and GetAllDescriptionData returns
 * description data for a sequence of int ids, both wrapped in Result and cancellable.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Companies;

public interface ICompanyHttpService : IApplicationHttpService, IService
{

    /// <summary>
    /// Unlike the list-returning GetAll calls of the other services here, this one returns a
    /// read-only dictionary keyed by int.
    /// </summary>
    Task<Result<IReadOnlyDictionary<int, CompanyDto>>> GetAll(
        GetAllCompanyQueryDto query,
        CancellationToken cancellationToken = default);

    Task<Result<DescriptionDataResponseDto<CompanyDescriptionDataDto>>> GetAllDescriptionData(
        IEnumerable<int> ids,
        CancellationToken cancellationToken = default);
}
