/*
 * Declares the supplier template endpoint and its query handler. Each one closes a generic
 * template base type over the supplier query, the supplier data DTO and the templated response,
 * and adds no logic of its own. The endpoint takes the backend, logger and HTTP context accessor,
 * and the handler passes its logger, mapper and template service straight to its base.
 */
using System.Runtime.CompilerServices;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Messaging.Handlers.Get;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.GetTemplate;
using ObvaTec.Interfaces;

namespace NormeLin.Application.Suppliers.Endpoints.GetTemplate;

public class
    GetSupplierTemplateEndpoint : GetTemplateEndpoint<GetSupplierTemplateQueryDto, DataSupplierDto,
        TemplateResponseDto<DataSupplierDto>>
{
    /// <summary>
    /// The entity name comes from the supplier database names, not from the EntityText the other
    /// supplier endpoints use.
    /// </summary>
    public override string EntityName => NormeLin.Services.DataBase.Suppliers.DataBaseNames.Supplier;

    public GetSupplierTemplateEndpoint(IBackend backend,
        ILogger<GetSupplierTemplateEndpoint> logger,
        IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}

public class
    GetSupplierTemplateHandler : GetTemplateQueryHandler<GetSupplierTemplateQueryDto, DataSupplierDto,
        TemplateResponseDto<DataSupplierDto>>
{
    /// <summary>
    /// The logger is typed on the generic base handler, not on this class.
    /// </summary>
    public GetSupplierTemplateHandler(ILogger<GetTemplateQueryHandler<GetSupplierTemplateQueryDto, DataSupplierDto,
        TemplateResponseDto<DataSupplierDto>>> logger,
        IMapper mapper, GarteVia.Core.SqlData.Services.Template.ITemplateService templateService) : base(logger, mapper,
        templateService)
    {
    }
}
