/*
 * Query that names the single backend application to stop; the handler passes it unchanged to the
 * backend service.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using ObvaTec.Enums;

namespace GarteVia.Service.Actions.Endpoints.StopApplication;

public sealed record StopApplicationActionQueryDto(
    [property: Description("Backend application to stop")]
    [property: Required]
    BackendApplication Application
) : GarteVia.Core.Messaging.IQuery<StopApplicationActionResponseDto>;
