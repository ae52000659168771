namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Zero means no priority mode, so an unset field falls back to None.
    /// </summary>
    public enum ProdPriorityMode
    {
        None = 0,
        Project = 1,
        Drawing = 2
    }
}
