// Stand-in for DevComponents.DotNetBar.eWizardPageChangeSource of the DevComponents DotNetBar control library
// (not served by any registry): what asked a wizard to change its page; only the member the project names.
namespace DevComponents.DotNetBar
{
    public enum eWizardPageChangeSource
    {
        Code
    }
}
