// Stand-in for DevComponents.DotNetBar.eWizardButtonState of the DevComponents DotNetBar control library
// (not served by any registry): Auto leaves a wizard button to the wizard's own rule, True and False force it.
namespace DevComponents.DotNetBar
{
    public enum eWizardButtonState
    {
        Auto,
        True,
        False
    }
}
