/*
 * Handles the profile template query by closing the generic template query handler over the
 * profile DTO types, forwarding the logger, mapper and template service to the base, and keeping
 * its own reference to the mapper.
 */
using System;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using GarteVia.Core.SqlData.Services.Template;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Profiles.Endpoints.GetTemplate;

namespace NormeLin.Application.Profiles.Endpoints.GetTemplate;

public class GetProfileTemplateHandler: 
    GetTemplateQueryHandler< GetProfileTemplateQueryDto,DataProfileDto,ProfileTemplateResponseDto>
{
    private readonly IMapper _mapper;

    public GetProfileTemplateHandler(
        ILogger<GetProfileTemplateHandler> logger, 
        IMapper mapper,
        ITemplateService templateService) :
        base(logger,mapper,templateService)
    {
        // The base constructor has already received this same mapper, so this check runs only
        // after the base call; a null mapper throws ArgumentNullException here.
        _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    }
}
