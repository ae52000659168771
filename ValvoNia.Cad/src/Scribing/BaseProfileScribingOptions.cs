/*
 * Holds per-curve scribing settings for a profile's outline and splits that outline into the
 * pieces to be scribed. The constructor asks the subclass for a profile through InitializeProfile,
 * flattens its outline onto the ZY plane into contour, and allocates one ScribingLine per curve.
 * GetFullPath clones contour and reorients it through OrientCam3DPath. GetOptimizedPath then walks
 * the curves beside the segment configuration: Full lines join into continuous runs, None lines
 * break a run, and Partial lines are cut to start, middle or end pieces of SegmentLength. Both
 * orientation methods overwrite the shared contourOrigin field.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValvoNia.Cad.Scribing
{
    public abstract class BaseProfileScribingOptions : INotifyPropertyChanged
    {
        /// <summary>
        /// Assigned by the subclass in InitializeProfile; if it stays null, the constructor leaves
        /// contour and segments null.
        /// </summary>
        protected Profile profile;
        /// <summary>
        /// Outline of the profile projected to 2D. It is never oriented in place: GetFullPath works
        /// on a clone.
        /// </summary>
        protected Path2D contour;
        /// <summary>
        /// Index of the curve chosen as the new first curve by the most recent call to
        /// OrientCam3DPath or OrientPathToOptimize. Each call overwrites it.
        /// </summary>
        protected int contourOrigin;
        /// <summary>
        /// Sized in the constructor to the outline's curve count. GetOptimizedPath reads entry i
        /// for curve i of the path it splits.
        /// </summary>
        protected ScribingLine[] segments;
        /// <summary>
        /// Length of each partial piece. Below 0.01, GetOptimizedPath treats Partial lines as None.
        /// </summary>
        protected double segmentLength;
        public ScribingLine[] Segments { get { return segments; } set { segments = value; } }
        /// <summary>
        /// Raises PropertyChanged only when the value actually changes; the Segments setter raises
        /// nothing.
        /// </summary>
        public double SegmentLength { get { return segmentLength; } set { if (segmentLength != value) { segmentLength = value; OnPropertyChanged(nameof(SegmentLength)); } } }
        public BaseProfileScribingOptions() : this(0.0, ScribingLineState.Full) { }
        /// <summary>
        /// InitializeProfile is a virtual call made from this constructor, so it runs before the
        /// body of any derived constructor.
        /// </summary>
        public BaseProfileScribingOptions(double segmentLength = 0.0, ScribingLineState state = ScribingLineState.Full)
        {
            this.segmentLength = segmentLength;
            InitializeProfile();
            if (profile != null)
            {
                Path3D cam3DProfilePath = GetProfileContour();
                if (cam3DProfilePath != null)
                {
                    if (cam3DProfilePath.Curves != null)
                    {
                        // The 2D contour is taken in the ZY plane of the 3D outline.
                        contour = cam3DProfilePath.ToPath2D(PlanarSurface.ZY, true);
                        // The array length comes from the 3D curve count, while UpdateLineState
                        // fills entries by looping over the 2D contour's curve count.
                        segments = new ScribingLine[cam3DProfilePath.Curves.Count];
                        // The default index of -1 gives every curve the same initial state.
                        UpdateLineState(state);
                    }
                }
            }
        }
        /// <summary>
        /// Must set profile. Leaving it null yields an object with no contour and no segments.
        /// </summary>
        protected abstract void InitializeProfile();
        protected virtual Path3D GetProfileContour()
        {
            if (profile != null)
            {
                // Only the Outline of the returned contour is used.
                return profile.GetContour(false, 1e-06).Outline;
            }
            return null;
        }
        /// <summary>
        /// Identity by default. OrientCam3DPath and OrientPathToOptimize apply it before choosing a
        /// start curve.
        /// </summary>
        protected virtual Transformation2D GetTransformationToAddCam3DOrientation()
        {
            return new Identity2D();
        }
        /// <summary>
        /// Identity by default. GetOptimizedPath applies it to the results for a caller-supplied
        /// sub-path, which OrientPathToOptimize first transformed with the add transformation.
        /// </summary>
        protected virtual Transformation2D GetTransformationToRemoveCam3DOrientation()
        {
            return new Identity2D();
        }
        /// <summary>
        /// Changes fullPath in place (transform, mirror, reorient) and then returns either a
        /// rotated copy or fullPath itself. Null, curve-less or empty paths give null.
        /// </summary>
        protected virtual Path2D OrientCam3DPath(Path2D fullPath)
        {
            if (fullPath != null)
            {
                if (fullPath.Curves != null)
                {
                    if (fullPath.Curves.Count > 0)
                    {
                        fullPath.TransformBy(GetTransformationToAddCam3DOrientation());
                        // The mirror about Vector2D.AxisX comes after the orientation transform,
                        // so it works in the transformed frame.
                        fullPath.TransformBy(new Mirror2D(Vector2D.AxisX));
                        // A trigonometric path is reversed with Orient(false). So this method
                        // yields non-trigonometric paths, while OrientPathToOptimize yields
                        // trigonometric ones.
                        if (fullPath.IsTrigo())
                        {
                            fullPath.Orient(false);
                        }
                        contourOrigin = -1;
                        // Finds the curve whose start point is leftmost, with X values within
                        // 0.0001 counted as equal and ties broken by the largest Y. For example,
                        // with start points (0,5), (0.00005,8) and (2,1), curve 1 wins because its
                        // X ties with curve 0 and 8 > 5.
                        double xmin = double.MaxValue, ymax = double.MinValue;
                        for (int i = 0; i < fullPath.Curves.Count; i++)
                        {
                            // An X counts as smaller only if it is lower by more than the
                            // tolerance. On the first curve, xmin is still double.MaxValue, so
                            // that curve is taken.
                            if (fullPath.Curves[i].StartPoint.X < xmin && Math.Abs(fullPath.Curves[i].StartPoint.X - xmin) > 0.0001)
                            {
                                xmin = fullPath.Curves[i].StartPoint.X;
                                ymax = fullPath.Curves[i].StartPoint.Y;
                                contourOrigin = i;
                            }
                            else if (Math.Abs(fullPath.Curves[i].StartPoint.X - xmin) <= 0.0001 && fullPath.Curves[i].StartPoint.Y > ymax && Math.Abs(fullPath.Curves[i].StartPoint.Y - ymax) > 0.0001)
                            {
                                xmin = fullPath.Curves[i].StartPoint.X;
                                ymax = fullPath.Curves[i].StartPoint.Y;
                                contourOrigin = i;
                            }
                        }
                        // Fallback that keeps the existing first curve if no start point passed
                        // either test.
                        if (contourOrigin == -1)
                        {
                            contourOrigin = 0;
                        }
                        // A rotation is needed only when the chosen curve is not already first.
                        if (contourOrigin > 0)
                        {
                            Path2D newPath = new Path2D();
                            bool firstCurveAdded = false;
                            // Copies curves from contourOrigin to the end, wraps to 0, and stops
                            // after curve contourOrigin - 1. For example, with 5 curves and origin
                            // 2, the order becomes 2, 3, 4, 0, 1.
                            for (int i = contourOrigin; !firstCurveAdded; i++)
                            {
                                if (i >= fullPath.Curves.Count)
                                {
                                    // Wraps the index back to the start of the curve list.
                                    i = i - fullPath.Curves.Count;
                                }
                                newPath.Curves.Add(fullPath.Curves[i]);
                                if (contourOrigin == 0 && i == fullPath.Curves.Count - 1)
                                {
                                    firstCurveAdded = true;
                                }
                                else if (i + 1 == contourOrigin)
                                {
                                    firstCurveAdded = true;
                                }
                            }
                            // The rotated copy is returned only if it holds every curve; otherwise
                            // the transformed original is returned.
                            if (newPath.Curves != null && newPath.Curves.Count == fullPath.Curves.Count)
                            {
                                return newPath;
                            }
                        }
                        return fullPath;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same start-curve search and rotation as OrientCam3DPath, but with no mirror. The path is
        /// made trigonometric, and X ties are broken by the smallest Y rather than the largest.
        /// </summary>
        protected virtual Path2D OrientPathToOptimize(Path2D pathToOptimize)
        {
            if (pathToOptimize != null)
            {
                if (pathToOptimize.Curves != null)
                {
                    if (pathToOptimize.Curves.Count > 0)
                    {
                        pathToOptimize.TransformBy(GetTransformationToAddCam3DOrientation());
                        if (!pathToOptimize.IsTrigo())
                        {
                            pathToOptimize.Orient(true);
                        }
                        contourOrigin = -1;
                        // Y is tracked as a minimum here, so among start points with equal X the
                        // lowest one wins.
                        double xmin = double.MaxValue, ymin = double.MaxValue;
                        for (int i = 0; i < pathToOptimize.Curves.Count; i++)
                        {
                            if (pathToOptimize.Curves[i].StartPoint.X < xmin && Math.Abs(pathToOptimize.Curves[i].StartPoint.X - xmin) > 0.0001)
                            {
                                xmin = pathToOptimize.Curves[i].StartPoint.X;
                                ymin = pathToOptimize.Curves[i].StartPoint.Y;
                                contourOrigin = i;
                            }
                            else if (Math.Abs(pathToOptimize.Curves[i].StartPoint.X - xmin) <= 0.0001 && pathToOptimize.Curves[i].StartPoint.Y < ymin && Math.Abs(pathToOptimize.Curves[i].StartPoint.Y - ymin) > 0.0001)
                            {
                                xmin = pathToOptimize.Curves[i].StartPoint.X;
                                ymin = pathToOptimize.Curves[i].StartPoint.Y;
                                contourOrigin = i;
                            }
                        }
                        if (contourOrigin == -1)
                        {
                            contourOrigin = 0;
                        }
                        if (contourOrigin > 0)
                        {
                            Path2D newPath = new Path2D();
                            bool firstCurveAdded = false;
                            for (int i = contourOrigin; !firstCurveAdded; i++)
                            {
                                if (i >= pathToOptimize.Curves.Count)
                                {
                                    i = i - pathToOptimize.Curves.Count;
                                }
                                newPath.Curves.Add(pathToOptimize.Curves[i]);
                                if (contourOrigin == 0 && i == pathToOptimize.Curves.Count - 1)
                                {
                                    firstCurveAdded = true;
                                }
                                else if (i + 1 == contourOrigin)
                                {
                                    firstCurveAdded = true;
                                }
                            }
                            if (newPath.Curves != null && newPath.Curves.Count == pathToOptimize.Curves.Count)
                            {
                                return newPath;
                            }
                        }
                        return pathToOptimize;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Ignores nbSegments and returns the stored array; overrides may build a configuration for
        /// the given curve count.
        /// </summary>
        protected virtual ScribingLine[] GetSegmentConfiguration(int nbSegments = 0)
        {
            return Segments;
        }
        public Path2D GetFullPath()
        {
            if (contour != null)
            {
                // Cloning keeps the stored contour unchanged by the in-place orientation steps.
                Path2D newPath = (Path2D)contour.Clone();
                return OrientCam3DPath(newPath);
            }
            return null;
        }
        public virtual List<Path2D> GetOptimizedPath(Path2D pathToOptimize = null, double fixedLength = double.MinValue, bool unknownMode = false)
        {
            List<Path2D> resultPaths = new List<Path2D>();
            bool newSubPath = false;
            try
            {
                // A fixedLength of zero or more overrides SegmentLength; the default
                // double.MinValue keeps SegmentLength.
                double optimalLength = segmentLength;
                if (fixedLength >= 0.0)
                {
                    optimalLength = fixedLength;
                }
                // With no usable input, the full oriented contour is split. A supplied path is
                // cloned, oriented only when profile.Type is not its default, and marked so that
                // the results are transformed back.
                if (pathToOptimize == null || pathToOptimize.Curves == null)
                {
                    pathToOptimize = GetFullPath();
                }
                else
                {
                    if (profile.Type != default)
                    {
                        pathToOptimize = OrientPathToOptimize((Path2D)pathToOptimize.Clone());
                    }
                    newSubPath = true;
                }
                // If the array is shorter than the curve count, indexing throws, and the catch
                // returns the whole path unsplit.
                ScribingLine[] scribingSegments = GetSegmentConfiguration(pathToOptimize.Curves.Count);
                if (scribingSegments != null)
                {
                    // Gathers consecutive scribed curves into one open path, which is cloned into
                    // the results each time a run ends.
                    Path2D currentPath = new Path2D();
                    currentPath.IsOpened = true;
                    for (int i = 0; i < pathToOptimize.Curves.Count; i++)
                    {
                        if (scribingSegments[i].State == ScribingLineState.Full)
                        {
                            currentPath.Curves.Add(pathToOptimize.Curves[i]);
                        }
                        else if (scribingSegments[i].State == ScribingLineState.None || (scribingSegments[i].State == ScribingLineState.Partial && optimalLength < 0.01))
                        {
                            if (currentPath.Curves.Count > 0)
                            {
                                resultPaths.Add((Path2D)currentPath.Clone());
                                currentPath.Curves.Clear();
                            }
                        }
                        else if (scribingSegments[i].State == ScribingLineState.Partial)
                        {
                            // Sums the lengths of the requested pieces. For example, Start and End
                            // with a length of 5 give 10, so a curve of length 8 is scribed whole
                            // instead of being cut.
                            double totalLength = 0.0;
                            if (scribingSegments[i].Start)
                            {
                                totalLength += optimalLength;
                            }
                            if (scribingSegments[i].Middle)
                            {
                                totalLength += optimalLength;
                            }
                            if (scribingSegments[i].End)
                            {
                                totalLength += optimalLength;
                            }
                            // The whole curve joins the run, and the run is closed right away.
                            if (pathToOptimize.Curves[i].Length <= totalLength)
                            {
                                currentPath.Curves.Add(pathToOptimize.Curves[i]);
                                resultPaths.Add((Path2D)currentPath.Clone());
                                currentPath.Curves.Clear();
                            }
                            else
                            {
                                if (scribingSegments[i].Start)
                                {
                                    // Each piece is a straight Segment2D between the curve's start
                                    // and end points, so an arc is replaced by its chord. The
                                    // comparison above still uses the curve's own Length.
                                    Segment2D startSegment = new Segment2D((Point2D)pathToOptimize.Curves[i].StartPoint.Clone(), (Point2D)pathToOptimize.Curves[i].EndPoint.Clone());
                                    // For a 20-long segment and a piece length of 5, the offset
                                    // passed is -15.
                                    startSegment.MoveEndPoint(-startSegment.Length + optimalLength);
                                    currentPath.Curves.Add(startSegment);
                                    // The start piece ends the run, so any Full curves before it
                                    // are emitted together with it.
                                    resultPaths.Add((Path2D)currentPath.Clone());
                                    currentPath.Curves.Clear();
                                }
                                if (scribingSegments[i].Middle)
                                {
                                    // Closes any open run first, so the middle piece always stands
                                    // alone.
                                    if (currentPath.Curves != null && currentPath.Curves.Count > 0)
                                    {
                                        resultPaths.Add((Path2D)currentPath.Clone());
                                        currentPath.Curves.Clear();
                                    }
                                    Segment2D middleSegment = new Segment2D((Point2D)pathToOptimize.Curves[i].StartPoint.Clone(), (Point2D)pathToOptimize.Curves[i].EndPoint.Clone());
                                    // For a 20-long segment and a piece length of 5, the start
                                    // moves by 7.5. The next line reads Length again after this
                                    // move.
                                    middleSegment.MoveStartPoint(middleSegment.Length / 2.0 - optimalLength / 2.0);
                                    middleSegment.MoveEndPoint(-middleSegment.Length + optimalLength);
                                    currentPath.Curves.Add(middleSegment);
                                    resultPaths.Add((Path2D)currentPath.Clone());
                                    currentPath.Curves.Clear();
                                }
                                if (scribingSegments[i].End)
                                {
                                    Segment2D endSegment = new Segment2D((Point2D)pathToOptimize.Curves[i].StartPoint.Clone(), (Point2D)pathToOptimize.Curves[i].EndPoint.Clone());
                                    // For a 20-long segment and a piece length of 5, the start
                                    // moves by 15, leaving the final stretch of the curve.
                                    endSegment.MoveStartPoint(endSegment.Length - optimalLength);
                                    currentPath.Curves.Add(endSegment);
                                    // The end piece stays open so it can continue into the next
                                    // curve. It is closed only when the next line is None, or
                                    // Partial without a Start piece. For the last curve, the final
                                    // flush below emits it.
                                    if (i < pathToOptimize.Curves.Count - 1)
                                    {
                                        if (scribingSegments[i + 1].State == ScribingLineState.None || (scribingSegments[i + 1].State == ScribingLineState.Partial && !scribingSegments[i + 1].Start))
                                        {
                                            resultPaths.Add((Path2D)currentPath.Clone());
                                            currentPath.Curves.Clear();
                                        }
                                    }
                                }
                                // A Partial line with no piece selected ends the run and adds
                                // nothing of its own curve.
                                if (scribingSegments[i].Start == false && scribingSegments[i].Middle == false && scribingSegments[i].End == false)
                                {
                                    resultPaths.Add((Path2D)currentPath.Clone());
                                    currentPath.Curves.Clear();
                                }
                            }
                        }
                    }
                    // Flushes the last run. Runs never wrap around, so the last and first runs of
                    // a closed contour stay separate results.
                    if (currentPath.Curves.Count > 0)
                    {
                        resultPaths.Add((Path2D)currentPath.Clone());
                    }
                }
                else
                {
                    // Without a configuration, the whole path comes back as a single result.
                    resultPaths.Add((Path2D)pathToOptimize.Clone());
                }
                // Results for a caller-supplied sub-path are mapped back with the remove
                // transformation.
                if (newSubPath)
                {
                    for (int i = 0; i < resultPaths.Count; i++)
                    {
                        Path2D path = resultPaths[i];
                        path.TransformBy(GetTransformationToRemoveCam3DOrientation());
                        resultPaths[i] = path;
                    }
                }
            }
            catch
            {
                // Any exception discards the partial results and returns one clone of the path
                // being split, mapped back the same way when it was a sub-path.
                resultPaths.Clear();
                if (pathToOptimize != null)
                {
                    Path2D path = (Path2D)pathToOptimize.Clone();
                    if (newSubPath)
                    {
                        path.TransformBy(GetTransformationToRemoveCam3DOrientation());
                    }
                    resultPaths.Add(path);
                }
            }
            return resultPaths;
        }
        /// <summary>
        /// Replaces entries with fresh ScribingLine objects: every entry for index -1, otherwise
        /// only the matching one. An index outside the curve range changes nothing.
        /// </summary>
        public void UpdateLineState(ScribingLineState state, int index = -1)
        {
            if (segments != null)
            {
                if (contour != null)
                {
                    for (int index2 = 0; index2 < contour.Curves.Count; index2++)
                    {
                        if (index == -1)
                        {
                            segments[index2] = new ScribingLine(state);
                        }
                        else if (index == index2)
                        {
                            segments[index2] = new ScribingLine(state);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies one state and the same start, middle and end flags to every existing entry,
        /// raising no change notification. It does nothing when segments is null.
        /// </summary>
        public void SetAllLines(ScribingLineState state, bool start, bool mid, bool end)
        {
            ScribingLine[] scriblingSegments = segments;
            if (scriblingSegments == null)
            {
                return;
            }
            for (int i = 0; i < scriblingSegments.Length; i++)
            {
                ScribingLine scribingLine = scriblingSegments[i];
                scribingLine.State = state;
                scribingLine.Start = start;
                scribingLine.Middle = mid;
                scribingLine.End = end;
            }
        }
        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public, so outside code can also raise notifications for this object.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
