/*
 * Report response wrapping a list of diagnostic messages; the parameterless constructor supplies
 * an empty list, so Diagnostics is never null when built without arguments.
 */
using System.ComponentModel;
using GarteVia.Service.Environment.Dto;

namespace GarteVia.Service.Diagnostic.Endpoints.GetReport;

public sealed record GetDiagnosticReportResponseDto(
    [property: Description("List of diagnostic messages")]
    List<DiagnosticDto> Diagnostics)
{
    public GetDiagnosticReportResponseDto()
        : this(new List<DiagnosticDto>()) { }
}
