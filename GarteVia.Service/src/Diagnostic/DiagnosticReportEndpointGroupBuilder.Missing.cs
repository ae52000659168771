namespace GarteVia.Service.Diagnostic;

/// <summary>
/// Written from its caller (GetDiagnosticReportEndpoint): the name of the route group the diagnostic
/// report is published under, the group of the other diagnostic endpoint (GetDiagnosticInfoEndpoint).
/// </summary>
public static class DiagnosticReportEndpointGroupBuilder
{
    public const string ApiEndpointVersion1DiagnosticReportGroupName = "Diagnostic";
}
