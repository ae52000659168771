/*
 * Produces the size text for one weld line in ISO2553 mode and places its box beside the reference
 * line. The text joins the weld size and the bracketed effective throat, each formatted with the
 * length format, or as feet and inches for imperial parts. The box sits 5 units right of the
 * origin, just above or just below the line depending on position. It is moved further for the
 * tail, and for the below side when the two sides have different weld types.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal class WeldDimensionsISODrafter : WeldDimensionsDrafter
    {
        internal WeldDimensionsISODrafter(WeldingSymbolManager manager, ElementPosition position)
            : base(manager, position)
        {
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException();
            }
        }

        protected internal override string GetDimensionsText()
        {
            string text = string.Empty;
            // Assuming the length format prints them as 6 and 4.2, size 6 with throat 4.2 gives
            // "6/(4.2)" and throat alone gives "(4.2)"; with neither, the result is empty and
            // Analyze returns false.
            if (WeldLine.Size > 0.0)
            {
                string text2 = WeldLine.Size.ToString(MeasurementResource.SymbolWelding_LenghValue);
                if (base.Manager.PartUnit == Unite.Imperial)
                {
                    text2 = ConversionFunctions.SetPiedPouce(WeldLine.Size, 2, Param.UnitRnd);
                }
                // An empty formatted size is replaced by the unavailable-measure text, so
                // something is still written for a positive size.
                if (string.IsNullOrEmpty(text2))
                {
                    text2 = MeasurementResource.MeasureUnavailableValue;
                }
                text += text2;
            }
            if (WeldLine.EffectiveThroat > 0.0)
            {
                // The slash is added only when a size was written before the throat.
                if (!string.IsNullOrEmpty(text) && WeldLine.Size > 0.0)
                {
                    text += "/";
                }
                string text3 = "(" + WeldLine.EffectiveThroat.ToString(MeasurementResource.SymbolWelding_LenghValue) + ")";
                if (base.Manager.PartUnit == Unite.Imperial)
                {
                    text3 = "(" + ConversionFunctions.SetPiedPouce(WeldLine.EffectiveThroat, 2, Param.UnitRnd) + ")";
                }
                if (string.IsNullOrEmpty(text3))
                {
                    text3 = MeasurementResource.MeasureUnavailableValue;
                }
                text += text3;
            }
            return text;
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            BoundingBox2D boundingBox2D = null;
            if (Enabled && width > 0.0 && height > 0.0)
            {
                boundingBox2D = new BoundingBox2D(new Point2D(0.0, 0.0), new Point2D(width, height));
                ElementPosition position = Position;
                if (position == ElementPosition.AboveSide)
                {
                    // Above side: 5 right and 1 up, so the bottom edge sits 1 unit over the line.
                    boundingBox2D.TransformBy(new Translation2D(new Vector2D(5.0, 1.0)));
                }
                else if (position == ElementPosition.BelowSide)
                {
                    // Below side: moved down by its height plus 1, so its top edge sits 1 under
                    // the line; e.g. height 2.5 spans y from -3.5 to -1.
                    boundingBox2D.TransformBy(new Translation2D(new Vector2D(5.0, (0.0 - Height) - 1.0)));
                }
                // With the arrow on the right, the text is moved right by the tail's width.
                if (base.Manager.Location == ArrowLocation.Right && base.Manager.Symbol.Tail != null && base.Manager.Symbol.Tail.Bbox != null && base.Manager.Symbol.Tail.Bbox.Width > 0.0)
                {
                    boundingBox2D.TransformBy(new Translation2D(new Vector2D(base.Manager.Symbol.Tail.Bbox.Width, 0.0)));
                }
                if (position == ElementPosition.BelowSide && base.Manager.Symbol.AboveLine != null && base.Manager.Symbol.BelowLine != null && base.Manager.Symbol.AboveLine.WeldLine.Type != base.Manager.Symbol.BelowLine.WeldLine.Type)
                {
                    // Different weld types on the two sides drop the below text another 2 units,
                    // e.g. from the span -3.5 to -1 down to -5.5 to -3.
                    boundingBox2D.TransformBy(new Translation2D(new Vector2D(0.0, -2.0)));
                }
                return boundingBox2D;
            }
            return null;
        }
    }
}
