namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// Change applied to templated entities.
    /// </summary>
    public enum TemplatedUpdateMode
    {
        Update,
        Add,
        Delete,
        // Other-version modes that 053's templated drawings manager titles its window by (FormTemplatedDrawingsManager.Trad); the updaters have no branch for them; chosen.
        Gallery,
        UpdateGallery,
        // Other-version modes the affair screen passes (FormGestionAffaireManager's pieces); the updaters have no branch for them; chosen.
        Master,
        Assembly,
        PreviewAll,
        UpdateAll,
        Default
    }
}
