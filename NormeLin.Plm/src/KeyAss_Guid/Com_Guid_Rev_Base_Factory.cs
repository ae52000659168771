namespace NormeLin.Plm.KeyAss_Guid
{
    /// <summary>
    /// Names shared by the guid revision loads: the revision-count column that the loads add to a
    /// guid row (read as ComNbRev, as SubAssembly_Row spells it).
    /// </summary>
    public static class Com_Guid_Rev_Base_Factory
    {
        public const string COMGUIDREV_NBREV = "ComNbRev";
    }
}
