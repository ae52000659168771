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

        /// <summary>Whether the caption is drawn with the Windows glass effect: the plain form has none.</summary>
        public bool IsGlassEnabled => false;

        private bool _closeEnabled = true;

        /// <summary>Whether the close box of the caption is enabled (CS_NOCLOSE when not).</summary>
        public bool CloseEnabled
        {
            get { return _closeEnabled; }
            set
            {
                if (_closeEnabled == value)
                    return;
                _closeEnabled = value;
                if (IsHandleCreated)
                    RecreateHandle();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (!_closeEnabled)
                    cp.ClassStyle |= 0x200;
                return cp;
            }
        }
    }
}
