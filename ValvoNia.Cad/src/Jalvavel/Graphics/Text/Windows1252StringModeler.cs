/*
 * String modeler for the Windows-1252 code page. Its replacement fallbacks turn characters outside
 * the page into the replacement character rather than throwing. The members declared with new hide
 * the base ones but return the same values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Graphics.Text
{
    public sealed class Windows1252StringModeler : StringModeler<Windows1252CharModeler>, IStringModeler
    {
        /// <summary>
        /// Because the class lists IStringModeler again, calls through the interface bind to these
        /// public members, which forward to the base.
        /// </summary>
        public new Size FontSize
        {
            get { return base.FontSize; }
        }

        public new FontStyle FontStyle
        {
            get { return base.FontStyle; }
        }

        public Windows1252StringModeler()
            : base(Encoding.GetEncoding(1252, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback))
        {
        }

        public new List<Path2D> GetCurves(string text, int fontWidth = 10, int fontHeight = 10, FontStyle fontStyle = FontStyle.Sharp)
        {
            return base.GetCurves(text, fontWidth, fontHeight, fontStyle);
        }
    }
}
