namespace ValvoNia.Base.Enums;

public enum BlueprintEventType
{
    Info,
    Warning,
    Error,
    // Other-version member: 082's BlueprintManager logs the changes made to a blueprint row with it; own value (chosen).
    Modification = 3
}
