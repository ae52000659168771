// Stand-in for Actcut.TubeNestingManager (the CAM engine's tube nesting manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants
{
    /// <summary>The engine's names of a reference part's fields (value chosen).</summary>
    public static class SolrozoCAMConstantsPart
    {
        /// <summary>The resource number a reference tube carries.</summary>
        public const string Res_Num = "_RES_NUM";
    }
}
