// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager; its CAD property names), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.SolrozoCAMConstants.CadProperties
{
    /// <summary>The engine's CAD field names that the wrapper reads and writes (chosen, each after its name).</summary>
    public static class CadPropertyDefinition
    {
        public const string SheetMetalFormatUsedNumber = "_SHEET_METAL_FORMAT_USED_NUMBER";
        public const string NestingTitle = "_NESTING_TITLE";
        public const string NestingView = "_NESTING_VIEW";
    }
}
