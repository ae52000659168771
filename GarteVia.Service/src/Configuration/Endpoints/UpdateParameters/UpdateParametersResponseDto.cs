/*
 * Reply record holding the parameters as read back from configuration with credentials decrypted;
 * the parameterless constructor starts with an empty ParametersDto.
 */
using System.ComponentModel;
using GarteVia.Service.Configuration.Dto;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public sealed record UpdateParametersResponseDto(
    [property: Description("Backend parameters")]
    ParametersDto Parameters)
{
    public UpdateParametersResponseDto() : this(new ParametersDto())
    {
    }
}
