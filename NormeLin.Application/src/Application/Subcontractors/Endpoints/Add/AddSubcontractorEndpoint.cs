/*
 * Serves the subcontractor add request through the generic add endpoint. It uses the add command,
 * the DataSubcontractorDto body and the SubcontractorDto result, and takes its entity name from
 * EntityText.Subcontractors.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.Application.Resources.Endpoints;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.Add;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Http;

namespace NormeLin.Application.Subcontractors.Endpoints.Add;

public class AddSubcontractorEndpoint : AddEndpoint<AddSubcontractorCommandDto, DataSubcontractorDto, SubcontractorDto>
{
    protected override string EntityName => EntityText.Subcontractors;

    public AddSubcontractorEndpoint(IBackend backend, ILogger<AddSubcontractorEndpoint> logger, IHttpContextAccessor httpContextAccessor) : base(backend, logger, httpContextAccessor)
    {
    }
}
