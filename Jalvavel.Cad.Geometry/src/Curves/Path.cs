using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Cad.Geometry.Curves;

/// <summary>
/// Represents a path composed of a sequence of connected 3D curves. This class provides functionality for
/// manipulating, simplifying, and analyzing composite curves, as well as determining geometric properties such as
/// orientation, closure, and planarity. Path supports common operations for 3D modeling, including
/// transforming, simplifying and polygonizing curve segments.
/// </summary>
/// <remarks>Most methods modify the current instance. Path is not thread-safe; concurrent modifications
/// from multiple threads may result in undefined behavior.</remarks>
public partial class Path : IUntrimmedCurve, ICurve, ICloneable, ITrimmedCurve<Path>, ITrimmedCurve, IEquatable<Path>
{
    #region Attributes

    private List<ITrimmedCurve> curves;
    private Metadata metadata;

    #endregion

    #region Properties

    public List<ITrimmedCurve> Curves { get => curves; set => curves = value; }

    public List<Point3D> Vertices
    {
        get
        {
            List<Point3D> vertices = new List<Point3D>();
            if (curves != null && curves.Count > 0)
            {
                // A new list of start points is built, so adding to it does not change the curves.
                vertices = curves.Select(c => c.StartPoint).ToList();
                // A closed path's last end equals its first start, so it is left out to avoid a
                // duplicate vertex. This throws InvalidCurveException when curves is empty, which
                // is why the count check comes first.
                if (!IsClosed())
                    vertices.Add(curves.Last().EndPoint);
            }
            return vertices;
        }
    }

    /// <summary>
    /// The <see cref="Lib.Enums.Geometry.CurveType"/> of this object.
    /// </summary>
    public CurveType CurveType => CurveType.Path;

    /// <summary>
    /// True if the <see cref="Path"/> holds at least one curve.
    /// </summary>
    public bool IsValid => curves != null && curves.Count > 0;

    /// <summary>
    /// True if at least one of the curves of the <see cref="Path"/> is curved.
    /// </summary>
    public bool IsCurved
    {
        get
        {
            if (curves == null)
                return false;

            return curves.Where(c => c.IsCurved).Count() > 0;
        }
    }

    public Metadata Metadata { get => metadata; set => metadata = value; }

    /// <summary>
    /// True if the flattened <see cref="CurveList"/> holds more than one curve.
    /// </summary>
    public bool IsMultiCurve
    {
        get
        {
            List<ITrimmedCurve> list = CurveList;
            if (list == null)
                return false;

            return list.Count > 1;
        }
    }

    /// <summary>
    /// Copies of all curves, with nested <see cref="Path"/> objects flattened.
    /// </summary>
    public List<ITrimmedCurve> CurveList
    {
        get
        {
            List<ITrimmedCurve> list = new List<ITrimmedCurve>();
            if (curves != null && curves.Count > 0)
            {
                foreach (ITrimmedCurve curve in curves)
                {
                    // Nested paths are flattened one level per call; since the sub-path's
                    // CurveList is itself flattened, this recurses to any depth.
                    if (curve is Path)
                    {
                        List<ITrimmedCurve> subCurves = curve.CurveList;
                        if (subCurves != null && subCurves.Count > 0)
                        {
                            foreach (ITrimmedCurve subCurve in subCurves)
                                list.Add((ITrimmedCurve)subCurve.Clone());
                        }
                    }
                    else
                    {
                        // Every item is a clone, so editing the returned curves leaves this path
                        // unchanged.
                        list.Add((ITrimmedCurve)curve.Clone());
                    }
                }
            }
            return list;
        }
    }

    public Point3D StartPoint
    {
        get
        {
            // An empty or null curve list gives a fresh default point rather than null; the same
            // holds for EndPoint.
            Point3D start = curves?.FirstOrDefault()?.StartPoint;
            if (start is null)
                return new Point3D();
            return start;
        }
        set
        {
            // The setter moves only the first curve's start and does nothing on an empty path;
            // EndPoint works the same way on the last curve.
            if (curves != null && curves.Count > 0)
                curves[0].StartPoint = value;
        }
    }

    public Point3D EndPoint
    {
        get
        {
            Point3D end = curves?.LastOrDefault()?.EndPoint;
            if (end is null)
                return new Point3D();
            return end;
        }
        set
        {
            if (curves != null && curves.Count > 0)
                curves[curves.Count - 1].EndPoint = value;
        }
    }

    public Point3D MidPoint => PointAt(0.5);

    /// <summary>
    /// This throws on a null curve list, unlike StartPoint, which tolerates it.
    /// </summary>
    public double Length => curves.Sum(c => c.Length);

    public BoundingBox BoundingBox => BoundingBox.FromBoundingBoxList(curves.Select(c => c.BoundingBox).ToList());

    /// <summary>
    /// Half of the diagonal of the <see cref="BoundingBox"/>.
    /// </summary>
    public double CircleRadius
    {
        get
        {
            BoundingBox box = BoundingBox;
            // Half the box diagonal. For example, Min (0,0,0) and Max (3,4,0) give 5 / 2 = 2.5.
            return new Segment(box.Min, box.Max).Length / 2;
        }
    }

    public Path BasisCurve => throw new InvalidOperationException();

    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor.
    /// Will create an instance of a <see cref="Path"/> object.
    /// </summary>
    public Path()
    {
        curves = new List<ITrimmedCurve>();
        metadata = new Metadata();
    }

    /// <summary>
    /// Single curve constructor.
    /// Will create an instance of a <see cref="Path"/> object with
    /// the given <paramref name="curve"/>.
    /// </summary>
    /// <param name="curve"><see cref="ITrimmedCurve"/></param>
    public Path(ITrimmedCurve curve) : this()
    {
        // The given curve is stored directly, not cloned.
        curves = new List<ITrimmedCurve>() { curve };
    }

