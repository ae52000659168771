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
    ReportingInProgress = 15,
    // Other-version names of 082's operation service and reader: an operation back to no checking
    // (Operation.IsInCheckingProgress reads None as not started) and one being checked (StartChecking sets InProgress).
    NotStarted = None,
    CheckingProgress = InProgress,
    // Other-version members of 082's operation service (a stopped checking) and reader (an unvalidated operation with an end); own values (chosen).
    Stopped = 16,
    AllHerbBetweenStartDateTimeAndEndDateTimeInParameter = 17,
    // Other-version member (a partial stop) that 145 TimeTrackingRepository names; own value (chosen).
    StopPartiel = 18,
    // Other-version members that 082's operation view models name (a row not in checking, a pending row); own values (chosen).
    NoChecking = 19,
    Pending = 20,
    // Other-version states of a scanned row that 085's feedback screen (FormFeedbackManager) sorts and resumes by: checked in
    // by the scan, checked in by hand, checked, aborted, fetched; own values (chosen).
    CheckinAutomatic = 21,
    CheckinManualModification = 22,
    Checked = 23,
    Aborted = 24,
    Fetched = 25,
    // Other-version state of a row whose control is fully checked, which 085's feedback screen (FormFeedbackManager) requires
    // before a row that takes the whole remaining quantity is saved; own value (chosen).
    Full = 26
}
