namespace GarteVia.Core.Endpoints.Health.Get;

/// <summary>
/// The health status query of a back end, named by BackendHealthCheck: its name is the route that the
/// check asks the back end for (the query takes no input).
/// </summary>
public sealed record GetHealthStatusQueryDto();
