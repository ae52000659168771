namespace ValvoNia.Base.Enums;
public enum CheckingState
{
    None = 0,
    Paused = 1,
    InProgress = 2,
    WaitingForValidation = 3,
    Valid = 4,
    SpecialOperation = 5,
    // States that the manual feedback view of another version names (NormeLin.Plm Feedback); values chosen.
    ToCheck = 6,
    InChecking = 7,
    Checking = 8,
    Machining = 9,
    Delete = 10,
    // Other-version members that ElnoRa's SP_ImageCell shows icons for; own values (chosen).
    New = 11,
    ToReport = 12,
    InProcessChecking = 13,
    HaveToProcessCheck = 14,
    ReportingInProgress = 15
}
