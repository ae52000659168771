namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// Names shared by the work-unit endpoints (in no part): the status endpoint of an action is named and routed
/// "{Entity}{Action}Status" (WorkUnitStatusEndpoint.EntityName.cs spells it out).
/// </summary>
public static class ControllerConstants
{
    public const string WorkUnitSuffix = "Status";
}
