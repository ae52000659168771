/*
 * Parameterless query message, typed so that sending it yields a GetDiagnosticReportResponseDto.
 */
using GarteVia.Core.Messaging;

namespace GarteVia.Service.Diagnostic.Endpoints.GetReport;

public sealed record GetDiagnosticReportQueryDto() : IQuery<GetDiagnosticReportResponseDto>;
