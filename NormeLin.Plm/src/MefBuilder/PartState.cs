namespace NormeLin.Plm.MefBuilder
{
    /// <summary>
    /// Part checking states that MefBuilderView_Factory keeps when part checking is on. VALIDATED is the validated state of the
    /// part check (PartCheckState.Validated); nothing in the tree shows the value of LOAD: a value of its own (chosen).
    /// </summary>
    public enum PartState
    {
        VALIDATED = 3,
        LOAD = 9,
    }
}
