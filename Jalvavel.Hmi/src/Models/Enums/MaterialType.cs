namespace Jalvavel.Hmi.Models
{
    // Written here: the type did not come with the commit. Members are the ones the callers use; values are chosen
    // (numbered names keep their number, the "not set" member is zero, as the JSON default rules of the models read).
    /// <summary>
    /// Material family; read by member name (Enum.Parse).
    /// </summary>
    public enum MaterialType
    {
        MildSteel = 0,
        StainlessSteel,
        Aluminum,
        // The material type 116's Rensaren ISO writer gives its materials.
        framework,
    }
}
