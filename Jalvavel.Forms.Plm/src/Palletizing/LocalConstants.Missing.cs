namespace Jalvavel.Forms.Plm.Palletizing
{
    /// <summary>
    /// The module key that the slot configuration screen hands its text table with each id (in no part); its value
    /// is chosen, as the table does not use it.
    /// </summary>
    internal static class LocalConstants
    {
        public const int Id2M = 0;
    }
}
