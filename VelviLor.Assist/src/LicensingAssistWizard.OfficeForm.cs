using DevComponents.DotNetBar;

namespace VelviLor.Assist
{
    public partial class LicensingAssistWizard : OfficeForm
    {
    }
}
