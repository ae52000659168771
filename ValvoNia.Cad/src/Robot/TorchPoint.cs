/*
 * Holds one mutable torch point: a 2D location, cut location and reversed location, each with its
 * own radius, plus plane, cut type, lead flag, compensation, process, orientation, depth, heel, a
 * 3D direction and two angles. The copy constructor deep-copies the point and vector members
 * through their own Clone, and Clone() delegates to it. Both Equals overloads route to operator
 * ==, which compares all eighteen members one by one.
 */
using System;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Robot
{
    public class TorchPoint : ICloneable, IEquatable<TorchPoint>
    {
        /// <summary>
        /// Every point and vector member gets a fresh object here, so a default-built point has no
        /// null references; Group is left at its default of 0.
        /// </summary>
        public TorchPoint()
        {
            Plane = PartPlane.Unknown;
            CutType = PartLeadcutType.Straight;
            Lead = false;
            Location = new Point2D();
            Radius = 0d;
            CutLocation = new Point2D();
            CutRadius = 0d;
            ReversedLocation = new Point2D();
            ReversedRadius = 0d;
            Compensation = PartLeadcutCompensationType.None;
            Process = PartLeadcutProcess.Undefined;
            Orientation = 0d;
            Depth = 0d;
            Heel = 0d;
            Direction = new Vector3D();
            AngleX = 0d;
            AngleZ = 0d;
        }

        /// <summary>
        /// A call with no arguments binds to the parameterless constructor, so this one runs only
        /// when at least one argument is given. It chains to it first and then overwrites the two
        /// chosen values.
        /// </summary>
        public TorchPoint(PartLeadcutType cutType = PartLeadcutType.Straight, bool lead = false)
            : this()
        {
            Lead = lead;
            CutType = cutType;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so a null location, cut location,
        /// reversed location or direction in the source stays null in the copy. A null source
        /// throws NullReferenceException on the first member access.
        /// </summary>
        public TorchPoint(TorchPoint clone)
        {
            if (clone.Location != null)
            {
                Location = (Point2D)clone.Location.Clone();
            }

            Radius = clone.Radius;
            if (clone.CutLocation != null)
            {
                CutLocation = (Point2D)clone.CutLocation.Clone();
            }

            CutRadius = clone.CutRadius;
            if (clone.ReversedLocation != null)
            {
                ReversedLocation = (Point2D)clone.ReversedLocation.Clone();
            }

            ReversedRadius = clone.ReversedRadius;
            // Numbers, flags and enums are value types, so plain assignment already gives the copy
            // its own values.
            Group = clone.Group;
            CutType = clone.CutType;
            Orientation = clone.Orientation;
            if (clone.Direction != null)
            {
                Direction = (Vector3D)clone.Direction.Clone();
            }

            Plane = clone.Plane;
            Process = clone.Process;
            Lead = clone.Lead;
            Compensation = clone.Compensation;
            Depth = clone.Depth;
            Heel = clone.Heel;
            AngleX = clone.AngleX;
            AngleZ = clone.AngleZ;
        }

        public PartLeadcutType CutType { get; set; }

        public bool Lead { get; set; }

        public PartPlane Plane { get; set; }

        public Point2D Location { get; set; }

        public double Radius { get; set; }

        public Point2D CutLocation { get; set; }

        public double CutRadius { get; set; }

        public Point2D ReversedLocation { get; set; }

        public double ReversedRadius { get; set; }

        public int Group { get; set; }

        public PartLeadcutCompensationType Compensation { get; set; }

        public PartLeadcutProcess Process { get; set; }

        public double Orientation { get; set; }

        public double Depth { get; set; }

        public double Heel { get; set; }

        public Vector3D Direction { get; set; }

        public double AngleX { get; set; }

        public double AngleZ { get; set; }

        public object Clone()
        {
            return new TorchPoint(this);
        }

        #region Operator

        /// <summary>
        /// The casts to object make these null tests reference checks; comparing the operands
        /// directly would call this operator again and recurse without end.
        /// </summary>
        public static bool operator ==(TorchPoint left, TorchPoint right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            // Uses Point2D's own != operator, so what counts as a matching location depends on
            // that type.
            if (left.Location != right.Location)
            {
                return false;
            }

            // Doubles are compared exactly, so radii of 1.0 and 1.0000001 make the points unequal.
            if (left.Radius != right.Radius)
            {
                return false;
            }

            if (left.CutLocation != right.CutLocation)
            {
                return false;
            }

            if (left.CutRadius != right.CutRadius)
            {
                return false;
            }

            if (left.ReversedLocation != right.ReversedLocation)
            {
                return false;
            }

            if (left.ReversedRadius != right.ReversedRadius)
            {
                return false;
            }

            if (left.Group != right.Group)
            {
                return false;
            }

            if (left.CutType != right.CutType)
            {
                return false;
            }

            if (left.Plane != right.Plane)
            {
                return false;
            }

            if (left.Orientation != right.Orientation)
            {
                return false;
            }

            if (left.Direction != right.Direction)
            {
                return false;
            }

            if (left.Heel != right.Heel)
            {
                return false;
            }

            if (left.Lead != right.Lead)
            {
                return false;
            }

            if (left.Depth != right.Depth)
            {
                return false;
            }

            if (left.Compensation != right.Compensation)
            {
                return false;
            }

            if (left.Process != right.Process)
            {
                return false;
            }

            if (left.AngleX != right.AngleX)
            {
                return false;
            }

            if (left.AngleZ != right.AngleZ)
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(TorchPoint left, TorchPoint right)
        {
            return !(left == right);
        }

        #endregion

        #region Comparer

        public bool Equals(TorchPoint other)
        {
            // When other is null, operator == returns false because this instance is never null.
            return this == other;
        }

        public override bool Equals(object other)
        {
            // The type test comes first, so null or an object of another type returns false before
            // the cast can fail.
            return other is TorchPoint && this == (TorchPoint)other;
        }

        public override int GetHashCode()
        {
            // Only discrete fields are combined, so points that are equal always share a hash code.
            unchecked
            {
                // Example: with Group 2 the first step gives 17 * 31 + 2 = 529, which then feeds
                // the next multiply. The unchecked block lets later multiplications wrap around
                // instead of throwing on overflow.
                int hash = 17;
                hash = hash * 31 + Group;
                hash = hash * 31 + CutType.GetHashCode();
                hash = hash * 31 + Plane.GetHashCode();
                hash = hash * 31 + Lead.GetHashCode();
                hash = hash * 31 + Compensation.GetHashCode();
                hash = hash * 31 + Process.GetHashCode();
                return hash;
            }
        }

        #endregion
    }
}
