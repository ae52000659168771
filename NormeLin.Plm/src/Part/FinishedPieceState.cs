namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Both is a filter choice that matches either state.
    /// </summary>
    public enum MasterPartState
    {
        No,
        Yes,
        Both,
        // The names Jalvavel.Processes.Plm's part actions (082 PartActionBase, AutoMarkOptions) give the same states.
        None = No,
        IsMasterPart = Yes,
        Master = Yes,
        // Other-version state that PartActionBase (082) counts as a master part; own value (chosen).
        IsRegistered = 3,
        // Other-version state SplitNestdetProcess (082) reads the auto-mark options of a split tube piece under; own value (chosen).
        TUBE = 4,
        // Other-version state under which 116's Telsazo export reads the auto-mark options of a part without statistics; own value (chosen).
        Notspecified = 5
    }

    public enum FinishedPieceState
    {
        No,
        Yes,
        Both,
        // The names Jalvavel.Processes.Plm's part actions (082 PartActionBase, AutoMarkOptions) give the same states.
        None = No,
        IsFinished = Yes,
        Finish = Yes,
        // Other-version state that PartActionBase (082) counts as a finished part; own value (chosen).
        IsRegistered = 3,
        // Other-version state SplitNestdetProcess (082) reads the auto-mark options of a split, not yet cut piece under; own value (chosen).
        NOT_DEBITED = 4,
        // Other-version state under which 116's Telsazo export reads the auto-mark options of a part without statistics; own value (chosen).
        Notspecified = 5
    }
}
