namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// Change applied to templated entities.
    /// </summary>
    public enum TemplatedUpdateMode
    {
        Update,
        Add,
        Delete
    }
}
