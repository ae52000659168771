/*
 * Holds one torch curve as plain stored values: a plane, a cut type, compensation and process
 * settings, three start/end point pairs (base, cut, reversed) each with a radius, start and end
 * angle, depth and heel, a group number and two flags. The constructors set defaults or seed every
 * point pair from one start and end point. The copy constructor backs Clone and clones each point.
 * Equality compares all members through ==, and Equals and != defer to it. GetHashCode uses only
 * the members that are not points or doubles.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using System;

namespace ValvoNia.Cad.Robot
{
    public class TorchCurve : ICloneable, IEquatable<TorchCurve>
    {
        private PartPlane plane;
        public PartPlane Plane
        {
            get { return this.plane; }
            set { this.plane = value; }
        }

        private bool isEnabled;
        /// <summary>
        /// Lead is backed by isEnabled, which the copy constructor and GetHashCode read directly.
        /// </summary>
        public bool Lead
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        private PartLeadcutType cutType;
        public PartLeadcutType CutType
        {
            get { return this.cutType; }
            set { this.cutType = value; }
        }

        private Point2D startBasePoint;
        public Point2D StartBasePoint
        {
            get { return this.startBasePoint; }
            set { this.startBasePoint = value; }
        }

        private Point2D endBasePoint;
        public Point2D EndBasePoint
        {
            get { return this.endBasePoint; }
            set { this.endBasePoint = value; }
        }

        private double radius;
        public double BaseRadius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }

        private Point2D startCutPoint;
        public Point2D StartCutPoint
        {
            get { return this.startCutPoint; }
            set { this.startCutPoint = value; }
        }

        private Point2D endCutPoint;
        public Point2D EndCutPoint
        {
            get { return this.endCutPoint; }
            set { this.endCutPoint = value; }
        }

        private double curveRadius;
        public double CutRadius
        {
            get { return this.curveRadius; }
            set { this.curveRadius = value; }
        }

        private Point2D startReversedPoint;
        public Point2D StartReversedPoint
        {
            get { return this.startReversedPoint; }
            set { this.startReversedPoint = value; }
        }

        private Point2D endReversedPoint;
        public Point2D EndReversedPoint
        {
            get { return this.endReversedPoint; }
            set { this.endReversedPoint = value; }
        }

        private double radiusReversed;
        public double ReversedRadius
        {
            get { return this.radiusReversed; }
            set { this.radiusReversed = value; }
        }

        private double angle1;
        public double StartAngle
        {
            get { return this.angle1; }
            set { this.angle1 = value; }
        }

        private double height1;
        public double StartDepth
        {
            get { return this.height1; }
            set { this.height1 = value; }
        }

        private double dimension1;
        public double StartHeel
        {
            get { return this.dimension1; }
            set { this.dimension1 = value; }
        }

        private double angle2;
        public double EndAngle
        {
            get { return this.angle2; }
            set { this.angle2 = value; }
        }

        private double height2;
        public double EndDepth
        {
            get { return this.height2; }
            set { this.height2 = value; }
        }

        private double dimension2;
        public double EndHeel
        {
            get { return this.dimension2; }
            set { this.dimension2 = value; }
        }

        private int group;
        public int Group
        {
            get { return this.group; }
            set { this.group = value; }
        }

        private PartLeadcutCompensationType compensation;
        public PartLeadcutCompensationType Compensation
        {
            get { return this.compensation; }
            set { this.compensation = value; }
        }

        private PartLeadcutProcess process;
        public PartLeadcutProcess Process
        {
            get
            {
                return this.process;
            }
            set
            {
                this.process = value;
            }
        }

        private bool isInner;
        public bool IsInner
        {
            get { return this.isInner; }
            set { this.isInner = value; }
        }

        /// <summary>
        /// Gives every member a value, so a default curve has no null point, has defined enum
        /// values, and has zero radii, angles, depths and heels.
        /// </summary>
        public TorchCurve()
        {
            this.plane = PartPlane.Unknown;
            this.Lead = false;
            this.cutType = PartLeadcutType.Straight;
            this.compensation = PartLeadcutCompensationType.None;
            this.process = PartLeadcutProcess.Undefined;
            this.startBasePoint = new Point2D();
            this.EndBasePoint = new Point2D();
            this.radius = 0;
            this.startCutPoint = new Point2D();
            this.endCutPoint = new Point2D();
            this.curveRadius = 0;
            this.startReversedPoint = new Point2D();
            this.endReversedPoint = new Point2D();
            this.radiusReversed = 0;
            this.angle1 = 0;
            this.height1 = 0;
            this.dimension1 = 0;
            this.angle2 = 0;
            this.height2 = 0;
            this.dimension2 = 0;
            this.group = 0;
            this.isInner = false;
        }

        /// <summary>
        /// Chaining to this() sets all defaults first; only the plane and the six points are then
        /// overwritten.
        /// </summary>
        public TorchCurve(PartPlane plane, Point2D startPoint, Point2D endPoint) :this()
        {
            this.plane = plane;

            // The same startPoint is assigned to the base, cut and reversed starts, and endPoint
            // to the three ends, so a new curve starts with all three pairs equal.
            this.startBasePoint = startPoint;
            
            this.startCutPoint = startPoint;

            this.startReversedPoint = startPoint;

            this.endBasePoint = endPoint;

            this.endCutPoint = endPoint;

            this.endReversedPoint = endPoint;

        }

        /// <summary>
        /// This constructor does not chain to this(), so a null point in the source leaves the
        /// matching field null here. The argument must be non-null, because its members are read
        /// without a check.
        /// </summary>
        public TorchCurve(TorchCurve clone)
        {
            if (clone.StartBasePoint != null)
            {
                // Points are copied through Point2D.Clone rather than assigned, so the new curve
                // holds what Clone returns instead of the source's point objects.
                this.startBasePoint = (Point2D)clone.StartBasePoint.Clone();
            }
            if (clone.EndBasePoint != null)
            {
                this.EndBasePoint = (Point2D)clone.EndBasePoint.Clone();
            }
            if (clone.StartCutPoint != null)
            {
                this.startCutPoint = (Point2D)clone.StartCutPoint.Clone();
            }
            if (clone.EndCutPoint != null)
            {
                this.endCutPoint = (Point2D)clone.EndCutPoint.Clone();
            }
            if (clone.StartReversedPoint != null)
            {
                this.startReversedPoint = (Point2D)clone.StartReversedPoint.Clone();
            }
            if (clone.EndReversedPoint != null)
            {
                this.endReversedPoint = (Point2D)clone.EndReversedPoint.Clone();
            }
            // Together with the six points, these sixteen assignments cover every stored member,
            // so a new member has to be added here as well as to the default constructor and to
            // ==.
            this.plane = clone.Plane;
            this.cutType = clone.CutType;
            this.process = clone.Process;
            this.radius = clone.BaseRadius;
            this.height2 = clone.EndDepth;
            this.angle1 = clone.StartAngle;
            this.isInner = clone.IsInner;
            this.dimension1 = clone.StartHeel;
            this.EndHeel = clone.EndHeel;
            this.angle2 = clone.EndAngle;
            this.group = clone.Group;
            this.curveRadius = clone.CutRadius;
            this.radiusReversed = clone.ReversedRadius;
            this.height1 = clone.StartDepth;
            this.compensation = clone.Compensation;
            this.isEnabled = clone.Lead;
        }

        public object Clone()
        {
            // Goes through the copy constructor, so it carries the same behaviour for null points.
            return new TorchCurve(this);
        }

        /// <summary>
        /// Value equality over all twenty-two stored members.
        /// </summary>
        public static bool operator ==(TorchCurve left, TorchCurve right)
        {
            // Casting to object tests for null without calling this operator again, which would
            // recurse.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null || (object)right == null)
            {
                return false;
            }

            // Points are compared with Point2D's == and doubles exactly, so radii of 1.0 and
            // 1.0000001 make two curves unequal.
            if ((left.Plane == right.Plane) &&
                (left.CutType == right.CutType) &&
                (left.Lead == right.Lead) &&
                (left.StartBasePoint == right.StartBasePoint) &&
                (left.EndBasePoint == right.EndBasePoint) &&
                (left.StartCutPoint == right.StartCutPoint) &&
                (left.EndCutPoint == right.EndCutPoint) &&
                (left.StartReversedPoint == right.StartReversedPoint) &&
                (left.EndReversedPoint == right.EndReversedPoint) &&
                (left.BaseRadius == right.BaseRadius) &&
                (left.CutRadius == right.CutRadius) &&
                (left.ReversedRadius == right.ReversedRadius) &&
                (left.StartAngle == right.StartAngle) &&
                (left.StartDepth == right.StartDepth) &&
                (left.StartHeel == right.StartHeel) &&
                (left.EndAngle == right.EndAngle) &&
                (left.EndDepth == right.EndDepth) &&
                (left.EndHeel == right.EndHeel) &&
                (left.Group == right.Group) &&
                (left.Compensation == right.Compensation) &&
                (left.Process == right.Process) &&
                (left.IsInner == right.IsInner)
                    )
            {
                return true;
            }

            return false;
        }

        public static bool operator !=(TorchCurve left, TorchCurve right)
        {
            // Defined through ==, so the two operators cannot disagree.
            return !(left == right);
        }

        public bool Equals(TorchCurve other)
        {
            return this == other;
        }

        public override bool Equals(Object other)
        {
            // A null or non-TorchCurve argument fails the is test and yields false before any
            // cast.
            return (other is TorchCurve) && (this == (TorchCurve)other);
        }

        /// <summary>
        /// Only plane, cutType, group, compensation, process, isInner and isEnabled feed the hash.
        /// == compares all of them, so equal curves hash alike. Curves that differ only in points
        /// or doubles share a hash. Each step multiplies by 397 and XORs the next value, and
        /// unchecked lets the multiplication wrap on overflow. For example, a running hash of 2 and
        /// a group of 5 give 2 * 397 = 794, then 794 ^ 5 = 799.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = this.plane.GetHashCode();
                hash = (hash * 397) ^ this.cutType.GetHashCode();
                // group is already an int, so it is mixed in as is.
                hash = (hash * 397) ^ this.group;
                hash = (hash * 397) ^ this.compensation.GetHashCode();
                hash = (hash * 397) ^ this.process.GetHashCode();
                hash = (hash * 397) ^ this.isInner.GetHashCode();
                hash = (hash * 397) ^ this.isEnabled.GetHashCode();
                return hash;
            }
        }
    }

}
