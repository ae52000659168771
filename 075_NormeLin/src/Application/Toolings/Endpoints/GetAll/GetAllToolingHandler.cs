using Microsoft.Extensions.Logging;
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.Services.DataBase.Toolings;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Requests;
using NormeLin.Lib.Enums;
using NormeLin.HttpServices.Toolings.Dto;
using NormeLin.HttpServices.Toolings.Endpoints.GetAll;
using NormeLin.Services.DataBase.Authentication;
using NormeLin.SecurityModel;

namespace NormeLin.Application.Toolings.Endpoints.GetAll;

/// <summary>
/// Adds nothing of its own: the generic base runs the listing against IDbToolingService and maps
/// the items to ToolingDto.
/// </summary>
public class GetAllToolingHandler(
    ILogger<GetAllToolingHandler> logger,
    IMapper mapper,
    IDbToolingService dbService)
    : GetItemsQueryHandler<GetAllToolingQueryDto, ToolingDto, IDbToolingService>(logger, mapper, dbService);
