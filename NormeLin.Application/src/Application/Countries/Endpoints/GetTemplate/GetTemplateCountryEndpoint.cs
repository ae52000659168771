/*
 * Exposes the Country template query through GetTemplateEndpoint. Its reply is a
 * TemplateResponseDto wrapping DataCountryDto, the payload type the add and update endpoints take,
 * rather than CountryDto.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.GetTemplate;

namespace NormeLin.Application.Countries.Endpoints.GetTemplate;

public class GetTemplateCountryEndpoint(
        IBackend backend,
        ILogger<GetTemplateCountryEndpoint> logger,
        IHttpContextAccessor httpContextAccessor
      ) : GetTemplateEndpoint<
            GetCountryTemplateQueryDto,
            DataCountryDto,
            TemplateResponseDto<DataCountryDto>
          >(backend, logger, httpContextAccessor) {
  /// <summary>
  /// This is public, not protected as in the other endpoints, because an override must keep the
  /// base member's access, so GetTemplateEndpoint declares it public.
  /// </summary>
  public override string EntityName => "Country";
}
