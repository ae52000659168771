// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System;
using System.Drawing;

namespace devDept.Eyeshot.Control
{
    /// <summary>A button of a view toolbar.</summary>
    public class ToolBarButton
    {
        /// <summary>How the button behaves when clicked.</summary>
        public enum styleType
        {
            PushButton,
            ToggleButton,
            Separator,
            // Names another version of the library gives; ElnoRa.Graphics sets them.
            PushButtonWithText,
            DropDownButton,
        }

        /// <summary>The handler of a button's click.</summary>
        public delegate void ClickEventHandler(object sender, EventArgs e);

        public ToolBarButton()
        {
        }

        public ToolBarButton(Image image, string name, string toolTipText, styleType style, bool enabled = true, bool visible = true)
        {
            Image = image;
            Name = name;
            ToolTipText = toolTipText;
            Style = style;
            Enabled = enabled;
            Visible = visible;
        }

        public Image Image { get; set; }

        public string Name { get; set; }

        public string ToolTipText { get; set; }

        public styleType Style { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        /// <summary>Where the button is drawn in the view; the stand-in's renderer lays out none, so it stays empty.</summary>
        public Rectangle Bounds { get; set; }

        /// <summary>True when the point lies on the visible button.</summary>
        public bool Contains(Point location)
        {
            return Visible && Bounds.Contains(location);
        }

        /// <summary>Whether a toggle button is down.</summary>
        public bool Pushed { get; set; }

        public event ClickEventHandler Click;

        /// <summary>Clicks the button: a toggle button changes its state, then the handlers run.</summary>
        public void PerformClick()
        {
            if (Style == styleType.ToggleButton)
                Pushed = !Pushed;
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
