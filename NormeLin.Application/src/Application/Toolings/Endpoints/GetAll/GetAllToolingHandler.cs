using Microsoft.Extensions.Logging;
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.Services.DataBase.Toolings;
using GarteVia.Core.Messaging;
using NormeLin.Lib.Enums;
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.HttpServices.Toolings.Endpoints.GetAll;

namespace NormeLin.Application.Toolings.Endpoints.GetAll;

/// <summary>
/// Adds nothing of its own: the generic base runs the listing against IDbToolingService and maps
/// the items to ToolingDto.
/// </summary>
public partial class GetAllToolingHandler(
    ILogger<GetAllToolingHandler> logger,
    IMapper mapper,
    IDbToolingService dbService)
    : GetItemsQueryHandler<GetAllToolingQueryDto, ToolingDto, IDbToolingService>(logger, mapper, dbService);
