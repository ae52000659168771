/*
 * Computes the shortest flange length of a part from the marking and inline contours of its 3D CAM
 * model, and converts lengths between numbers and text according to the shape's unit.
 * GetMinFlangeLength converts the CAM data to a Cam3D model and takes its first part. For each
 * mark contour on the planes that count for the section type, it measures the shortest X-parallel
 * edge segment, split at inline contours on the same plane when any exist. The smallest value per
 * plane is combined into a top and a bottom length, and the smaller of the two is returned.
 * ValToText and TextToVal both branch on Shape.Unit, with positive units going to the PiedPouce
 * helpers.
 */
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam: ICamFile
    {
        /// <summary>
        /// Returns 0 for the listed categories, when the model, first part, profile item or profile
        /// is null, or when any exception occurs. Returns partProfileItem.Length when the part has
        /// no contours. Returns double.MaxValue when contours exist but no plane yields a length.
        /// Otherwise it returns the smallest measured length.
        /// </summary>
        public double GetMinFlangeLength()
        {
            // On ne veut pas prendre en compte les arrondis (double-T, J, C...)
            if (Shape.Category == Base.Enums.Profile_Category.Plat || Shape.Category == Base.Enums.Profile_Category.Flat || 
                Shape.Category == Base.Enums.Profile_Category.L || Shape.Category == Base.Enums.Profile_Category.L135 || Shape.Category == Base.Enums.Profile_Category.L30 ||
                Shape.Category == Base.Enums.Profile_Category.T || Shape.Category == Base.Enums.Profile_Category.T45 || Shape.Category == Base.Enums.Profile_Category.Tround ||
                Shape.Category == Base.Enums.Profile_Category.X || Shape.Category == Base.Enums.Profile_Category.Xround ||
                Shape.Category == Base.Enums.Profile_Category.F || Shape.Category == Base.Enums.Profile_Category.Flog ||
                Shape.Category == Base.Enums.Profile_Category.Z || Shape.Category == Base.Enums.Profile_Category.Zround ||
                Shape.Category == Base.Enums.Profile_Category.U || Shape.Category == Base.Enums.Profile_Category.O || Shape.Category == Base.Enums.Profile_Category.S || Shape.Category == Base.Enums.Profile_Category.H || Shape.Category == Base.Enums.Profile_Category.Oust)
                return 0;

            // The catch takes every exception and falls through to the final return 0. This
            // includes the ArgumentException that SortedList.Add raises on a repeated X key
            // further down.
            try
            {
                Cam3D.Cam3D cam = ConvertToCam3D();
                if (cam != null)
                {
                    Cam3D.ProjectStructure.Part p = cam.ProjectStructure.Parts.GetFirst();
                    if (p != null)
                    {
                        PartProfileItem partProfileItem = p.GetPartProfileItem();

                        Profile Profile = p.GetProfile();

                        if (partProfileItem != null)
                        {
                            if (Profile != null)
                            {
                                // On ne s'occupe pas de -P. On s'occupe seulement de la première et dernière empreinte.
                                List<PartContour> contours = p.GetToolings().Contours;
                                if (contours != null && contours.Count > 0)
                                {
                                    // Maps each plane to its measured lengths. SortedSet keeps
                                    // them ascending, so First() is the plane's minimum. Equal
                                    // lengths collapse into one entry, which leaves the minimum
                                    // unchanged.
                                    Dictionary<PartPlane, System.Collections.Generic.SortedSet<double>> plateLength = new Dictionary<PartPlane, System.Collections.Generic.SortedSet<double>>();
                                    foreach (PartContour contour in contours)
                                    {
                                        if (contour.Type == PartContourType.Mark)
                                        {
                                            // Chooses which planes count. For B it takes the front
                                            // and back webs, for RO and RU only the front web, and
                                            // for every other section type the top and bottom
                                            // flanges. Contours on any other plane are ignored.
                                            if ((Profile.Type == SectionType.B && (contour.Plane == PartPlane.FrontWeb || contour.Plane == PartPlane.BackWeb)) ||
                                                ((Profile.Type == SectionType.RO || Profile.Type == SectionType.RU) && contour.Plane == PartPlane.FrontWeb)
                                                || (Profile.Type != SectionType.B && Profile.Type != SectionType.RO && Profile.Type != SectionType.RU && (contour.Plane == PartPlane.TopFlange || contour.Plane == PartPlane.BottomFlange)))
                                            {
                                                // The key is added before the curves are checked. A
                                                // plane can therefore end up with an empty set, for
                                                // example when its only mark is thinner than 0.1.
                                                // The DefaultIfEmpty calls below handle that case.
                                                if (!plateLength.ContainsKey(contour.Plane))
                                                {
                                                    plateLength.Add(contour.Plane, new System.Collections.Generic.SortedSet<double>());
                                                }
                                                if (contour.Contour != null && contour.Contour.Curves != null && contour.Contour.Curves.Count > 0)
                                                {
                                                    // z1 and z2 are the mark's extent across the plane.
                                                    // They come from the bounding box Z for B, RO and RU
                                                    // and from the bounding box Y for the other types.
                                                    double z1 = 0, z2 = 0;
                                                    // On calcule l'intersection de la ligne de marquage avec les inlines
                                                    if (Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU)
                                                    {
                                                        z1 = contour.Contour.BoundingBox.Min.Z;
                                                        z2 = contour.Contour.BoundingBox.Max.Z;
                                                    }
                                                    else
                                                    {
                                                        z1 = contour.Contour.BoundingBox.Min.Y;
                                                        z2 = contour.Contour.BoundingBox.Max.Y;
                                                    }
                                                    // Sentinels for the lowest and highest cross
                                                    // coordinate among X-parallel segments, filled by
                                                    // the first pass.
                                                    double zmin = double.MaxValue, zmax = double.MinValue;
                                                    // A mark whose extent is 0.1 or less adds nothing to
                                                    // the plane's set.
                                                    if (z2 - z1 > 0.1)
                                                    {
                                                        // If no segment passes the filter in the second
                                                        // pass, this MaxValue is what gets added to the
                                                        // plane's set.
                                                        double marklength = double.MaxValue;
                                                        // First pass: finds the lowest and highest start
                                                        // coordinate among segments colinear with the X
                                                        // axis. It compares Z for non-B/RO/RU types and Y
                                                        // for B/RO/RU.
                                                        foreach (var curve in contour.Contour.Curves)
                                                        {
                                                            if (curve is Segment3D)
                                                            {
                                                                Segment3D seg = (Segment3D) curve;
                                                                if (Vector3D.AreColinear(seg.Direction, Vector3D.AxisX))
                                                                {
                                                                    // Because of the else-if, a segment that lowers zmin
                                                                    // is not tested against zmax. With a single segment,
                                                                    // zmax therefore stays at double.MinValue.
                                                                    if ((Profile.Type != SectionType.B && Profile.Type != SectionType.RO && Profile.Type != SectionType.RU && seg.StartPoint.Z < zmin) ||
                                                                        ((Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU) && seg.StartPoint.Y < zmin))
                                                                    {
                                                                        zmin = seg.StartPoint.Z;
                                                                        if (Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU)
                                                                        {
                                                                            zmin = seg.StartPoint.Y;
                                                                        }
                                                                    }
                                                                    else if ((Profile.Type != SectionType.B && Profile.Type != SectionType.RO && Profile.Type != SectionType.RU && seg.StartPoint.Z > zmax) ||
                                                                        ((Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU) && seg.StartPoint.Y > zmax))
                                                                    {
                                                                        zmax = seg.StartPoint.Z;
                                                                        if (Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU)
                                                                        {
                                                                            zmax = seg.StartPoint.Y;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Second pass: keeps only X-parallel segments whose
                                                        // cross coordinate lies within 0.1 of z1, z2, zmin
                                                        // or zmax. These are the segments on the edges of
                                                        // the mark.
                                                        foreach (var curve in contour.Contour.Curves)
                                                        {
                                                            if (curve is Segment3D)
                                                            {
                                                                Segment3D seg = (Segment3D)curve;
                                                                if (Vector3D.AreColinear(seg.Direction, Vector3D.AxisX))
                                                                {
                                                                    if ((Profile.Type != SectionType.B && Profile.Type != SectionType.RO && Profile.Type != SectionType.RU && 
                                                                        (Math.Abs(seg.StartPoint.Z - z2) < 0.1 || Math.Abs(seg.StartPoint.Z - z1) < 0.1 || Math.Abs(seg.StartPoint.Z - zmin) < 0.1 || Math.Abs(seg.StartPoint.Z - zmax) < 0.1))
                                                                        || ((Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU) && 
                                                                        (Math.Abs(seg.StartPoint.Y - z2) < 0.1 || Math.Abs(seg.StartPoint.Y - z1) < 0.1 || Math.Abs(seg.StartPoint.Y - zmin) < 0.1 || Math.Abs(seg.StartPoint.Y - zmax) < 0.1)))
                                                                    {
                                                                        // On ne tient pas compte des -P
                                                                        if (contours.Where(c => c.Type == PartContourType.Inline).Count() > 0)
                                                                        {
                                                                            // len starts at the full segment length. It keeps
                                                                            // that value when no crossing points are found or
                                                                            // when their count is odd.
                                                                            double len = seg.Length;
                                                                            // Keyed by X so that the crossing points come out
                                                                            // ordered along the part. A second point with the
                                                                            // same X makes Add throw.
                                                                            SortedList<double, Point3D> pts = new SortedList<double, Point3D>();
                                                                            foreach (PartContour c in contours)
                                                                            {
                                                                                // Only inline contours lying on the same plane as
                                                                                // the mark can cut it.
                                                                                if (c.Type == PartContourType.Inline && c.Plane == contour.Plane)
                                                                                {
                                                                                    if (c.Contour != null && c.Contour.Curves != null && c.Contour.Curves.Count > 0)
                                                                                    {
                                                                                        // Same axis choice as z1 and z2: Z extent for B, RO
                                                                                        // and RU, Y extent otherwise.
                                                                                        double z3 = 0, z4 = 0;
                                                                                        // On calcule l'intersection de la ligne de marquage avec les inlines
                                                                                        if (Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU)
                                                                                        {
                                                                                            z3 = c.Contour.BoundingBox.Min.Z;
                                                                                            z4 = c.Contour.BoundingBox.Max.Z;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            z3 = c.Contour.BoundingBox.Min.Y;
                                                                                            z4 = c.Contour.BoundingBox.Max.Y;
                                                                                        }
                                                                                        // Inline contours with an extent of 0.1 or less are
                                                                                        // skipped.
                                                                                        if (z4 - z3 > 0.1)
                                                                                        {
                                                                                            foreach (var cc in c.Contour.Curves)
                                                                                            {
                                                                                                if (cc is Segment3D)
                                                                                                {
                                                                                                    Segment3D sc = (Segment3D)cc;
                                                                                                    Point3D pointOfIntersection = null;
                                                                                                    // For a disjoint inline segment, both of its
                                                                                                    // endpoints are recorded. For a single intersection
                                                                                                    // point, that point is recorded only if it lies on
                                                                                                    // the mark segment. Any other intersection type
                                                                                                    // records nothing.
                                                                                                    SegmentIntersectionType intersection = Segment3D.Intersection(seg, sc, out pointOfIntersection);
                                                                                                    if (intersection == SegmentIntersectionType.Disjoint)
                                                                                                    {
                                                                                                        pts.Add(sc.StartPoint.X, sc.StartPoint);
                                                                                                        pts.Add(sc.EndPoint.X, sc.EndPoint);
                                                                                                    }
                                                                                                    else if (intersection == SegmentIntersectionType.UniquePoint)
                                                                                                    {
                                                                                                        if (pointOfIntersection != null && pointOfIntersection.IsOn(seg))
                                                                                                        {
                                                                                                            pts.Add(pointOfIntersection.X, pointOfIntersection);
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (pts != null && pts.Count > 0)
                                                                            {
                                                                                // The points are read as consecutive pairs, each
                                                                                // pair bounding one inline crossing. An odd count
                                                                                // cannot be paired, so len keeps the full segment
                                                                                // length.
                                                                                if (pts.Count % 2 == 0)
                                                                                {
                                                                                    int size = pts.Count / 2;
                                                                                    // s runs from the lower-X end of the segment to the
                                                                                    // higher-X end, matching the ascending order of pts.
                                                                                    Segment3D s = new Segment3D(seg.StartPoint.X < seg.EndPoint.X ? seg.StartPoint : seg.EndPoint, seg.StartPoint.X < seg.EndPoint.X ? seg.EndPoint : seg.StartPoint);
                                                                                    SortedSet<double> d = new SortedSet<double>();
                                                                                    // Example with the segment from X 0 to 1000 and
                                                                                    // points at X 200, 300, 600, 650 (size 2). For i=0
                                                                                    // the gap is 0 to 200 = 200, then s becomes
                                                                                    // 300..1000. For i=1 the gap is 300 to 600 = 300, s
                                                                                    // becomes 650..1000, and the tail adds 350. The set
                                                                                    // d is {200,300,350}, so len becomes 200.
                                                                                    for (int i = 0; i < size; i++)
                                                                                    {
                                                                                        Segment3D ab = new Segment3D(pts.Values[i * 2], pts.Values[i * 2 + 1]);
                                                                                        Segment3D curlen = new Segment3D(s.StartPoint, ab.StartPoint);
                                                                                        // Gaps are 3D segment lengths. A point recorded from
                                                                                        // a disjoint inline segment that is off the mark
                                                                                        // line therefore adds its other-coordinate offset to
                                                                                        // the distance.
                                                                                        d.Add(curlen.Length);
                                                                                        s = new Segment3D(ab.EndPoint, s.EndPoint);

                                                                                        if (i + 1 == size)
                                                                                        {
                                                                                            // On the last pair, s already starts at ab.EndPoint,
                                                                                            // so this tail gap equals the length of s.
                                                                                            curlen = new Segment3D(ab.EndPoint, s.EndPoint);
                                                                                            d.Add(curlen.Length);
                                                                                        }
                                                                                    }
                                                                                    if (d != null && d.Count > 0)
                                                                                    {
                                                                                        // d is sorted, so First() is the shortest free run
                                                                                        // between the segment ends and the inline crossings.
                                                                                        len = d.First();
                                                                                    }
                                                                                }
                                                                            }
                                                                            // marklength keeps the smallest value over all edge
                                                                            // segments of this mark.
                                                                            if (len < marklength)
                                                                            {
                                                                                marklength = len;
                                                                            }
                                                                        }
                                                                        else if (seg.Length < marklength)
                                                                        {
                                                                            // When the part has no inline contour on any plane,
                                                                            // the raw segment length is used without splitting.
                                                                            marklength = seg.Length;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // One value is added per mark contour, possibly
                                                        // double.MaxValue if no segment qualified.
                                                        plateLength[contour.Plane].Add(marklength);
                                                    }
                                                }
                                                else
                                                {
                                                    // A mark with no curves counts as the full length of
                                                    // the profile item.
                                                    plateLength[contour.Plane].Add(partProfileItem.Length);
                                                }
                                            }
                                        }
                                    }
                                    // double.MaxValue stands for "no value" through the
                                    // combination below, so planes that are absent or empty never
                                    // win the Math.Min.
                                    double topFlangeLen = double.MaxValue;
                                    if (plateLength.ContainsKey(PartPlane.TopFlange))
                                    {
                                        // FirstOrDefault on a set with no entries would give 0,
                                        // which then becomes the minimum. An empty set gives
                                        // double.MaxValue instead.
                                        topFlangeLen = plateLength[PartPlane.TopFlange].DefaultIfEmpty(double.MaxValue).First();
                                    }
                                    if (plateLength.ContainsKey(PartPlane.FrontWeb))
                                    {
                                        // For B, RO and RU the front web takes the place of the
                                        // top flange. For B the back web is then combined with it,
                                        // so the shorter one is kept when both exist.
                                        if (Profile.Type == SectionType.B || Profile.Type == SectionType.RO || Profile.Type == SectionType.RU)
                                        {
                                            topFlangeLen = plateLength[PartPlane.FrontWeb].DefaultIfEmpty(double.MaxValue).First();
                                        }
                                    }
                                    double bottomFlangeLen = double.MaxValue;
                                    if (plateLength.ContainsKey(PartPlane.BottomFlange))
                                    {
                                        // Same rule as the top flange: the smallest entry, or
                                        // MaxValue for an empty set.
                                        bottomFlangeLen = plateLength[PartPlane.BottomFlange].DefaultIfEmpty(double.MaxValue).First();
                                    }
                                    if (plateLength.ContainsKey(PartPlane.BackWeb))
                                    {
                                        if (Profile.Type == SectionType.B)
                                        {
                                            // For B, the shorter of the front web and back web
                                            // values becomes the top value.
                                            topFlangeLen = Math.Min(topFlangeLen, plateLength[PartPlane.BackWeb].DefaultIfEmpty(double.MaxValue).First());
                                        }
                                    }
                                    // Example: top 450 and bottom MaxValue give 450. If both are
                                    // MaxValue, the method returns MaxValue rather than 0.
                                    double minLen = Math.Min(topFlangeLen, bottomFlangeLen);
                                    if (minLen < double.MaxValue)
                                    {
                                        return minLen;
                                    }
                                    return double.MaxValue;
                                }
                                // The part has no tooling contours at all, so the whole profile
                                // item length is returned.
                                return partProfileItem.Length;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached for the listed categories' counterpart paths: a null model, part, profile
            // item or profile, or any exception caught above.
            return 0;
        }
        public string ValToText(double val)
        {
            // Shorthand that passes a round argument of 0.
            return ValToText(val, 0);
        }
        public string ValToText(double val, int round)
        {
            string ret;
            // A positive Shape.Unit selects the PiedPouce formatting, with a fixed 3 and the
            // caller's round value. Zero or negative selects plain decimal text.
            if (Shape.Unit > 0)
            {
                ret = ValvoNia.Base.Tools.ConversionFunctions.SetPiedPouce(val, 3, round);
            }
            else
            {
                // Always one decimal place, using the current culture's separator; for example,
                // 12.345 becomes "12.3". The round argument has no effect in this branch.
                ret = String.Format("{0:0.0}", val);
            }
            return ret;
        }
        public double TextToVal(string text)
        {
            double val = 0;
            // The condition is the exact complement of the one in ValToText, so a given Shape.Unit
            // picks the matching parse and format helpers.
            if (Shape.Unit <= 0)
            {
                val = Base.Tools.ConversionFunctions.StringToDouble(text);
            }
            else
            {
                // A positive unit parses through the PiedPouce helper, the counterpart of the
                // SetPiedPouce call in ValToText.
                val = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(text);
            }
            return val;
        }
    }
}
