/*
 * Closes the generic get-by-id query handler over treatment types and the treatment database
 * service; TreatmentLink is the type argument the base receives, and TreatmentDtoMapper maps it to
 * TreatmentDto.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetById;
using NormeLin.Services.DataBase.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetById;

public class GetTreatmentByIdHandler(ILogger<GetTreatmentByIdHandler> logger, IMapper mapper, IDbTreatmentService dbService) : GetItemByIdQueryHandler<GetTreatmentByIdQueryDto, TreatmentDto, IDbTreatmentService, TreatmentLink>(logger, mapper, dbService)
{
}
