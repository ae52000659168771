/*
 * Empty result record for the start-application query; it carries no fields.
 */
namespace GarteVia.Service.Actions.Endpoints.StartApplication;

public sealed record StartApplicationActionResponseDto()
{
}
