/*
 * Produces the ISO 2553 dimension note for an intermittent or staggered weld: increment count,
 * segment length and pitch, in metric or imperial units. Analyze decides whether the note applies
 * and relies on GetDimensionsText, which GetPathsText also calls. GetBoundingBox places the note
 * beside the weld line symbol on its side of the reference line, and GetPathsText moves the text
 * outlines to that box's lower left corner. GetPathsText therefore needs Bbox to be set before it
 * returns any curves.
 */
namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using Jalvavel.Graphics.Text;
    using Enums = ValvoNia.Base.Enums;

    /// <summary>
    /// A weld line 'shape dimensions' drafter for ISO2553 representation mode of welding symbol.
    /// </summary>
    internal class ShapeDimensionsISODrafter : ShapeDimensionsDrafter
    {
        internal ShapeDimensionsISODrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            // A drafter built for any other representation mode fails here, so the ISO text rules
            // below only run in ISO 2553 mode.
            if (this.Mode != WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(nameof(this.Mode));
        }

        /// <summary>
        /// Returns zero when the drafter is disabled or the pitch is not positive.
        /// </summary>
        internal double GetFirstWidth()
        {
            if (this.Enabled && this.ShapeLine.Pitch > 0)
            {
                double length = this.ShapeLine.Pitch;
                // With the "###.#" format, a pitch of 150 gives "150" and 12.5 gives "12.5". A
                // value that rounds to zero gives an empty string.
                string str = length.ToString("###.#");

                if (this.Manager.PartUnit == Enums.Unite.Imperial) str = ConversionFunctions.SetPiedPouce(this.ShapeLine.Pitch, 2, Param.UnitRnd);
                // Turns a null from the imperial conversion into an empty string so that the
                // Length below cannot fail.
                str = (string.IsNullOrEmpty(str)) ? string.Empty : str;
                // This subtracts the pitch text plus four extra character widths from the full
                // width. For example, pitch 150 removes 7 × FontSize.Width.
                return this.GetWidth() - (str.Length + 4) * this.Manager.FontSize.Width;
            }

            return 0;
        }

        protected internal override bool Analyze()
        {
            // Every condition must hold. The text check below then rejects cases where formatting
            // gives nothing, such as tiny values that round to zero.
            if (this.Precision == WeldingSymbolPrecisionLevel.Detailed
                && this.Weld != null
                && this.Weld.IsValid()
                && this.WeldLine != null
                && this.WeldLine.Type != AssemblyWeldType.None
                && this.Shape != AssemblyWeldShape.Continuous
                && this.ShapeLine != null
                && this.ShapeLine.Length > 0
                && this.ShapeLine.Pitch > 0)
            {
                string text = this.GetDimensionsText();

                return !string.IsNullOrEmpty(text);
            }

            return false;
        }

        protected internal override string GetDimensionsText()
        {
            // The parts are added in order: count, " x ", length, then " zigzag" for staggered or
            // " while" for other shapes, then the pitch and " weld".
            string text = string.Empty;

            if (this.ShapeLine.NbIncrements > 0)
            {
                string nb = this.ShapeLine.NbIncrements.ToString("###.#");

                text += nb;
            }

            if (this.ShapeLine.Length > 0)
            {
                if (!string.IsNullOrEmpty(text) && this.ShapeLine.Length > 0)
                    text += " x ";

                double length = this.ShapeLine.Length;
                string str = length.ToString("###.#");

                if (this.Manager.PartUnit == Enums.Unite.Imperial) str = ConversionFunctions.SetPiedPouce(this.ShapeLine.Length, 2, Param.UnitRnd);
                str = (string.IsNullOrEmpty(str)) ? string.Empty : str;
                text += str;
            }

            if (this.ShapeLine.Pitch > 0)
            {
                // The shape word is added only when text already exists and the length is
                // positive. A note with only a pitch therefore has no shape word.
                if (!string.IsNullOrEmpty(text) && this.ShapeLine.Length > 0)
                {
                    if (this.Shape == AssemblyWeldShape.Staggered) text += " zigzag";
                    else text += " while";
                }

                double length = this.ShapeLine.Pitch;
                string str = length.ToString("###.#");

                if (this.Manager.PartUnit == Enums.Unite.Imperial) str = ConversionFunctions.SetPiedPouce(this.ShapeLine.Pitch, 2, Param.UnitRnd);
                str = (string.IsNullOrEmpty(str)) ? string.Empty : str;
                text = text + str + " weld";
            }

            return text;
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            // A null result means there is nothing to place. GetPathsText depends on this.
            if (this.Enabled && this.width > 0 && this.height > 0)
            {
                BoundingBox2D bbox = new BoundingBox2D(new Point2D(0, 0), new Point2D(this.width, this.height));
                ElementPosition position = this.Position;

                if (position == ElementPosition.AboveSide)
                {
                    // The box is moved right to 2 units past the right edge of the weld line
                    // symbol on the same side, if that symbol's box exists.
                    if (this.Manager.Symbol != null && this.Manager.Symbol.AboveLine != null && this.Manager.Symbol.AboveLine.WeldLineSymbol != null && this.Manager.Symbol.AboveLine.WeldLineSymbol.Bbox != null)
                        bbox.TransformBy(new Translation2D(new Vector2D(this.Manager.Symbol.AboveLine.WeldLineSymbol.Bbox.Max.X + 2, 0)));
                }
                else
                {
                    if (position == ElementPosition.BelowSide && this.Manager.Symbol != null && this.Manager.Symbol.BelowLine != null && this.Manager.Symbol.BelowLine.WeldLineSymbol != null && this.Manager.Symbol.BelowLine.WeldLineSymbol.Bbox != null)
                        bbox.TransformBy(new Translation2D(new Vector2D(this.Manager.Symbol.BelowLine.WeldLineSymbol.Bbox.Max.X + 2, 0)));
                }

                position = this.Position;

                if (position == ElementPosition.AboveSide)
                {
                    // Above-side text rises 1 unit. Below-side text is lowered by its Height plus
                    // 1, so that it hangs under the reference line.
                    bbox.TransformBy(new Translation2D(new Vector2D(0, 1)));
                }
                else
                {
                    if (position == ElementPosition.BelowSide)
                        bbox.TransformBy(new Translation2D(new Vector2D(0, -this.Height - 1)));
                }

                // When the two sides have different weld types, the below-side note drops 2 more
                // units. Example: width 30, Height 5, symbol max X 10 gives X from 12 to 42, Y
                // from -6 to -1, then Y from -8 to -3.
                if (this.Position == ElementPosition.BelowSide && this.Manager.Symbol.AboveLine != null && this.Manager.Symbol.BelowLine != null && this.Manager.Symbol.AboveLine.WeldLine != null && this.Manager.Symbol.BelowLine.WeldLine != null && this.Manager.Symbol.AboveLine.WeldLine.Type != this.Manager.Symbol.BelowLine.WeldLine.Type)
                {
                    bbox.TransformBy(new Translation2D(new Vector2D(0, -2)));
                }

                return bbox;
            }

            return null;
        }

        protected internal override List<Path2D> GetPathsText()
        {
            // Without a box there is no anchor point, so no curves are returned.
            if (this.Enabled && this.Bbox != null)
            {
                string text = this.GetDimensionsText();

                if (!string.IsNullOrEmpty(text))
                {
                    List<Path2D> curves = TextHelper.GetCurves(text, this.Manager.FontSize, FontStyle.Sharp);

                    if (curves != null && curves.Count > 0)
                    {
                        // * By default, the lower left corner of first text disposed at the symbol zero.
                        foreach (Path2D path in curves)
                            path.TransformBy(new Translation2D(new Vector2D(this.Bbox.Min)));
                    }

                    return curves;
                }
            }

            return null;
        }
    }
}
