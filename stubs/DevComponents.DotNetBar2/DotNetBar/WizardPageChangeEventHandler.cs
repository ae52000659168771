// Stand-in for DevComponents.DotNetBar.WizardPageChangeEventHandler of the DevComponents DotNetBar control
// library (not served by any registry).
namespace DevComponents.DotNetBar
{
    public delegate void WizardPageChangeEventHandler(object sender, WizardPageChangeEventArgs e);
}
