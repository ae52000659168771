using GarteVia.Core.Messaging;

namespace GarteVia.Service.Diagnostic.Endpoints.GetInfo;

/// <inheritdoc cref="IQuery{TResult}"/>
public sealed record GetDiagnosticInfoQueryDto : IQuery<GetDiagnosticInfoResponseDto>
{
}
