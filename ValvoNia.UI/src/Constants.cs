/*
 * Holds shared UI defaults: the default PLM color scheme, progress colors for quantity, weight and
 * time, production-state colors, an alarm color, and nested classes of named color shades. The
 * production-state colors are read from the shade classes, so changing a shade's Normal value
 * changes them too.
 */
using System.Drawing;
using ValvoNia.UI.Enums;

namespace ValvoNia.UI;

public static class Constants
{
    /// <summary>
    /// Because this is a const, its value is compiled into calling code, and callers must be
    /// rebuilt to see a change.
    /// </summary>
    public const ColorSchemePlm DefaultPlmStyle = ColorSchemePlm.Sp2025;

    public static readonly Color DefaultProgressQuantityColor = Color.IndianRed;
    public static readonly Color DefaultProgressWeightColor = Color.SeaGreen;
    public static readonly Color DefaultProgressTimeColor = Color.SteelBlue;

    /// <summary>
    /// Reading a nested Colors class runs its static initializers on first access, so these fields
    /// get the shade values rather than empty colors.
    /// </summary>
    public static readonly Color CompletelyProducedColor = Colors.Green.Normal;
    public static readonly Color PartiallyProducedColor = Colors.Orange.Normal;
    public static readonly Color NotYetProducedColor = Colors.Red.Normal;
    /// <summary>
    /// This has the same components as Colors.Orange.Normal but is built separately, so it does not
    /// follow a change to that shade.
    /// </summary>
    public static readonly Color AlarmColor = Color.FromArgb(255, 165, 0);
    
    // Another version's names of UI elements; ElnoRa's charts (038) name their chart and its series with it; the text is chosen.
    public static class Actions
    {
        public const string Chart = "Chart";
    }

    public static class Colors
    {
        public static class Blue
        {
            public static readonly Color Light = Color.FromArgb(0x7B, 0xA6, 0xDE);
            public static readonly Color Normal = Color.FromArgb(0x00, 0x4C, 0x97);
        }
	
        public static class Gray
        {
            public static readonly Color Light = Color.FromArgb(0xCB, 0xD3, 0xDD);
            public static readonly Color Normal = Color.FromArgb(0x3f, 0x4d, 0x62);
            public static readonly Color Dark = Color.FromArgb(0x22, 0x2A, 0x35);
            /// <summary>
            /// Palette must stay below Dark, Normal and Light, because static initializers run in
            /// text order and would otherwise store Color.Empty. Gray runs from dark to light,
            /// while Orange, Red and Green run from light to dark.
            /// </summary>
            public static readonly Color[] Palette = { Dark, Normal, Light };
        }

        public static class Orange
        {
            public static readonly Color Light = Color.FromArgb(0xff, 0xbb, 0x3f);
            public static readonly Color Normal = Color.FromArgb(255, 165, 0);
            public static readonly Color Dark = Color.FromArgb(0xd3, 0x88, 0x00);
            public static readonly Color[] Palette = { Light, Normal, Dark };
        }

        public static class Yellow
        {
            public static readonly Color Normal = Color.FromArgb(255, 255, 0);
            /// <summary>
            /// Yellow has only one shade, so its palette has a single entry, and Blue has no
            /// palette at all.
            /// </summary>
            public static readonly Color[] Palette = { Normal };
        }

        public static class Red
        {
            public static readonly Color Light = Color.FromArgb(0xff, 0x3f, 0x3f);
            public static readonly Color Normal = Color.FromArgb(0xff, 0x00, 0x00);
            public static readonly Color Dark = Color.FromArgb(0xaf, 0x00, 0x00);
            public static readonly Color[] Palette = { Light, Normal, Dark };
        }

        public static class Green
        {
            public static readonly Color Light = Color.FromArgb(0x3f, 0xa0, 0x3f);
            public static readonly Color Normal = Color.FromArgb(0x00, 0x80, 0x00);
            public static readonly Color Dark = Color.FromArgb(0x00, 0x56, 0x00);
            public static readonly Color[] Palette = { Light, Normal, Dark };
        }

    }
}
