namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// No values are given explicitly, so Undefined is 0. Reordering the members changes stored
    /// values.
    /// </summary>
    public enum ResourceType
    {
        Undefined,
        Workstation,
        Vehicle,
        Employe,
        Project,
        Operation
    }
}
