/*
 * Records computed scribings per part and finds where a scribing of a given size can sit on a part
 * face near a segment of another part. ScribingResult.AddMarking files each hit under a part name
 * and an id, and keeps entries for the first part id recorded there.
 * ComputeOtherPartMarkingProcess takes the main part, its face and plane, the other part, the
 * segment and that part's coordinate system. ComputeLocation then calls Initialize, tries each
 * path point by placing a copy of the extruded scribing solid and testing it against the base, cut
 * and obstacle solids, and returns the first location and angle that pass. Dispose releases the
 * solids the process holds, so callers should dispose it once the location is known.
 */
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using Plane = devDept.Geometry.Plane;
using Rotation = devDept.Geometry.Rotation;
using Translation = devDept.Geometry.Translation;

namespace ValvoNia.Services.Cad.Scribing
{
    public partial class ComputeScribingProcess : ApplicationProcess<ComputeScribingProcessRunArgs, ComputeScribingProcess.ScribingResult>
    {
        public partial class ScribingResult
        {
            /// <summary>
            /// Add computed scribing on the Part
            /// </summary>
            public void AddMarking(string partName, int id, int partId, string otherPartName, int otherPartId, int faceId, PartPlane plane, Point3D point, double angle)
            {

                // Both dictionary levels are created before the validity checks, so a call with
                // invalid ids still leaves an empty list under partName and id.
                if (!markingsByPart.ContainsKey(partName))
                {
                    markingsByPart.Add(partName, new Dictionary<int, List<Tuple<int, string, int, int, PartPlane, Point3D, double>>>());
                }

                if (!markingsByPart[partName].ContainsKey(id))
                {
                    markingsByPart[partName].Add(id, new List<Tuple<int, string, int, int, PartPlane, Point3D, double>>());
                }

                // An entry is stored only when partId, otherPartId and faceId are all zero or
                // more; a value of -1 or lower for any of them means no hit was found.
                if (partId > -1)
                {
                    if (otherPartId > -1 && faceId > -1)
                    {
                        // Add only the first found part / face
                        if (markingsByPart[partName][id].Count == 0 || markingsByPart[partName][id][0].Item1 == partId)
                        {
                            // Once a list holds an entry, later calls are kept only when their
                            // partId matches the first entry's Item1. For example, after (partId
                            // 3, face 7), a call with partId 3 and face 9 is added, but one with
                            // partId 4 is dropped.
                            markingsByPart[partName][id].Add(new Tuple<int, string, int, int, PartPlane, Point3D, double>(partId, otherPartName, otherPartId, faceId, plane, point, angle));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Common process for calculating scribings on other Parts
        /// </summary>
        internal partial class ComputeOtherPartMarkingProcess : IDisposable
        {

            #region Fields

            /// <summary>
            /// main part
            /// </summary>
            private Part PartItem;
            /// <summary>
            /// face of main part
            /// </summary>
            private Face3D face;
            /// <summary>
            /// main part plane
            /// </summary>
            private PartPlane MarkingPlane;
            /// <summary>
            /// the other part
            /// </summary>
            private Part Part;
            /// <summary>
            /// the line on the other part
            /// </summary>
            private Segment3D segment;
            /// <summary>
            /// the coordinate sytstem of otherpart
            /// </summary>
            private CoordinateSystem3D coordinateSystem;
            private const int MarkingMargin = 15;
            private const int ObstacleDistance = 10;
            private const int EdgeScribing = 20;
            private const double OtherPartDistance = 10.0;

            /// <summary>
            /// Scribing candidates must lie fully inside this solid; ComputeLocation checks this
            /// with a union followed by a difference.
            /// </summary>
            private Solid baseSolid;
            /// <summary>
            /// Second containment solid. When it is null, every candidate is rejected, because the
            /// containment test starts from false and only this solid can set it back to true.
            /// </summary>
            private Solid cutSolid;
            /// <summary>
            /// Obstacles: a candidate that intersects any of these solids is rejected.
            /// </summary>
            private List<Solid> solids;
            private PartMarking Marking;
            /// <summary>
            /// Template scribing solid placed at StartPoint. It is cloned for each path point and
            /// never moved, so its BoxSize can be used to centre every clone.
            /// </summary>
            private Solid ExtrudedSolid;
            /// <summary>
            /// Rotation of the scribing about faceNormal, in radians; it is converted to degrees
            /// for the result.
            /// </summary>
            private double angle;
            /// <summary>
            /// Candidate positions, tried in order; the first one that passes all tests wins.
            /// </summary>
            private List<Point3D> PathPoints;
            /// <summary>
            /// Reference point of ExtrudedSolid. Each clone is shifted by pathPoint minus
            /// StartPoint, and the cut plane passes through this point.
            /// </summary>
            private Point3D StartPoint = Point3D.Origin;
            /// <summary>
            /// Axis along which the clone is shifted by half its height (or half its depth on the
            /// Right and Left planes).
            /// </summary>
            private Vector3D Direction = Vector3D.AxisX;
            /// <summary>
            /// Compared with the rotated X axis to decide the sign of the height shift.
            /// </summary>
            private Vector3D Step = Vector3D.AxisY;
            private Vector3D faceNormal = Vector3D.AxisZ;
            private Vector3D segmentDirection = Vector3D.AxisX;

            #endregion
            #region Constructor
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="part">The root part for the scribing</param>
            internal ComputeOtherPartMarkingProcess(Part part, Face3D face, PartPlane plane, Part otherPart, Segment3D line, CoordinateSystem3D otherPartCS)
            {
                // All reference arguments are required; a null throws before any field is set.
                if (part == null)
                {
                    throw new ArgumentNullException(nameof(part));
                }
                if (face == null)
                {
                    throw new ArgumentNullException(nameof(face));
                }
                if (otherPart == null)
                {
                    throw new ArgumentNullException(nameof(otherPart));
                }
                if (line == null)
                {
                    throw new ArgumentNullException(nameof(line));
                }
                if (otherPartCS == null)
                {
                    throw new ArgumentNullException(nameof(otherPartCS));
                }
                // None, Back and Other are rejected; the placement code below has branches for
                // Right, Left and Composite.
                if (plane == PartPlane.None || plane == PartPlane.Back || plane == PartPlane.Other)
                {
                    throw new ArgumentException("No Back nor Other plane handling.");
                }

                this.PartItem = part;
                this.face = face;
                this.MarkingPlane = plane;
                this.Part = otherPart;
                this.segment = line;
                this.coordinateSystem = otherPartCS;
            }

            #endregion

            #region Converter

            /// <summary>
            /// Compute the location of the scribing given a certain size
            /// </summary>
            /// <param name="bbx2D">The size of the scribing to ensure the location</param>
            /// <returns>The location or null</returns>
            internal Tuple<Point3D, double> ComputeLocation(BoundingBox2D bbx2D = null, double maxDistance = 100.0, bool orientMarking = true, devDept.Eyeshot.Control.Design viewport = null)
            {
                // Initialize receives the same arguments and must set baseSolid, Marking,
                // ExtrudedSolid and PathPoints; if any of them stays unset or the path is empty,
                // the method returns null.
                Initialize(bbx2D, maxDistance, orientMarking, viewport);

                Tuple<Point3D, double> result = null;

                if (this.baseSolid != null && this.Marking != null && this.ExtrudedSolid != null && this.PathPoints != null && this.PathPoints.Count > 0)
                {
                    if (this.ExtrudedSolid != null)
                    {
                        // Each point is tried independently. An exception thrown while testing a
                        // point is swallowed and the loop goes on to the next point, while the
                        // finally block still disposes that point's clone.
                        foreach (Point3D pathPoint in this.PathPoints)
                        {
                            Solid markingSolid = null;
                            try
                            {
                                bool isValid = true;
                                // The template is cloned so that it keeps its original position
                                // for the next point.
                                markingSolid = (Solid)this.ExtrudedSolid.Clone();
                                // The plane normal is perpendicular to both the segment direction
                                // and the face normal, so the plane contains the segment line and
                                // stands square to the face.
                                Plane cutPlane = new Plane(EyeshotHelper.ToPoint3D(this.StartPoint), EyeshotHelper.ToVector3D(Vector3D.Cross(this.segmentDirection, this.faceNormal)));
                                markingSolid.TransformBy(new Translation(new devDept.Geometry.Vector3D((EyeshotHelper.ToPoint3D(pathPoint) - EyeshotHelper.ToPoint3D(this.StartPoint)).ToArray())));

                                // The reported location starts at the clone's minimum box corner;
                                // on the Right plane the maximum X is used instead, taking the
                                // opposite corner along X.
                                devDept.Geometry.Point3D location = new devDept.Geometry.Point3D(markingSolid.BoxMin.ToArray());
                                if (this.MarkingPlane == PartPlane.Right)
                                {
                                    location = new devDept.Geometry.Point3D(markingSolid.BoxMax.X, markingSolid.BoxMin.Y, markingSolid.BoxMin.Z);
                                }

                                Vector3D axisX = Vector3D.AxisX;
                                Vector3D axisY = Vector3D.AxisY;
                                Vector3D axisZ = Vector3D.AxisZ;
                                Vector3D rotatedAxisX = Vector3D.AxisX;

                                // With a zero angle no rotation is built and rotatedAxisX stays
                                // the world X axis. Otherwise the solid and location are rotated
                                // about the face normal through the path point only when
                                // orientMarking is set, while the rotated axis is always computed
                                // for the checks below.
                                if (this.angle != 0)
                                {
                                    Rotation rotation = new Rotation(this.angle, EyeshotHelper.ToVector3D(this.faceNormal), EyeshotHelper.ToPoint3D(pathPoint));
                                    if (orientMarking)
                                    {
                                        markingSolid.TransformBy(rotation);
                                        ((devDept.Geometry.Point2D)location).TransformBy(rotation);
                                    }
                                    ((Point2D)rotatedAxisX).TransformBy(new Rotation3D(this.faceNormal, this.angle, pathPoint).Matrix);
                                }

                                // Shifts the clone back by half its width along the (rotated) X
                                // axis, so the scribing is centred on the path point across its
                                // width. For example, a 40-unit-wide template moves by 20.
                                Translation widthTranslation = new Translation(EyeshotHelper.ToVector3D(-1 * (orientMarking ? rotatedAxisX : axisX) * (this.ExtrudedSolid.BoxSize.X / 2)));
                                markingSolid.TransformBy(widthTranslation);
                                ((devDept.Geometry.Point2D)location).TransformBy(widthTranslation);

                                // The default moves the clone by half its height against Direction
                                // (or Y). The following checks flip this to a positive shift when
                                // the rotated X axis matches Step (not Composite) or is opposite
                                // Step (Composite), in both cases only with orientMarking.
                                Translation heightTranslation = new Translation(EyeshotHelper.ToVector3D(-1 * (orientMarking ? this.Direction : axisY) * (this.ExtrudedSolid.BoxSize.Y / 2)));

                                if (MarkingPlane != PartPlane.Composite && devDept.Geometry.Vector3D.AreCoincident(EyeshotHelper.ToVector3D(rotatedAxisX), EyeshotHelper.ToVector3D(this.Step), 0.01) && orientMarking)
                                {
                                    heightTranslation = new Translation(EyeshotHelper.ToVector3D((orientMarking ? this.Direction : axisY) * (this.ExtrudedSolid.BoxSize.Y / 2)));
                                }
                                if ((MarkingPlane == PartPlane.Composite && devDept.Geometry.Vector3D.AreOpposite(EyeshotHelper.ToVector3D(rotatedAxisX), EyeshotHelper.ToVector3D(this.Step), 0.01)) && orientMarking)
                                {
                                    heightTranslation = new Translation(EyeshotHelper.ToVector3D((orientMarking ? this.Direction : axisY) * (this.ExtrudedSolid.BoxSize.Y / 2)));
                                }
                                
                                // On the side planes the shift uses the box's Z size and Direction
                                // or Z. It turns positive when rotatedAxisX matches Step on the
                                // Right plane or when orienting, or when it is opposite Step on
                                // the Right plane without orienting.
                                if (this.MarkingPlane == PartPlane.Right ||
                                    this.MarkingPlane == PartPlane.Left)
                                {
                                    heightTranslation = new Translation(EyeshotHelper.ToVector3D(-1 * (orientMarking ? this.Direction : axisZ) * (this.ExtrudedSolid.BoxSize.Z / 2)));
                                    if (devDept.Geometry.Vector3D.AreCoincident(EyeshotHelper.ToVector3D(rotatedAxisX), EyeshotHelper.ToVector3D(this.Step), 0.01))
                                    {
                                        if (this.MarkingPlane == PartPlane.Right || orientMarking)
                                        {
                                            heightTranslation = new Translation(EyeshotHelper.ToVector3D((orientMarking ? this.Direction : axisZ) * (this.ExtrudedSolid.BoxSize.Z / 2)));
                                        }
                                    }
                                    if (devDept.Geometry.Vector3D.AreOpposite(EyeshotHelper.ToVector3D(rotatedAxisX), EyeshotHelper.ToVector3D(this.Step), 0.01))
                                    {
                                        if (this.MarkingPlane == PartPlane.Right && !orientMarking)
                                        {
                                            heightTranslation = new Translation(EyeshotHelper.ToVector3D((orientMarking ? this.Direction : axisZ) * (this.ExtrudedSolid.BoxSize.Z / 2)));
                                        }
                                    }
                                }
                                markingSolid.TransformBy(heightTranslation);
                                ((devDept.Geometry.Point2D)location).TransformBy(heightTranslation);

                                // A clone that the cut plane does not intersect is rejected, so
                                // the scribing must straddle the segment's plane.
                                if (isValid && markingSolid.CutBy(cutPlane) == booleanFailureType.NoIntersection)
                                {
                                    isValid = false;
                                }

                                // Containment test: if baseSolid united with the clone is one
                                // solid and removing baseSolid from it leaves nothing, the clone
                                // lies wholly inside baseSolid. Every boolean result array is
                                // disposed whether or not the test passes.
                                if (isValid)
                                {
                                    isValid = false;
                                    Solid[] unionSolids = Solid.Union(this.baseSolid, markingSolid);
                                    if (unionSolids != null && unionSolids.Length == 1)
                                    {
                                        Solid[] differenceSolids = Solid.Difference(unionSolids[0], this.baseSolid);
                                        if (differenceSolids == null || differenceSolids.Length == 0 || differenceSolids[0] == null)
                                        {
                                            isValid = true;
                                        }
                                        DisposeSolids(differenceSolids);
                                    }
                                    DisposeSolids(unionSolids);
                                }

                                // Repeats the containment test against cutSolid; the flag is
                                // cleared first, so a missing cutSolid rejects the point.
                                if (isValid)
                                {
                                    isValid = false;
                                    if (this.cutSolid != null)
                                    {
                                        Solid[] cutUnionSolids = Solid.Union(this.cutSolid, markingSolid);
                                        if (cutUnionSolids != null && cutUnionSolids.Length == 1)
                                        {
                                            Solid[] cutDifferenceSolids = Solid.Difference(cutUnionSolids[0], this.cutSolid);
                                            if (cutDifferenceSolids == null || cutDifferenceSolids.Length == 0 || cutDifferenceSolids[0] == null)
                                            {
                                                isValid = true;
                                            }
                                            DisposeSolids(cutDifferenceSolids);
                                        }
                                        DisposeSolids(cutUnionSolids);
                                    }
                                }

                                // Any non-empty intersection with an obstacle rejects the point
                                // and stops the loop over obstacles early.
                                if (isValid)
                                {
                                    if (this.solids != null && this.solids.Count > 0)
                                    {
                                        foreach (Solid solid in this.solids)
                                        {
                                            Solid[] intersectionSolids = Solid.Intersection(solid, markingSolid);
                                            DisposeSolids(intersectionSolids);
                                            if (intersectionSolids != null && intersectionSolids.Length != 0)
                                            {
                                                isValid = false;
                                                if (!isValid)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Passing all tests ends the search. Without orientMarking the
                                // angle is 0, or 180 on the Right plane.
                                if (isValid)
                                {
                                    double markingAngle = 0;

                                    if (orientMarking)
                                    {
                                        // Degrees are brought into the range 0 to less than 360,
                                        // for example -90 becomes 270.
                                        markingAngle = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(this.angle);
                                        if (markingAngle < 0)
                                        {
                                            markingAngle = markingAngle + 360.0;
                                        }
                                        markingAngle = markingAngle % 360.0;

                                        // The Right-plane offset is added after wrapping and is
                                        // not wrapped again, so 270 becomes 450.
                                        if (MarkingPlane == PartPlane.Right)
                                        {
                                            markingAngle = markingAngle + 180.0;
                                        }

                                        // Composite mirrors the angle, for example 90 becomes 270
                                        // and 0 stays 0.
                                        if (MarkingPlane == PartPlane.Composite)
                                        {
                                            markingAngle = (360 - markingAngle) % 360.0;
                                        }
                                    }
                                    else
                                    {
                                        if (this.MarkingPlane == PartPlane.Right)
                                        {
                                            markingAngle = markingAngle + 180.0;
                                        }
                                    }
                                    // The location carries every translation and rotation that was
                                    // applied to the clone, so it matches where the accepted solid
                                    // sits.
                                    result = new Tuple<Point3D, double>(EyeshotHelper.FromPoint3D(location), markingAngle);
                                    break;
                                }
                            }
                            catch { }
                            finally
                            {
                                if (markingSolid != null)
                                {
                                    markingSolid.Dispose();
                                }
                            }
                        }
                    }
                }

                // Null when no path point passed or the required solids were not prepared.
                return result;
            }

            /// <summary>
            /// Dispose the solids of a boolean result
            /// </summary>
            private static void DisposeSolids(Solid[] results)
            {
                // Accepts a null result from a failed boolean operation and skips null elements.
                if (results == null)
                {
                    return;
                }
                foreach (Solid item in results)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }
                }
            }
            #endregion
            #region Dispose
            /// <summary>
            /// Dispose
            /// </summary>
            public void Dispose()
            {
                // Releases the base, cut, obstacle and template solids that the process holds; the
                // per-point clones are already disposed inside ComputeLocation.
                if (this.baseSolid != null)
                {
                    this.baseSolid.Dispose();
                }
                if (this.cutSolid != null)
                {
                    this.cutSolid.Dispose();
                }
                if (this.solids != null && this.solids.Count > 0)
                {
                    foreach (Solid solid in this.solids)
                    {
                        solid.Dispose();
                    }
                }
                if (this.ExtrudedSolid != null)
                {
                    this.ExtrudedSolid.Dispose();
                }
            }
            #endregion
        }
    }
}
