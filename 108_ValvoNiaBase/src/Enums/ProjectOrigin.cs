namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// Only the first member is numbered, so the rest follow in order. Inserting a member renumbers
    /// every later one.
    /// </summary>
    public enum ProjectOrigin
    {
        SelbeRelPLM = 0,
        Unknown,
        TeklaStructures,
        SDS2,
        Dstv,
        Step,
        Autocad,
        Ifc,
        Autodesk,
        CustomerInterface,
        Ncx,
        Elrarel
    }
}
