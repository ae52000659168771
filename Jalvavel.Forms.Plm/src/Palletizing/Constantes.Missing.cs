namespace Jalvavel.Forms.Plm.Palletizing
{
    /// <summary>
    /// The separator of the slot screen's list keys (in no part): a location's key is its storage id, a point and
    /// its location id, as the slot configuration manager builds it.
    /// </summary>
    internal static class Constantes
    {
        public const string tPNT = ".";
    }
}
