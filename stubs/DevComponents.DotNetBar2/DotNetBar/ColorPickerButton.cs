// Stand-in for DevComponents.DotNetBar.ColorPickerButton of the DevComponents DotNetBar control library
// (not served by any registry): a button that holds a picked colour and tells when it changes.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorPickerButton : ButtonX
    {
        private Color selectedColor = Color.Empty;

        public Rectangle SelectedColorImageRectangle { get; set; }

        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value)
                    return;
                selectedColor = value;
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedColorChanged;
    }
}
