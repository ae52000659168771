using System.ComponentModel;

namespace NormeLin.HttpServices.Toolings.Endpoints.GetHasToolingForCorrelation;

/// <summary>
/// Answer to the existence check; settable property lets serializers populate it.
/// </summary>
public sealed record GetHasToolingForCorrelationResponseDto(bool HasToolingForCorrelation)
{
    /// <summary>
    /// Indicates if there is at least 1 tooling with the tooling correlation
    /// </summary>
    [Description("Indicates if there is at least 1 tooling with the tooling correlation")]
    public bool HasToolingForCorrelation { get; set; } = HasToolingForCorrelation;

    /// <summary>
    /// Defaults to false so an unpopulated response reports no matching tooling.
    /// </summary>
    public GetHasToolingForCorrelationResponseDto() : this(false) { }
}
