// Stand-in for DevComponents.Editors.InputButtonSettings of the DevComponents DotNetBar control library
// (not served by any registry): a small button at the right edge of an input control; a click raises
// the host's ButtonCustomClick.
using System;
using System.Windows.Forms;

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        private readonly Button _button = new Button();
        private ToolTip _toolTip;
        private string _tooltip = "";
        private string _symbol = "";
        private VisualCustomButton _itemReference;

        internal InputButtonSettings(Control host, Action<EventArgs> onClick)
        {
            _button.Text = "...";
            _button.Dock = DockStyle.Right;
            _button.Width = 22;
            _button.Cursor = Cursors.Default;
            _button.Visible = false;
            _button.Click += (s, e) => onClick(e);
            host.Controls.Add(_button);
        }

        public bool Visible
        {
            get { return _button.Visible; }
            set { _button.Visible = value; }
        }

        public bool Enabled
        {
            get { return _button.Enabled; }
            set { _button.Enabled = value; }
        }

        /// <summary>
        /// The glyph code of the button; the stand-in has no symbol font and keeps showing "...".
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>The side of the host the button stands on.</summary>
        public DevComponents.DotNetBar.eButtonDisplayPosition DisplayPosition
        {
            get { return _button.Dock == DockStyle.Left ? DevComponents.DotNetBar.eButtonDisplayPosition.Left : DevComponents.DotNetBar.eButtonDisplayPosition.Right; }
            set { _button.Dock = value == DevComponents.DotNetBar.eButtonDisplayPosition.Left ? DockStyle.Left : DockStyle.Right; }
        }

        /// <summary>The text the button shows.</summary>
        public string Text
        {
            get { return _button.Text; }
            set { _button.Text = value; }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                if (_toolTip == null)
                    _toolTip = new ToolTip();
                _toolTip.SetToolTip(_button, value);
            }
        }

        internal InputButtonSettings()
        {
        }

        public System.Drawing.Image Image
        {
            get { return _button.Image; }
            set { _button.Image = value; }
        }

        public VisualCustomButton ItemReference => _itemReference ?? (_itemReference = new VisualCustomButton(_button));

        public DevComponents.DotNetBar.eShortcut Shortcut { get; set; }
    }
}
