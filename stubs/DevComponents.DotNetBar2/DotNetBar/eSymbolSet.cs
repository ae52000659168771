// Stand-in for DevComponents.DotNetBar.eSymbolSet of the DevComponents DotNetBar control library
// (not served by any registry): the symbol font a button's Symbol is taken from.
namespace DevComponents.DotNetBar
{
    public enum eSymbolSet
    {
        Material
    }
}
