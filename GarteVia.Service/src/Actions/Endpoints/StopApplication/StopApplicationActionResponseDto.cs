/*
 * Empty response record, so a successful stop returns nothing beyond success itself.
 */
namespace GarteVia.Service.Actions.Endpoints.StopApplication;

public sealed record StopApplicationActionResponseDto;
