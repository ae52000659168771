// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager; its CAD property names), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants.CadProperties
{
    /// <summary>The engine's CAD entity types (the wrapper names a type by the member's name).</summary>
    public enum CadEntityDefinition { Nesting }
}
