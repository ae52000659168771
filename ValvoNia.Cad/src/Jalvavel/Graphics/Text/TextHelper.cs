/*
 * Static entry point that picks a string modeler for an optional encoding and returns the outline
 * paths of a text, or null. Each call creates a new modeler, so each call repeats that modeler's
 * reflection scan.
 */
using System.Drawing;
using System.Text;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public static class TextHelper
    {
        public static System.Collections.Generic.List<Path2D> GetCurves(string text, Size fontSize, FontStyle fontStyle = FontStyle.Sharp, Encoding encoding = null)
        {
            IStringModeler stringModeler = null;

            if (encoding == null)
            {
                stringModeler = new Windows1252StringModeler();
            }
            else
            {
                // The switch has only a default branch, so every code page gets the Windows-1252
                // modeler.
                switch (encoding.CodePage)
                {
                    default: stringModeler = new Windows1252StringModeler(); break;
                }
            }

            if (stringModeler != null)
            {
                // The size is passed on as separate width and height.
                return stringModeler.GetCurves(text, fontSize.Width, fontSize.Height, fontStyle);
            }

            return null;
        }
    }
}
