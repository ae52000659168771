/*
 * Draws the tail mark of a welding symbol as a two-segment angle sized from the symbol height.
 * Analyze enables it only at detailed precision, with a valid weld whose tail has reference text,
 * an NDT inspection or a process. GetBoundingBox places the box after the reference line on Left,
 * or after the sibling tail text on Right. GetPathsCurves then scales a unit shape into that box,
 * mirrors it on Right and moves it to the box minimum. The ISO and AWS subclasses differ only in
 * which mode they accept.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam3D.WeldingSymbol
{
    internal abstract class TailSymbolDrafter : ElementDrafter
    {
        internal AssemblyWeldTail Tail
        {
            get { return (Manager.Weld != null ? Manager.Weld.Tail : null); }
        }

        /// <summary>
        /// Reaches the parent tail drafter through the manager's symbol, so GetBoundingBox can read
        /// the sibling text's box.
        /// </summary>
        internal TailDrafter TailDrafter
        {
            get { return (Manager.Symbol != null) ? Manager.Symbol.Tail : null; }
        }
        #region Constructors

        internal TailSymbolDrafter(WeldingSymbolManager manager)
            : base(manager, ElementType.Path)
        {
            
        }
        #endregion

        #region Methods
        protected internal override bool Analyze()
        {
            if (Precision == WeldingSymbolPrecisionLevel.Detailed && Weld != null && Weld.IsValid() && Tail != null)
            {
                // Returns false unless at least one of reference text, NDT inspection or process
                // is set, so a tail with none of them draws nothing.
                if (!(!String.IsNullOrEmpty(Tail.ReferenceText) || Tail.NdtInspection != AssemblyWeldNdtInspection.None || Tail.Process != AssemblyWeldProcess.None))
                    return false;
                return true;
            }
            return false;
        }

        protected internal override double GetWidth()
        {
            // The width is half the symbol height: a height of 10 gives a 5 by 10 box.
            return Enabled ? (Manager.Symbol.SymbolHeight / 2.0) : 0.0;
        }

        protected internal override double GetHeight()
        {
            return Enabled ? Manager.Symbol.SymbolHeight : 0.0;
        }

        protected internal override BoundingBox2D GetBoundingBox()
        {
            if (Enabled && width > 0 && height > 0)
            {
                // The box starts at x 0 and is centred on y 0: width 5 and height 10 give corners
                // (0,-5) and (5,5).
                BoundingBox2D returnValue = new BoundingBox2D(new Point2D(0, -height / 2), new Point2D(width, height / 2));
               ArrowLocation loc = Manager.Location;
                switch (loc)
                {
                    case ArrowLocation.Left:
                        // On the left the tail sits after the reference line's right end; with no
                        // reference line box it stays at x 0.
                        if (Manager.Symbol.ReferenceLine != null && Manager.Symbol.ReferenceLine.Bbox != null)
                            returnValue.TransformBy(new Translation2D(new Vector2D(Manager.Symbol.ReferenceLine.Bbox.Max.X, 0)));
                        break;
                    case ArrowLocation.Right:
                        // On the right the box moves past the tail text width plus a gap of 2, so
                        // a text width of 20 makes it start at x 22.
                        if (TailDrafter.TailText != null && TailDrafter.TailText.Bbox != null && TailDrafter.TailText.Bbox.Width > 0)
                            returnValue.TransformBy(new Translation2D(new Vector2D(TailDrafter.TailText.Bbox.Width + 2, 0)));
                        break;
                }

                return returnValue;
            }
            return null;
        }

        protected internal override List<Path2D> GetPathsCurves()
        {
            if (Enabled && Bbox != null)
            {
                List<Path2D> returnValue = CreateSymbolPaths();
                if (returnValue != null)
                {
                    switch (Manager.Location)
                    {
                        case ArrowLocation.Right:
                            if (returnValue.Count > 0)
                            {
                                foreach (Path2D path in returnValue)
                                {
                                    // The shift by the box width brings an x-flipped shape back
                                    // into the range 0 to width, so the tip faces the other way.
                                    path.TransformBy(Mirror2D.Vertical);
                                    path.TransformBy(new Translation2D(new Vector2D(Bbox.Width, 0)));
                                }
                            }
                            break;
                    }
                    foreach (Path2D path in returnValue)
                    {
                        // Every path then moves to the box minimum; because Bbox.Min has y equal
                        // to -height/2, the shape built from 0 to height ends up centred on the
                        // line.
                        path.TransformBy(new Translation2D(new Vector2D(Bbox.Min)));
                    }
                }
                return returnValue;
            }
            return null;
        }

        protected internal List<Path2D> CreateSymbolPaths()
        {
            Path2D path = new Path2D(true);

            List<Path2D> returnValue = new List<Path2D>();
            
            // The shape is drawn in a 100 by 100 unit square, from the top right to the middle
            // left and down to the bottom right, so its tip is at x 0.
            path.Curves.Add(new Segment2D(new Point2D(100.0, 100.0), new Point2D(0.0, 50.0)));
            path.Curves.Add(new Segment2D(new Point2D(0.0, 50.0), new Point2D(100.0, 0.0)));

            // The scale maps the unit square onto the box: a 5 by 10 box gives factors of 0.05 and
            // 0.1, with the tip at (0,5) and the ends at (5,10) and (5,0).
            Scale2D scale = new Scale2D(Bbox.Width/100, Bbox.Height/100);
            path.UpdateCurves(true);
            returnValue.Add(path);

            foreach (Path2D i in returnValue) { i.TransformBy(scale); }
            return returnValue;
        }
        #endregion
    }

    internal class TailSymbolISODrafter : TailSymbolDrafter
    {
        #region Constructors
        internal TailSymbolISODrafter(WeldingSymbolManager manager)
            : base(manager)
        {
            // Rejects any mode other than ISO2553.
            if (Mode != WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(GetErrorMessage());
        }
        #endregion
    }

    internal class TailSymbolAWSDrafter : TailSymbolDrafter
    {
        #region Constructors
        internal TailSymbolAWSDrafter(WeldingSymbolManager manager)
            : base(manager)
        {
            // Rejects ISO2553, so every other mode is accepted here.
            if (Mode == WeldingSymbolRepresentationMode.ISO2553)
                throw new ArgumentException(GetErrorMessage());
        }
        #endregion
    }
}
