namespace ValvoNia.Cad.DDX.Entity
{
    /// <summary>
    /// How a U section is written to the EWX file: as it is, or turned over (a U with an X
    /// symmetry). The name is written in the part notes ("Type").
    /// </summary>
    public enum UManagement
    {
        Normal = 0,
        Rotate = 1,
    }
}
