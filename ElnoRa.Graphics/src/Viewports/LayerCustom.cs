namespace ValvoNia.Cad.Entity.Custom
{
    /// <summary>
    /// The viewport's own layers that ClearDimensionings empties, named by their member names. No part holds the enum;
    /// the values are chosen.
    /// </summary>
    public enum LayerCustom
    {
        Default = 0,
        Dimensioning = 1,
        Hatching = 2
    }
}