    /// <summary>
    /// List of curve constructor.
    /// Will create an instance of a <see cref="Path"/> object with
    /// the given <paramref name="curves"/>.
    /// </summary>
    /// <param name="curves">List of <see cref="ITrimmedCurve"/></param>
    public Path(List<ITrimmedCurve> curves) : this()
    {
        // The list is kept by reference, so changes made by the caller also show up in this path.
        this.curves = curves;
    }

    /// <summary>
    /// Point list constructor.
    /// Will create an instance of a <see cref="Path"/> object with
    /// a <see cref="Segment"/> connecting each of the
    /// given <paramref name="points"/>.
    /// <para>If <paramref name="closePath"/> is set to true, then an
    /// extra segment will be added between the first and last
    /// points if they are not equal within the given
    /// optional <paramref name="closingPrecision"/>.</para>
    /// </summary>
    /// <param name="points">List of <see cref="Point3D"/></param>
    /// <param name="closePath">Optional boolean paramater. If set
    /// to true then an extra segment will be added between
    /// the first and last points if they are not equal within
    /// the given optional <paramref name="closingPrecision"/>.
    /// <para>Default value is true.</para></param>
    /// <param name="closingPrecision">Optional double paramater with which
    /// the first and last points are compared.
    /// <para>Default value is 1E-06.</para></param>
    public Path(List<Point3D> points,
        bool closePath = true,
        double closingPrecision = 1E-06) : this()
    {
        if (points != null)
        {
            if (points.Count > 1)
            {
                Point3D previousPoint = points[0];
                for (int i = 1; i < points.Count; i++)
                {
                    Segment segment
                        = new Segment(previousPoint, points[i]);
                    curves.Add(segment);

                    // Each segment copies the metadata of its start point.
                    if (previousPoint.Metadata != null)
                        curves.Last().Metadata = new Metadata(previousPoint.Metadata);

                    previousPoint = points[i];
                }

                // The closing segment is added only when the ends differ by more than
                // closingPrecision, so a list that already repeats its first point gets no
                // zero-length edge.
                if (closePath && !points.First().Equals(points.Last(), closingPrecision))
                {
                    Segment segment = new Segment(points.Last(), points.First());
                    curves.Add(segment);

                    if(points.Last().Metadata != null)
                        curves.Last().Metadata = new Metadata(points.Last().Metadata);
                }
            }
        }
    }

    /// <summary>
    /// Copy constructor.
    /// Will create a deep copy instance of a <see cref="Path"/> object.
    /// </summary>
    /// <param name="path">Source <see cref="Path"/></param>
    public Path(Path path) : this()
    {
        if (path != null)
        {
            if (path.Curves != null)
            {
                curves = new List<ITrimmedCurve>();
                if (path.Curves != null && path.Curves.Count > 0)
                {
                    foreach (ITrimmedCurve c in path.Curves)
                        curves.Add((ITrimmedCurve)c.Clone());
                }
            }

            if (path.Metadata != null)
                metadata = (Metadata)path.Metadata.Clone();
        }
    }

    #endregion

    #region Operators

    /// <summary>
    /// Equality operator.
    /// Overrides the default equality operator with a custom
    /// action that checks if two <see cref="Path"/> are equal.
    /// </summary>
    /// <param name="left">Left of operator: left <see cref="Path"/>.</param>
    /// <param name="right">Left of operator: right <see cref="Path"/>.</param>
    /// <returns>True if both instances are equal,
    /// false otherwise.</returns>
    public static bool operator ==
    (Path left, Path right)
    {
        if (left is null || right is null)
        {
            if (left is null && right is null)
                return true;
            return false;
        }

        // The == operator compares references only. Equals(Path) compares content, so the two can
        // disagree.
        return ReferenceEquals(left, right);
    }

