// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures
{

    /// <summary>The kinds of objects of the model's database.</summary>
    public enum TeklaStructuresDatabaseTypeEnum { UNKNOWN = 0, PART = 1, ASSEMBLY = 2, BOLT = 3, WELD = 4, REBAR = 5, COMPONENT = 6, SURFACE_TREATMENT = 7 }
}
