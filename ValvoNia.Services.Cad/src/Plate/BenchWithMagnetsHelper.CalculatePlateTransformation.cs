/*
 * Places a part's outline contour onto a probed path and looks for a rotation, or failing that an
 * axis-aligned shift, at which the two no longer cross. A polygonized copy of the outline is moved
 * so its centroid sits on the probed centroid and is optionally passed through a fixed
 * transformation. The copy is then rotated about the probed centroid in small steps until no
 * segment of it intersects any segment of the probed path, and further until segments cross again.
 * The middle of that collision-free angle range becomes the rotation; when no such range is found
 * and translationMax is positive, the same two-phase search runs along +Y, -Y, +X and -X. The
 * composed transformation is applied to every tooling of the part and returned, and intermediate
 * polylines are written to the console at each stage.
 */
#nullable enable
using Newtonsoft.Json.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Extensions;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Linq;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {
        /// <summary>
        /// Returns (true, transformation) once a collision-free rotation or offset is found, and
        /// (false, null) when the part has no outline contour with curves or neither search
        /// succeeds. rotationMax is in degrees, since it goes through ToRadian, and bounds the
        /// sweep on each side of the start orientation; zero means a full turn. translationMax
        /// bounds each axis search in the units of the paths, and zero or less skips that search.
        /// The part's toolings are modified in place.
        /// </summary>
        public static (bool success,Transformation3D? transformation) CalculatePlateTransformation(Part part, Path3D probedPath,double rotationMax= 0, double translationMax = 0, Transformation3D? fixTransformation = null)
        {
            // Only the first contour of type Outline is used; the null-conditional chain makes a
            // missing tooling set or contour list end in the (false, null) return.
            var contour = part.GetToolings()?.Contours?.Where(c => c.Type == PartContourType.Outline)?.FirstOrDefault();
            if (contour is not null) 
            {
                if (contour is not null)
                {
                    // An outline with a null contour or curve list, or with no curves, also ends
                    // in (false, null).
                    if (contour.Contour?.Curves?.Count > 0)
                    {
                        Path3D? probingPath;
                        // The search moves and rotates this clone, so the contour itself stays
                        // unchanged until the final transformation is applied to the toolings.
                        probingPath = contour.Path3D.Clone() as Path3D;
                        probingPath.Polygonize(1.0); // chosen: the chordal error GetDistanceBetweenPartAndProbing uses

                        // point2, the probed centroid, is also the pivot for every rotation below.
                        Point3D point1 = ValvoNia.Cad.Graphics.EyeshotHelper.GetCentroid(probingPath);
                        Point3D point2 = ValvoNia.Cad.Graphics.EyeshotHelper.GetCentroid(probedPath);
                        // The shift is built from the X and Y differences only; for example, a
                        // probing centroid at (10, 5) and a probed centroid at (12, 4) give a
                        // shift of (2, -1).
                        Translation3D translation1 = new Translation3D(new Vector3D(point2.X - point1.X, point2.Y - point1.Y));

                        probingPath.Translate(translation1);

                        // Each dump lists every curve's end point as (x,y); and then repeats the
                        // first curve's end point to close the polyline, so Curves[0] must exist.
                        Console.WriteLine("2 Translation");
                        foreach (var curve in probingPath.Curves)
                        {
                            Console.Write($"({curve.EndPoint.X},{curve.EndPoint.Y});");
                        }
                        Console.Write($"({probingPath.Curves[0].EndPoint.X},{probingPath.Curves[0].EndPoint.Y});");
                        Console.WriteLine();

                        // The fixed transformation acts after the centroid shift, which matches
                        // its place in the product tr built below.
                        if (fixTransformation is not null)
                        {
                            probingPath.TransformBy(fixTransformation);

                            Console.WriteLine("FixTransformation");
                            foreach (var curve in probingPath.Curves)
                            {
                                Console.Write($"({curve.EndPoint.X},{curve.EndPoint.Y});");
                            }
                            Console.Write($"({probingPath.Curves[0].EndPoint.X},{probingPath.Curves[0].EndPoint.Y});");
                            Console.WriteLine();
                        }
                        else
                        {
                            // Identity keeps the later products uniform whether or not a fixed
                            // transformation was passed.
                            fixTransformation = new Identity3D();
                        }

                        // This is taken before rotationMax is replaced by 180 below, so with
                        // rotationMax 0 the start angle is 2π, a full turn that leaves the outline
                        // at its original orientation, and the sweep limit becomes 2π + 2π, one
                        // whole extra turn.
                        var maxAngleRad = rotationMax.ToRadian();

                        var exit = false;

                        // Angle in radians added per rotation step, both while leaving the
                        // collision zone and while measuring the free range.
                        var step = 0.00017453292519943296;
                        Point3D? point = null;
                        double currentAngle = 0;
                        double endAngle = 0;
                        // Starting at a full turn minus the limit makes the sweep run from
                        // -rotationMax to +rotationMax around the original orientation. For
                        // rotationMax 5 the start is about 6.196 rad and the limit, targetAngle
                        // plus twice 5 degrees, is about 6.370 rad, which is 2π plus 5 degrees.
                        var targetAngle = (2 * Math.PI) - maxAngleRad;
                        if (Math.Abs(rotationMax) < 0.0001)
                        {
                            rotationMax = 180;
                        }

                        // The outline is turned once to the start of the sweep; from here on
                        // currentAngle holds its total rotation relative to the orientation
                        // reached after the fixed transformation.
                        probingPath.Rotate(new Rotation3D(Vector3D.AxisZ, targetAngle, point2));
                        currentAngle = targetAngle;


                        Console.WriteLine("3 TargetRotation");
                        foreach (var curve in probingPath.Curves)
                        {
                            Console.Write($"({curve.EndPoint.X},{curve.EndPoint.Y});");
                        }
                        Console.Write($"({probingPath.Curves[0].EndPoint.X},{probingPath.Curves[0].EndPoint.Y});");
                        Console.WriteLine();


                        // The same rotation object is reused for every step; each call turns the
                        // outline by step around the probed centroid.
                        var rotation3D = new Rotation3D(Vector3D.AxisZ, step, point2);
                        // Phase one rotates until no segment of the outline intersects any segment
                        // of the probed path, or until the sweep limit is reached. Every curve in
                        // both paths is cast to Segment3D, so both must consist only of line
                        // segments or the cast throws.
                        while (!exit && currentAngle < targetAngle + 2 * rotationMax.ToRadian())
                        {
                            foreach (var probing in probingPath.Curves)
                            {
                                foreach (var probed in probedPath.Curves)
                                {
                                    // For each pair of segments the outline keeps turning while
                                    // that pair crosses at a single point; an earlier pair may
                                    // cross again after later turns, which is why the full scan
                                    // below follows.
                                    while (Segment3D.Intersection((Segment3D)probing, (Segment3D)probed, out point) == SegmentIntersectionType.UniquePoint && currentAngle < targetAngle + 2 * rotationMax.ToRadian())
                                    {
                                        probingPath.Rotate(rotation3D);
                                        currentAngle += step;

                                        Console.WriteLine("-----------------");
                                        Console.WriteLine($"Rotation {currentAngle}");
                                        foreach (var curve in probingPath.Curves)
                                        {
                                            Console.Write($"({curve.EndPoint.X},{curve.EndPoint.Y});");
                                        }
                                        Console.Write($"({probingPath.Curves[0].EndPoint.X},{probingPath.Curves[0].EndPoint.Y});");
                                        Console.WriteLine();
                                    }
                                }
                            }

                            // After the pairwise pass, a full scan decides whether the current
                            // angle is really free: any crossing means one more step and another
                            // pass, and no crossing sets exit.
                            if (currentAngle < targetAngle + 2 * rotationMax.ToRadian())
                            {
                                var inters = false;
                                foreach (var probing in probingPath.Curves)
                                {
                                    foreach (var probed in probedPath.Curves)
                                    {
                                        if (Segment3D.Intersection((Segment3D)probing, (Segment3D)probed, out point) == SegmentIntersectionType.UniquePoint)
                                        {
                                            inters = true;
                                            break;
                                        }
                                    }
                                    if (inters)
                                    {
                                        break;
                                    }

                                }
                                if (inters)
                                {
                                    probingPath.Rotate(rotation3D);
                                    currentAngle += step;
                                }
                                else
                                {
                                    exit = true;
                                }
                            }
                        }


                        // Phase two runs only when phase one found a free angle before the limit;
                        // currentAngle then marks the start of the free range and endAngle walks
                        // forward from it.
                        if (currentAngle < targetAngle + 2 * rotationMax.ToRadian() & exit)
                        {
                            exit = false;
                            endAngle = currentAngle;

                            // The outline is stepped before it is tested, so a crossing found at
                            // the very first step brings endAngle back to currentAngle. The walk
                            // is bounded by twice rotationMax beyond currentAngle.
                            while (!exit && endAngle < currentAngle + 2 * rotationMax.ToRadian())
                            {
                                probingPath.Rotate(rotation3D);
                                endAngle += step;


                                // We are in a no collision angle zone
                                bool inters = false;
                                foreach (var probing in probingPath.Curves)
                                {
                                    foreach (var probed in probedPath.Curves)
                                    {
                                        if (Segment3D.Intersection((Segment3D)probing, (Segment3D)probed, out point) == SegmentIntersectionType.UniquePoint)
                                        {
                                            inters = true;
                                            break;
                                        }
                                    }
                                    if (inters)
                                    {
                                        break;
                                    }

                                }
                                // Stepping back leaves endAngle at the last angle tested that had
                                // no crossing.
                                if (inters)
                                {
                                    exit = true;
                                    endAngle -= step;
                                }
                            }
                        }


                        Transformation3D tr;
                        // exit is true here only when phase two met a crossing again, that is,
                        // when the free range has a known end.
                        if (exit)
                        {
                            Console.WriteLine($"We have to turn syntravel of {currentAngle}");
                            Console.WriteLine($"We have to turn syntravel of {endAngle}");
                            // Aims for the middle of the free range [currentAngle, endAngle] to
                            // keep the most clearance on both sides. With 355.2 and 356.0 degrees
                            // it rotates by 355.6, which is -4.4. endAngle is held to the sweep
                            // limit, so the rotation never passes rotationMax.
                            var halfAngle = (Math.Min(endAngle, targetAngle + 2 * rotationMax.ToRadian()) - currentAngle) / 2;
                            Console.WriteLine($"We have to turn syntravel of {currentAngle + halfAngle}");
                            Console.WriteLine();
                            // The final rotation is absolute, built from the total angle, and does
                            // not depend on the step-wise turns applied to probingPath.
                            rotation3D = new Rotation3D(Vector3D.AxisZ, currentAngle + halfAngle, point2);
                            // The product lists the steps in the reverse of the order they were
                            // applied to probingPath: centroid shift first, then the fixed
                            // transformation, then the rotation.
                            tr = rotation3D * fixTransformation * translation1;
                        }
                        else
                        {
                            // Without a bounded free range, only the centroid shift and the fixed
                            // transformation are kept.
                            tr = fixTransformation * translation1;
                        }

                        // The toolings are transformed here, before it is known whether a
                        // translation is needed, so they keep tr even if the method goes on to
                        // return (false, null).
                        foreach (var tooling in part.GetToolings())
                        {
                            tooling.TransformBy(tr);
                        }


                        if (exit)
                        {
                            return (true, tr);
                        }


                        if (translationMax > 0)
                        {
                            // The outline is read again because the toolings already carry tr, so
                            // the axis search starts from the shifted and fixed placement.
                            contour = part.GetToolings()?.Contours?.Where(c => c.Type == PartContourType.Outline)?.FirstOrDefault();
                            if (contour is not null)
                            {
                                if (contour.Contour?.Curves?.Count > 0)
                                {
                                    // Directions 0 to 3 map to +Y, -Y, +X and -X in that order;
                                    // the first direction that yields a bounded free interval wins
                                    // and the rest are not tried.
                                    for (int direction = 0; direction < 4; direction++)
                                    {
                                        // A fresh copy per direction means each axis search starts
                                        // from the same placement, not from where the previous
                                        // direction stopped.
                                        probingPath = contour.Path3D.Clone() as Path3D;
                                        probingPath.Polygonize(1.0); // chosen: the chordal error GetDistanceBetweenPartAndProbing uses

                                        // Each translation step moves the outline 0.01 along the
                                        // current direction, and the counters below add up the
                                        // total distance moved.
                                        var stepgg = 0.01;

                                        double currenttranslationToWork = 0;
                                        double currenttranslationToWork1 = 0;
                                        exit = false;

                                        // For example, direction 1 gives (0, -1, 0) and direction
                                        // 2 gives (1, 0, 0).
                                        Vector3D vectorx = (direction == 0 || direction == 1 ? new Vector3D(0, direction == 0 ? 1 : -1, 0) : new Vector3D(direction == 2 ? 1 : -1, 0, 0));
                                        Vector3D lineTranslation = vectorx * stepgg;
                                        // The first phase along the axis steps while any segment
                                        // pair crosses and stops at translationMax, in the same
                                        // way as the rotation search.
                                        while (!exit && currenttranslationToWork < translationMax)
                                        {
                                            foreach (var probing in probingPath.Curves)
                                            {
                                                foreach (var probed in probedPath.Curves)
                                                {
                                                    while (Segment3D.Intersection((Segment3D)probing, (Segment3D)probed, out point) == SegmentIntersectionType.UniquePoint && currenttranslationToWork < translationMax)
                                                    {
                                                        probingPath.Translate(lineTranslation);
                                                        currenttranslationToWork += stepgg;

                                                        Console.WriteLine("-----------------");
                                                        Console.WriteLine($"Translation {currenttranslationToWork} direction {direction}");
                                                        foreach (var curve in probingPath.Curves)
                                                        {
                                                            Console.Write($"({curve.EndPoint.X},{curve.EndPoint.Y});");
                                                        }
                                                        Console.Write($"({probingPath.Curves[0].EndPoint.X},{probingPath.Curves[0].EndPoint.Y});");
                                                        Console.WriteLine();
                                                    }
                                                }
                                            }

                                            if (currenttranslationToWork < translationMax)
                                            {
                                                bool inters = false;
                                                foreach (var probing in probingPath.Curves)
                                                {
                                                    foreach (var probed in probedPath.Curves)
                                                    {
                                                        if (Segment3D.Intersection((Segment3D)probing, (Segment3D)probed, out point) == SegmentIntersectionType.UniquePoint)
                                                        {
                                                            inters = true;
                                                            break;
                                                        }
                                                    }
                                                    if (inters)
                                                    {
                                                        break;
                                                    }

                                                }
                                                if (inters)
                                                {
                                                    probingPath.Translate(lineTranslation);
                                                    currenttranslationToWork += stepgg;
                                                }
                                                else
                                                {
                                                    exit = true;
                                                }
                                            }

                                        }
                                        // currenttranslationToWork now marks where the crossings
                                        // stopped; the second walk measures how far the outline
                                        // can keep moving before a crossing appears again, bounded
                                        // by translationMax beyond that point.
                                        if (currenttranslationToWork < translationMax & exit)
                                        {
                                            exit = false;
                                            currenttranslationToWork1 = currenttranslationToWork;

                                            while (!exit && currenttranslationToWork1 < currenttranslationToWork + translationMax)
                                            {
                                                probingPath.Translate(lineTranslation);
                                                currenttranslationToWork1 += stepgg;


                                                // We are in a no collision zone
                                                bool inters = false;
                                                foreach (var probing in probingPath.Curves)
                                                {
                                                    foreach (var probed in probedPath.Curves)
                                                    {
                                                        if (Segment3D.Intersection((Segment3D)probing, (Segment3D)probed, out point) == SegmentIntersectionType.UniquePoint)
                                                        {
                                                            inters = true;
                                                            break;
                                                        }
                                                    }
                                                    if (inters)
                                                    {
                                                        break;
                                                    }

                                                }
                                                // Stepping back leaves currenttranslationToWork1 at
                                                // the last position tested without a crossing.
                                                if (inters)
                                                {
                                                    exit = true;
                                                    currenttranslationToWork1 -= stepgg;
                                                }
                                            }
                                        }
                                        // A direction is used only when both ends of its free
                                        // interval are known; otherwise the loop moves on to the
                                        // next direction.
                                        if (exit)
                                        {
                                            Console.WriteLine($"We have to turn offset of {currenttranslationToWork}");
                                            Console.WriteLine($"We have to turn offset of {currenttranslationToWork1}");
                                            // Midpoint of the free interval along the axis, its far
                                            // end held to translationMax. For example, 0.30 and 1.10
                                            // give an offset of 0.70 times the direction vector.
                                            var translationMiddle = (Math.Min(currenttranslationToWork1, translationMax) + currenttranslationToWork) / 2;
                                            Console.WriteLine($"We have to turn offset of {translationMiddle}");
                                            Console.WriteLine();

                                            Translation3D offset;

                                            offset = new Translation3D(vectorx * translationMiddle);
                                            // The offset goes to the left of tr, so in the
                                            // returned transformation it acts last, after the
                                            // centroid shift and the fixed transformation.
                                            tr = offset * tr;

                                            // Only the offset is applied here, because the
                                            // toolings already carry the earlier tr.
                                            foreach (var tooling in part.GetToolings())
                                            {
                                                tooling.TransformBy(offset);
                                            }

                                            return (true, tr);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when there is no usable outline, when translationMax is not positive after
            // the rotation search found no bounded range, or when no direction produced a bounded
            // free interval.
            return (false, null);
        }
    }

}
