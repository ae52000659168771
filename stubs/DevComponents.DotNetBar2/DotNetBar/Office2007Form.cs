// Stand-in for DevComponents.DotNetBar.Office2007Form of the DevComponents DotNetBar control library
// (not served by any registry): the plain Windows Forms form; TitleText is the caption it shows.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        private string _titleText = "";

        public string TitleText
        {
            get { return _titleText; }
            set { _titleText = value ?? ""; Text = _titleText; }
        }
    }
}
