/*
 * Closes the generic get-items-by-ids query handler over treatment types and injects the treatment
 * database service; its TreatmentLink type argument relies on the TreatmentLink to TreatmentDto
 * map in TreatmentDtoMapper.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Treatments.Dto;
using NormeLin.HttpServices.Treatments.Endpoints.GetByIds;
using NormeLin.Services.DataBase.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.GetByIds;

public class GetTreatmentByIdsHandler(ILogger<GetTreatmentByIdsHandler> logger, IMapper mapper, IDbTreatmentService dbService) :
    GetItemsByIdsQueryHandler<GetTreatmentByIdsQueryDto, TreatmentDto, IDbTreatmentService, TreatmentLink>(logger, mapper, dbService)
{
}
