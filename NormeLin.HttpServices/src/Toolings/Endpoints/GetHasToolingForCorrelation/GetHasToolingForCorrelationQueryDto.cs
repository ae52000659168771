using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Toolings.Dto;
using System.ComponentModel;

namespace NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;

/// <summary>
/// Query asking whether any tooling exists for one correlation type, optionally limited to one
/// company. The positional parameters are shadowed by settable properties so binders and
/// serializers can assign them after construction.
/// </summary>
public sealed record GetHasToolingForCorrelationQueryDto(int? CompanyId, ToolingCorrelationDto ToolingCorrelation) : IQuery<GetHasToolingForCorrelationResponseDto>
{
    /// <summary>
    /// Filter toolings by company id or null for all
    /// </summary>
    [Description("Filter toolings by company id or null for all")]
    public int? CompanyId { get; set; } = CompanyId;

    /// <summary>
    /// The tooling correlation for which check the existence of at least 1 tooling
    /// </summary>
    [Description("The tooling correlation for which check the existence of at least 1 tooling")]
    public ToolingCorrelationDto ToolingCorrelation { get; set; } = ToolingCorrelation;

    /// <summary>
    /// Parameterless constructor for deserialization; leaves the company filter null (all
    /// companies) and the correlation at ToolingCorrelationDto.None, since this property is not
    /// nullable.
    /// </summary>
    public GetHasToolingForCorrelationQueryDto() : this(null, ToolingCorrelationDto.None) { }
}
