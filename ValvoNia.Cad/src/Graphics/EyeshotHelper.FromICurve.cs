/*
 * Converts curve geometry in both directions between Eyeshot entities and the ValvoNia Geometry3D
 * types. FromICurve picks a From* converter based on the curve's runtime type, and the To* methods
 * build Eyeshot lines, linear paths, circles, arcs and ellipses from the matching 3D objects.
 * Points and planes pass through the ToPoint3D/FromPoint3D and ToPlane/FromPlane helpers of this
 * partial class. Every converter throws on a null argument or a null required member. Most then
 * wrap construction in a try/catch that logs and returns null, and, except FromLine, carry
 * attached data across: ObjectData goes to EntityData outward and EntityData to ObjectData inward.
 */
using System;
using devDept.Eyeshot;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Base;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {

        #region == Curve ==========================================================================
        /// <summary>
        /// Convert a devDept.Eyeshot.Entities.ICurve into a ValvoNia.Cad.Geometry.Geometry3d.ICurve3D
        /// </summary>
        /// <param name="iCurve">devDept.Eyeshot.Entities.ICurve</param>
        /// <returns>A ValvoNia.Cad.Geometry.Geometry3d.ICurve3D object</returns>
        public static ICurve3D FromICurve(this devDept.Eyeshot.Entities.ICurve iCurve)
        {
            if (iCurve == null)
            {
                throw new ArgumentNullException("Impossible to transform a  null ICurve");
            }
            // Tests run top to bottom and the first matching type wins, so an entity that
            // satisfies several of these checks goes to the earliest one; moving a branch changes
            // which converter handles such entities.
            if (iCurve is devDept.Eyeshot.Entities.Line)
            {
                return FromLine((devDept.Eyeshot.Entities.Line)iCurve);
            }
            else if (iCurve is devDept.Eyeshot.Entities.Arc)
            {
                return FromArc((devDept.Eyeshot.Entities.Arc)iCurve);
            }
            else if (iCurve is devDept.Eyeshot.Entities.Circle)
            {
                return FromCircle((devDept.Eyeshot.Entities.Circle)iCurve);
            }
            else if (iCurve is devDept.Eyeshot.Entities.EllipticalArc)
            {
                return FromEllipticalArc((devDept.Eyeshot.Entities.EllipticalArc)iCurve);
            }
            else if (iCurve is devDept.Eyeshot.Entities.Ellipse)
            {
                return FromEllipse((devDept.Eyeshot.Entities.Ellipse)iCurve);
            }
            else if (iCurve is devDept.Eyeshot.Entities.Curve)
            {
                return FromCurve((devDept.Eyeshot.Entities.Curve)iCurve);
            }
            else if (iCurve is devDept.Eyeshot.Entities.CompositeCurve)
            {
                // From this entry point the composite converter always receives null as its second
                // argument.
                return FromCompositeCurve((devDept.Eyeshot.Entities.CompositeCurve)iCurve, null);
            }
            else if (iCurve is devDept.Eyeshot.Entities.LinearPath)
            {
                return FromLinearPath((devDept.Eyeshot.Entities.LinearPath)iCurve);
            }

            // Any curve type not listed yields null rather than an exception, so callers must
            // check the result before using it.
            return null;
        }

        #endregion

        #region == Line3D =========================================================================
        /// <summary>
        /// Convert a Segment3D into a devDept.Eyeshot.Entities.Line
        /// </summary>
        /// <param name="segment3D">Segment3D</param>
        /// <returns>A devDept.Eyeshot.Entities.Line object</returns>
        public static devDept.Eyeshot.Entities.Line ToLine(Segment3D segment3D)
        {
            if (segment3D == null)
            {
                throw new ArgumentNullException("Impossible to transform a  null line");
            }
            // Both endpoints must exist before conversion; after this point only a failure inside
            // the conversion can produce null.
            if (segment3D.P0 == null || segment3D.P1 == null)
            {
                throw new ArgumentException("Impossible to transform a  null line");
            }

            devDept.Eyeshot.Entities.Line line = null;
            // Conversion failures are logged and swallowed, so once the argument checks pass the
            // method returns null instead of throwing.
            try
            {
                line = new devDept.Eyeshot.Entities.Line(ToSegment3D(segment3D));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // Attached data is assigned only when the line was actually built; a failed conversion
            // returns null with nothing attached.
            if (line != null && segment3D.ObjectData != null)
                line.EntityData = segment3D.ObjectData;


            return line;
        }

        /// <summary>
        /// Convert a devDept.Eyeshot.Entities.Line into a ValvoNia.Cad.Geometry.Geometry3d.Segment3D
        /// </summary>
        /// <param name="line">devDept.Eyeshot.Entities.Line</param>
        /// <returns>A ValvoNia.Cad.Geometry.Geometry3d.Segment3D object</returns>
        public static Segment3D FromLine(devDept.Eyeshot.Entities.Line line)
        {
            if (line == null)
            {
                throw new ArgumentNullException("Impossible to transform a  null line");
            }
            if (line.StartPoint == null || line.EndPoint == null)
            {
                throw new ArgumentException("Impossible to transform a  null line");
            }
            // There is no try/catch here, so an exception from FromPoint3D reaches the caller, and
            // the line's EntityData is not carried over to the segment.
            return new Segment3D(FromPoint3D(line.StartPoint), FromPoint3D(line.EndPoint));
        }

        #endregion

        #region == LinearPath3D ===================================================================
        /// <summary>
        /// Convert a Path3D into a devDept.Eyeshot.Entities.LinearPath
        /// </summary>
        /// <param name="path3D">Path3D</param>
        /// <returns>A devDept.Eyeshot.Entities.LinearPath object</returns>
        public static devDept.Eyeshot.Entities.LinearPath ToLinearPath(Path3D path3D)
        {
            if (path3D == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Path3D to a null LinearPath");
            }
            // An empty curve list throws, whereas a list containing non-segment curves returns
            // null just below; callers see two different outcomes.
            if (path3D.Curves == null || path3D.Curves.Count == 0)
            {
                throw new ArgumentException("Impossible to transform a null Path3D to a null LinearPath");
            }

            // Only a path made entirely of segments can become a polyline; any other curve in it
            // makes the method return null without throwing.
            if (path3D.ContainSegmentsOnly() == false)
            {
                return null;
            }
            devDept.Eyeshot.Entities.LinearPath linearPath = null;
            try
            {
                // N curves need N+1 vertices: vertex 0 is the first curve's start and vertex i+1
                // is curve i's end, so segments A-B, B-C, C-D give A, B, C, D. Start points after
                // the first are never read, so a gap between consecutive segments is closed
                // silently by joining one segment's end to the next segment's end.
                linearPath = new devDept.Eyeshot.Entities.LinearPath(path3D.Curves.Count + 1);
                for (int i = 0; i < path3D.Curves.Count; i++)
                {
                    if (i == 0)
                        linearPath.Vertices[0] = ToPoint3D(path3D.Curves[0].StartPoint);
                    linearPath.Vertices[i + 1] = ToPoint3D(path3D.Curves[i].EndPoint);
                }
            }
            catch (Exception ex)
            {
                // linearPath was assigned before the loop, so if a vertex conversion throws, the
                // partly filled path is still returned with its remaining vertices unset.
                Log.WriteLog(ex);
            }
            if (linearPath != null && path3D.Curves.Count > 0)
            {
                if (path3D.ObjectData != null)
                    linearPath.EntityData = path3D.ObjectData;
            }
            return linearPath;
        }

        /// <summary>
        /// Convert a devDept.Eyeshot.Entities.LinearPath into a ValvoNia.Cad.Geometry.Geometry3d.Path3D
        /// </summary>
        /// <param name="linearPath">devDept.Eyeshot.Entities.LinearPath</param>
        /// <returns>A ValvoNia.Cad.Geometry.Geometry3d.Path3D object</returns>
        public static Path3D FromLinearPath(devDept.Eyeshot.Entities.LinearPath linearPath)
        {
            if (linearPath == null)
            {
                throw new ArgumentNullException("Impossible to transform a null LinearPath to a null Path3D");
            }
            // An empty vertex array throws, but a single vertex passes this check.
            if (linearPath.Vertices == null || linearPath.Vertices.Length == 0)
            {
                throw new ArgumentException("Impossible to transform a null LinearPath to a null Path3D");
            }

            Path3D path3D = null;
            try
            {
                path3D = new Path3D();
                // Each pair of consecutive vertices becomes one Segment3D, so 4 vertices give 3
                // segments and a single vertex gives an empty Path3D.
                for (int i = 0; i < linearPath.Vertices.Length - 1; i++)
                {
                    Segment3D segment3D = new Segment3D(FromPoint3D(linearPath.Vertices[i]), FromPoint3D(linearPath.Vertices[i + 1]));
                    path3D.Curves.Add(segment3D);
                }
            }
            catch (Exception ex)
            {
                // A failure partway through is logged, and the path holding the segments built so
                // far is still returned.
                Log.WriteLog(ex);
            }
            // Attached data is copied only when at least one segment exists, so a one-vertex path
            // comes back empty and without ObjectData.
            if (path3D != null && path3D.Curves.Count > 0)
            {
                if (linearPath.EntityData != null)
                    path3D.ObjectData = linearPath.EntityData;
            }
            return path3D;
        }
        #endregion

        #region == Circle3D =======================================================================
        /// <summary>
        /// Convert a Circle3D into a devDept.Eyeshot.Entities.Circle
        /// </summary>
        /// <param name="circle3D">Circle3D</param>
        /// <returns>A devDept.Eyeshot.Entities.Circle object</returns>
        public static devDept.Eyeshot.Entities.Circle ToCircle(Circle3D circle3D)
        {
            if (circle3D == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Circle3D to a null Circle");
            }
            if (circle3D.Plane == null || circle3D.Center == null)
            {
                throw new ArgumentException("Impossible to transform a null Circle3D to a null Circle");
            }

            devDept.Eyeshot.Entities.Circle circle = null;
            try
            {
                // Plane, center and radius map one to one; an exception from the helpers or the
                // constructor is logged and null is returned.
                circle = new devDept.Eyeshot.Entities.Circle(ToPlane(circle3D.Plane), ToPoint3D(circle3D.Center), circle3D.Radius);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (circle != null && circle3D.ObjectData != null)
                circle.EntityData = circle3D.ObjectData;
            return circle;
        }

        /// <summary>
        /// Convert a devDept.Eyeshot.Entities.Circle into a ValvoNia.Cad.Geometry.Geometry3d.Circle3D
        /// </summary>
        /// <param name="circle">devDept.Eyeshot.Entities.Circle</param>
        /// <returns>A ValvoNia.Cad.Geometry.Geometry3d.Circle3D object</returns>
        public static Circle3D FromCircle(devDept.Eyeshot.Entities.Circle circle)
        {
            if (circle == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Circle to a null Circle3D");
            }
            if (circle.Plane == null || circle.Center == null)
            {
                throw new ArgumentException("Impossible to transform a null Circle to a null Circle3D!");
            }

            Circle3D circle3D = null;
            try
            {
                // This mirrors ToCircle: plane, center and radius map directly, and no parameter
                // domain is involved.
                circle3D = new Circle3D(FromPlane(circle.Plane), FromPoint3D(circle.Center), circle.Radius);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (circle3D != null && circle.EntityData != null)
                circle3D.ObjectData = circle.EntityData;
            return circle3D;
        }

        #endregion

        #region == Arc3D ==========================================================================
        /// <summary>
        /// Convert a Arc3D into a devDept.Eyeshot.Entities.Arc
        /// </summary>
        /// <param name="arc3D">Arc3D</param>
        /// <returns>A devDept.Eyeshot.Entities.Arc object</returns>
        public static devDept.Eyeshot.Entities.Arc ToArc(Arc3D arc3D)
        {
            if (arc3D == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Arc3D to a null Arc");
            }
            if (arc3D.Plane == null || arc3D.Center == null)
            {
                throw new ArgumentException("Impossible to transform a null Arc3D to a null Arc");
            }

            // t0 and t1 start as the Arc3D domain and are rewritten below. Angle tests compare
            // against ±π with a 0.01 tolerance, and length tests compare against π with 0.05 in
            // most branches and 0.01 in one. Each case either shifts one or both ends by 2π or
            // keeps them.
            double t0 = arc3D.Domain.T0;
            double t1 = arc3D.Domain.T1;
            // Increasing domain: a start at or near π shifts both ends down by 2π, so T0 = π, T1 =
            // 3π/2 becomes −π to −π/2.
            if (arc3D.Domain.IsIncreasing)
            {
                // changement de sens de trigo
                if (arc3D.Domain.T0 >= Math.PI || Math.Abs(arc3D.Domain.T0 - Math.PI) < 0.01)
                {
                    t0 = arc3D.Domain.T0 - 2 * Math.PI; t1 = arc3D.Domain.T1 - 2 * Math.PI;
                }
                else if (arc3D.Domain.T1 >= Math.PI || Math.Abs(arc3D.Domain.T1 - Math.PI) < 0.01)
                {
                    // When the end reaches π and the start sits at −π, only the start moves up by
                    // 2π. The remaining cases keep the domain as it is.
                    if (arc3D.Domain.T0 == -Math.PI || Math.Abs(-Math.PI - arc3D.Domain.T0) < 0.01)
                    {
                        t0 = arc3D.Domain.T0 + 2 * Math.PI;
                        t1 = arc3D.Domain.T1;
                    }
                    else if (Math.Abs(Math.PI - arc3D.Domain.Length) < 0.05)
                    { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1; }
                    else
                    { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1; }
                }
                else
                {
                    // End below π with the start at −π: the start moves up by 2π, and if the end
                    // is not positive it moves as well, so T0 = −π, T1 = −π/2 becomes π to 3π/2.
                    if (arc3D.Domain.T0 == -Math.PI || Math.Abs(-Math.PI - arc3D.Domain.T0) < 0.01)
                    {
                        t0 = arc3D.Domain.T0 + 2 * Math.PI;
                        if (t1 <= 0)
                        {
                            t1 = arc3D.Domain.T1 + 2 * Math.PI;
                            t0 = arc3D.Domain.T0 + 2 * Math.PI;
                        }
                    }
                    else if (Math.Abs(Math.PI - arc3D.Domain.Length) < 0.01)
                    { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1; }
                    else
                    { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1; }
                }
            }
            else
            {
                // parametre d'origine mais dans le sens horaire, on passe en negatif
                if (arc3D.Domain.T1 >= Math.PI || Math.Abs(arc3D.Domain.T1 - Math.PI) < 0.01)
                { t0 = arc3D.Domain.T1 - 2 * Math.PI; t1 = arc3D.Domain.T0 - 2 * Math.PI; }
                else
                {
                    // Here the domain is non-increasing with its end below π. An end at or near π
                    // was handled just above by swapping the ends and shifting both down by 2π, so
                    // 7π/4 to 5π/4 becomes −3π/4 to −π/4. With the start at or past π, the ends
                    // are shifted individually depending on where T1 and the length fall.
                    if (arc3D.Domain.T0 >= Math.PI || Math.Abs(arc3D.Domain.T0 - Math.PI) < 0.01)
                    {
                        if (arc3D.Domain.T1 == Math.PI || Math.Abs(Math.PI - arc3D.Domain.T1) < 0.01)
                        { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1 - 2 * Math.PI; }
                        else if (Math.Abs(Math.PI - arc3D.Domain.Length) < 0.05)
                        { t0 = arc3D.Domain.T0 - 2 * Math.PI; t1 = arc3D.Domain.T1; }
                        else
                        {
                            // In this fallback the start always drops by 2π, and the end follows
                            // only when it is at or above the fixed threshold.
                            t0 = arc3D.Domain.T0 - 2 * Math.PI;
                            if (t1 >= 1.5807963267948966)
                            {
                                t1 = arc3D.Domain.T1 - 2 * Math.PI;
                            }
                        }
                    }
                    else
                    {
                        // Start below π: only the end can move, up by 2π. This happens when the
                        // end sits at −π, when the length is near π, or when a positive start
                        // meets a negative end whose magnitude lies between the fixed threshold
                        // and π on an arc shorter than π.
                        if (arc3D.Domain.T1 == -Math.PI || Math.Abs(-Math.PI - arc3D.Domain.T1) < 0.01)
                        { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1 + 2 * Math.PI; }
                        else if (Math.Abs(Math.PI - arc3D.Domain.Length) < 0.05)
                        { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1 + 2 * Math.PI; }
                        else if (arc3D.Domain.T0 > 0 && arc3D.Domain.T1 < 0 && Math.Abs(arc3D.Domain.T1) < Math.PI && Math.Abs(arc3D.Domain.T1) > 1.5607963267948965 && Math.Abs(arc3D.Domain.Length) < Math.PI)
                        {
                            t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1 + 2 * Math.PI;
                        }
                        else
                        { t0 = arc3D.Domain.T0; t1 = arc3D.Domain.T1; }
                    }
                }
            }


            devDept.Eyeshot.Entities.Arc arc = null;
            try
            {
                arc = new devDept.Eyeshot.Entities.Arc(ToPlane(arc3D.Plane), ToPoint3D(arc3D.Center), arc3D.Radius, t0, t1);
                // If the built arc's sweep and the Arc3D sweep add up to about a full turn yet
                // differ, the built arc covers the complementary sweep, so it is rebuilt through
                // its own start and end points. For example, sweeps of π/2 and 3π/2 sum to 2π and
                // differ by π, so the arc is rebuilt; two sweeps of π sum to 2π but are equal, so
                // the arc is kept.
                if (Math.Abs((arc.AngleInRadians + arc3D.AngleInRadians) - 2 * Math.PI) < 0.01)
                {
                    if (Math.Abs(arc.AngleInRadians - arc3D.AngleInRadians) > 0.01)
                        arc = new devDept.Eyeshot.Entities.Arc(ToPlane(arc3D.Plane), ToPoint3D(arc3D.Center), arc3D.Radius, arc.StartPoint, arc.EndPoint, false);
                }

            }
            catch (Exception ex)
            {
                // If only the rebuild throws, arc still holds the first construction and that arc
                // is returned; if the first construction throws, the result is null.
                Log.WriteLog(ex);
            }
            if (arc != null && arc3D.ObjectData != null)
                arc.EntityData = arc3D.ObjectData;

            return arc;
        }

        /// <summary>
        /// Convert a devDept.Eyeshot.Entities.Arc into a ValvoNia.Cad.Geometry.Geometry3d.Arc3D
        /// </summary>
        /// <param name="arc">Arc</param>
        /// <returns>A ValvoNia.Cad.Geometry.Geometry3d.Arc3D object</returns>
        public static Arc3D FromArc(devDept.Eyeshot.Entities.Arc arc)
        {
            if (arc == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Arc to a null Arc3D");
            }
            if (arc.Plane == null || arc.Center == null)
            {
                throw new ArgumentException("Impossible to transform a null Arc to a null Arc3D");
            }
            Arc3D arc3D = null;
            try
            {
                // The Eyeshot domain is copied without the remapping done in ToArc, so converting
                // with ToArc and back can yield T0 and T1 values that differ from the original
                // Arc3D.
                arc3D = new Arc3D(FromPlane(arc.Plane), FromPoint3D(arc.Center), arc.Radius, arc.Domain.t0, arc.Domain.t1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (arc3D != null && arc.EntityData != null)
                arc3D.ObjectData = arc.EntityData;

            return arc3D;

        }

        #endregion

        #region == Ellipse3D ======================================================================
        /// <summary>
        /// Convert a Ellipse3D into a devDept.Eyeshot.Entities.Ellipse
        /// </summary>
        /// <param name="ellipse3D">Ellipse3D</param>
        /// <returns>A devDept.Eyeshot.Entities.Ellipse object</returns>
        public static devDept.Eyeshot.Entities.Ellipse ToEllipse(Ellipse3D ellipse3D)
        {
            if (ellipse3D == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Ellipse3D to a null Ellipse");
            }
            if (ellipse3D.Plane == null || ellipse3D.Center == null)
            {
                throw new ArgumentException("Impossible to transform a null Ellipse3D to a null Ellipse");
            }

            devDept.Eyeshot.Entities.Ellipse ellipse = null;
            try
            {
                // No parameter remapping happens here, unlike ToArc: plane, center, RadiusX and
                // RadiusY map directly.
                ellipse = new devDept.Eyeshot.Entities.Ellipse(ToPlane(ellipse3D.Plane), ToPoint3D(ellipse3D.Center), ellipse3D.RadiusX, ellipse3D.RadiusY);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (ellipse != null && ellipse3D.ObjectData != null)
                ellipse.EntityData = ellipse3D.ObjectData;

            return ellipse;
        }

        /// <summary>
        /// Convert a devDept.Eyeshot.Entities.Ellipse into a ValvoNia.Cad.Geometry.Geometry3d.Ellipse3D
        /// </summary>
        /// <param name="ellipse">Ellipse</param>
        /// <returns>A ValvoNia.Cad.Geometry.Geometry3d.Ellipse3D object</returns>
        public static Ellipse3D FromEllipse(devDept.Eyeshot.Entities.Ellipse ellipse)
        {
            if (ellipse == null)
            {
                throw new ArgumentNullException("Impossible to transform a null Ellipse to a null Ellipse3D");
            }
            if (ellipse.Plane == null || ellipse.Center == null)
            {

                throw new ArgumentException("Impossible to transform a null Ellipse to a null Ellipse3D");
            }

            Ellipse3D ellipse3D = null;
            try
            {
                // RadiusX and RadiusY map back one to one, matching ToEllipse.
                ellipse3D = new Ellipse3D(FromPlane(ellipse.Plane), FromPoint3D(ellipse.Center), ellipse.RadiusX, ellipse.RadiusY);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (ellipse3D != null && ellipse.EntityData != null)
                ellipse3D.ObjectData = ellipse.EntityData;

            return ellipse3D;
        }

        #endregion

    }
}
