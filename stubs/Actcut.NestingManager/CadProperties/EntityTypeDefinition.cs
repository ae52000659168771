// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager; its CAD property names), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants.CadProperties
{
    /// <summary>The engine's entity type names: the sheet format is the sheet record the stock and nesting stand-ins keep (_SHEET).</summary>
    public static class EntityTypeDefinition
    {
        public const string SheetMetalFormatName = "_SHEET";
    }
}
