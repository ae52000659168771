// Stand-in for DevComponents.DotNetBar.eWizardFormCancelButton of the DevComponents DotNetBar control library
// (not served by any registry): which wizard button the form's Cancel (Esc) stands for; the members the project names.
namespace DevComponents.DotNetBar
{
    public enum eWizardFormCancelButton
    {
        Cancel,
        Finish
    }
}
