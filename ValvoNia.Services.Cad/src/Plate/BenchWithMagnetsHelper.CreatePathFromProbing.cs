/*
 * Builds a closed 3D path from JSON probing data. Each list entry's Key names a point group and
 * its Value holds X/Y items, which become points at z = 0 tagged with that name. The groups are
 * chained as Nd, then whichever of Dn or Nn starts nearer Nd's last point, then Dd, then the other
 * group. Consecutive points become segments, and the last point joins back to the first.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.AutoMark;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Services.Cad.Plate
{
    public static partial class BenchWithMagnetsHelper
    {
        public static Path3D CreatePathFromProbing(string json)
        {
            Path3D toReturn = new Path3D();
            try
            {
                // A null result skips the block and reaches the parameterless throw at the end.
                dynamic storage = JsonConvert.DeserializeObject<List<dynamic>>(json);
                Dictionary<string, List<Point3D>> coordinatesDictionary = new Dictionary<string, List<Point3D>>();
                if (storage != null)
                {
                    double z = 0;
                    foreach (var entry in storage)
                    {
                        string line = entry.Key;
                        List<Point3D> coordinatesList = new List<Point3D>();
                        foreach (var collection in entry.Value)
                        {
                            double x = collection.X;
                            double y = collection.Y;
                            Point3D to_add = new Point3D(x, y, z);
                            to_add.ObjectData = line;
                            coordinatesList.Add(to_add);
                        }
                        // A repeated key replaces the earlier list instead of throwing.
                        coordinatesDictionary[line] = coordinatesList;
                    }
                    List<Point3D> finalPoints = new List<Point3D>();
                    // All four keys must exist, and Nd, Dn and Nn must be non-empty for Last and
                    // First; otherwise the exception is wrapped below.
                    finalPoints.AddRange(coordinatesDictionary["Nd"]);
                    // Example: Nd ends at (0,0), Dn starts at (3,4) and Nn at (6,8), so dnDn = 5 <
                    // dnNn = 10 and the order is Nd, Dn, Dd, Nn.
                    double dnDn = Point3D.Distance(coordinatesDictionary["Nd"].Last(), coordinatesDictionary["Dn"].First());
                    double dnNn = Point3D.Distance(coordinatesDictionary["Nd"].Last(), coordinatesDictionary["Nn"].First());
                    if (dnDn < dnNn)
                    {
                        finalPoints.AddRange(coordinatesDictionary["Dn"]);
                    }
                    else
                    {
                        finalPoints.AddRange(coordinatesDictionary["Nn"]);
                    }
                    finalPoints.AddRange(coordinatesDictionary["Dd"]);
                    // The same test appends after Dd whichever group was not chosen above.
                    if (dnDn < dnNn)
                    {
                        finalPoints.AddRange(coordinatesDictionary["Nn"]);
                    }
                    else
                    {
                        finalPoints.AddRange(coordinatesDictionary["Dn"]);
                    }

                    // The modulo wraps the final index to 0, closing the path; a single point
                    // yields one segment from itself to itself.
                    for (int i = 0; i < finalPoints.Count; i++)
                    {
                        Segment3D segment = new Segment3D(
                            (Point3D)finalPoints[i].Clone(), (Point3D)finalPoints[(i + 1) % finalPoints.Count].Clone()
                        );
                        // Each segment takes the group name of its start point.
                        segment.ObjectData = segment.P0.ObjectData;
                        toReturn.Curves.Add(segment);
                    }
                    return toReturn;
                }
            }
            catch (Exception ex)
            {
                // Every failure becomes a JsonSerializationException that keeps the original as
                // its inner exception.
                throw new JsonSerializationException(ex.Message, ex);
            }
            throw new JsonSerializationException();
        }
    }
}
