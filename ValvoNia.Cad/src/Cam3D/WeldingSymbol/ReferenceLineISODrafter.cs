/*
 * Computes the reference line of a welding symbol drawn to ISO 2553. When the above and below weld
 * lines are both set and of the same type, it draws one segment and adds no height. When the
 * symbol has both sides but their weld line types differ, or either weld line is missing,
 * GetHeight reserves 2 units and GetPathsCurves draws a solid top line over a dashed bottom one.
 * The side lengths come from the above and below line and shape box widths, with margins of 5.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Reference line drafting based on ISO 2553
    /// </summary>
    internal class ReferenceLineISODrafter : ReferenceLineDrafter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Parent manager</param>
        internal ReferenceLineISODrafter(WeldingSymbolManager manager) : base(manager)
        {
            // Construction fails unless the manager is in ISO2553 mode.
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
            {
                throw new ArgumentException(jm.fwd(50844));
            }
        }

        /// <summary>
        /// Get Y dimension of drafter
        /// </summary>
        /// <returns></returns>
        protected internal override double GetHeight()
        {
            if (!Enabled)
            {
                return 0;
            }
            // With only one side present, or neither, no extra height is reserved, even though a
            // dashed line may still be drawn.
            if (Manager.Symbol.AboveLine != null && Manager.Symbol.BelowLine != null)
            {
                if (Manager.Symbol.AboveLine.WeldLine != null && Manager.Symbol.BelowLine.WeldLine != null)
                {
                    if (Manager.Symbol.AboveLine.WeldLine.Type == Manager.Symbol.BelowLine.WeldLine.Type)
                    {
                        return 0;
                    }
                }
                // The 2 units are reserved here when both sides are present but their weld line
                // types differ or either weld line is missing.
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Get 2D curves of ReferenceLine
        /// </summary>
        /// <returns></returns>
        protected internal override List<Path2D> GetPathsCurves()
        {
            if (!Enabled)
            {
                return null;
            }
            if (Bbox != null)
            {
                List<Path2D> list = new List<Path2D>();
                // With no above line the result is an empty list, not null.
                if (Manager.Symbol.AboveLine != null)
                {
                    // This compares WeldLine Type values, as GetHeight does, so the two methods
                    // agree on whether a dashed line is drawn.
                    if (Manager.Symbol.BelowLine == null || Manager.Symbol.AboveLine.WeldLine == null || Manager.Symbol.BelowLine.WeldLine == null || Manager.Symbol.AboveLine.WeldLine.Type != Manager.Symbol.BelowLine.WeldLine.Type)
                    {
                        // The solid line runs along the top edge of the box, at Bbox.Max.Y.
                        Segment2D segment2D = new Segment2D(new Point2D(Bbox.Min.X, Bbox.Max.Y), new Point2D(Bbox.Max.X, Bbox.Max.Y));
                        list.Add(new Path2D(segment2D, isOpened: true));
                        double num = 0.0;
                        // Dashes 4 long start every 6 along the bottom edge, leaving gaps of 2,
                        // and the last one is cut at the box width. For a width of 15 the dashes
                        // span 0–4, 6–10 and 12–15. A zero width draws no dashes.
                        while (num < Bbox.Width)
                        {
                            Segment2D dashSegment = new Segment2D(new Point2D(num + Bbox.Min.X, Bbox.Min.Y), new Point2D((num + 4.0 <= Bbox.Width) ? (num + 4.0 + Bbox.Min.X) : (Bbox.Width + Bbox.Min.X), Bbox.Min.Y));
                            list.Add(new Path2D(dashSegment, isOpened: true));
                            num += 6.0;
                        }
                    }
                    else
                    {
                        // When the weld line types match, one segment runs from corner to corner
                        // of the box.
                        Segment2D segment2D2 = new Segment2D(Bbox.Min, Bbox.Max);
                        list.Add(new Path2D(segment2D2, isOpened: true));
                    }
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Get extra length for an above ReferenceLine
        /// </summary>
        /// <returns></returns>
        protected internal override double GetAboveLength()
        {
            double num = 0.0;
            if (Manager.Symbol.AboveLine != null && Manager.Symbol.AboveLine.Bbox != null)
            {
                // A margin of 5 sits on each side of the above line's width, so a width of 20
                // gives 30.
                num = 5.0 + Manager.Symbol.AboveLine.Bbox.Width + 5.0;
                if (Manager.Symbol.AboveShape != null && Manager.Symbol.AboveShape.Bbox != null)
                {
                    // The shape counts only when an above line exists. A shape 8 wide then raises
                    // 30 to 43.
                    num += Manager.Symbol.AboveShape.Bbox.Width + 5.0;
                }
            }
            return num;
        }

        /// <summary>
        /// Get extra length for a below ReferenceLine
        /// </summary>
        /// <returns></returns>
        protected internal override double GetBelowLength()
        {
            double num = 0.0;
            if (Manager.Symbol.BelowLine != null && Manager.Symbol.BelowLine.Bbox != null)
            {
                // This is the same margin rule as the above side. Unlike the AWS drafter, it has
                // no extra width for staggered welds.
                num = 5.0 + Manager.Symbol.BelowLine.Bbox.Width + 5.0;
                if (Manager.Symbol.BelowShape != null && Manager.Symbol.BelowShape.Bbox != null)
                {
                    num += Manager.Symbol.BelowShape.Bbox.Width + 5.0;
                }
            }
            return num;
        }
    }
}
