// Stand-in for DevComponents.DotNetBar.OfficeForm of the DevComponents DotNetBar control library (not
// served by any registry): the plain Windows Forms form; TitleText (of Office2007Form) is the caption it shows.
namespace DevComponents.DotNetBar
{
    public class OfficeForm : Office2007Form
    {
    }
}
