/*
 * A query record that carries no data, and its response, which wraps a ParametersDto and starts
 * with an empty one.
 */
using System.ComponentModel;
using GarteVia.Service.Configuration.Dto;

namespace GarteVia.Service.Configuration.Endpoints.GetParameters;

public sealed record GetParametersQueryDto : IQuery<GetParametersResponseDto>;
public sealed record GetParametersResponseDto([property: Description("Backend parameters")]ParametersDto Parameters)
{
    public GetParametersResponseDto() : this(new ParametersDto())
    {
    }
}
