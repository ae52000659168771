/*
 * Parameterless query record that asks the handler for the health status response.
 */
using GarteVia.Core.Messaging;

namespace GarteVia.Service.Health.Endpoints.GetStatus;

public sealed record GetHealthStatusQueryDto() : IQuery<GetHealthStatusResponseDto>;
