/*
 * Declares the treatment add endpoint by binding the generic AddEndpoint to the treatment command,
 * data and result DTOs. All request handling is inherited, and EntityName supplies the entity
 * label.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using GarteVia.Core;
using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Add;

namespace NormeLin.Application.Treatments.Endpoints.Add;

public class AddTreatmentEndpoint : AddEndpoint<AddTreatmentCommandDto, DataTreatmentDto, TreatmentDto>
{
    protected override string EntityName => "Treatment";
    
    public AddTreatmentEndpoint(IBackend backend, ILogger<AddTreatmentEndpoint> logger, IHttpContextAccessor httpContextAccessor) 
        : base(backend, logger, httpContextAccessor)
    {
    }
}
