namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The kinds of tooling of the workstation feedback charts (ToolingTypeCollection).
    /// </summary>
    public enum ToolingType
    {
        BasicTooling = 0,
        AssembledTooling = 1
    }
}
