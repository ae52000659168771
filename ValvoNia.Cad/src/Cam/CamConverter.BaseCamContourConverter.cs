/*
 * Turns a converter's 3D path into a flat list of CamContour records. Each point is mapped through
 * the part's profile, and each record carries the chamfer data for its curve. Convert checks its
 * inputs and simplifies the path with Cam3DHelper.GetWithoutMultiArcs. It then either emits a
 * three-record sequence for a full circle or walks the curves, writing a start-point record and a
 * center record per arc and a start-point record per line. GetChamfer picks the chamfer for a
 * curve index, and ApplyChamfer writes the default chamfer values before overriding them from that
 * chamfer's type and side. BaseCamPathConverter groups the abstract and virtual properties a path
 * converter exposes, with Status derived from the tooling item's status.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Xml.Serialization;
using Path3D = ValvoNia.Cad.Geometry.Geometry3D.Path3D;

namespace ValvoNia.Cad.Cam;

public static partial class CamConverter
{
    public abstract partial class BaseCamContourConverter<T> : ICamContourConverter where T : PartTooling
    {
        /// <summary>
        /// Returns null when c, its path or its curves are null or empty, or when the part has no
        /// profile; otherwise it returns a list, which can be empty. When onlyStraightLine is
        /// false, no part offset is applied. When originalpath is true, the simplified path may be
        /// swapped back for the original, and the full-circle shortcut below is skipped.
        /// </summary>
        private static List<CamContour> Convert(ICamContourConverter c, bool onlyStraightLine = true, bool originalpath = false)
        {
            // Failed checks fall through to the final return null rather than throwing, so callers
            // must handle a null result.
            if (c != null)
            {
                if (c.Path != null)
                {
                    if (c.Path.Curves != null && c.Path.Curves.Count > 0)
                    {
                        Part part = c.GetPart();
                        Profile pro = part.GetProfile();
                        // df starts as a freshly constructed offset and is replaced by the part's
                        // offset only when onlyStraightLine is true; every ApplyPartProtile call
                        // below receives it.
                        Cam3DItemOffset df = new();
                        if (onlyStraightLine)
                        {
                            df = part.GetOffset();
                        }
                        // The chamfer list may be null; GetChamfer is only called when it is not.
                        var chamfers = c.GetChamfers();

                        if (pro != null)
                        {
                            // From here on, all curve handling uses this rebuilt path (built with
                            // the plane, chamfers and a 0.01 tolerance), while the IsOpened check
                            // at the end still reads c.Path.
                            Path3D path = Cam3DHelper.GetWithoutMultiArcs(c.Path, Cam3DHelper.GetPlane(c.Plane), chamfers, 0.01);

                            // With originalpath set, a circle, or a single arc whose domain is
                            // longer than π + 0.1 radians, is restored from a clone of c.Path. For
                            // example, a lone arc of length 3.5 is restored, while one of length
                            // 3.0 keeps the simplified form. In the arc test, the ContainArcsOnly
                            // and Count checks run first, so the Arc3D cast is only reached for a
                            // single arc.
                            if (originalpath == true)
                            {
                                if (path.IsCircle() == true)
                                {
                                    path = (Path3D)c.Path.Clone();
                                }
                                else if (path.ContainArcsOnly() == true && path.Curves.Count == 1 && ((Arc3D)path.Curves[0]).Domain.Length > Math.PI + 0.1)
                                {
                                    path = (Path3D)c.Path.Clone();
                                }
                            }


                            List<CamContour> out1 = new();

                            // A circle gets this branch only when originalpath is false; with
                            // originalpath true it goes through the curve loop instead. If
                            // IsCircle is true but the path is not a single Circle3D, nothing is
                            // added and an empty list is returned.
                            if (path.IsCircle() == true && originalpath == false)
                            {
                                if (path.Curves.Count == 1 && path.Curves[0].CurveType == CurveType.Circle)
                                {
                                    Circle3D r = (Circle3D)path.Curves[0];
                                    // This arc spans 0 to 360 degrees converted to radians, and it
                                    // is used only to obtain the start and end points that bracket
                                    // the circle record.
                                    Arc3D ar = new(r.Center, r.Radius, Utility.DegreesToRadians(0.0), Utility.DegreesToRadians(360.0));

                                    // Clones of the center, start and end points are mapped, not
                                    // the path's own point objects.
                                    Point3D p = CamConverter.ApplyPartProtile((Point3D)r.Center.Clone(), pro, true, c.Level, df);
                                    Point3D pFirst = CamConverter.ApplyPartProtile((Point3D)ar.StartPoint.Clone(), pro, true, c.Level, df);
                                    Point3D pLast = CamConverter.ApplyPartProtile((Point3D)ar.EndPoint.Clone(), pro, true, c.Level, df);

                                    // A full circle has one curve, so the chamfer looked up for
                                    // index 0 is applied to all three records.
                                    PartChamfer chf = null;
                                    if (chamfers != null)
                                    {
                                        chf = CamConverter.BaseCamContourConverter<T>.GetChamfer(chamfers, 0);
                                    }

                                    // The circle is emitted as start point, then center with
                                    // radius and angles 0 to 360, then end point. Status is not
                                    // set on these three records, unlike the records from the
                                    // curve loop.
                                    CamContour p3 = new CamContour();
                                    p3.X = pFirst.X;
                                    p3.Y = pFirst.Y;
                                    p3.Z = pFirst.Z;
                                    p3.Process = c.Process;
                                    p3.ToolDescription = c.ToolDescription;
                                    p3.niv = c.Level;
                                    CamConverter.BaseCamContourConverter<T>.ApplyChamfer(p3, chf, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                    out1.Add(p3);

                                    CamContour p1tmp = new CamContour();
                                    p1tmp.X = p.X;
                                    p1tmp.Y = p.Y;
                                    p1tmp.Z = p.Z;
                                    p1tmp.Radius = r.Radius;
                                    p1tmp.StartAngle = 0;
                                    p1tmp.EndAngle = 360;
                                    p1tmp.Process = c.Process;
                                    p1tmp.ToolDescription = c.ToolDescription;
                                    p1tmp.niv = c.Level;
                                    CamConverter.BaseCamContourConverter<T>.ApplyChamfer(p1tmp, chf, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                    out1.Add(p1tmp);

                                    CamContour p4 = new CamContour();
                                    p4.X = pLast.X;
                                    p4.Y = pLast.Y;
                                    p4.Z = pLast.Z;
                                    p4.Process = c.Process;
                                    p4.ToolDescription = c.ToolDescription;
                                    p4.niv = c.Level;
                                    CamConverter.BaseCamContourConverter<T>.ApplyChamfer(p4, chf, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                    out1.Add(p4);
                                }
                            }
                            else
                            {
                                // last holds the unmapped end point of the previously walked
                                // curve. It decides whether each arc is walked forward or
                                // reversed, and after the loop it supplies the open-path end
                                // point.
                                Point3D last = null;

                                for (int i = 0; i < path.Curves.Count; i++)
                                {
                                    Point3D s = null;
                                    Point3D e = null;
                                    ICurve3D d = null;

                                    d = path.Curves[i];

                                    // Before the first curve, last is seeded from the final curve.
                                    // This is its end point by default, but its start point when
                                    // the final curve is an arc. The exception is when the first
                                    // curve is an arc starting within 0.0001 of that final arc's
                                    // end, as in a closed ring of arcs, where the end point is
                                    // used and the first arc is walked forward.
                                    if (i == 0)
                                    {
                                        last = path.Curves[path.Curves.Count - 1].EndPoint;
                                        if (path.Curves[path.Curves.Count - 1].CurveType == CurveType.Arc)
                                        {
                                            last = path.Curves[path.Curves.Count - 1].StartPoint;
                                            if (d is Arc3D && Point3D.Distance(path.Curves[path.Curves.Count - 1].EndPoint, d.StartPoint, 8) < 0.0001)
                                            {
                                                last = path.Curves[path.Curves.Count - 1].EndPoint;
                                            }
                                        }
                                    }


                                    // Lines always keep their direction. An arc keeps its
                                    // direction when its start is the same object as last or lies
                                    // within 0.001 of it; otherwise s and e are swapped. For
                                    // example, if a line ends at (10,0,0) and the next arc runs
                                    // from (0,0,0) to (10,0,0), the arc is walked from (10,0,0).
                                    // The swap changes only s and e, not the angles written to
                                    // out2.
                                    if (!(d is Arc3D) || last == d.StartPoint || Point3D.Distance(last, d.StartPoint, 8) < 0.001)
                                    {
                                        s = (Point3D)d.StartPoint.Clone();
                                        e = (Point3D)d.EndPoint.Clone();
                                    }
                                    else
                                    {
                                        s = (Point3D)d.EndPoint.Clone();
                                        e = (Point3D)d.StartPoint.Clone();
                                    }

                                    // out2 is the main record for each curve: the mapped center
                                    // with radius and angles for an arc, or the mapped start point
                                    // for a line.
                                    CamContour out2 = new();
                                    PartChamfer chf = null;
                                    if (chamfers != null)
                                    {
                                        // The chamfer is matched by the curve's index in the
                                        // simplified path.
                                        chf = CamConverter.BaseCamContourConverter<T>.GetChamfer(chamfers, i);
                                    }

                                    Point3D a = default;

                                    // An arc first adds a record for its possibly swapped start
                                    // point, so each arc yields two records, and the final arc
                                    // yields three.
                                    if (d is Arc3D)
                                    {
                                        Arc3D arc = (Arc3D)d;
                                        a = CamConverter.ApplyPartProtile((Point3D)arc.Center.Clone(), pro, true, c.Level, df);
                                        var ps = CamConverter.ApplyPartProtile(s, pro, true, c.Level, df);

                                        CamContour d1 = new CamContour();
                                        d1.X = ps.X;
                                        d1.Y = ps.Y;
                                        d1.Z = ps.Z;
                                        d1.Process = c.Process;
                                        d1.ToolDescription = c.ToolDescription;
                                        d1.Status = c.Status;
                                        d1.niv = c.Level;
                                        CamConverter.BaseCamContourConverter<T>.ApplyChamfer(d1, chf, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                        out1.Add(d1);

                                        out2.Radius = arc.Radius;
                                        out2.StartAngle = arc.StartAngleInDegrees;
                                        out2.EndAngle = arc.EndAngleInDegrees;
                                        // Both angles are shifted by the signed angle from the
                                        // global X axis to the arc plane's X axis, in degrees. For
                                        // example, a plane whose X axis is turned by π/2 adds 90
                                        // to both angles; an exact 0 leaves them unchanged.
                                        var rotate = Vector3D.SignedAngleBetween(Vector3D.AxisX, arc.Plane.CS.AxisX);
                                        if (rotate != 0.0)
                                        {
                                            out2.StartAngle += Utility.RadiansToDegrees(rotate);
                                            out2.EndAngle += Utility.RadiansToDegrees(rotate);
                                        }
                                    }
                                    else
                                    {
                                        a = CamConverter.ApplyPartProtile(s, pro, true, c.Level, df);
                                    }
                                    out2.X = a.X;
                                    out2.Y = a.Y;
                                    out2.Z = a.Z;
                                    // Process is assigned after ApplyChamfer here, so c.Process
                                    // replaces any process taken from the chamfer on this record.
                                    // The d1, circle and closing records assign Process before
                                    // ApplyChamfer and so keep the chamfer's process.
                                    CamConverter.BaseCamContourConverter<T>.ApplyChamfer(out2, chf, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                    out2.Status = c.Status;
                                    out2.niv = c.Level;
                                    out2.Process = c.Process;
                                    out2.ToolDescription = c.ToolDescription;
                                    out1.Add(out2);

                                    // The last curve, when it is an arc, also gets a record for
                                    // its walk-end point. It is given no chamfer, so it carries
                                    // only the converter defaults.
                                    if (d is Arc3D && i == path.Curves.Count - 1)
                                    {
                                        Point3D p5 = CamConverter.ApplyPartProtile(e, pro, true, c.Level, df);
                                        CamContour out3 = new CamContour();
                                        out3.X = p5.X;
                                        out3.Y = p5.Y;
                                        out3.Z = p5.Z;
                                        out3.Process = c.Process;
                                        out3.ToolDescription = c.ToolDescription;
                                        out3.Status = c.Status;
                                        out3.niv = c.Level;
                                        CamConverter.BaseCamContourConverter<T>.ApplyChamfer(out3, null, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                        out1.Add(out3);
                                    }

                                    // The unmapped end point is kept so the next arc's direction
                                    // test compares raw path coordinates.
                                    last = e;
                                }

                                // Only an open original path gets a closing record at the last
                                // walked end point, flagged End and given default chamfer values.
                                // When the path ends in an arc, this repeats the final arc's end
                                // record at the same coordinates. For example, an open path of two
                                // lines yields three records: two start points and this end point.
                                if (c.Path.IsOpened)
                                {
                                    Point3D p = CamConverter.ApplyPartProtile(last, pro, true, c.Level, df);
                                    CamContour out1a = new CamContour();
                                    out1a.X = p.X;
                                    out1a.Y = p.Y;
                                    out1a.Z = p.Z;
                                    out1a.Process = c.Process;
                                    out1a.ToolDescription = c.ToolDescription;
                                    out1a.Status = c.Status;
                                    out1a.niv = c.Level;
                                    CamConverter.BaseCamContourConverter<T>.ApplyChamfer(out1a, null, c.DefaultChamferType, c.DefaultChamferV0, c.DefaultChamferV1, c.DefaultChamferV2, c.DefaultChamferV3);
                                    out1a.End = true;
                                    out1.Add(out1a);
                                }
                            }
                            return out1;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Scans the list in order and returns the first chamfer whose CurvesId contains the index,
        /// so an earlier chamfer wins when two claim the same curve. It returns null for a null
        /// list or when nothing matches, and throws for a negative index.
        /// </summary>
        private static PartChamfer GetChamfer(List<PartChamfer> l, int curveId)
        {
            if (curveId < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(curveId));
            }
            if (l != null)
            {
                foreach (PartChamfer c in l)
                {
                    if (c.CurvesId.Contains(curveId))
                    {
                        return c;
                    }
                }

            }
            return null;
        }

        /// <summary>
        /// Every call first writes the given defaults into Chamfer and V0 to V3; V4 to V7 are
        /// written only by the YJPrep and KR cases. A record therefore keeps the defaults when
        /// there is no chamfer, or when the type or side matches no case below.
        /// </summary>
        private static void ApplyChamfer(CamContour c2, PartChamfer p, ContourChamfer defaultChamfer = ContourChamfer.None, double defaultV0 = 0, double defaultV1 = 0, double defaultV2 = 0, double defaultV3 = 0)
        {
            if (c2 == null)
            {
                throw new ArgumentNullException(nameof(c2));
            }
            c2.Chamfer = defaultChamfer;
            c2.V0 = defaultV0;
            c2.V1 = defaultV1;
            c2.V2 = defaultV2;
            c2.V3 = defaultV3;
            if (p != null)
            {
                // Whenever a chamfer is supplied, Process is taken from it, even for types that
                // match no case in the switch.
                c2.Process = CamConverter.GetCamContourProcess(p.Process);

                switch (p.Type)
                {
                    // Variable puts its two angles in V0 and V1; V2 and V3 keep their defaults.
                    case PartChamferType.Variable:
                        {
                            c2.Chamfer = ContourChamfer.Type7;
                            c2.V0 = p.Angle;
                            c2.V1 = p.Angle2;
                            break;
                        }
                    case PartChamferType.V:
                        {
                            // For V, the side decides the slot: Top writes the angle to V0 and
                            // Bottom to V1, leaving the other slot at its default. Any other side
                            // leaves the default chamfer type.
                            switch (p.Side)
                            {
                                case PartChamferSide.Top:
                                    {
                                        c2.Chamfer = ContourChamfer.Type1;
                                        c2.V0 = p.Angle;
                                        break;
                                    }
                                case PartChamferSide.Bottom:
                                    {
                                        c2.Chamfer = ContourChamfer.Type2;
                                        c2.V1 = p.Angle;
                                        break;
                                    }
                            }
                            break;
                        }
                    // Y follows the same side rule as V, but V2 is always set to HeelHeight after
                    // the side switch, even when the side matches neither case.
                    case PartChamferType.Y:
                        {
                            switch (p.Side)
                            {
                                case PartChamferSide.Top:
                                    {
                                        c2.Chamfer = ContourChamfer.Type3;
                                        c2.V0 = p.Angle;
                                        break;
                                    }
                                case PartChamferSide.Bottom:
                                    {
                                        c2.Chamfer = ContourChamfer.Type4;
                                        c2.V1 = p.Angle;
                                        break;
                                    }
                            }
                            c2.V2 = p.HeelHeight;
                            break;
                        }
                    // X leaves V2 at its default and puts the heel position in V3.
                    case PartChamferType.X:
                        {
                            c2.Chamfer = ContourChamfer.Type5;
                            c2.V0 = p.Angle;
                            c2.V1 = p.Angle2;
                            c2.V3 = p.HeelPosition;
                            break;
                        }
                    case PartChamferType.K:
                        {
                            // K fills all four slots: both angles, the heel height and the heel
                            // position.
                            c2.Chamfer = ContourChamfer.Type6;
                            c2.V0 = p.Angle;
                            c2.V1 = p.Angle2;
                            c2.V2 = p.HeelHeight;
                            c2.V3 = p.HeelPosition;
                            break;
                        }
                    case PartChamferType.JPrep:
                        {
                            // JPrep writes the same four values for Top and Bottom; only the
                            // chamfer type differs.
                            switch (p.Side)
                            {
                                case PartChamferSide.Top:
                                    {
                                        c2.Chamfer = ContourChamfer.Type10;
                                        c2.V0 = p.Angle;
                                        c2.V1 = p.HeelHeight;
                                        c2.V2 = p.Radius;
                                        c2.V3 = p.HeelWidth;
                                        break;
                                    }
                                case PartChamferSide.Bottom:
                                    {
                                        c2.Chamfer = ContourChamfer.Type11;
                                        c2.V0 = p.Angle;
                                        c2.V1 = p.HeelHeight;
                                        c2.V2 = p.Radius;
                                        c2.V3 = p.HeelWidth;
                                        break;
                                    }
                            }
                            break;
                        }
                    case PartChamferType.BevelPrep:
                        {
                            // BevelPrep places the angle in V0 for Top or V1 for Bottom, like V,
                            // and also writes the heel height and heel position.
                            switch (p.Side)
                            {
                                case PartChamferSide.Top:
                                    {
                                        c2.Chamfer = ContourChamfer.Type12;
                                        c2.V0 = p.Angle;
                                        c2.V2 = p.HeelHeight;
                                        c2.V3 = p.HeelPosition;
                                        break;
                                    }
                                case PartChamferSide.Bottom:
                                    {
                                        c2.Chamfer = ContourChamfer.Type13;
                                        c2.V1 = p.Angle;
                                        c2.V2 = p.HeelHeight;
                                        c2.V3 = p.HeelPosition;
                                        break;
                                    }
                            }

                            break;
                        }
                    case PartChamferType.YJPrep:
                        {
                            // YJPrep is the one side-dependent type that also fills V4 and V5,
                            // with the radius and heel width.
                            switch (p.Side)
                                {
                                    case PartChamferSide.Top:
                                        {
                                            c2.Chamfer = ContourChamfer.Type14;
                                            c2.V0 = p.Angle;
                                            c2.V1 = p.Angle2;
                                            c2.V2 = p.HeelHeight;
                                            c2.V3 = p.HeelPosition;
                                            c2.V4 = p.Radius;
                                            c2.V5 = p.HeelWidth;
                                            break;
                                        }
                                    case PartChamferSide.Bottom:
                                        {
                                            c2.Chamfer = ContourChamfer.Type15;
                                            c2.V0 = p.Angle;
                                            c2.V1 = p.Angle2;
                                            c2.V2 = p.HeelHeight;
                                            c2.V3 = p.HeelPosition;
                                            c2.V4 = p.Radius;
                                            c2.V5 = p.HeelWidth;
                                            break;
                                        }
                                }
                            break;
                        }
                    case PartChamferType.KR:
                        {
                            // KR is the only case that fills V0 to V7, adding two pairs of
                            // reduction angles and heights.
                            c2.Chamfer = ContourChamfer.Type16;
                            c2.V0 = p.Angle;
                            c2.V1 = p.Angle2;
                            c2.V2 = p.HeelHeight;
                            c2.V3 = p.HeelPosition;
                            c2.V4 = p.ReducAngle1;
                            c2.V5 = p.ReducHeight1;
                            c2.V6 = p.ReducAngle2;
                            c2.V7 = p.ReducHeight2;
                            break;
                        }
                }
            }
        }
    }

    public abstract partial class BaseCamPathConverter<T> : ICamPathConverter where T : PartTooling
    {
        /// <summary>
        /// Backing field for Item; Status reads its tooling status.
        /// </summary>
        private T t;

        public abstract PartPlane Plane { get; }
        public abstract Path3D Path { get; }
        public abstract PathProbe Probe { get; }
        public T Item => t;

        /// <summary>
        /// When overriding Status property, be sure to not return tooling state DoNotMachine.
        /// It should be used when the tooling state is not accurate but you need to do something
        /// according to this state.
        /// </summary>
        public virtual PathStatus Status
        {
            // Only Normal and DoNotMachine have a path equivalent; any other tooling status makes
            // the getter throw InvalidOperationException.
            get
            {
                ToolingStatus ts = t.Status;

                if (ts == ToolingStatus.Normal)
                {
                    return PathStatus.Normal;
                }
                else if (ts == ToolingStatus.DoNotMachine)
                {
                    return PathStatus.DoNotMachine;
                }

                throw new InvalidOperationException();
            }
        }
        public virtual PathProcess Process => PathProcess.Undefined;
        /// <summary>
        /// Abstract, so each derived converter supplies its own chamfer list for its path.
        /// </summary>
        public abstract List<PartChamfer> GetChamfers();
        public virtual ScribingType Type => ScribingType.Undefined;

        public virtual PathChamfer ChamferType => PathChamfer.None;

        public virtual double ChamferV0 => 0;

        public virtual double ChamferV1 => 0;

        public virtual double ChamferV2 => 0;

        public virtual double ChamferV3 => 0;

        public virtual ScribingProcessQuality ProcessQuality => ScribingProcessQuality.Default;
        public virtual double DefaultDepth => 0;

        /// <summary>
        /// Returned by the virtual ScribingProcess; a derived class can override the property
        /// instead of relying on this field.
        /// </summary>
        private readonly ScribingProcess scribingProcess;
        public virtual ScribingProcess ScribingProcess => scribingProcess;
        public virtual int Group => 0;
        public virtual int Sequence => 0;
        public virtual bool ReverseArcs => false;
    }
}
