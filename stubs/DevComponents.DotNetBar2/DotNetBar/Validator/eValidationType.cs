// Stand-in for DevComponents.DotNetBar.Validator.eValidationType of the DevComponents DotNetBar control library
// (not served by any registry).

namespace DevComponents.DotNetBar.Validator
{
    public enum eValidationType
    {
        Manual,
        ValidatingEventPerControl,
        Immediate,
        EntireContainer
    }
}
