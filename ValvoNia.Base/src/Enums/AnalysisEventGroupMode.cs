namespace ValvoNia.Base.Enums;

/// <summary>
/// None is -1, so Project starts at 0.
/// </summary>
public enum AnalysisEventGroupMode
{
    None = -1,
    Project,
    Workstation,
    Employee,
    // Groupings that the feedback analysis of another version names (NormeLin.Plm FeedbackFbkCsl); values chosen.
    Itm = 3,
    Mef = 4,
    Equipment = 5,
    Fabrication = 6
}
