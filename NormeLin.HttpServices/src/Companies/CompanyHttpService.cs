/*
 * Fetches companies and their description data over HTTP through the inherited CallEndpoint, each
 * call using the Get method and an endpoint produced by ef.bck. GetAll reshapes the returned item
 * list into a lookup keyed by company Id, while GetAllDescriptionData sends the id sequence itself
 * as the payload and passes the response back as received.
 */
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Companies.Endpoints.GetAll;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.Extensions.Data;
using NormeLin.HttpServices.Companies.Endpoints.GetAllDescriptionData;
using ObvaTec.Enums;
using GarteVia.Core.Context;
using GarteVia.Core.Services.Http;

namespace NormeLin.HttpServices.Companies;

public class CompanyHttpService : DataHttpService, ICompanyHttpService
{
    public CompanyHttpService(IHttpService httpService, IUserContext userContext) : base(
      httpService,
      userContext)
    {
    }

    public async Task<Result<IReadOnlyDictionary<int, CompanyDto>>> GetAll(
      GetAllCompanyQueryDto query,
      CancellationToken cancellationToken)
    {
      // Uses the Get method; the query object is sent as the request payload.
      Result<ItemsResponseDto<CompanyDto>> result = await this.CallEndpoint<GetAllCompanyQueryDto, ItemsResponseDto<CompanyDto>>(HttpMethodType.Get, ef.bck(9938), query, cancellationToken);
      // If Items is null the lookup is null too; repeated Ids, for example 3, 7, 3, make
      // ToDictionary throw an ArgumentException.
      return result.ToResult((Func <ItemsResponseDto<CompanyDto>, IReadOnlyDictionary<int, CompanyDto>>)(x => x.Items?.ToDictionary(y => y.Id, y => y)));
    }

    public virtual async Task<Result<DescriptionDataResponseDto<CompanyDescriptionDataDto>>> GetAllDescriptionData(
      IEnumerable<int> ids,
      CancellationToken cancellationToken)
    {
      GetAllDescriptionDataQueryDto query = new GetAllDescriptionDataQueryDto(ids);
      // A null ids argument is sent as an empty array, so the payload is never null.
      return await this.CallEndpoint<IEnumerable<int>, DescriptionDataResponseDto<CompanyDescriptionDataDto>>(HttpMethodType.Get, ef.bck(9944), ids ?? Array.Empty<int>(), cancellationToken);
    }
}
