namespace GarteVia.Core.Endpoints.WorkUnit;

/// <summary>
/// Texts of the work-unit answers (in no part): the payload of the 499 answer to a canceled work unit.
/// </summary>
public static class ErrorLiterals
{
    public const string WorkUnitCanceled = "Work unit canceled";
}
