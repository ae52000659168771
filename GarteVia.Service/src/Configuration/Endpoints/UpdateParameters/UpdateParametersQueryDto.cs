/*
 * Request record carrying the parameter set to apply; the parameterless constructor starts with an
 * empty ParametersDto, so Parameters is not null by default.
 */
using System.ComponentModel;
using GarteVia.Core.Messaging;
using GarteVia.Service.Configuration.Dto;

namespace GarteVia.Service.Configuration.Endpoints.UpdateParameters;

public sealed record UpdateParametersQueryDto(
    [property: Description("Backend parameters")]
    ParametersDto Parameters) : IQuery<UpdateParametersResponseDto>
{
    public UpdateParametersQueryDto() : this(new ParametersDto())
    {
    }
}
