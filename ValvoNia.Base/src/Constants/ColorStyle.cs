using System.Drawing;

namespace ValvoNia.Base.Constants
{
    /// <summary>
    /// The colours of the application styles. The commit does not hold their values: they are
    /// chosen here after their names (the Sp2025 dark blue base, the Telsazo green and the lemon
    /// shades of its highlights; the Sp2015 logo colour and its light shade).
    /// </summary>
    public static class ColorStyle
    {
        public static class Sp2025
        {
            public static readonly Color DarkBlue = Color.FromArgb(0, 45, 98);
            public static readonly Color TelsazoGreen = Color.FromArgb(0, 150, 70);
            public static readonly Color Lemon = Color.FromArgb(255, 240, 0);
            public static readonly Color LemonLight = Color.FromArgb(255, 250, 190);
            public static readonly Color LemonGrey = Color.FromArgb(225, 225, 190);
        }

        public static class Sp2015
        {
            public static readonly Color SpColor = Color.FromArgb(0, 84, 166);
            public static readonly Color SpColorLight = Color.FromArgb(190, 215, 240);
        }
    }
}
