// Stand-in for DevComponents.DotNetBar.Symbol of the DevComponents DotNetBar control library (not served by
// any registry): names of the symbol-font glyphs a button can show; the value is the glyph's character.
namespace DevComponents.DotNetBar
{
    public static class Symbol
    {
        public const string Tag = "\uf02b";
    }
}
