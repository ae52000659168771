namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The columns a part read of another version returns (082's AffectAssemblyCategoryAssemblyAction asks
    /// Part_Factory.GetPartInfoForAssembly for the profile category only). Written from its caller: the type is in no part;
    /// only the member called, its value chosen.
    /// </summary>
    public enum PartReaderResultColumn
    {
        Prf_Cat = 1,
    }
}
