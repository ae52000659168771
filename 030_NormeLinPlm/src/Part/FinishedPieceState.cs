namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Both is a filter choice that matches either state.
    /// </summary>
    public enum MasterPartState
    {
        No,
        Yes,
        Both
    }

    public enum FinishedPieceState
    {
        No,
        Yes,
        Both
    }
}
