/*
 * Computes the reference line of a welding symbol drawn to AWS A2.4. The manager's symbol supplies
 * the above and below line and shape drafters, whose box widths set how long each side of the
 * reference line must be. The line itself is one open segment across this drafter's own box and
 * adds no height.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    /// <summary>
    /// Reference line drafting based on AWS A2.4
    /// </summary>
    internal class ReferenceLineAWSDrafter : ReferenceLineDrafter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Parent manager</param>
        internal ReferenceLineAWSDrafter(WeldingSymbolManager manager) : base(manager)
        {
            // The drafter can only be built for a manager in AWS24 mode, so the overrides below
            // never need to check the mode again.
            if (Mode != WeldingSymbolRepresentationMode.AWS24)
            {
                throw new ArgumentException(jm.fwd(50836));
            }
        }

        /// <summary>
        /// Get Y dimension of drafter
        /// </summary>
        /// <returns></returns>
        protected internal override double GetHeight()
        {
            // In this representation the reference line adds no vertical extent to the symbol.
            return 0;
        }

        /// <summary>
        /// Get 2D curves of ReferenceLine
        /// </summary>
        /// <returns></returns>
        protected internal override List<Path2D> GetPathsCurves()
        {
            // A disabled drafter and a drafter without a box both return null, not an empty list.
            if (!Enabled)
            {
                return null;
            }
            if (Bbox != null)
            {
                List<Path2D> list = new List<Path2D>();
                // The segment joins the box's Min corner to its Max corner.
                Segment2D segment = new Segment2D(Bbox.Min, Bbox.Max);
                list.Add(new Path2D(segment, isOpened: true));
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
                num = 5.0 + Manager.Symbol.AboveLine.Bbox.Width + 5.0;
                if (Manager.Symbol.AboveShape != null && Manager.Symbol.AboveShape.Bbox != null)
                {
                    // The shape is counted only when an above line is present. A shape 8 wide then
                    // adds 8 + 5, so the earlier 30 becomes 43.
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
                num = 5.0 + Manager.Symbol.BelowLine.Bbox.Width + 5.0;
                if (Manager.Symbol.BelowShape != null && Manager.Symbol.BelowShape.Bbox != null)
                {
                    num += Manager.Symbol.BelowShape.Bbox.Width + 5.0;
                }
                if (Precision == WeldingSymbolPrecisionLevel.Detailed && Weld.Shape == AssemblyWeldShape.Staggered)
                {
                    num += Manager.FontSize.Width;
                }
            }
            return num;
        }
    }
}
