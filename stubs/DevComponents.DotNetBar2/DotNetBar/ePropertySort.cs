// Stand-in for DevComponents.DotNetBar.ePropertySort of the DevComponents DotNetBar control library (not
// served by any registry).
namespace DevComponents.DotNetBar
{
    public enum ePropertySort
    {
        Alphabetical,
        Categorized,
        CategorizedAlphabetical,
        NoSort
    }
}
