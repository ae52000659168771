namespace Jalvavel.Interfaces.Plm.Brararo.Imp1
{
    /// <summary>
    /// The side of a part, left or right, which names its suffix (ImportOptions.GetPartSuffix); written from its callers, no
    /// piece holds it (values chosen).
    /// </summary>
    public enum PartType
    {
        PartLeft = 0,
        PartRight = 1
    }
}
