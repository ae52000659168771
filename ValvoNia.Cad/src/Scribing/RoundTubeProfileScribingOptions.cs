/*
 * Builds the scribing paths for a round tube profile: either the whole outline or short marks
 * taken from it. InitializeProfile stores an RO_Profile in the inherited profile field, and
 * Profile reads it back. GetOptimizedPath uses the inherited segmentLength and segments to choose
 * what to return. When no path is passed, it uses GetFullPath, and every path it returns is a
 * clone.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Scribing
{
    public sealed class RoundTubeProfileScribingOptions: BaseProfileScribingOptions
    {
        [XmlIgnore]
        public RO_Profile Profile
        {
            get
            {
                // Returns null when profile is unset or holds another profile type, so the cast
                // cannot throw.
                return (profile != null && profile is RO_Profile) ? (RO_Profile)profile : null;
            }
        }

        /// <summary>
        /// XmlSerializer can only create the type through a parameterless constructor, and the
        /// optional-parameter overload does not count as one, so this one forwards the same
        /// defaults.
        /// </summary>
        public RoundTubeProfileScribingOptions() : this(0, ScribingLineState.Full) { }
        public RoundTubeProfileScribingOptions(double segmentLength = 0, ScribingLineState state = ScribingLineState.Full) : base(segmentLength, state) { }
        protected override void InitializeProfile()
        {
            // Profile is read right after the assignment, so the cast in its getter succeeds.
            profile = new RO_Profile();
            Profile.H = 250;
            Profile.A = 30;
        }

        public override List<Path2D> GetOptimizedPath(Path2D pathToOptimize = null, double fixedLength = double.MinValue, bool unknownMode = false)
        {
            List<Path2D> res = new List<Path2D>();
            try
            {
                double length = segmentLength;
                // fixedLength defaults to double.MinValue, so any value of zero or more overrides
                // segmentLength, while a negative value leaves segmentLength in use.
                if (fixedLength >= 0)
                    length = fixedLength;
                if (pathToOptimize == null || pathToOptimize.Curves == null)
                    pathToOptimize = GetFullPath();
                // Marks are clamped to the path's width; for example, length 120 on a path 100
                // wide becomes 100.
                if (length > pathToOptimize.BoundingBox.Width)
                    length = pathToOptimize.BoundingBox.Width;
                // With no segment list the whole path is returned. An empty list makes segments[0]
                // throw, and the catch below then also returns the whole path.
                if (segments != null)
                {
                    Path2D tmpPath = new Path2D();
                    if (segments[0].State == ScribingLineState.Full)
                        res.Add((Path2D)pathToOptimize.Clone());
                    else if (segments[0].State == ScribingLineState.Partial)
                    {
                        // A length under 0.01, or all three flags off, falls through and leaves
                        // the result empty.
                        if (length >= 0.01 && (segments[0].Start || segments[0].Middle || segments[0].End))
                        {
                            if (!unknownMode)
                            {
                                // This mode ignores which flags are set and builds four marks of
                                // the given length, centred on the right, top, left and bottom of
                                // the circle around the bounding-box midpoint. For example,
                                // midpoint (0,0), radius 50 and length 20 give (50,-10)-(50,10),
                                // (-10,50)-(10,50), (-50,-10)-(-50,10) and (-10,-50)-(10,-50).
                                Line2D tmpA = new Line2D();
                                tmpA.StartPoint.X = pathToOptimize.BoundingBox.MidPoint.X + pathToOptimize.CircleRadius;
                                tmpA.StartPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y - length / 2;
                                tmpA.EndPoint.X = pathToOptimize.BoundingBox.MidPoint.X + pathToOptimize.CircleRadius;
                                tmpA.EndPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y + length / 2;
                                tmpPath.Curves.Add(tmpA);
                                res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                                Line2D tmpB = new Line2D();
                                tmpB.StartPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y + pathToOptimize.CircleRadius;
                                tmpB.StartPoint.X = pathToOptimize.BoundingBox.MidPoint.X - length / 2;
                                tmpB.EndPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y + pathToOptimize.CircleRadius;
                                tmpB.EndPoint.X = pathToOptimize.BoundingBox.MidPoint.X + length / 2;
                                tmpPath.Curves.Add(tmpB);
                                res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                                Line2D tmpC = new Line2D();
                                tmpC.StartPoint.X = pathToOptimize.BoundingBox.MidPoint.X - pathToOptimize.CircleRadius;
                                tmpC.StartPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y - length / 2;
                                tmpC.EndPoint.X = pathToOptimize.BoundingBox.MidPoint.X - pathToOptimize.CircleRadius;
                                tmpC.EndPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y + length / 2;
                                tmpPath.Curves.Add(tmpC);
                                res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                                Line2D tmpD = new Line2D();
                                tmpD.StartPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y - pathToOptimize.CircleRadius;
                                tmpD.StartPoint.X = pathToOptimize.BoundingBox.MidPoint.X - length / 2;
                                tmpD.EndPoint.Y = pathToOptimize.BoundingBox.MidPoint.Y - pathToOptimize.CircleRadius;
                                tmpD.EndPoint.X = pathToOptimize.BoundingBox.MidPoint.X + length / 2;
                                tmpPath.Curves.Add(tmpD);
                                res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                            }
                            else if (pathToOptimize.Curves.Count > 3)
                            {
                                // Only paths with more than three curves get here; shorter paths
                                // are returned whole. The marks are the first curve, the last
                                // curve and the one at Count/2 (index 2 of 5). They are added in
                                // Start, End, Middle order, each only when its flag is set.
                                ICurve2D first = (ICurve2D)pathToOptimize.Curves[0].Clone();
                                ICurve2D last = (ICurve2D)pathToOptimize.Curves[pathToOptimize.Curves.Count - 1].Clone();
                                int middleIndex = pathToOptimize.Curves.Count / 2;
                                ICurve2D middle = (ICurve2D)pathToOptimize.Curves[middleIndex].Clone();
                                tmpPath.Curves.Add(first);
                                if (segments[0].Start)
                                    res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                                tmpPath.Curves.Add(last);
                                if (segments[0].End)
                                    res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                                tmpPath.Curves.Add(middle);
                                if (segments[0].Middle)
                                    res.Add((Path2D)tmpPath.Clone());
                                tmpPath.Curves.Clear();
                            }
                            else
                                res.Add((Path2D)pathToOptimize.Clone());
                        }
                    }
                    if (tmpPath.Curves.Count > 0)
                        res.Add((Path2D)tmpPath.Clone());
                }
                else
                    res.Add((Path2D)pathToOptimize.Clone());
            }
            catch
            {
                // Any exception above falls back to a single clone of the whole path.
                res.Add((Path2D)pathToOptimize.Clone());
            }
            return res;
        }
    }
}
