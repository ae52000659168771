namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Categories of the objects stored in the Visualisation table (VIS_OBJET). Only the member callers use;
    /// chosen value (no part gives the original numbering).
    /// </summary>
    public enum VIS_CATEGORIES
    {
        Datasheet = 1
    }
}
