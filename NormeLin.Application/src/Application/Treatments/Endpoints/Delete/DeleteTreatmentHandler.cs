/*
 * Binds the generic id-based delete handler to the treatment command, the treatment database
 * service and TreatmentLink. All delete logic is inherited.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using NormeLin.HttpServices.Treatments.Endpoints.Delete;
using NormeLin.Services.DataBase.Treatments;

namespace NormeLin.Application.Treatments.Endpoints.Delete;

public class DeleteTreatmentHandler : IdDeleteCommandHandler<DeleteTreatmentCommandDto, IDbTreatmentService, TreatmentLink>
{
    public DeleteTreatmentHandler(ILogger<DeleteTreatmentHandler> logger, IMapper mapper, IDbTreatmentService dbService) : base(logger, mapper, dbService)
    {
    }
}
