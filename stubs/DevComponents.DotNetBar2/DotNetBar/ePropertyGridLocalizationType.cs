// Stand-in for DevComponents.DotNetBar.ePropertyGridLocalizationType of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum ePropertyGridLocalizationType
    {
        PropertyName,
        Category,
        Description
    }
}
