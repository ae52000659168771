/*
 * Binds the generic id-based update command handler to treatments, passing the logger, AutoMapper
 * mapper and treatment database service to its base; TreatmentDtoMapper provides the
 * DataTreatmentDto to TreatmentLink map.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.Update;
using NormeLin.Services.DataBase.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.Update;

public partial class UpdateTreatmentHandler : IdUpdateCommandHandler<UpdateTreatmentCommandDto, TreatmentDto, IDbTreatmentService, DataTreatmentDto>
{
    public UpdateTreatmentHandler(ILogger<UpdateTreatmentHandler> logger, IMapper mapper, IDbTreatmentService dbService)
        : base(logger, mapper, dbService) { }
}
