namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Search operation of FindRec: the Btrieve Get operation code, to which the lock bias is added.
    /// </summary>
    public enum RechercheType
    {
        Equal = 5
    }
}
