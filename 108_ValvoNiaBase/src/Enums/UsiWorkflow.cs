namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Never is 0, the default.
    /// </summary>
    public enum UsiWorkflow
    {
        Never,
        First,
        Second,
        Always
    }
}
