/*
 * Handles the get-all treatments query by running the inherited GetAllItemsQueryHandler logic. It
 * prints a marker line and the JSON-serialized result to the console, then returns that result
 * unchanged.
 */
using System.Text.Json;
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetAll;
using NormeLin.Services.DataBase.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetAll;

public class GetAllTreatmentHandler : GetAllItemsQueryHandler<GetAllTreatmentQueryDto, TreatmentDto, IDbTreatmentService, TreatmentLink>
{
    public GetAllTreatmentHandler(ILogger<GetAllTreatmentHandler> logger, IMapper mapper, IDbTreatmentService dbService) : base(logger, mapper, dbService)
    {
    }
    
    /// <summary>
    /// This method is declared new rather than override, so calls made through the base type run
    /// the base Handle and skip the console output.
    /// </summary>
    public new async Task<Result<ItemsResponseDto<TreatmentDto>>> Handle(GetAllTreatmentQueryDto query, CancellationToken cancellationToken)
    {
        var eitherResults = await base.Handle(query, cancellationToken);
        
        Console.WriteLine("TreatmentsResults");
        // The whole result object is serialized, so the output grows with the number of items
        // returned.
        Console.WriteLine(JsonSerializer.Serialize(eitherResults));
        
        return eitherResults;
    }
}
