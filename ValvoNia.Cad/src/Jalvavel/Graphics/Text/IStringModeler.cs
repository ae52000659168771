/*
 * Turns a string into 2D path curves and exposes a font size and style.
 */
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Jalvavel.Graphics.Text
{
    public interface IStringModeler
    {
        Size FontSize { get; }
        FontStyle FontStyle { get; }
        /// <summary>
        /// Omitted arguments are passed as 10, 10 and Sharp, whatever FontSize and FontStyle hold.
        /// </summary>
        List<ValvoNia.Cad.Geometry.Geometry2D.Path2D> GetCurves(string text, int fontWidth = 10, int fontHeight = 10, FontStyle fontStyle = Jalvavel.Graphics.Text.FontStyle.Sharp);
    }
}
