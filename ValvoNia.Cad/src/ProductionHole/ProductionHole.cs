/*
 * Counts a part's normal-status holes per face, with an option to merge holes drilled through from
 * the opposite face. The PartPlane overload passes four lambdas to the generic method: a face
 * filter, an opposite-face map, a face for equal diameters and a 2D projection. The generic method
 * first groups holes by face and by their first reference point, projected to 2D and rounded to
 * two decimals. It then walks the groups and pairs each hole with through holes at the same point
 * on the opposite face. Each group is counted on one face chosen by comparing diameters, and a
 * shared HashSet makes sure each hole is counted once.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using Math = System.Math;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.ProductionHole
{
    public static class ProductionHole
    {
        public static Dictionary<PartPlane, int> GetHoleCountByFace(this Part part, bool drillThrough)
        {
            // Only the two webs and two flanges pass through. Every other plane maps to null, so
            // its holes are left out of the count.
            var faceConverter = new Func<PartPlane, PartPlane?>(face =>
            {
                return face switch
                {
                    PartPlane.FrontWeb => PartPlane.FrontWeb,
                    PartPlane.BackWeb => PartPlane.BackWeb,
                    PartPlane.TopFlange => PartPlane.TopFlange,
                    PartPlane.BottomFlange => PartPlane.BottomFlange,
                    _ => null,
                };
            });
            // FrontWeb/BackWeb and TopFlange/BottomFlange are the opposite pairs that are searched
            // for through holes.
            var getOppositeFace = new Func<PartPlane, PartPlane?>(face =>
            {
                return face switch
                {
                    PartPlane.FrontWeb => PartPlane.BackWeb,
                    PartPlane.BackWeb => PartPlane.FrontWeb,
                    PartPlane.TopFlange => PartPlane.BottomFlange,
                    PartPlane.BottomFlange => PartPlane.TopFlange,
                    _ => null,
                };
            });
            // When both sides have the same diameter, the count goes to FrontWeb for webs or
            // TopFlange for flanges. The face therefore does not depend on which side is met
            // first.
            var getFaceForEqual = new Func<PartPlane, PartPlane>(face =>
            {
                return face switch
                {
                    PartPlane.FrontWeb => PartPlane.FrontWeb,
                    PartPlane.BackWeb => PartPlane.FrontWeb,
                    PartPlane.TopFlange => PartPlane.TopFlange,
                    PartPlane.BottomFlange => PartPlane.TopFlange,
                    _ => face,
                };
            });
            // Webs are projected onto X/Y and flanges onto X/Z, so holes on the two faces of a
            // pair get comparable keys. The throw cannot be reached here, because faceConverter
            // has already removed every other face.
            var getPointForFace = new Func<Point3D, PartPlane, (double, double)>((point , face) =>
            {
                if(face == PartPlane.FrontWeb || face == PartPlane.BackWeb)
                {
                    return (point.X, point.Y);
                }
                else if(face == PartPlane.TopFlange || face == PartPlane.BottomFlange)
                {
                    return (point.X, point.Z);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Invalid face");
                }
            });
            return part.GetHoleCountByFace(faceConverter, getOppositeFace, getFaceForEqual, getPointForFace, drillThrough);
        }

        /// <summary>
        /// T must be an enum. A null from faceConverter removes a hole from the count, and a null
        /// from getOppositeFace turns off merging for that face. The result has entries only for
        /// faces with at least one counted hole, and it is empty when the part has no holes.
        /// </summary>
        public static Dictionary<T, int> GetHoleCountByFace<T>(this Part part,
            Func<PartPlane, T?> faceConverter, Func<T, T?> getOppositeFace, Func<T, T> getFaceForEqual, Func<Point3D, T, (double, double)> getPointForFace, bool drillThrough) where T : struct, Enum
        {
            var holesCount = new Dictionary<T, int>();

            if (null != part.GetToolings().Holes && part.GetToolings().Holes.Count > 0)
            {
                var holesByFace = new Dictionary<T, Dictionary<PointForHashing, List<PartHole>>>();
                foreach (var hole in part.GetToolings().Holes)
                {
                    // Holes with any status other than Normal are ignored.
                    if (hole.Status == ToolingStatus.Normal)
                    {
                        var face = faceConverter(hole.RefPoints.Plane);
                        if (face != null)
                        {
                            // A hole's position is its first reference point, PointList[0, 0].
                            var pointForFace = getPointForFace(hole.RefPoints.PointList[0, 0], face.Value);
                            // Rounding makes nearby positions match. For example, x = 10.004 and x
                            // = 9.996 both become 10.00 and share one key.
                            var holePoint = new PointForHashing(pointForFace.Item1, pointForFace.Item2);
                            Dictionary<PointForHashing, List<PartHole>>? pointsPerFace;
                            if (holesByFace.ContainsKey(face.Value))
                            {
                                pointsPerFace = holesByFace[face.Value];
                            }
                            else
                            {
                                pointsPerFace = new Dictionary<PointForHashing, List<PartHole>>();
                                holesByFace.Add(face.Value, pointsPerFace);
                            }

                            // Several holes at the same rounded point on one face share a list,
                            // and each of them is still counted.
                            List<PartHole>? holesPerPoint = null;                            
                            if (pointsPerFace.ContainsKey(holePoint))
                            {
                                holesPerPoint = pointsPerFace[holePoint];
                            }
                            else
                            {
                                holesPerPoint = new List<PartHole>();
                                pointsPerFace.Add(holePoint, holesPerPoint);
                            }
                            holesPerPoint.Add(hole);
                        }
                    }
                }

                // Opposite holes go into this set when merged, so the outer loop skips them once
                // it reaches their own face.
                var processedHoles = new HashSet<PartHole>();
                foreach (var faceHoles in holesByFace)
                {
                    foreach (var pointHoles in faceHoles.Value)
                    {
                        foreach (var hole in pointHoles.Value)
                        {
                            if (!processedHoles.Contains(hole))
                            {
                                var finalFace = faceHoles.Key;
                                var plates = new List<PartHole>();
                                plates.Add(hole);

                                // Without drillThrough, every hole counts on its own face.
                                if (drillThrough)
                                {
                                    var oppositeFace = getOppositeFace(faceHoles.Key);
                                    if (oppositeFace != null)
                                    {
                                        if (holesByFace.ContainsKey(oppositeFace.Value))
                                        {
                                            var oppositeFacePoints = holesByFace[oppositeFace.Value];
                                            if (oppositeFacePoints.ContainsKey(pointHoles.Key))
                                            {
                                                foreach (var oppositeHole in oppositeFacePoints[pointHoles.Key])
                                                {
                                                    // Only through holes are merged: holes whose process
                                                    // is not Pointing and whose depth is 0.
                                                    if (oppositeHole.Process != PartHoleProcess.Pointing && oppositeHole.Depth == 0)
                                                    {
                                                        //Through hole on opposite face
                                                        plates.Add(oppositeHole);
                                                        // Diameters within 0.01 count as equal. A larger
                                                        // opposite hole moves the count to the opposite
                                                        // face, and a smaller one leaves it on this face.
                                                        // For example, 18 on FrontWeb with 22 on BackWeb
                                                        // adds 2 to BackWeb. With several opposite holes,
                                                        // the last one decides.
                                                        if (CompareFunctions.EqualWithPrecision(oppositeHole.Diameter, hole.Diameter, 0.01))
                                                        {
                                                            //same diameter, consider it as a through hole
                                                            finalFace = getFaceForEqual(faceHoles.Key);
                                                        }
                                                        else if (oppositeHole.Diameter > hole.Diameter)
                                                        {
                                                            finalFace = oppositeFace.Value;
                                                        }
                                                    }
                                                }
                                            }   
                                        }
                                    }
                                }

                                // Every hole in the group adds one to finalFace, so a merged pair
                                // adds 2 to a single face.
                                foreach (var plate in plates)
                                {
                                    // A hole already processed is skipped here if it was merged
                                    // again through another hole at the same point.
                                    if (!processedHoles.Add(plate))
                                    {
                                        continue;
                                    }
                                    if (holesCount.ContainsKey(finalFace))
                                    {
                                        holesCount[finalFace] = holesCount[finalFace] + 1;
                                    }
                                    else
                                    {
                                        holesCount.Add(finalFace, 1);
                                    }
                                }                                
                            }
                        }
                    }
                }
            }

            return holesCount;
        }

        /// <summary>
        /// Stores coordinates rounded to two decimals and compares them exactly, so holes that
        /// differ only below that precision fall into the same dictionary entry.
        /// </summary>
        private class PointForHashing
        {
            public double X { get; private set; }
            public double Y { get; private set; }

            public PointForHashing(double x, double y)
            {
                X = Math.Round(x, 2);
                Y = Math.Round(y, 2);
            }


            /// <summary>
            /// The tuple hash is built from the same rounded X and Y that Equals compares, so equal
            /// points hash alike.
            /// </summary>
            public override int GetHashCode()
            {
                return (new Tuple<double, double> (X, Y)).GetHashCode();
            }

            public override bool Equals(object? obj)
            {
                return obj is PointForHashing && X == ((PointForHashing)obj).X && Y == ((PointForHashing)obj).Y;
            }
        }
    }
}
