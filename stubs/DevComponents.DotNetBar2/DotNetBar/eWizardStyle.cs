// Stand-in for DevComponents.DotNetBar.eWizardStyle of the DevComponents DotNetBar control library
// (not served by any registry).
namespace DevComponents.DotNetBar
{
    public enum eWizardStyle
    {
        Default,
        Office2007
    }
}
