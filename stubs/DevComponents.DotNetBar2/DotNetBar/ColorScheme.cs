// Stand-in for DevComponents.DotNetBar.ColorScheme of the DevComponents DotNetBar control library (not
// served by any registry): the colours of the tab strips and panels, and its colour parsing.
using System.Drawing;
using System.Globalization;

namespace DevComponents.DotNetBar
{
    public class ColorScheme
    {
        public Color PanelBackground { get; set; } = SystemColors.Control;

        public Color TabBackground { get; set; } = SystemColors.Control;

        public Color TabBackground2 { get; set; } = Color.Empty;

        public Color TabBorder { get; set; } = SystemColors.ControlDark;

        public BackgroundColorBlendCollection TabItemBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();

        public BackgroundColorBlendCollection TabItemHotBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();

        public BackgroundColorBlendCollection TabItemSelectedBackgroundColorBlend { get; } = new BackgroundColorBlendCollection();

        public Color TabItemBorder { get; set; } = SystemColors.ControlDark;

        public Color TabItemSelectedBorder { get; set; } = SystemColors.ControlDark;

        public Color TabItemSelectedBackground { get; set; } = SystemColors.Window;

        public Color TabItemSelectedBackground2 { get; set; } = Color.Empty;

        public Color TabItemText { get; set; } = SystemColors.ControlText;

        public Color ItemText { get; set; } = SystemColors.ControlText;

        public Color TabItemHotText { get; set; } = SystemColors.ControlText;

        public Color TabItemSelectedText { get; set; } = SystemColors.ControlText;

        public Color TabPanelBackground { get; set; } = SystemColors.Control;

        public Color TabPanelBackground2 { get; set; } = Color.Empty;

        public Color TabPanelBorder { get; set; } = SystemColors.ControlDark;

        public Color TabItemBackground { get; set; } = SystemColors.Control;

        public Color TabItemBackground2 { get; set; } = Color.Empty;

        public Color BarBackground { get; set; } = SystemColors.Control;

        public Color BarBackground2 { get; set; } = Color.Empty;

        public Color ItemBackground { get; set; } = Color.Empty;

        public Color ItemBackground2 { get; set; } = Color.Empty;

        public Color ItemDesignTimeBorder { get; set; } = Color.Empty;

        public Color MenuBorder { get; set; } = SystemColors.ControlDark;

        /// <summary>The colour of a hexadecimal RGB text ("RRGGBB", with or without a leading #); an empty text gives Color.Empty.</summary>
        public static Color GetColor(string rgb)
        {
            if (string.IsNullOrEmpty(rgb))
                return Color.Empty;
            rgb = rgb.TrimStart('#');
            return Color.FromArgb(int.Parse(rgb, NumberStyles.HexNumber, CultureInfo.InvariantCulture) | unchecked((int)0xFF000000));
        }
    }
}
