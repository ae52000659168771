/*
 * Handles treatment add commands by running the inherited AddCommandHandler logic unchanged. It
 * then writes the incoming command to the console as JSON and returns the base result without
 * altering it.
 */
using System.Text.Json;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Add;
using NormeLin.Services.DataBase.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.Add;

public partial class AddTreatmentHandler : AddCommandHandler<AddTreatmentCommandDto, TreatmentDto, IDbTreatmentService, DataTreatmentDto>
{
    public AddTreatmentHandler(ILogger<AddTreatmentHandler> logger, IMapper mapper, IDbTreatmentService dbService) : base(logger, mapper, dbService)
    {
    }

    public override async Task<Result<TreatmentDto>> Handle(AddTreatmentCommandDto command, CancellationToken cancellationToken)
    {
        var eitherResults = await base.Handle(command, cancellationToken);
        
        // This runs only after the base call completes, so nothing is printed if the base Handle
        // throws.
        Console.WriteLine(JsonSerializer.Serialize(command));
        return eitherResults;
    }
}
