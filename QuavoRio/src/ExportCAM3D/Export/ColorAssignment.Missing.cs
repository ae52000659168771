using System.Drawing;

namespace QuavoRio.ExportCAM3D.Export
{
    /// <summary>
    /// The colour marks ModelChecker puts around a line of the progress window's log; no part holds the class.
    /// 120's progress window shows its log as plain text, so the marks are empty and the line reads as written.
    /// </summary>
    internal static class ColorAssignment
    {
        internal static Color GetColor(KnownColor knownColor)
        {
            return Color.FromKnownColor(knownColor);
        }

        internal static string GetTag(Color color)
        {
            return string.Empty;
        }

        internal static string GetTag()
        {
            return string.Empty;
        }
    }
}
