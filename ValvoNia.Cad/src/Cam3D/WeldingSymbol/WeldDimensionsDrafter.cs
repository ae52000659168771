/*
 * Base for the size text written on one side of a weld symbol's reference line. The position given
 * to the constructor picks the above or below weld line and its drafter. Analyze asks the subclass
 * for the text through GetDimensionsText and caches it, and the width is taken from that cached
 * text. GetPathsText asks for the text again and turns it into curves placed at the box's minimum
 * corner. The text is a single line, so its height is one font height.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class WeldDimensionsDrafter : ElementDrafter
    {
        /// <summary>
        /// Only AboveSide and BelowSide map to a weld line; any other value makes WeldLine and
        /// WeldLineDrafter return null, and Analyze then returns false.
        /// </summary>
        private ElementPosition position;

        private string text;

        internal ElementPosition Position
        {
            get
            {
                return position;
            }
        }

        internal string Text
        {
            get
            {
                return text;
            }
        }

        internal virtual AssemblyWeldLine WeldLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.AboveLine;
                        case ElementPosition.BelowSide:
                            return Manager.Weld.BelowLine;
                    }
                }
                return null;
            }
        }

        internal WeldLineDrafter WeldLineDrafter
        {
            get
            {
                if (Manager.Symbol != null)
                {
                    switch (position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Symbol.AboveLine;
                        case ElementPosition.BelowSide:
                            return Manager.Symbol.BelowLine;
                    }
                }
                return null;
            }
        }

        internal WeldDimensionsDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, ElementType.Text)
        {
            this.position = position;
            text = string.Empty;
        }

        protected internal override bool Analyze()
        {
            // Dimensions are drawn at Default or Detailed precision, and only for a valid weld
            // whose selected line has a non-zero type; an empty subclass text makes Analyze return
            // false.
            if (Precision == WeldingSymbolPrecisionLevel.Default || Precision == WeldingSymbolPrecisionLevel.Detailed)
            {
                if (Weld != null && Weld.IsValid() && WeldLine != null && WeldLine.Type != 0)
                {
                    text = GetDimensionsText();
                    return !string.IsNullOrEmpty(text);
                }
            }
            return false;
        }

        protected internal abstract string GetDimensionsText();

        protected internal override double GetWidth()
        {
            if (Enabled)
            {
                // Width is the cached text's length times the font character width, e.g. 7
                // characters give 7 × FontSize.Width.
                return text.Length * Manager.FontSize.Width;
            }
            return 0.0;
        }

        protected internal override double GetHeight()
        {
            if (Enabled)
            {
                return Manager.FontSize.Height;
            }
            return 0.0;
        }

        protected internal override List<Path2D> GetPathsText()
        {
            if (Enabled && Bbox != null)
            {
                // The text is rebuilt here instead of reading the cached field, so
                // GetDimensionsText must return what it returned during Analyze for the curves to
                // match the measured width.
                string dimensionsText = GetDimensionsText();
                if (!string.IsNullOrEmpty(dimensionsText))
                {
                    List<Path2D> curves = TextHelper.GetCurves(dimensionsText, Manager.FontSize, FontStyle.Sharp);
                    if (curves != null && curves.Count > 0)
                    {
                        foreach (Path2D item in curves)
                        {
                            item.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));
                        }
                    }
                    // The curve list is returned as produced, so it can be null or empty when no
                    // curves come back for the text.
                    return curves;
                }
            }
            return null;
        }
    }
}
