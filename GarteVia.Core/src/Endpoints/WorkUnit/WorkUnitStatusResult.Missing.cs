namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// The group and route of the shared work-unit endpoints, which the cancel and run endpoints name and no piece holds;
/// the values are those the status endpoint (GetWorkUnitStatusEndpoint) spells out.
/// </summary>
public partial class WorkUnitStatusResult
{
    public const string WORK_UNIT_ENDPOINTS_GROUP = "Work units";
    public const string WORK_UNIT_ENDPOINTS_ROUTE = "/endpoints/work-units/{guid}";
}
