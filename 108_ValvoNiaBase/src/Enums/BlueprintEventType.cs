namespace ValvoNia.Base.Enums;

public enum BlueprintEventType
{
    Info,
    Warning,
    Error
}
