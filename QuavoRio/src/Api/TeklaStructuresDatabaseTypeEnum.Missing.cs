namespace QuavoRio.Api
{
    /// <summary>
    /// Written piece (no file holds it): the kinds of objects of the model's database, for a
    /// numeric filter constant. The versions map it onto the platform enum by member name, so the
    /// names are those of the platform enum (values chosen).
    /// </summary>
    public enum TeklaStructuresDatabaseTypeEnum { UNKNOWN = 0, PART = 1, ASSEMBLY = 2, BOLT = 3, WELD = 4, REBAR = 5, COMPONENT = 6, SURFACE_TREATMENT = 7 }
}
