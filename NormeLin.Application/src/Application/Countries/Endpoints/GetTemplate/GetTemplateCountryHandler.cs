/*
 * Binds GetTemplateQueryHandler to the Country template types and an ITemplateService instead of
 * the country database service. The body-less primary constructor only forwards logger, mapper and
 * service.
 */
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Services.Template;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Countries.Dto;
using NormeLin.HttpServices.Countries.Endpoints.GetTemplate;
using AutoMapper;

namespace NormeLin.Application.Countries.Endpoints.GetTemplate;

/// <summary>
/// The logger is typed on the generic base rather than on this class, so its entries are logged
/// under the base type's category name.
/// </summary>
public class GetTemplateCountryHandler(
        ILogger<GetTemplateQueryHandler<
          GetCountryTemplateQueryDto,
          DataCountryDto,
          TemplateResponseDto<DataCountryDto>
        >> logger,
        IMapper mapper,
        ITemplateService templateService
      ) : GetTemplateQueryHandler<
            GetCountryTemplateQueryDto,
            DataCountryDto,
            TemplateResponseDto<DataCountryDto>
          >(logger, mapper, templateService);
