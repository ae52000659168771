/*
 * Holds the reference points of a hole on one plane of a part and rebuilds them from
 * slash-separated coordinate strings. PointListX and PointListY turn the point grid into strings
 * such as "10/20/30" and cache them. Reading PointList calls UpdatePointList, which splits those
 * strings, sizes a new grid from their counts and fills only cell [0,0], either projected onto the
 * profile surface by GetPoint or kept as the previous first point. TransformBy moves the stored
 * points in place and clears the update flag, so the next read keeps the moved point instead of
 * projecting it again.
 */
using System;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Equality compares plane, reference, offset, mode and the first point, while the hash uses
    /// only plane, reference and mode, so objects that are equal always hash alike.
    /// </summary>
    public class PartHoleRefPoints : ICloneable, IEquatable<PartHoleRefPoints>
    {
        private PartPlane plane;
        private PartHoleReference reference;
        /// <summary>
        /// Starts at the origin; OffsetX0 and OffsetY0 read it according to the plane.
        /// </summary>
        private Point3D offset;        
        /// <summary>
        /// Grid indexed as [X entry, Y entry]; the PointList getter replaces it with a new array on
        /// every read.
        /// </summary>
        private Point3D[,] pointList;        
        private PartHoleMode mode;
        /// <summary>
        /// Cached slash-separated X values; a non-empty value sets the first grid dimension on the
        /// next rebuild.
        /// </summary>
        private string pointListX;
        /// <summary>
        /// Cached slash-separated second coordinates, Y on webs and Z on flanges; a non-empty value
        /// sets the second grid dimension.
        /// </summary>
        private string pointListY;
        /// <summary>
        /// Read only by the Custom section branch of GetPoint, where it moves the point inward from
        /// the outer face.
        /// </summary>
        private double deltaZ;
        /// <summary>
        /// Supplies the diameter and, through its part, the profile used for projection.
        /// </summary>
        private PartHole hole;


        public PartPlane Plane
        {
            get => plane;
            set => plane = value;
        }

        public PartHoleReference Reference
        {
            get => reference;
            set => reference = value;
        }

        public Point3D Offset
        {
            get => offset;
            set => offset = value;
        }

        public PartHoleMode Mode
        {
            get => mode;
            set => mode = value;
        }
        /// <summary>
        /// Each read rebuilds the array, so a reference taken earlier is not the one returned
        /// later, and every cell except [0,0] comes back null.
        /// </summary>
        public Point3D[,] PointList {
            get
            {
                UpdatePointList();
                return pointList;
            }
            set => pointList = value;
        }
        /// <summary>
        /// While true, a rebuild projects the first point onto the profile; TransformBy sets it to
        /// false so moved points are kept.
        /// </summary>
        private bool updatePointList = true;

        /// <summary>
        /// The string is built only while the cache is empty, so later changes to the grid do not
        /// reach it until it is set to null or empty.
        /// </summary>
        public string PointListX
        {
            get {
                if (pointList != null)
                {
                    if (string.IsNullOrEmpty(pointListX))
                    {
                        // Walks the first index, then the second, so a 2x2 grid yields four values
                        // in the order [0,0], [0,1], [1,0], [1,1].
                        for (int i = 0; i < pointList.GetLength(0); i++)
                        {
                            for (int j = 0; j < pointList.GetLength(1); j++)
                            {
                                Point3D p = pointList[i, j];

                                // The separator goes only between values, so one point gives "10"
                                // and two give "10/20".
                                if (!string.IsNullOrEmpty(pointListX)) pointListX += "/";
                                pointListX += p.X.ToString();
                            }
                        }
                    }
                    return pointListX;
                }
                return string.Empty;} 
            set => pointListX = value;
        }

        public string PointListY
        {
            get {
                if (pointList != null)
                {
                    // Built only while the cache is empty, in the same order as PointListX, so
                    // both strings hold the same number of entries.
                    if (string.IsNullOrEmpty(pointListY))
                    {
                        for (int i = 0; i < pointList.GetLength(0); i++)
                        {
                            for (int j = 0; j < pointList.GetLength(1); j++)
                            {                            
                                Point3D p = pointList[i, j];

                                if (!string.IsNullOrEmpty(pointListY)) pointListY += "/";
                                // Picks the coordinate that UpdatePointList writes back: Y for web
                                // planes, Z for flange planes; other planes append only the
                                // separator, so the entry count still matches.
                                switch (plane)
                                {
                                    case PartPlane.FrontWeb:
                                    case PartPlane.BackWeb:
                                        pointListY += p.Y.ToString();
                                        break;
                                    case PartPlane.TopFlange:
                                    case PartPlane.BottomFlange:
                                        pointListY += p.Z.ToString();
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    return pointListY;
                }
                return string.Empty;} 
            set => pointListY = value;
        }
        /// <summary>
        /// Reads the field rather than the property, so counting never triggers a rebuild; a 3x2
        /// grid gives 6 and a null grid gives 0.
        /// </summary>
        public int NbPoints
        {
            get {
                if (pointList != null)
                {
                    int nbPointX = pointList.GetLength(0);
                    int nbPointY = pointList.GetLength(1);

                    return nbPointX * nbPointY;
                }
                return 0;} 
        }

        public double DeltaZ
        {
            get => deltaZ;
            set => deltaZ = value;
        }

        /// <summary>
        /// Every listed plane returns offset X; other planes or a null offset give 0.
        /// </summary>
        public double OffsetX0
        {
            get
            {
                if (offset != null)
                {
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                        case PartPlane.BackWeb:
                            return offset.X;
                        case PartPlane.TopFlange:
                        case PartPlane.BottomFlange:
                            return offset.X;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns Y on web planes and Z on flange planes, matching the second coordinate in
        /// PointListY; other planes or a null offset give 0.
        /// </summary>
        public double OffsetY0
        {
            get
            {
                if (offset != null)
                {
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                        case PartPlane.BackWeb:
                            return offset.Y;
                        case PartPlane.TopFlange:
                        case PartPlane.BottomFlange:
                            return offset.Z;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Exposes the flag that decides whether a rebuild projects the first point or keeps it.
        /// </summary>
        public bool IpdatePointList
        {
            get => updatePointList;
            set => updatePointList = value;
        }

        public PartHole Hole { get => hole; set => hole = value; }

        /// <summary>
        /// Starts on the front web with an undefined reference, a single origin point and an origin
        /// offset; mode keeps its default value.
        /// </summary>
        public PartHoleRefPoints(PartHole hole)
        {
            plane = PartPlane.FrontWeb;
            reference = PartHoleReference.Undefined;
            pointList = new Point3D[1, 1] { { Point3D.Origin } };
            offset = Point3D.Origin;
            deltaZ = 0;
            this.hole = hole;
        }
        /// <summary>
        /// Runs the basic constructor first, then replaces the grid with the given point.
        /// </summary>
        public PartHoleRefPoints(PartHole hole, PartPlane plane, PartHoleReference reference, Point3D point, double deltaZ = 0) : this(hole)
        {
            this.plane = plane;
            this.reference = reference;
            pointList = new Point3D[1, 1] { { point } };
            // Both getters are read for their side effect: with empty caches they fill PointListX
            // and PointListY from the given point. For example, on TopFlange with (100, 5, 40) the
            // caches become "100" and "40", and the next PointList read rebuilds and projects from
            // them.
            string s = PointListX;
            s = PointListY;
            offset = Point3D.Origin;
            this.deltaZ = deltaZ;
            mode = PartHoleMode.Absolute;
        }

        /// <summary>
        /// The hole is not copied, so the copy's hole stays null and its rebuilds keep the first
        /// point instead of projecting it.
        /// </summary>
        public PartHoleRefPoints(PartHoleRefPoints clone)
        {
            plane = clone.Plane;
            reference = clone.Reference;
            deltaZ = clone.deltaZ;
            mode = clone.Mode;
            updatePointList = clone.updatePointList;
            if (clone.Offset != null)
            {
                offset = (Point3D)clone.Offset.Clone();
            }
            // Reading the source's PointListX and PointListY fills their caches if they are empty,
            // so the copy always gets strings that match the source grid.
            if (clone.PointListX != null)
            {
                pointListX = (string)clone.PointListX.Clone();
            }
            if (clone.PointListY != null)
            {
                pointListY = (string)clone.PointListY.Clone();
            }
            // Reading PointList also rebuilds the source grid, and only its first cell is cloned
            // into a 1x1 grid; the copied strings still carry the counts, so the copy regains its
            // full size on its first read.
            if (clone.PointList != null)
            {
                pointList = new Point3D[1, 1] { { (Point3D)clone.PointList[0,0].Clone() } };
            }
        }

        public object Clone()
        {
            return new PartHoleRefPoints(this);
        }

        /// <summary>
        /// The casts to object keep these null checks from calling this operator again.
        /// </summary>
        public static bool operator ==(PartHoleRefPoints left, PartHoleRefPoints right)
        {
            if(((object)left == null) && ((object)right == null)) return true;
            if(((object)left == null) || ((object)right == null)) return false;
            // Both PointList reads rebuild their grids before the first points are compared, so
            // comparing two objects can change their arrays.
            if((left.Plane == right.Plane) && (left.Reference == right.Reference) && (left.Offset == right.Offset) && (left.Mode == right.Mode) && (left.PointList[0, 0] == right.PointList[0, 0])) return true;
            return false;
        }
        public static bool operator !=(PartHoleRefPoints left, PartHoleRefPoints right)
        {
            return !(left == right);
        }
        public bool Equals(PartHoleRefPoints other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            return (other is PartHoleRefPoints) && (this == (PartHoleRefPoints)other);
        }

        public override int GetHashCode()
        {
            // Shifting reference by 8 bits and mode by 16 keeps the three enum values from
            // cancelling each other in the XOR.
            return plane.GetHashCode() ^ (reference.GetHashCode() << 8) ^ (mode.GetHashCode() << 16);
        }

        /// <summary>
        /// Rebuilds the grid from the cached strings and fills its first cell. For example, X
        /// "10/20/30" and Y "5/15" on FrontWeb give a 3x2 grid whose [0,0] starts as (10, 5, 0)
        /// before projection, with every other cell left null.
        /// </summary>
        private void UpdatePointList()
        {
            int nbPointX = 1;
            int nbPointY = 1;
            string[] pointsX = null;
            string[] pointsY = null;
            PartPlane partPlane;
            // The current first point is kept as a fallback, or the origin when there is none.
            Point3D reference = Point3D.Origin;

            if (pointList != null)
            {
                if (pointList[0,0] != null)
                {
                    reference = pointList[0,0];
                }
            }

            // An empty string counts as one entry, so the new grid never has a zero dimension.
            if (!string.IsNullOrEmpty(pointListX))
            {
                pointsX = pointListX.Split('/');
                nbPointX = pointsX.Length;
            }

            if (!string.IsNullOrEmpty(pointListY))
            {
                pointsY = pointListY.Split('/');
                nbPointY = pointsY.Length;
            }

            pointList = new Point3D[nbPointX, nbPointY];

            if (pointsX != null)
            {
                if (pointsY != null)
                {
                    Point3D point = null;
                    // Only the first entry of each string is parsed, and the second value goes
                    // into Y on webs or Z on flanges; for other planes the point stays null.
                    partPlane = this.plane;
                    switch (partPlane)
                    {
                        case PartPlane.FrontWeb:
                        case PartPlane.BackWeb:
                            {
                                point = new Point3D(pointsX[0].ToDoubleEx(0), pointsY[0].ToDoubleEx(0), 0);
                                break;
                            }
                        case PartPlane.TopFlange:
                        case PartPlane.BottomFlange:
                            {
                                point = new Point3D(pointsX[0].ToDoubleEx(0), 0, pointsY[0].ToDoubleEx(0));
                                break;
                            }
                    }
                    double diameter = 0;
                    Profile profile = null;

                    if (hole != null)
                    {
                        if(hole.GetPart() != null) profile = hole.GetPart().GetProfile();
                        // Half the hole diameter, the radius, is what GetPoint passes to
                        // GetThickness.
                        diameter = hole.Diameter / 2;
                    }

                    // Projection needs both a profile found through the hole's part and the update
                    // flag; otherwise the previous first point is kept, which keeps a transformed
                    // point in place.
                    if ((profile != null) && (updatePointList == true)) pointList[0, 0] = GetPoint(point, profile, this.plane, diameter);
                    else pointList[0, 0] = reference;

                    return;
                }
            }
            // Reached when either string is empty; the previous first point is replaced by a new
            // point.
            pointList[0, 0] = new Point3D();
        }

        /// <summary>
        /// Copies the point and replaces only the coordinate normal to the plane, Z for webs and Y
        /// for flanges, with a surface position taken from the profile; the other two coordinates
        /// are kept. Planes a section case does not list, such as flanges of a Plate, return the
        /// copy unchanged, and a null profile returns a new point.
        /// </summary>
        private Point3D GetPoint(Point3D point, Profile profile, PartPlane plane, double diameter)
        {
            Point3D pointResult = new Point3D();
            if (profile != null)
            {
                switch (profile.Type)
                {
                    case SectionType.I:
                    case SectionType.T:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        // Thickness is asked for at this point and hole radius,
                                        // and half of it is used, so for a web centred on Z = 0 a
                                        // thickness of 10 puts the point at Z = 5 here and at Z =
                                        // -5 on the back web.
                                        pointResult.Z = profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        pointResult.Y = -profile.GetHeight() / 2;
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.Plate:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        pointResult.Z = profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.BF:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        // Full thickness minus half the web thickness; with
                                        // thickness 30 and web 10 the point lands at Z = 25, while
                                        // the back web uses the symmetric half-thickness rule.
                                        pointResult.Z = profile.GetThickness(pointResult, diameter, PartPlane.FrontWeb) - (profile.GetWebThickness() / 2);
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.U:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        // The front face sits at half the width and the back face
                                        // lies one thickness inside it; width 80 and thickness 8
                                        // give Z = 40 here and Z = 32 on the back web, both on the
                                        // positive side.
                                        pointResult.Z = profile.GetWidth() / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = (profile.GetWidth() / 2) - profile.GetThickness(pointResult, diameter, plane);
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        pointResult.Y = -profile.GetHeight() / 2;
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.Z:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        pointResult.Z = profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -profile.GetThickness(pointResult, diameter, plane) / 2;
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        pointResult.Y = -profile.GetHeight() / 2;
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.L:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        pointResult.Z = profile.GetWidth() / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = (profile.GetWidth() / 2) - profile.GetThickness(pointResult, diameter, plane);
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        // The bottom flange lies one thickness below the top edge;
                                        // height 300 and thickness 12 give Y = 138, while the top
                                        // flange is at 150.
                                        pointResult.Y = (profile.GetHeight() / 2) - profile.GetThickness(pointResult, diameter, plane);
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.W:
                        {
                            // The web faces use half of the section's B value on either side of Z
                            // = 0, while the flanges use half the profile height.
                            W_Profile section = profile as W_Profile;                            
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        pointResult.Z = section.B / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -(section.B / 2);
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        pointResult.Y = -(profile.GetHeight() / 2);
                                        break;
                                    }
                            }
                            break;
                        }
                    case SectionType.Custom:
                        {
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        // Inset by DeltaZ from each outer face; width 200 and
                                        // DeltaZ 5 give Z = 95 on the front web and Z = -95 on the
                                        // back web.
                                        pointResult.Z = profile.GetWidth() / 2 - deltaZ;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -profile.GetWidth() / 2 + deltaZ;
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2 - deltaZ;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        pointResult.Y = -profile.GetHeight() / 2 + deltaZ;
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            // Any other section type gets faces at plus or minus half the width on
                            // webs and plus or minus half the height on flanges.
                            pointResult = (Point3D)point.Clone();
                            switch (plane)
                            {
                                case PartPlane.FrontWeb:
                                    {
                                        pointResult.Z = profile.GetWidth() / 2;
                                        break;
                                    }

                                case PartPlane.BackWeb:
                                    {
                                        pointResult.Z = -profile.GetWidth() / 2;
                                        break;
                                    }
                                case PartPlane.TopFlange:
                                    {
                                        pointResult.Y = profile.GetHeight() / 2;
                                        break;
                                    }
                                case PartPlane.BottomFlange:
                                    {
                                        pointResult.Y = -profile.GetHeight() / 2;
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            return pointResult;
        }

        /// <summary>
        /// Transforms the stored points in place through the transformation matrix; the cached
        /// strings are left as they were, so they still hold the coordinates from before the move.
        /// </summary>
        public void TransformBy(Transformation3D transformation)
        {
            // The local variable refers to the same array as the field, so the points are changed
            // inside the stored grid.
            Point3D[,] pointList = this.pointList;            
            int num = pointList.GetUpperBound(0);
            int num1 = pointList.GetUpperBound(1);
            for (int i = pointList.GetLowerBound(0); i <= num; i++)
            {
                for (int j = pointList.GetLowerBound(1); j <= num1; j++)
                {
                    // Cells that are not yet filled are skipped.
                    pointList[i, j]?.TransformBy(transformation.Matrix);
                }
            }
            // Clearing the flag makes the next PointList rebuild keep the transformed first point
            // rather than project it onto the profile again.
            updatePointList = false;
        }
    }
}
