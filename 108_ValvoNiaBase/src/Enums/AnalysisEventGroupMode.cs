namespace ValvoNia.Base.Enums;

/// <summary>
/// None is -1, so Project starts at 0.
/// </summary>
public enum AnalysisEventGroupMode
{
    None = -1,
    Project,
    Workstation,
    Employee
}