    /// <summary>
    /// Inequality operator.
    /// Overrides the default inequality operator with a custom
    /// action that checks if two <see cref="Path"/> are
    /// different.
    /// </summary>
    /// <param name="left">Left of operator: left <see cref="Path"/>.</param>
    /// <param name="right">Left of operator: right <see cref="Path"/>.</param>
    /// <returns>True if both instances are different,
    /// false otherwise.</returns>
    public static bool operator !=
    (Path left, Path right)
    {
        return !(left == right);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Equal operator.
    /// Overrides the function with a custom evaluation that checks if
    /// the two instances are the same.
    /// </summary>
    /// <param name="other">The <see cref="object"/> being compared.</param>
    /// <returns>True if the objects are the same false otherwise.</returns>
    public override bool Equals(object other)
    {
        if (other == null || !(other is Path))
            return false;

        return Equals((other as Path));
    }

    /// <summary>
    /// HashCode object.
    /// Overrides the getHashCode function.
    /// </summary>
    /// <returns>The hash code.</returns>
    public override int GetHashCode()
    {
        // Equals compares content within a tolerance, so only the curve count is hashed.
        return curves?.Count ?? 0;
    }

    /// <summary>
    /// To string instance function.
    /// Overrides the ToString function.
    /// </summary>
    /// <returns>The string.</returns>
    public override string ToString()
    {
        return "Path with " + curves?.Count;
    }

    /// <summary>
    /// Equal function.
    /// Checks if the <see cref="Path"/> is equal
    /// to the given <paramref name="other"/> one, comparing
    /// the metadata and each curve in order.
    /// </summary>
    /// <param name="other">The <see cref="Path"/> being compared to.</param>
    /// <param name="precision">Precision of the comparison.</param>
    /// <returns>True if the objects are the same false otherwise.</returns>
    public bool Equals(Path other, double precision)
    {
        if (other == null)
            return false;

        if (this == other)
            return true;

        // other.Curves is dereferenced without a null check.
        if (this.Curves != null && this.Curves.Count == other.Curves.Count)
        {
            // Metadata is compared with ==, and the per-curve comparison ignores the precision
            // argument.
            if (Metadata == other.Metadata)
            {
                for (int i = 0; i < this.Curves.Count; i++)
                {
                    if (!curves[i].Equals(other.curves[i]))
                        return false;
                }

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Equal function with the default precision.
    /// </summary>
    /// <param name="other">The <see cref="Path"/> being compared to.</param>
    /// <returns>True if the objects are the same false otherwise.</returns>
    public bool Equals(Path other)
    {
        return Equals(other, 1E-06);
    }

    /// <summary>
    /// Will create a deep copy of the <see cref="Path"/> object.
    /// </summary>
    /// <returns>The copy.</returns>
    public object Clone()
    {
        return new Path(this);
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object contains
    /// any <paramref name="curveType"/> elements.
    /// If no <see cref="CurveType"/> elements are present, then
    /// it returns <code>false</code>, otherwise it returns
    /// <code>true</code>.
    /// </summary>
    /// <param name="curveType">The <see cref="CurveType"/> to look
    /// for within this <see cref="Path"/> object.</param>
    /// <returns>True if the <see cref="Path"/> object
    /// contains any <paramref name="curveType"/> elements.</returns>
    /// <exception cref="InvalidCurveException">If the
    /// instance is not <see cref="IsValid"/>.</exception>
    public bool Contains(CurveType curveType)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        return NumberOf(curveType) > 0;
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object contains
    /// only and nothing but <paramref name="curveType"/> elements.
    /// If other <see cref="CurveType"/> elements are present, even
    /// if one, then it returns <code>false</code>, otherwise it
    /// returns <code>true</code>.
    /// </summary>
    /// <param name="curveType">The <see cref="CurveType"/> to look
    /// for within this <see cref="Path"/> object.</param>
    /// <returns>False if the <see cref="Path"/> object
    /// contains other elements than
    /// the given <see cref="CurveType"/> element.</returns>
    /// <exception cref="InvalidCurveException">If the
    /// instance is not <see cref="IsValid"/>.</exception>
    public bool ContainsOnly(CurveType curveType)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        // IsValid has already excluded this case, so the check never fires.
        if (curves == null ||
            curves.Count == 0)
            return false;

        return NumberOf(curveType) == curves?.Count;
    }

    /// <summary>
    /// Will count how many elements of <paramref name="curveType"/> 
    /// are present within the <see cref="Path"/> object.
    /// </summary>
    /// <param name="curveType">The <see cref="CurveType"/> to count
    /// within this <see cref="Path"/> object.</param>
    /// <returns>The number of <paramref name="curveType"/>
    /// elements present within this <see cref="Path"/>
    /// object. If the parameter does not exist in the object, then
    /// <code>0</code> is returned.</returns>
    /// <exception cref="InvalidCurveException">If the
    /// instance is not <see cref="IsValid"/>.</exception>
    public int NumberOf(CurveType curveType)
    {
        int n = 0;
        if (!IsValid)
            throw new InvalidCurveException();

        if (curves != null && curves.Count > 0)
        {
            n = curves.Where(c => c.CurveType == curveType).Count();
        }

        return n;
    }

    /// <summary>
    /// Will remove all elements equal to <code>null</code> within the current
    /// <see cref="Path"/> object, as well as all elements shorter than
    /// <paramref name="minimumLength"/>.
    /// </summary>
    /// <param name="minimumLength">If less than this length
    /// remove the element</param>
    /// <returns>True if no <see cref="Path"/> element has been removed false otherwise.</returns>
    /// <exception cref="InvalidCurveException">If the instance is not <see cref="IsValid"/>.</exception>
    public bool RemoveNullElements(double minimumLength = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        int n = this.Curves.Count;
        // Null curves are removed before the length filter, because evaluating c.Length on a null
        // curve would throw.
        this.Curves.RemoveAll(c => c == null);
        if (curves.Count > 0)
            curves.RemoveAll(c => c.Length < minimumLength);

        bool nothingRemoved = curves.Count == n;
        // The path is closed only when nothing was removed. Removing a curve may leave a gap that
        // ClosePath is not asked to bridge.
        if (nothingRemoved)
            ClosePath(true);

        return nothingRemoved;
    }

    /// <summary>
    /// Will merge consecutive aligned segments, reducing the
    /// overall complexity of the representation.
    /// </summary>
    /// <param name="precision">Precision of the angle between segments</param>
    public void SuppressAlignments(double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (curves != null && curves.Count > 1)
        {
            // Angles are measured about the plane normal, so non-planar paths are left unchanged.
            // Planarity is always tested at 1E-06, whatever precision is passed in.
            if (IsPlanar(out PlanarSurface plane, 1E-06))
            {
                if (plane != null)
                {
                    bool restart = false;
                    // After a merge, i is decremented so the same curve is tested against its new
                    // neighbour. Because the loop stops before the last curve, next never wraps
                    // here.
                    for (int i = 0; i < curves.Count - 1; i++)
                    {
                        int next = (i + 1) % curves.Count;

                        // Check for segments
                        if (curves[i].CurveType == CurveType.Segment && curves[next].CurveType == CurveType.Segment)
                        {
                            // Both this curve and the following one are segments before they are cast.
                            Vector3D segmentOne = ((Segment)curves[i]).AsVector,
                            segmentTwo = ((Segment)curves[next]).AsVector;
                            if (Vector3D.AngleBetween(segmentOne, segmentTwo, plane.Normal) < precision)
                            {
                                // The merged segment ends where the removed one ended, and a copy
                                // of that point is taken so the two curves do not share a point
                                // object.
                                curves[i].EndPoint = curves[next].EndPoint.Clone() as Point3D;
                                curves.RemoveAt(next);
                                restart = true;
                                i--;
                            }
                        }
                    }

                    // The join between the last and first curves is handled apart from the loop,
                    // and it is merged only when both ends are segments.
                    if (IsClosed(precision) && curves.Last().CurveType == CurveType.Segment
                        && curves.First().CurveType == CurveType.Segment)
                    {
                        Vector3D v1 = ((Segment)curves.Last()).AsVector, v2 = ((Segment)curves.First()).AsVector;
                        if (Vector3D.AngleBetween(v1, v2, plane.Normal) < precision)
                        {
                            // The first segment is stretched back to the last one's start, so
                            // StartPoint of the path moves.
                            curves.First().StartPoint = curves.Last().StartPoint.Clone() as Point3D;
                            curves.RemoveAt(curves.Count - 1);
                            restart = true;
                        }
                    }

                    // RemoveNullElements runs after any merge to drop segments shortened below
                    // 1E-06.
                    if (restart)
                        RemoveNullElements();
                }
            }
        }
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object
    /// is opened or closed within a given <paramref name="precision"/>.
    /// It will return <code>true</code> if the <see cref="Path"/> object
    /// is opened, otherwise <code>false</code>.
    /// </summary>
    /// <param name="precision">The value with which we compare
    /// the coincidence within 3D space between points.</param>
    /// <returns>True if the <see cref="Path"/> object is opened
    /// false otherwise, as in the object is closed.</returns>
    public bool IsOpened(double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (curves == null ||
            curves.Count <= 0)
            return false;

        // A path counts as open only when its start and end are more than precision apart; it does
        // not check whether the middle curves touch.
        if (!this.StartPoint.Equals(this.EndPoint, precision))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object is closed, that is
    /// its curves are connected and it is not opened.
    /// </summary>
    /// <param name="precision">The value with which we compare
    /// the coincidence within 3D space between points.</param>
    /// <returns>True if the <see cref="Path"/> object is closed.</returns>
    public bool IsClosed(double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        // Closure needs every join connected as well as matching ends; IsOpened alone would accept
        // a broken loop whose ends happen to meet.
        return AreCurvesConnected(precision) && !IsOpened(precision);
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object
    /// is a <see cref="Rectangle"/>.
    /// It will return <code>true</code> if the <see cref="Path"/> object
    /// if it is a <see cref="Rectangle"/>, otherwise <code>false</code>.
    /// </summary>
    /// <param name="precision">The value with which we compare
    /// the coincidence within 3D space between points and
    /// the angle.</param>
    /// <returns>True if the <see cref="Path"/> object is a
    /// <see cref="Rectangle"/> false otherwise.</returns>
    public bool IsRectangle(double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (IsClosed(precision))
        {
            if (curves.Count == 4)
            {
                if (ContainsOnly(CurveType.Segment))
                {
                    if (IsPlanar(out PlanarSurface plane, precision))
                    {
                        if (plane != null)
                        {
                            for (int i = 0; i < curves.Count; i++)
                            {
                                Vector3D v = new Vector3D(curves[i].StartPoint, curves[i].EndPoint), w
                                    = new Vector3D(curves[(i + 1) % curves.Count].StartPoint,
                                    curves[(i + 1) % curves.Count].EndPoint);
                                // Each corner must differ from π/2 by at most precision. For
                                // example, with the default 1E-06, a corner of 1.5707953 (π/2 -
                                // 1E-06) still passes.
                                double difference = Math.Abs(Vector3D.AngleBetween(v, w, plane.Normal) - (Math.PI / 2));
                                if (difference > precision)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object
    /// is a rounded <see cref="Rectangle"/>.
    /// It will return <code>true</code> if the <see cref="Path"/> object
    /// is a rounded <see cref="Rectangle"/>, otherwise <code>false</code>.
    /// </summary>
    /// <param name="precision">The value with which we compare
    /// the coincidence within 3D space between points and
    /// the angle.</param>
    /// <returns>True if the <see cref="Path"/> object is a
    /// rounded <see cref="Rectangle"/> false otherwise.</returns>
    public bool IsRoundedRectangle(double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (IsClosed(precision))
        {
            if (curves.Count >= 8)
            {
                if (Contains(CurveType.Segment))
                {
                    if (Contains(CurveType.Arc))
                    {
                        if (IsPlanar(out PlanarSurface plane, precision))
                        {
                            if (plane != null)
                            {
                                List<Arc> arcs = curves.Where(c => c.CurveType == CurveType.Arc).OfType<Arc>().ToList();
                                if (arcs != null && arcs.Count >= 4)
                                {
                                    // The arcs' sweeps must add up to one full turn, 2π, which
                                    // holds for four quarter arcs at the corners.
                                    double sum = arcs.Sum(a => a.Domain.Length);
                                    if (Math.Abs(sum - 2 * Math.PI) > precision)
                                        return false;

                                    if (NumberOf(CurveType.Segment) >= 4)
                                    {
                                        List<Segment> segments = new List<Segment>();
                                        for (int i = 0; i < curves.Count; i++)
                                        {
                                            if (curves[i].CurveType == CurveType.Segment)
                                            {
                                                segments.Add((Segment)curves[i]);
                                                // Two segments in a row, wrapping from last to
                                                // first, disqualify the path, so every segment must
                                                // sit between arcs.
                                                if (curves[(i + 1) % curves.Count].CurveType == CurveType.Segment)
                                                {
                                                    return false;
                                                }
                                            }
                                        }

                                        if (segments.Count >= 4)
                                        {
                                            for (int i = 0; i < segments.Count; i++)
                                            {
                                                Vector3D v = new Vector3D(segments[i].StartPoint, segments[i].EndPoint);
                                                Vector3D w = new Vector3D(segments[(i + 1) % segments.Count].StartPoint,
                                                    segments[(i + 1) % segments.Count].EndPoint);
                                                // 90 × π / 180 is π/2; consecutive straight sides,
                                                // skipping the arcs between them, must meet at right
                                                // angles.
                                                var difference = Math.Abs(Vector3D.AngleBetween(v, w, plane.Normal) - 90 * Math.PI / 180);
                                                if (difference > precision)
                                                {
                                                    return false;
                                                }
                                            }

                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Will check if the <see cref="Path"/> object
    /// is a <see cref="Circle"/>.
    /// It will return <code>true</code> if the <see cref="Path"/> object
    /// is a <see cref="Circle"/>, otherwise <code>false</code>.
    /// </summary>
    /// <param name="precision">The value with which we compare
    /// the coincidence within 3D space between points and
    /// the radius.</param>
    /// <returns>True if the <see cref="Path"/> object
    /// is a <see cref="Circle"/> false otherwise.</returns>
    public bool IsCircle(double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        // A path made of a single Circle counts as a circle without checking closure.
        if (curves != null && curves.Count == 1 && curves.First() != null && curves.First().CurveType == CurveType.Circle)
            return true;

        if (IsClosed(precision))
        {
            if (ContainsOnly(CurveType.Arc))
            {
                if (curves != null && curves.Count > 1 &&
                    IsPlanar(out PlanarSurface plane, precision) && plane != null)
                {
                    List<Arc> arcs = curves.Where(c => c.CurveType == CurveType.Arc).OfType<Arc>().ToList();
                    if (arcs != null && arcs.Count >= 1)
                    {
                        double radius = 0.0;
                        double sum = 0.0;
                        Point3D center = null;
                        for (int i = 0; i < arcs.Count; i++)
                        {
                            sum += arcs[i].Domain.Length;
                            if (i == 0)
                            {
                                radius = arcs[i].Radius;
                                center = arcs[i].Center;
                            }
                            else
                            {
                                // The radius check only runs once a centre has been set from the
                                // first arc.
                                if (center != null && Math.Abs(arcs[i].Radius - radius) > precision)
                                    return false;

                                if (arcs[i].Center.DistanceTo(center) > precision)
                                    return false;
                            }
                        }

                        // The sweeps must total 2π within precision. For example, three arcs of
                        // 2π/3 each give 2π.
                        if (Math.Abs(sum - 2 * Math.PI) > precision)
                            return false;

                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Will check if every curve of the <see cref="Path"/> object lies
    /// within the given <paramref name="plane"/>.
    /// </summary>
    /// <param name="plane">The <see cref="PlanarSurface"/> to check against.</param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    /// <returns>True if all curves are in the plane.</returns>
    public bool IsInPlane(PlanarSurface plane, double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (!plane.IsValid)
            throw new InvalidSurfaceException("The plane is not valid.");

        foreach (ITrimmedCurve curve in curves)
        {
            if (!((ICurve)curve).IsInPlane(plane, precision))
                return false;
        }

        return true;
    }

    /// <summary>
    /// Will project every curve of the <see cref="Path"/> object onto
    /// the given <paramref name="plane"/>.
    /// </summary>
    /// <param name="plane">The <see cref="PlanarSurface"/> to project onto.</param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    public void ProjectTo(PlanarSurface plane, double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (!plane.IsValid)
            throw new InvalidSurfaceException("Cannot project onto an invalid plane.");

        foreach (ITrimmedCurve curve in curves)
            ((ICurve)curve).ProjectTo(plane, precision);
    }

    /// <summary>
    /// Will round every curve of the <see cref="Path"/> object to
    /// the given number of <paramref name="decimals"/>.
    /// </summary>
    /// <param name="decimals">Number of decimals, cannot be negative.</param>
    public void Round(int decimals)
    {
        if (decimals < 0)
            throw new ArgumentOutOfRangeException(nameof(decimals), "Decimals cannot be less than zero.");

        if (!IsValid)
            throw new InvalidCurveException();

        foreach (ITrimmedCurve curve in curves)
            ((ICurve)curve).Round(decimals);
    }

    public void Translate(Vector3D translation)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        TransformBy(new Translation(translation));
    }

    public void Translate(Translation translation)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (!translation.IsValid())
            throw new InvalidTransformationException("The translation is not valid.");

        TransformBy(translation);
    }

    public void Rotate(double angle, Vector3D axis)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        TransformBy(new Rotation(axis, angle));
    }

    public void Rotate(Rotation rotation)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (!rotation.IsValid())
            throw new InvalidTransformationException("The rotation is not valid.");

        TransformBy(rotation);
    }

    public void Scale(Point3D fixedPoint, double factor)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        TransformBy(new Scale(factor, fixedPoint));
    }

    public void Scale(Scale scale)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (!scale.IsValid())
            throw new InvalidTransformationException("The scale is not valid.");

        TransformBy(scale);
    }

    /// <summary>
    /// Will apply the given <paramref name="transformation"/> to
    /// every curve of the <see cref="Path"/> object.
    /// </summary>
    /// <param name="transformation">The <see cref="Transformation"/> to apply.</param>
    public void TransformBy(Transformation transformation)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        foreach (ITrimmedCurve curve in curves)
        {
            if (curve != null)
                curve.TransformBy(transformation);
        }
    }

    /// <summary>
    /// Will reverse the direction of every curve and the
    /// order of the curves.
    /// </summary>
    public void Reverse()
    {
        if (!IsValid)
            throw new InvalidCurveException();

        // Each curve is flipped first and then the list order is reversed; doing only one of the
        // two would break the end-to-start links.
        foreach (ITrimmedCurve curve in curves)
            curve.Reverse();

        curves.Reverse();
    }

    /// <summary>
    /// Will compute the orientation of the <see cref="Path"/> object
    /// within the given <paramref name="plane"/>.
    /// </summary>
    /// <param name="plane">The reference <see cref="PlanarSurface"/>.</param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    /// <returns>The <see cref="CurveOrientationType"/>.</returns>
    public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        if (!plane.IsValid)
            throw new InvalidTransformationException("The plane is not valid.");

        return CurveHelper.GetOrientation(this, plane, precision);
    }

    /// <summary>
    /// Will reverse the <see cref="Path"/> object if its orientation
    /// within the given <paramref name="plane"/> differs from
    /// <paramref name="orientation"/>.
    /// </summary>
    /// <param name="plane">The reference <see cref="PlanarSurface"/>.</param>
    /// <param name="orientation">The wanted <see cref="CurveOrientationType"/>.</param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1E-06)
    {
        if (!IsValid)
            throw new InvalidCurveException();

        // Reversing flips every curve and the curve order together, so the chain stays connected
        // while its direction changes.
        if (GetOrientation(plane, precision) != orientation)
            Reverse();
    }

    /// <summary>
    /// Will convert every curve of the <see cref="Path"/> object into segments.
    /// </summary>
    /// <param name="chordalError">Maximum error of the conversion.</param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    /// <returns>The list of resulting curves, or this object alone
    /// if the path holds no curves.</returns>
    public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1E-06)
    {
        if (chordalError < 0)
            throw new ArgumentOutOfRangeException(nameof(chordalError), "Chordal error cannot be less than zero.");

        if (!IsValid)
            throw new InvalidCurveException();

        Path segments = new Path();
        if (curves != null && curves.Count > 0)
        {
            // The result is a fresh list, but the curves inside are whatever each curve's
            // AsSegments returns.
            foreach (ITrimmedCurve curve in Curves)
                segments.Curves.AddRange(curve.AsSegments(chordalError, precision));

            return segments.Curves;
        }

        // This branch cannot be reached while IsValid holds, because IsValid already requires at
        // least one curve.
        return new List<ITrimmedCurve>() { this };
    }

    /// <summary>
    /// Will polygonize the <see cref="Path"/> object
    /// assuming it only contains segments and arcs.
    /// </summary>
    /// <param name="chordalError">Double attribute with which maximum
    /// error to perform the polygonization from arcs to lines.</param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    public void Polygonize(double chordalError, double precision = 1E-06)
    {
        if (chordalError < 0)
            throw new ArgumentOutOfRangeException(nameof(chordalError), "Chordal error cannot be less than zero.");

        if (!IsValid)
            throw new InvalidCurveException("Error while polygonizing the Path.");

        if (curves != null && curves.Count > 0)
        {
            // Polygonize only acts on paths that IsPlanar accepts with a non-null plane; other
            // paths are left as they are.
            if (IsPlanar(out PlanarSurface plane, precision))
            {
                if (plane != null)
                {
                    // Exceptions from conversion are swallowed, so the path stays unchanged and
                    // the caller is not told.
                    try
                    {
                        List<ITrimmedCurve> polygonized = AsSegments(chordalError, precision);
                        if (polygonized.Count > 0)
                        {
                            // An empty conversion result leaves the original curves in place.
                            curves = polygonized;
                        }
                    }
                    catch { }
                }
            }
        }
    }

    /// <summary>
    /// Will unpolygonize the <see cref="Path"/> object.
    /// </summary>
    /// <param name="chordalError">Double attribute with which maximum
    /// error to unpolygonize elements.
    /// <para>For example, a line to an arc.</para></param>
    /// <param name="precision">Optional double attribute, default 1E-06.</param>
    public void Unpolygonize(double chordalError, double precision = 1E-06)
    {
        if (chordalError < 0)
            throw new ArgumentOutOfRangeException(nameof(chordalError), "Chordal error cannot be less than zero.");

        if (!IsValid)
            throw new InvalidCurveException("Cannot Unpolygonize an invalid Path.");

        if (curves != null && curves.Count > 1
            && IsPlanar(out PlanarSurface plane, precision)
            && plane != null)
        {
            try
            {
                // angles[i] is the corner between curve i - 1 and curve i; rays[i] is the
                // perpendicular through the midpoint of curve i; lengths[i] holds its length.
                double[] angles = new double[curves.Count];
                Line[] rays = new Line[curves.Count];
                double[] lengths = new double[curves.Count];
                for (int i = 0; i < curves.Count; i++)
                {
                    angles[i] = 0.0;
                    rays[i] = new Line();
                    lengths[i] = 0.0;
                    ITrimmedCurve startCurve = curves[i], endCurve = null;
                    if (i == 0)
                    {
                        // Curve 0 is paired with the last curve, so the angle at index 0 only
                        // means something on a closed path.
                        endCurve = curves[curves.Count - 1];
                    }
                    else
                    {
                        endCurve = curves[i - 1];
                    }

                    Vector3D t = startCurve.TangentAt(0);
                    // The angle is measured between the reversed end tangent of the previous curve
                    // and the start tangent of this one, so a straight continuation gives π and a
                    // sharp turn gives a small value.
                    double angle = Vector3D.AngleBetween(endCurve.TangentAt(1) * -1, t);
                    angles[i] = angle;
                    // Normal × tangent is the in-plane perpendicular to the curve, so rays[i] runs
                    // through the curve midpoint towards where a circle centre would lie if the
                    // curve were a chord of it.
                    Vector3D cross = Vector3D.Cross(plane.Normal, startCurve.TangentAt(0));
                    Line line = new Line(startCurve.MidPoint, cross);
                    rays[i] = line;
                    lengths[i] = startCurve.Length;
                }

                bool completeConnectedness = false;
                bool[] alreadyUnpolygonized = new bool[curves.Count];
                Path unpolygonized = new Path();
                for (int i = 0; i < curves.Count; i++)
                {
                    if (!alreadyUnpolygonized[i])
                    {
                        bool start = true;
                        bool complete = false;
                        // Each curve i is walked backwards from i to find how far a run of
                        // arc-like corners extends before building forwards from the earliest
                        // curve found; k1 starts at i + 1 because it is decremented before first
                        // use.
                        int k1 = i + 1, q1 = k1, k2 = k1;
                        Point3D matchingPoint = null;
                        while(start)
                        {
                            start = false;
                            // Falling below zero wraps to the last curve and marks the walk as
                            // complete, so a full lap can be detected when q1 comes back to i.
                            k1--;
                            if (k1 < 0)
                            {
                                complete = true;
                                k1 = curves.Count - 1;
                            }

                            k2 = k1;
                            q1 = k2 - 1;
                            // On an open path there is no curve before index 0, so the backward
                            // walk stops there; only a closed path may wrap to the last curve.
                            if (q1 < 0)
                            {
                                if (!IsClosed(precision))
                                {
                                    break;
                                }
                                q1 = curves.Count - 1;
                            }

                            // Coming back to i after a full lap means every corner of the closed
                            // path qualified; completeConnectedness later allows a full Circle
                            // instead of an Arc.
                            if(complete && q1 == i)
                            {
                                completeConnectedness = true;
                                q1--;
                                if (q1 < 0)
                                {
                                    q1 = curves.Count - 1;
                                }
                            }
                            else
                            if (!alreadyUnpolygonized[q1] && angles[k2] > Math.PI * 0.6 + 0.01 && angles[k2] < Math.PI - 0.01)
                            {
                                Point3D intersection = null;
                                if (CurveHelper.Intersection(rays[q1], rays[k2], out intersection, precision) == LineIntersectionType.UniquePoint)
                                {
                                    if (intersection != null)
                                    {
                                        if (matchingPoint == null)
                                        {
                                            matchingPoint = (Point3D)intersection.Clone();
                                            start = true;
                                        }
                                        else
                                        if (Point3D.Distance(matchingPoint, intersection) < 2)
                                        {
                                            start = true;
                                        }
                                    }
                                }
                            }
                        }

                        bool allConnected = true;
                        // The forward pass starts at q1, the earliest curve the backward walk
                        // reached, and grows the chord run one neighbour at a time.
                        int k = q1, k_1 = k, k_2 = k;

                        List<Point3D> intersections = new List<Point3D>();
                        List<Segment> segments = new List<Segment>();
                        bool connected = false;
                        Point3D arcStart = null, arcEnd = null;
                        while (allConnected)
                        {
                            allConnected = false;
                            k++;
                            if (k >= curves.Count)
                            {
                                k = 0;
                            }

                            k_2 = k;
                            k_1 = k_2 + 1;
                            if (k_1 >= curves.Count)
                            {
                                k_1 = 0;
                            }

                            if (arcStart is null)
                            {
                                arcStart = curves[k_2].StartPoint;
                            }

                            // This pass uses a looser corner window, above π/2 + precision, than
                            // the backward walk's 0.6π + 0.01.
                            if (!alreadyUnpolygonized[k_1] && angles[k_1] > Math.PI / 2 + precision
                                && angles[k_1] < Math.PI - precision)
                            {
                                Point3D intersection = null;
                                if (CurveHelper.Intersection(rays[k_2], rays[k_1], out intersection, precision) == LineIntersectionType.UniquePoint)
                                {
                                    allConnected = true;
                                }
                            }

                            if (allConnected)
                            {
                                allConnected = false;
                                Point3D unpolygonizedPoint;
                                if (CurveHelper.Intersection(rays[k_2], rays[k_1], out unpolygonizedPoint, precision) == LineIntersectionType.UniquePoint
                                    && unpolygonizedPoint != null)
                                {
                                    if (segments.Count == 0)
                                    {
                                        segments.Add(new Segment(curves[k_2].StartPoint, curves[k_2].EndPoint));
                                    }

                                    segments.Add(new Segment(curves[k_1].StartPoint, curves[k_1].EndPoint));
                                    intersections.Add(unpolygonizedPoint);
                                    // The candidate centre is the mean of all ray intersections
                                    // gathered so far; any intersection more than 2 units from
                                    // that mean rejects the newest chord.
                                    Point3D mid = new Point3D();
                                    foreach (Point3D intersection in intersections)
                                    {
                                        mid += intersection;
                                    }
                                    mid /= intersections.Count;
                                    allConnected = true;
                                    foreach (Point3D intersection in intersections)
                                    {
                                        if (Point3D.Distance(mid, intersection) > 2.0)
                                        {
                                            allConnected = false;
                                            intersections.RemoveAt(intersections.Count - 1);
                                            segments.RemoveAt(segments.Count - 1);
                                            break;
                                        }
                                    }

                                    if (allConnected)
                                    {
                                        double radius = 0.0;
                                        foreach (Segment segment in segments)
                                        {
                                            radius += Point3D.Distance(mid, segment.StartPoint);
                                            radius += Point3D.Distance(mid, segment.EndPoint);
                                        }
                                        // Each segment gives two endpoint distances, so the sum is
                                        // divided by 2 × count. For example, two chords with
                                        // endpoint distances 5, 5, 5 and 5 give radius 20 / 4 = 5.
                                        radius /= 2.0 * segments.Count;
                                        foreach (Segment segment in segments)
                                        {
                                            // Endpoints must lie within 0.1 of the mean radius,
                                            // while each chord midpoint may sag inward by up to
                                            // chordalError. For example, with radius 5 and a
                                            // midpoint at 4.9, the sag is 0.1.
                                            if (Math.Abs(Point3D.Distance(mid, segment.StartPoint) - radius) > 0.1 ||
                                                Math.Abs(Point3D.Distance(mid, segment.EndPoint) - radius) > 0.1 ||
                                                Math.Abs(Point3D.Distance(mid, segment.MidPoint) - radius) > chordalError)
                                            {
                                                allConnected = false;
                                                intersections.RemoveAt(intersections.Count - 1);
                                                segments.RemoveAt(segments.Count - 1);
                                                break;
                                            }
                                        }
                                    }

                                    if (allConnected)
                                    {
                                        connected = true;
                                        // Both curves of an accepted pair are marked so that the
                                        // outer loop skips them and they are not emitted a second
                                        // time.
                                        alreadyUnpolygonized[k_2] = true;
                                        alreadyUnpolygonized[k_1] = true;
                                        arcEnd = curves[k_1].EndPoint;
                                    }
                                }
                            }
                        }

                        // If no neighbour joined, curve i is copied through unchanged.
                        if (!connected)
                        {
                            alreadyUnpolygonized[i] = true;
                            unpolygonized.Curves.Add(curves[i]);
                        }
                        else
                        {
                            Point3D mid = new Point3D();
                            foreach (Point3D intersection in intersections)
                            {
                                mid += intersection;
                            }
                            mid /= intersections.Count;

                            if (arcStart is not null
                                && arcEnd is not null
                                && mid is not null)
                            {
                                // Distinct ends give an arc. Coincident ends give a full circle,
                                // but only when the backward walk completed a lap.
                                if (arcStart != arcEnd)
                                {
                                    // If mid, start and end are collinear within 0.1, the arc
                                    // through them is ambiguous, and the chords are kept.
                                    if (!Vector3D.AreColinear(new Vector3D(mid - arcStart),
                                        new Vector3D(mid - arcEnd), 0.1))
                                    {
                                        var e = new Arc(plane, mid,
                                            arcStart,
                                            arcEnd,
                                            CurveOrientationType.Clockwise);
                                        // The clockwise arc is kept only if the first chord's
                                        // start point lies on it within chordalError; otherwise
                                        // the counterclockwise sweep is used.
                                        if (!curves[k_2].StartPoint.IsOn(e, chordalError))
                                        {
                                            e = new Arc(plane, mid,
                                                arcStart,
                                                arcEnd,
                                                CurveOrientationType.Trigonometric);
                                        }
                                        var domain = e.Domain;
                                        bool makeIt = true;
                                        // Runs of at most two chords are dropped when the arc is
                                        // very short for its radius (length × 100 < radius) or
                                        // sweeps under 0.01 radians, since such a run is likely
                                        // just a gentle polyline bend.
                                        if (intersections.Count <= 2)
                                        {
                                            if (e.Length * 100 < e.Radius || e.Domain.Length < 0.01)
                                            {
                                                makeIt = false;
                                            }
                                        }

                                        if (makeIt)
                                        {
                                            // The new arc or circle takes the metadata of curve i
                                            // alone; metadata on the other merged chords is lost.
                                            e.Metadata = curves[i].Metadata;
                                            unpolygonized.Curves.Add(e);
                                        }
                                        else
                                        {
                                            unpolygonized.Curves.Add(curves[i]);
                                            // Rejected runs that wrapped past the end are unmarked
                                            // by counting n beyond the array length; indices past
                                            // the end are skipped, so only the part from i to the
                                            // end is reset.
                                            int final = (i <= k_1 ? k_1 : alreadyUnpolygonized.Length + k_1);
                                            for (int n = i; n < final; n++)
                                            {
                                                if (n < alreadyUnpolygonized.Length)
                                                {
                                                    alreadyUnpolygonized[n] = false;
                                                }
                                            }
                                            alreadyUnpolygonized[i] = true;
                                        }
                                    }
                                    else
                                    {
                                        unpolygonized.Curves.Add(curves[i]);
                                        // The run's chords from q1 + 1 up to k_1 are freed again.
                                        // On an open path k_1 can wrap back to the first of them,
                                        // so the loop runs at least once.
                                        int n = (q1 + 1) % curves.Count;
                                        do
                                        {
                                            alreadyUnpolygonized[n] = false;
                                            n = (n + 1) % curves.Count;
                                        }
                                        while (n != k_1);
                                        alreadyUnpolygonized[i] = true;
                                    }
                                }
                                else if (completeConnectedness && Point3D.Distance(arcStart, arcEnd) < precision)
                                {
                                    var circle = new Circle(plane, mid,
                                        Point3D.Distance(mid, arcStart));
                                    circle.Metadata = curves[i].Metadata;
                                    unpolygonized.Curves.Add(circle);
                                }
                            }
                        }
                    }
                }

                // This replaces the curve list only when no exception is thrown; any exception is
                // caught below and leaves the path unchanged.
                curves = unpolygonized.Curves;
            }
            catch { }
        }
    }

    #endregion
}
