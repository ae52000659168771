/*
 * Builds an ordered list of line and arc entities from a 3D path lying on a planar surface and
 * writes that list as text. LoadFromPath first simplifies a clone of the path, then maps each
 * resulting curve to an EwxLine or EwxArc and appends it to the named contour. ToString joins the
 * entries with commas and line breaks.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.DDX.Entity
{
    class EwxContour
    {
        private string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Segments are kept in path order; LoadFromPath appends without clearing, so calling it
        /// twice concatenates both paths.
        /// </summary>
        private List<EwxLine> contour;
        public List<EwxLine> Contour
        {
            get
            {
                return contour;
            }
            set
            {
                contour = value;
            }
        }

        public EwxContour(string name)
        {
            this.name = name;
            contour = new List<EwxLine>();
        }


        public override string ToString()
        {
            string s = name + "Contour" + Environment.NewLine;
            // Every entry but the last is followed by a comma and a new line, so a single-entry
            // contour has no comma and an empty one prints only the header and the closing brace.
            for (int i = 0; i < contour.Count; i++)
            {
                if (i != contour.Count - 1)
                {
                    s += contour[i].ToString() + ",";
                    s += Environment.NewLine;
                }
                else
                    s += contour[i].ToString();
            }

            s += Environment.NewLine + "}";
            return s;
        }


        public void LoadFromPath(PlanarSurface ps, Path3D path, bool reverse = false)
        {
            EwxLine line;

            // Path3D simplified with surface
            // To have only Line and Arcs
            Path3D pathClone = path.Clone() as Path3D;
            // Simplification runs on the clone so that the caller's path is not modified by it.
            Cam3DHelper.SimplifyPath(ps, pathClone, null,
                new Cam3DSimplifyingOptions()
                {                    
                    ArcOrientationMethod = SimplifiedArcOrientation.Consecutiv,
                    ArcSplittingMethod = SimplifiedArcSplitting.UniqueArc,
                });

            // Curves of any type other than line, arc or circle are skipped without being
            // recorded.
            foreach(var crv in pathClone.Curves)
            {
                if(crv.CurveType == Geometry.CurveType.Line)
                {
                    line = new EwxLine()
                    {
                        P0 = new EwxPoint("p0", crv.StartPoint),
                        P1 = new EwxPoint("p1", crv.EndPoint)
                    };
                    contour.Add(line);
                }
                else if(crv.CurveType == Geometry.CurveType.Arc)
                {
                     Arc3D arc = crv as Arc3D;
                    // CW is the negation of IsTrigo; reverse flips only this flag, while the start
                    // and end points keep the path's order.
                    bool cwValue = !arc.IsTrigo();
                    if (reverse)
                        cwValue = !cwValue;

                    var aarc = new EwxArc()
                    {
                        P0 = new EwxPoint("p0", crv.StartPoint),
                        P1 = new EwxPoint("p1", crv.EndPoint),
                        Center = new EwxPoint("c", arc.Center),
                        CW = cwValue
                    };
                    contour.Add(aarc);
                }
                else if (crv.CurveType == Geometry.CurveType.Circle)
                {
                    Circle3D circle = crv as Circle3D;
                    // A circle becomes an arc whose CW flag is always true, whatever the circle's
                    // orientation or the reverse argument.
                    var aarc = new EwxArc()
                    {
                        P0 = new EwxPoint("p0", crv.StartPoint),
                        P1 = new EwxPoint("p1", crv.EndPoint),
                        Center = new EwxPoint("c", circle.Center),
                        CW = true,
                    };
                    contour.Add(aarc);
                }
            }
        }
    }
}
