/*
 * Produces the length and pitch text of an intermittent weld shape, its placement box and its
 * outline paths, in every mode except ISO2553. Analyze checks the weld, the line, the shape and
 * the precision, and builds the text only when all of them pass. GetBoundingBox places a box of
 * the stored width and height to the right of the opposite line's weld-line symbol and above or
 * below the reference line. GetPathsText builds the text again, turns it into curves and moves
 * them to the minimum corner of Bbox. The shape line comes from the opposite side of the weld, as
 * in ShapeAWSDrafter.
 */
using g = ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using Jalvavel.Graphics.Text;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class ShapeDimensionsAWSDrafter : ShapeDimensionsDrafter
    {
        #region Propriétés internes

        /// <summary>
        /// Same swapped mapping as ShapeAWSDrafter: the above position reads ShapeBelowLine and the
        /// below position reads ShapeAboveLine. With no weld it returns null.
        /// </summary>
        internal override AssemblyWeldShapeLine ShapeLine
        {
            get
            {
                if (Manager.Weld != null)
                {
                    switch (Position)
                    {
                        case ElementPosition.AboveSide:
                            return Manager.Weld.ShapeBelowLine;

                        case ElementPosition.BelowSide:
                            return Manager.Weld.ShapeAboveLine;
                    }
                }
                return null;
            }
        }

        #endregion

        #region Constructeurs

        internal ShapeDimensionsAWSDrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // The base constructor runs first, so Mode can already be read here.
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(jm.fwd(50922));
        }

        #endregion

        #region Fonctions protégées internes

        /// <summary>
        /// Text is built only in detailed precision and only when a valid weld, a typed weld line,
        /// a non-continuous shape and a shape line with positive length and pitch all exist; any failure
        /// gives false.
        /// </summary>
        protected internal override bool Analyze()
        {
            if (Precision == WeldingSymbolPrecisionLevel.Detailed)
            {
                if (Weld != null && Weld.IsValid())
                {
                    if (WeldLine != null && WeldLine.Type != AssemblyWeldType.None)
                    {
                        if (Shape != AssemblyWeldShape.Continuous)
                        {
                            if (ShapeLine != null && ShapeLine.Length > 0 && ShapeLine.Pitch > 0)
                            {
                                // The result is kept in the text field. Analyze succeeds only if
                                // formatting produced a non-empty string.
                                text = GetDimensionsText();
                                return !string.IsNullOrEmpty(text);
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Dereferences ShapeLine without a null check, so callers need a shape line to exist. The
        /// length comes first, then a separator, then the pitch. Imperial units use feet-inch
        /// formatting with 2 and the global rounding setting. Other units use a numeric format
        /// string. For example, a length of 50 and a pitch of 150 in metric give the formatted 50,
        /// the separator and the formatted 150. When both values are zero, the result is empty.
        /// </summary>
        protected internal override string GetDimensionsText()
        {
            string str = string.Empty;

            if (ShapeLine.Length > 0)
            {
                string strValue;
                if (Manager.PartUnit == Unite.Imperial)
                    strValue = ConversionFunctions.SetPiedPouce(ShapeLine.Length, 2, g.Param.UnitRnd);
                else
                    strValue = ShapeLine.Length.ToString(jm.fwd(50914));

                // If the imperial conversion gives an empty string, a fixed fallback string takes
                // its place so that the length still shows.
                if (string.IsNullOrEmpty(strValue))
                    strValue = jm.fwd(50918);

                str += strValue;
            }

            if (ShapeLine.Pitch > 0)
            {
                // The separator is added only when a length part was written. A pitch on its own
                // has no leading separator.
                if (!string.IsNullOrEmpty(str) && ShapeLine.Length > 0)
                    str += jm.fwd(50943);

                string strValue;
                if (Manager.PartUnit == Unite.Imperial)
                    strValue = ConversionFunctions.SetPiedPouce(ShapeLine.Pitch, 2, g.Param.UnitRnd);
                else
                    strValue = ShapeLine.Pitch.ToString(jm.fwd(50914));

                if (string.IsNullOrEmpty(strValue))
                    strValue = jm.fwd(50918);

                str += strValue;
            }

            return str;
        }

        protected internal override ValvoNia.Cad.Geometry.Geometry2D.BoundingBox2D GetBoundingBox()
        {
            // Returns null when the element is disabled or has no positive size, so nothing is
            // placed.
            if (Enabled && width > 0 && height > 0)
            {
                ValvoNia.Cad.Geometry.Geometry2D.BoundingBox2D bbox = new ValvoNia.Cad.Geometry.Geometry2D.BoundingBox2D(new Point2D(0, 0), new Point2D(width, height));
                ElementPosition position = Position;

                // The box starts at the origin. It is shifted right to 2 units past the right edge
                // of the opposite line's weld-line symbol: Symbol.BelowLine for the above
                // position, and Symbol.AboveLine for the below position. It stays at x = 0 when
                // that symbol or its box is missing.
                if (position == ElementPosition.AboveSide)
                {
                    if (Manager.Symbol != null)
                        if (Manager.Symbol.BelowLine != null && Manager.Symbol.BelowLine.WeldLineSymbol != null && Manager.Symbol.BelowLine.WeldLineSymbol.Bbox != null)
                            bbox.TransformBy(new ValvoNia.Cad.Geometry.Geometry2D.Translation2D(new ValvoNia.Cad.Geometry.Geometry2D.Vector2D(Manager.Symbol.BelowLine.WeldLineSymbol.Bbox.Max.X + 2, 0)));
                }
                else if (position == ElementPosition.BelowSide)
                {
                    if (Manager.Symbol != null)
                        if (Manager.Symbol.AboveLine != null && Manager.Symbol.AboveLine.WeldLineSymbol != null && Manager.Symbol.AboveLine.WeldLineSymbol.Bbox != null)
                            bbox.TransformBy(new ValvoNia.Cad.Geometry.Geometry2D.Translation2D(new ValvoNia.Cad.Geometry.Geometry2D.Vector2D(Manager.Symbol.AboveLine.WeldLineSymbol.Bbox.Max.X + 2, 0)));
                }

                // In detailed precision, a staggered shape on the below side moves one font width
                // further right, so the below text sits offset from the above text.
                if (Precision == WeldingSymbolPrecisionLevel.Detailed && Position == ElementPosition.BelowSide && Weld.Shape == AssemblyWeldShape.Staggered)
                    bbox.TransformBy(new ValvoNia.Cad.Geometry.Geometry2D.Translation2D(new ValvoNia.Cad.Geometry.Geometry2D.Vector2D(Manager.FontSize.Width, 0)));

                position = Position;

                // The above-side box is lifted 1 unit. The below-side box is lowered by Height
                // plus 1, so its top ends 1 unit under the line. For example, with width 20,
                // height and Height 5, and a symbol Max.X of 8, the above box is (10,1)-(30,6) and
                // the below box is (10,-6)-(30,-1).
                if (position == ElementPosition.AboveSide)
                    bbox.TransformBy(new ValvoNia.Cad.Geometry.Geometry2D.Translation2D(new ValvoNia.Cad.Geometry.Geometry2D.Vector2D(0, 1)));
                else if (position == ElementPosition.BelowSide)
                    bbox.TransformBy(new ValvoNia.Cad.Geometry.Geometry2D.Translation2D(new ValvoNia.Cad.Geometry.Geometry2D.Vector2D(0, -Height - 1)));

                return bbox;
            }

            return null;
        }

        protected internal override List<Path2D> GetPathsText()
        {
            if (Enabled && Bbox != null)
            {
                string text = GetDimensionsText();
                if (!string.IsNullOrEmpty(text))
                {
                    // The curves are built at the origin in the manager's font size. The loop then
                    // moves each one by the minimum corner of Bbox to its place.
                    List<Path2D> paths = TextHelper.GetCurves(text, Manager.FontSize, Jalvavel.Graphics.Text.FontStyle.Sharp);

                    // Whatever GetCurves returned is passed on unchanged, including a null or
                    // empty list.
                    if (paths != null && paths.Count > 0)
                        foreach (Path2D path in paths)
                            path.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));

                    return paths;
                }
            }

            return null;
        }

        #endregion
    }
}
