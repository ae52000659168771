// Stand-in for DevComponents.DotNetBar.OfficeForm of the DevComponents DotNetBar control library (not
// served by any registry): the plain Windows Forms form; TitleText is the caption it shows.
namespace DevComponents.DotNetBar
{
    public class OfficeForm : Office2007Form
    {
        private string _titleText = "";

        public string TitleText
        {
            get { return _titleText; }
            set { _titleText = value ?? ""; Text = _titleText; }
        }
    }
}
