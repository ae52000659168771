namespace ValvoNia.Base.Enums;
public enum CheckingState
{
    None = 0,
    Paused = 1,
    InProgress = 2,
    WaitingForValidation = 3,
    Valid = 4,
    SpecialOperation = 5,
}
