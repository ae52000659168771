/*
 * Describes one weld-preparation chamfer placed on chosen curves of a part's contour or leadcut,
 * and turns its settings into geometry. Get3DGeometries finds the owning contour and copies the
 * chosen curves. It calls GetProfile for the cross-section, builds and extends a sweep path, and
 * wraps section and path into one or two PartSolid3D objects. GetDeformed3DGeometries and
 * GetGeometries3D start from that list, and GetSolids from a Get3DGeometries call that also passes
 * a deformed flag. ConvertToScribing works out its own widths from the same settings and offsets
 * the contour instead of sweeping a section. The part reached through GetPart supplies thickness,
 * tooling lists and plane, so most results are empty until the chamfer is attached to a part.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;

using Point = System.Drawing.Point;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Holds one weld-preparation chamfer on a set of curves of one contour or leadcut of a part.
    /// It builds the chamfer's cross-section and solids, a short label, scribing lines, and the
    /// mirrored settings after a flip.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Type={this.type}, Angle={this.angle}, Angle2={this.angle2}]")]
    public sealed class PartChamfer : PartTooling, IEquatable<PartChamfer>
    {
        /// <summary>
        /// Chooses the branch used in GetProfile, GetLabel and ConvertToScribing. Unknown makes
        /// Get3DGeometries, GetGeometries3D and ConvertToScribing return empty lists.
        /// </summary>
        private PartChamferType type;
        /// <summary>
        /// The face a one-sided section opens on. GetProfile draws any value other than Top with
        /// the bottom-side drawing, while GetGeometries3D returns nothing for None.
        /// </summary>
        private PartChamferSide side;
        /// <summary>
        /// Main bevel angle in degrees. Each use converts it with DegreesToRadians or divides by
        /// 180. For a Variable chamfer it is the angle at t = 0.
        /// </summary>
        private double angle;
        /// <summary>
        /// Second bevel angle in degrees. The two-sided types use it for the opposite face, and a
        /// Variable chamfer uses it as the angle at t = 1.
        /// </summary>
        private double angle2;
        /// <summary>
        /// A depth along Z whose role depends on the type. Y, K, JPrep and KR subtract it from the
        /// thickness before a bevel width is taken, while BevelPrep uses it as the height of the
        /// slanted band itself.
        /// </summary>
        private double heelHeight;
        private double heelWidth;
        /// <summary>
        /// A depth along Z that sets where the second bevel of X, K, KR and YJPrep starts. The
        /// first bevel loses this depth and the second one uses it, for example (heelPosition + o)
        /// * tan(angle2) for the second width of X.
        /// </summary>
        private double heelPosition;
        /// <summary>
        /// Radius of the rounded root in JPrep and YJPrep. The arc is drawn only when it, the arc
        /// width and the arc depth are all positive.
        /// </summary>
        private double radius;
        /// <summary>
        /// Stored, cloned and compared by both equality checks, but not read by any geometry method
        /// of this class.
        /// </summary>
        private PartContourProcess process;
        private bool edge;
        /// <summary>
        /// The reduction pair 1 belongs to the first KR bevel and pair 2 to the second. A flip
        /// swaps the two pairs.
        /// </summary>
        private double reducAngle1;
        private double reducHeight1;
        private double reducAngle2;
        private double reducHeight2;

        /// <summary>
        /// Id of the owning contour, or -1. Get3DGeometries and ConvertToScribing need it set, so a
        /// chamfer owned only by a leadcut gives no solids and no scribing.
        /// </summary>
        private int contourId;
        private int leadcutId;
        /// <summary>
        /// Positions of the chamfered curves in the owner's path. They are used directly as list
        /// indices, in this order, so a duplicate index copies that curve twice.
        /// </summary>
        private List<int> curvesId;

        #region Properties
        public PartChamferType Type { get => this.type; set => this.type = value; }
        public PartChamferSide Side { get => this.side; set => this.side = value; }
        public double Angle { get => this.angle; set => this.angle = value; }
        public double Angle2 { get => this.angle2; set => this.angle2 = value; }
        public double HeelHeight { get => this.heelHeight; set => this.heelHeight = value; }
        public double HeelWidth { get => this.heelWidth; set => this.heelWidth = value; }
        public double HeelPosition { get => this.heelPosition; set => this.heelPosition = value; }
        /// <summary>
        /// Unlike the other settings it has no backing field, and it is left out of both == and
        /// EqualsProperties, although the copy constructor copies it.
        /// </summary>
        public PartChamferHeelSide HeelSide { get; set; }
        public double Radius { get => this.radius; set => this.radius = value; }
        public int ContourId { get => this.contourId; set => this.contourId = value; }
        public int LeadcutId { get => this.leadcutId; set => this.leadcutId = value; }
        /// <summary>
        /// The setter keeps the given list object itself, so later changes to that list change this
        /// chamfer's selection too.
        /// </summary>
        public List<int> CurvesId { get => this.curvesId; set => this.curvesId = value; }
        public PartContourProcess Process { get => this.process; set => this.process = value; }
        public bool Edge { get => this.edge; set => this.edge = value; }
        public double ReducAngle1 { get => this.reducAngle1; set => this.reducAngle1 = value; }
        public double ReducHeight1 { get => this.reducHeight1; set => this.reducHeight1 = value; }
        public double ReducAngle2 { get => this.reducAngle2; set => this.reducAngle2 = value; }
        public double ReducHeight2 { get => this.reducHeight2; set => this.reducHeight2 = value; }
        /// <summary>
        /// The plane comes from the owning contour, or otherwise from the leadcut. It is looked up
        /// only when the part's list of that kind is not empty, and is Unknown otherwise. Assigning
        /// it has no effect.
        /// </summary>
        public override PartPlane Plane
        {
            get
            {
                if (this.GetPart() != null)
                {
                    // GetItemById is not checked for null, so a contour id missing from a
                    // non-empty list would throw here.
                    if (this.ContourId > -1 && this.GetPart().GetToolings()?.Contours?.Count > 0)
                    {
                        return this.GetPart().GetToolings().GetItemById(this.ContourId).Plane;
                    }

                    // Reached only when the contour branch did not return, so a chamfer with both
                    // ids set and a non-empty contour list takes its plane from the contour.
                    if (this.LeadcutId > -1 && this.GetPart().GetToolings()?.Leadcuts?.Count > 0)
                    {
                        return this.GetPart().GetToolings().GetItemById(this.LeadcutId).Plane;
                    }
                }

                return PartPlane.Unknown;
            }

            set
            { /* NOT USED */ }
        }
        /// <summary>
        /// Built again from the current settings on every read through GetLabel, so it always
        /// reflects the latest values.
        /// </summary>
        public override string Label => this.GetLabel();
        #endregion

        #region Construction
        /// <summary>
        /// Every size starts at zero and the type at Unknown, so the geometry methods produce
        /// nothing until the type and sizes are set.
        /// </summary>
        public PartChamfer() : base(ToolingType.Chamfer)
        {
            // itemType marks this item as a PartChamfer and is shown by the DebuggerDisplay
            // attribute above.
            this.itemType = ItemType.PartChamfer;

            this.type = PartChamferType.Unknown;
            this.side = PartChamferSide.None;
            this.angle = 0d;
            this.angle2 = 0d;
            this.heelHeight = 0d;
            this.heelWidth = 0d;
            this.heelPosition = 0d;
            this.radius = 0d;
            this.reducAngle1 = 0d;
            this.reducHeight1 = 0d;
            this.reducAngle2 = 0d;
            this.reducHeight2 = 0d;
            this.process = PartContourProcess.Undefined;
            this.edge = false;

            // -1 means no owner. IsContour and IsLeadcut test for this value.
            this.contourId = -1;
            this.leadcutId = -1;
            // An empty list rather than null, so GetCurves and the geometry methods see "no curves
            // selected" instead of a missing list.
            this.curvesId = new List<int>();
        }
        /// <summary>
        /// Runs the default constructor first, so only type and side differ from the all-zero
        /// defaults.
        /// </summary>
        public PartChamfer(PartChamferType type, PartChamferSide side) : this()
        {
            this.type = type;
            this.side = side;
        }
        /// <summary>
        /// Copies every setting and both owner ids. The curve indices go into a new list, so
        /// changing the copy's list leaves the source's list as it was.
        /// </summary>
        public PartChamfer(PartChamfer clone) : base(clone)
        {
            this.type = clone.Type;
            this.side = clone.Side;
            this.angle = clone.Angle;
            this.angle2 = clone.Angle2;
            this.heelHeight = clone.HeelHeight;
            this.heelWidth = clone.HeelWidth;
            // Reads the field directly instead of the property. Both give the same value, since
            // the property only returns the field.
            this.heelPosition = clone.heelPosition;
            this.HeelSide = clone.HeelSide;
            this.radius = clone.Radius;

            this.reducAngle1 = clone.ReducAngle1;
            this.reducHeight1 = clone.ReducHeight1;
            this.reducAngle2 = clone.ReducAngle2;
            this.reducHeight2 = clone.ReducHeight2;

            this.contourId = clone.ContourId;
            this.leadcutId = clone.LeadcutId;

            // When the source list is null, a new empty list is not made, so the copy keeps the
            // list from the default constructor.
            if (clone.CurvesId is object)
            {
                this.curvesId = new List<int>();
                foreach (int curveId in clone.CurvesId) { this.curvesId.Add(curveId); }
            }

            this.process = clone.Process;
            this.edge = clone.Edge;
        }
        /// <summary>
        /// The clone is made by the copy constructor, which also runs the base copy constructor
        /// with this object.
        /// </summary>
        public override object Clone() => new PartChamfer(this);
        #endregion

        #region Comparison
        /// <summary>
        /// Exact comparison of every field, doubles included. The curve lists are compared as
        /// references, not by content. EqualsProperties is the tolerant form.
        /// </summary>
        public static bool operator ==(PartChamfer left, PartChamfer right)
        {
            // Two nulls are equal and a single null is unequal, so the field comparisons below
            // never run on a null operand.
            if (left is null && right is null) { return true; }
            if (left is null) { return false; }
            if (right is null) { return false; }

            if (left.Type != right.Type) { return false; }
            if (left.HeelPosition != right.HeelPosition) { return false; }
            if (left.ReducAngle1 != right.ReducAngle1) { return false; }
            if (left.ReducAngle2 != right.ReducAngle2) { return false; }
            if (left.Angle2 != right.Angle2) { return false; }
            if (left.ContourId != right.ContourId) { return false; }
            if (left.LeadcutId != right.LeadcutId) { return false; }
            if (left.HeelHeight != right.HeelHeight) { return false; }
            if (left.Side != right.Side) { return false; }
            if (left.Angle != right.Angle) { return false; }
            if (left.HeelWidth != right.HeelWidth) { return false; }
            if (left.Radius != right.Radius) { return false; }
            if (left.Edge != right.Edge) { return false; }
            if (left.reducHeight1 != right.ReducHeight1) { return false; }
            if (left.Process != right.Process) { return false; }
            if (left.reducHeight2 != right.ReducHeight2) { return false; }
            if (left.CurvesId != right.CurvesId) { return false; }
            return true;
        }
        public static bool operator !=(PartChamfer left, PartChamfer right) => !(left == right);
        public bool Equals(PartChamfer other) => this == other;
        /// <summary>
        /// Any object that is not a PartChamfer, null included, compares as unequal.
        /// </summary>
        public override bool Equals(object other) => other is PartChamfer && this == (PartChamfer)other;
        /// <summary>
        /// The hash comes from the base class and not from the fields that == compares.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Compares only the chamfer settings, with a tolerance of 0.0001 on doubles. Contour,
        /// leadcut and curve indices are ignored, so chamfers on different edges with the same
        /// settings are equal here.
        /// </summary>
        public bool EqualsProperties(PartChamfer other)
        {
            if (this is null && other is null) { return true; }
            if (this is null) { return false; }
            if (other is null) { return false; }

            if (this.Type != other.Type) { return false; }
            if (this.Side != other.Side) { return false; }
            // A difference of 0.0001 or more counts as unequal. Angles 30 and 30.00009 match here,
            // while 30 and 30.0002 do not.
            if (Math.Abs(this.Angle - other.Angle) >= 0.0001) { return false; }
            if (Math.Abs(this.HeelPosition - other.HeelPosition) >= 0.0001) { return false; }
            if (this.Edge != other.Edge) { return false; }
            if (Math.Abs(this.reducAngle1 - other.ReducAngle1) >= 0.0001) { return false; }
            if (Math.Abs(this.HeelWidth - other.HeelWidth) >= 0.0001) { return false; }
            if (Math.Abs(this.Angle2 - other.Angle2) >= 0.0001) { return false; }
            if (Math.Abs(this.reducHeight1 - other.ReducHeight1) >= 0.0001) { return false; }
            if (Math.Abs(this.reducHeight2 - other.ReducHeight2) >= 0.0001) { return false; }
            if (Math.Abs(this.HeelHeight - other.HeelHeight) >= 0.0001) { return false; }
            if (Math.Abs(this.Radius - other.Radius) >= 0.0001) { return false; }
            if (Math.Abs(this.reducAngle2 - other.ReducAngle2) >= 0.0001) { return false; }
            // Process is an enum and is compared exactly, after all the tolerant double checks
            // have passed.
            return this.Process == other.Process;
        }
        #endregion

        #region Implemented
        /// <summary>
        /// Only type, side, both angles, heel height and heel position are written to the metadata.
        /// </summary>
        public override void UpdateMetadata()
        {
            // The base entries are added first, then six chamfer entries go into the same
            // cam3DMetadata.
            base.UpdateMetadata();
            
            // The enums are stored by name through ToString, while the angles and heel values go
            // in as numbers.
            this.cam3DMetadata.Add(StringValues.PartAssemblyValues.TypeName, this.Type.ToString());
            this.cam3DMetadata.Add(StringValues.PartAssemblyValues.SideName, this.Side.ToString());

            this.cam3DMetadata.Add(StringValues.PartAssemblyValues.AngleName, this.Angle);
            this.cam3DMetadata.Add(StringValues.PartAssemblyValues.Angle2Name, this.Angle2);
            this.cam3DMetadata.Add(StringValues.PartAssemblyValues.HeelHeightName, this.HeelHeight);
            this.cam3DMetadata.Add(StringValues.PartAssemblyValues.HeelPositionName, this.HeelPosition);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Tests only the id. GetContour may still return null when the contour is missing, of
        /// another kind, or empty.
        /// </summary>
        public bool IsContour() => this.contourId > -1;
        /// <summary>
        /// Returns the owning contour only if it is an Outline or Inline contour with at least one
        /// curve. It returns null otherwise, including when the part is not set.
        /// </summary>
        public PartContour GetContour()
        {
            if (this.IsContour())
            {
                if (this.GetPart() is Part part)
                {
                    // The pattern match turns a null lookup result into a null return instead of
                    // an exception.
                    if (part.GetToolings().GetItemById(this.contourId) is PartTooling tooling)
                    {
                        // The ToolingType tag and the runtime type must both say contour before
                        // the object is used as a PartContour.
                        if (tooling.ToolingType == ToolingType.Contour)
                        {
                            if (tooling is PartContour contour)
                            {
                                if (contour.Type == PartContourType.Outline
                                    || contour.Type == PartContourType.Inline)
                                {
                                    if (contour.Contour is object)
                                    {
                                        if (contour.Contour.Curves is object)
                                        {
                                            if (contour.Contour.Curves.Count > 0)
                                            {
                                                return contour;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }
        public bool IsLeadcut() => this.leadcutId > -1;
        /// <summary>
        /// Follows the same chain as GetContour for a leadcut. It returns the leadcut only when its
        /// Path holds at least one curve, and null otherwise. Unlike GetContour, it applies no
        /// check on the kind of leadcut.
        /// </summary>
        public PartLeadcut GetLeadcut()
        {
            if (this.IsLeadcut())
            {
                if (this.GetPart() is Part part)
                {
                    if (part.GetToolings().GetItemById(this.leadcutId) is PartTooling tooling)
                    {
                        if (tooling.ToolingType == ToolingType.Leadcut)
                        {
                            if (tooling is PartLeadcut leadcut)
                            {
                                if (leadcut.Path is object)
                                {
                                    if (leadcut.Path.Curves is object)
                                    {
                                        if (leadcut.Path.Curves.Count > 0)
                                        {
                                            return leadcut;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Copies the selected curves from the owning contour, or otherwise from the leadcut. It
        /// returns null when there are no indices or no owner. An index outside the path throws.
        /// </summary>
        public List<ICurve3D> GetCurves()
        {
            // Stays null unless an owner is found below, so a missing owner and an empty selection
            // both give null.
            List<ICurve3D> curves = null;
            Path3D path = null;

            if (this.curvesId is object
                && this.curvesId.Count > 0)
            {
                // Because of the else, a set contourId blocks the leadcut branch even when
                // GetContour returns null, and the result is then null.
                if (this.IsContour())
                {
                    if (this.GetContour() is PartContour contour)
                    {
                        path = (Path3D)contour.Contour.Clone();
                        curves = new List<ICurve3D>();

                        // Curves come out in the order of curvesId, not in path order. Ids {3, 1}
                        // give curve 3 first, then curve 1.
                        foreach (int curveId in this.curvesId)
                        {
                            ICurve3D curve = (ICurve3D)path.Curves[curveId].Clone();
                            curves.Add(curve);
                        }
                    }
                }
                else if (this.IsLeadcut())
                {
                    if (this.GetLeadcut() is PartLeadcut leadcut)
                    {
                        path = (Path3D)leadcut.Path.Clone();
                        curves = new List<ICurve3D>();

                        foreach (int curveId in this.curvesId)
                        {
                            ICurve3D curve = (ICurve3D)path.Curves[curveId].Clone();
                            curves.Add(curve);
                        }
                    }
                }
            }

            return curves;
        }

        /// <summary>
        /// Returns where along a Variable chamfer the angle reaches angleToReach, from 0 at Angle
        /// to 1 at Angle2. It returns -1 when the type is not Variable or the angle lies outside
        /// the range. Example: Angle 10, Angle2 30, target 20 gives 0.5.
        /// </summary>
        public double FindParametricPosition(double angleToReach, double precision = 0.000001)
        {
            // -1 is the value for "not found". Results that are found lie between 0 and 1.
            double res = -1;

            if (this.type == PartChamferType.Variable)
            {
                // The two ends are tested first, so a target equal to Angle or Angle2 returns
                // exactly 0 or 1. When Angle equals Angle2, the product below cannot be negative,
                // so the division never sees a zero denominator.
                if (Math.Abs(this.Angle - angleToReach) < precision) { res = 0; }
                else if (Math.Abs(this.Angle2 - angleToReach) < precision) { res = 1; }
                else if ((this.Angle - angleToReach) * (this.Angle2 - angleToReach) < 0)
                {
                    // The product is negative only when the target lies strictly between the two
                    // angles, so this works whichever angle is larger. Example: Angle 40, Angle2
                    // 20 and target 25 give (25 - 40) / (20 - 40) = 0.75.
                    res = (angleToReach - this.Angle) / (this.Angle2 - this.Angle);
                }
            }

            return res;
        }

        /// <summary>
        /// A linear blend from Angle to Angle2 for Variable chambers. Every other type returns
        /// Angle at any t.
        /// </summary>
        public double GetAngleAt(double t)
        {
            // Values outside [0, 1] throw instead of extrapolating. GetSolids passes only i / (n -
            // 1), which stays inside the range.
            if (t < 0 || t > 1) { throw new ArgumentException("t must be included between 0 and 1"); }

            double res = this.angle;
            if (this.type == PartChamferType.Variable)
            {
                // Example: angle 10, angle2 30 and t 0.25 give 10 + 0.25 * 20 = 15.
                res = this.angle + (t * (this.angle2 - this.angle));
            }

            return res;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Label shown on the chamfer, with values rounded to one decimal and separated by " | ".
        /// V, Y, BevelPrep, JPrep and YJPrep get a label only for Top or Bottom. Unknown gets an
        /// empty string.
        /// </summary>
        private string GetLabel()
        {
            // Starts empty, so a type missing from the switch, or a side that a case does not
            // accept, returns an empty label.
            string res = string.Empty;

            switch (this.Type)
            {
                case PartChamferType.V:
                    if (this.Side == PartChamferSide.Top
                        || this.Side == PartChamferSide.Bottom)
                    {
                        // The format "0.#" keeps at most one decimal and drops a trailing zero: 30
                        // prints as "30" and 22.46 as "22.5".
                        res = this.Angle.ToString("0.#");
                    }
                    break;
                case PartChamferType.Y:
                    if (this.Side == PartChamferSide.Top
                        || this.Side == PartChamferSide.Bottom)
                    {
                        res = this.Angle.ToString("0.#") + " | " + this.HeelHeight.ToString("0.#");
                    }
                    break;
                case PartChamferType.X:
                    // X and K do not read Side and always produce a label, even for side None.
                    res = this.Angle.ToString("0.#") + " | " + this.Angle2.ToString("0.#") + " | " + this.HeelPosition.ToString("0.#");
                    break;
                case PartChamferType.K:
                    res = this.Angle.ToString("0.#") + " | " + this.Angle2.ToString("0.#") + " | " + this.HeelHeight.ToString("0.#") +
                           " | " + this.HeelPosition.ToString("0.#");
                    break;
                case PartChamferType.BevelPrep:
                    // Top and Bottom build the same text. Any other side leaves the label empty.
                    if (this.Side == PartChamferSide.Top)
                    {
                        res = this.Angle.ToString("0.#") + " | " + this.HeelHeight.ToString("0.#") +
                              " | " + this.HeelPosition.ToString("0.#");
                    }
                    else if (this.Side == PartChamferSide.Bottom)
                    {
                        res = this.Angle.ToString("0.#") + " | " + this.HeelHeight.ToString("0.#") +
                              " | " + this.HeelPosition.ToString("0.#");
                    }
                    break;
                case PartChamferType.JPrep:
                    if (this.Side == PartChamferSide.Top)
                    {
                        res = this.Angle.ToString("0.#") + " | " + this.HeelHeight.ToString("0.#") +
                              " | " + this.Radius.ToString("0.#") + " | " + this.HeelWidth.ToString("0.#");
                    }
                    else if (this.Side == PartChamferSide.Bottom)
                    {
                        res = this.Angle.ToString("0.#") + " | " + this.HeelHeight.ToString("0.#") +
                             " | " + this.Radius.ToString("0.#") + " | " + this.HeelWidth.ToString("0.#");
                    }
                    break;
                case PartChamferType.YJPrep:
                    if (this.Side == PartChamferSide.Top)
                    {
                        res = this.Angle.ToString("0.#") + " | " +
                              this.Angle2.ToString("0.#") + " | " +
                              this.HeelHeight.ToString("0.#") + " | " +
                              this.HeelPosition.ToString("0.#") + " | " +
                              this.Radius.ToString("0.#") + " | " +
                              this.HeelWidth.ToString("0.#");
                    }
                    else if (this.Side == PartChamferSide.Bottom)
                    {
                        res = this.Angle.ToString("0.#") + " | " + this.Angle2.ToString("0.#") +
                             " | " + this.HeelHeight.ToString("0.#") + " | " +
                             this.HeelPosition.ToString("0.#") + " | " +
                             this.Radius.ToString("0.#") + " | " +
                             this.HeelWidth.ToString("0.#");
                    }
                    break;
                case PartChamferType.KR:
                    // KR lists eight values: both main angles, heel height and position, then
                    // reduction angle and height for side 1 and then side 2.
                    res = this.Angle.ToString("0.#") + " | " + this.Angle2.ToString("0.#") + " | " +
                          this.HeelHeight.ToString("0.#") + " | " +
                          this.HeelPosition.ToString("0.#") + " | " + this.ReducAngle1.ToString("0.#") + " | " +
                          this.ReducHeight1.ToString("0.#") + " | " + this.ReducAngle2.ToString("0.#") + " | " +
                          this.ReducHeight2.ToString("0.#");
                    break;
                case PartChamferType.Variable:
                    // A Variable chamfer shows only its start and end angles.
                    res = this.Angle.ToString("0.#") + " | " + this.Angle2.ToString("0.#");
                    break;
            }

            return res;
        }

        /// <summary>
        /// Builds the cross-section of the chamfer in a local XZ frame. X runs across the edge,
        /// with 0 on the cut edge. Z runs through the plate, from 0 on the top face down to
        /// -thickness on the bottom face. outlineProfile is the main removal section and inner is
        /// the second section used by the two-sided types. Either one is null when its size
        /// conditions fail, so callers must test both.
        /// </summary>
        private void GetProfile(PartContourType contourType, out double finalDimension, out Path3D outlineProfile, out Path3D inner)
        {
            // An outline removes material toward -X and an inline toward +X. Every X coordinate
            // below is multiplied by this sign so that one drawing serves both kinds of contour.
            int beamCoeff = (contourType == PartContourType.Outline) ? -1 : 1;

            outlineProfile = null;
            inner = null;

            double bottom = 0;
            double top = 0;
            double firstFlat = 0;
            double secondFlat = 0;
            // finalDimension stays 0 for Variable and any other type that has no case below. The
            // drawing switch then leaves the path empty and it comes back as null.
            finalDimension = 0;

            // The thickness is read at the origin of the part plane, so a profile whose thickness
            // varies gets a single value for the whole chamfer.
            double thickness = this.GetPart().GetProfile().GetThickness(new Point3D(),
                this.Plane, false);

            // Overshoot, in model units. Most sections reach o past the face they open on and o
            // behind the cut edge, so the removal solid ends past the plate faces instead of
            // exactly on them. Example for V, thickness 10 and angle 30: firstFlat = (10 + 1) *
            // tan 30 ≈ 6.35, not 10 * tan 30 ≈ 5.77.
            double o = 1;

            // This first pass only computes sizes. firstFlat and bottom/top are widths along X,
            // secondFlat is a depth along Z, and finalDimension is the widest opening. The second
            // switch below draws the section from these values.
            switch (this.Type)
            {
                case PartChamferType.V:
                    secondFlat = thickness;
                    firstFlat = (thickness + o) * Math.Tan(Utility.DegreesToRadians(this.angle));
                    finalDimension = firstFlat;
                    break;
                case PartChamferType.Y:
                    // The bevel covers only the depth below the heel. Example: thickness 12,
                    // heelHeight 2 and angle 30 give secondFlat 10 and firstFlat (10 + 1) * tan 30
                    // ≈ 6.35.
                    secondFlat = thickness - this.heelHeight;
                    firstFlat = ((thickness - this.heelHeight) + o) * Math.Tan(Utility.DegreesToRadians(this.angle));
                    finalDimension = firstFlat;
                    break;
                // For X, the two bevels meet at depth thickness - heelPosition. Example: thickness
                // 20, heelPosition 8, angle 30, angle2 45. Then bottom = (12 + 1) * tan 30 ≈ 7.51,
                // top = (8 + 1) * tan 45 = 9, and finalDimension = 9, the larger of the two.
                case PartChamferType.X:
                    secondFlat = thickness - this.heelPosition;
                    bottom = (thickness - this.heelPosition + o) *
                                        Math.Tan(Utility.DegreesToRadians(this.angle));
                    top = (this.heelPosition + o) * Math.Tan(Utility.DegreesToRadians(this.angle2));

                    // The wider of the two bevels sets finalDimension. The corner extension in
                    // Get3DGeometries uses this value, so it must cover both sides.
                    finalDimension = (bottom > top) ? bottom : top;
                    break;
                case PartChamferType.K:
                    // K is X with a heel band, so the first bevel depth loses both heelPosition
                    // and heelHeight. Example: thickness 20, heelPosition 6 and heelHeight 2 give
                    // secondFlat 12.
                    secondFlat = thickness - this.heelPosition - this.heelHeight;
                    bottom = (thickness - this.heelPosition - this.heelHeight + o) *
                                        Math.Tan(Utility.DegreesToRadians(this.angle));
                    top = (this.heelPosition + o) * Math.Tan(Utility.DegreesToRadians(this.angle2));

                    finalDimension = (bottom > top) ? bottom : top;
                    break;
                // J preparation has three parts: a flat of heelWidth, an arc of the given radius,
                // and a straight slope for the depth left over. With radius 5 and angle 30: the
                // arc depth is secondFlat = 5 * (1 - sin 30) = 2.5 and the arc width is bottom = 5
                // * cos 30 ≈ 4.33.
                case PartChamferType.JPrep:
                    firstFlat = this.heelWidth;

                    secondFlat = this.radius * (1 - Math.Sin(Utility.DegreesToRadians(this.angle)));

                    bottom = this.radius * Math.Cos(Utility.DegreesToRadians(this.angle));

                    // When heel and arc already fill the thickness, no depth is left for
                    // the slope. Its width is then forced to 0 instead of turning negative.
                    if (thickness - (this.heelHeight + secondFlat) > 0)
                    {
                        top = (thickness - this.heelHeight - secondFlat)
                                        * Math.Tan(Utility.DegreesToRadians(this.angle));
                    }
                    else
                    {
                        top = 0;
                    }

                    // Example: heelWidth 3, radius 5, angle 30, heelHeight 2 and thickness 12. The
                    // slope depth is 12 - 2 - 2.5 = 7.5, so top ≈ 4.33, and finalDimension ≈ 3 +
                    // 4.33 + 4.33 = 11.66.
                    finalDimension = firstFlat + bottom + top;
                    break;
                case PartChamferType.BevelPrep:
                    // BevelPrep uses no overshoot, so its width is the plain projection of
                    // heelHeight. Example: heelHeight 4 and angle 45 give firstFlat 4. With
                    // thickness 20 and heelPosition 6, secondFlat is 10.
                    secondFlat = thickness - this.heelPosition - this.heelHeight;
                    firstFlat = this.heelHeight *
                                        Math.Tan(Utility.DegreesToRadians(this.angle));

                    finalDimension = firstFlat;
                    break;
                // Same as JPrep, but the slope width adds the overshoot o, and heelPosition counts
                // as part of the depth that is already used.
                case PartChamferType.YJPrep:

                    firstFlat = this.heelWidth;
                    secondFlat = this.radius * (1 - Math.Sin(Utility.DegreesToRadians(this.angle)));

                    bottom = this.radius * Math.Cos(Utility.DegreesToRadians(this.angle));
                    if (thickness - (this.heelHeight + this.heelPosition + secondFlat) > 0)
                    {
                        // Example: thickness 20, heelHeight 2, heelPosition 5, radius 5 and angle
                        // 30. The depth left is 20 - 2 - 5 - 2.5 = 10.5, so top = (10.5 + 1) * tan
                        // 30 ≈ 6.64.
                        top = (thickness - this.heelHeight - this.heelPosition - secondFlat + o) * Math.Tan(Utility.DegreesToRadians(this.angle));
                    }
                    else
                    {
                        top = 0;
                    }

                    finalDimension = firstFlat + bottom + top;
                    break;
                // KR removes a main bevel under a reduction band of reducHeight1 at reducAngle1.
                // The total width is the sum of the two horizontal projections.
                case PartChamferType.KR:
                    // Example: thickness 20, heelPosition 6, heelHeight 2, reducHeight1 3, angle
                    // 30 and reducAngle1 60. This gives secondFlat 9, bottom ≈ 5.20, top = 4 * tan
                    // 60 ≈ 6.93 and finalDimension ≈ 12.12.
                    secondFlat = (thickness - this.heelPosition - this.heelHeight - this.reducHeight1);
                    bottom = secondFlat * Math.Tan(Utility.DegreesToRadians(this.angle));
                    top = (this.reducHeight1 + o) * Math.Tan(Utility.DegreesToRadians(this.reducAngle1));

                    finalDimension = bottom + top;
                    break;
            }

            // Second pass: draw the closed section from the sizes above. Each branch is guarded by
            // its sizes, so a zero or negative size leaves the path empty, and the path is then
            // turned into null below.
            outlineProfile = new Path3D();
            switch (this.Type)
            {
                case PartChamferType.V:
                    if (firstFlat > 0)
                    {
                        // Top: the section opens at z = +o, above the top face. Bottom: the
                        // section opens at z = -thickness - o, below the bottom face. In both
                        // cases it returns along x = -beamCoeff * o, behind the edge.
                        if (this.side == PartChamferSide.Top)
                        {
                            // Traced for an outline (beamCoeff -1), thickness 10 and angle 30: (0,
                            // 0, 1) → (-6.35, 0, 1) → (0, 0, -10) → (1, 0, -10) → (1, 0, 1) → (0,
                            // 0, 1). The loop ends where it started, so the face is closed.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, o, beamCoeff * firstFlat,
                                                                0, o));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, o, 0,
                                                                0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -thickness, -beamCoeff * o,
                                                                0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness,
                                                                -beamCoeff * o, 0, o));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, o, 0, 0, o));
                        }
                        else
                        {
                            // This mirrors the top case: the slant runs from the edge point on the
                            // top face, (0, 0, 0), out to firstFlat below the bottom face, then
                            // back behind the edge.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, 0, beamCoeff * firstFlat,
                                                                0, -thickness - o));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, -thickness - o, 0,
                                                                0, -thickness - o));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -thickness - o, -beamCoeff * o,
                                                                0, -thickness - o));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness - o,
                                                                -beamCoeff * o, 0, 0));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, 0, 0, 0, 0));
                        }
                    }
                    break;
                case PartChamferType.Y:
                    // Y needs both a bevel width and a positive depth below the heel, so a
                    // heelHeight equal to or greater than the thickness draws nothing.
                    if (firstFlat > 0 && secondFlat > 0)
                    {
                        if (this.side == PartChamferSide.Top)
                        {
                            // This is the V top section with its lower end raised from -thickness
                            // to -secondFlat, which leaves the heel uncut at the bottom.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, o, beamCoeff * firstFlat, 0, o));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, o,
                                                                0, 0, -secondFlat));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -secondFlat, -beamCoeff * o, 0,
                                                                -secondFlat));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -secondFlat,
                                                                -beamCoeff * o, 0, o));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, o, 0, 0, o));
                        }
                        else
                        {
                            // For a bottom Y, the heel stays at the top. The bevel starts at z =
                            // -heelHeight and runs down past the bottom face.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -heelHeight, beamCoeff *
                                                                firstFlat, 0, -thickness - o));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, -thickness - o, 0, 0,
                                                                -thickness - o));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -thickness - o, -beamCoeff * o, 0,
                                                                -thickness - o));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness - o,
                                                                -beamCoeff * o, 0, -heelHeight));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -heelHeight, 0, 0,
                                                                -heelHeight));
                        }
                    }
                    break;
                case PartChamferType.X:
                    // Here bottom holds the width of the bevel that opens on the top face, taken
                    // from angle over the depth secondFlat. The opposite bevel, taken from angle2,
                    // goes into inner. Side is not read, so X is drawn this way for every side.
                    if (bottom > 0 && secondFlat > 0)
                    {
                        outlineProfile.Curves.Add(new Segment3D(0, 0, o, beamCoeff * bottom, 0, o));
                        outlineProfile.Curves.Add(new Segment3D(beamCoeff * bottom, 0, o, 0, 0, -secondFlat));
                        outlineProfile.Curves.Add(new Segment3D(0, 0, -secondFlat, -beamCoeff * o, 0,
                                                            -secondFlat));
                        outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -secondFlat,
                                                            -beamCoeff * o, 0, o));
                        outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, o, 0, 0, o));
                    }
                    break;
                case PartChamferType.K:
                    // Same drawing as X. The heel band between -secondFlat and -(thickness -
                    // heelPosition) stays uncut between this section and inner.
                    if (bottom > 0 && secondFlat > 0)
                    {
                        outlineProfile.Curves.Add(new Segment3D(0, 0, o, beamCoeff * bottom, 0, o));
                        outlineProfile.Curves.Add(new Segment3D(beamCoeff * bottom, 0, o, 0, 0, -secondFlat));
                        outlineProfile.Curves.Add(new Segment3D(0, 0, -secondFlat, -beamCoeff * o, 0,
                                                            -secondFlat));
                        outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -secondFlat,
                                                            -beamCoeff * o, 0, o));
                        outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, o, 0, 0, o));
                    }
                    break;
                case PartChamferType.JPrep:
                    // An angle of zero is still drawn when there is a flat heelWidth, because that
                    // case is a pure rectangular step. A zero angle with no heelWidth draws
                    // nothing.
                    if ((angle > 0) || (angle == 0 && this.heelWidth > 0))
                    {
                        if (this.side == PartChamferSide.Top)
                        {
                            // The depth left for the slope decides the first edge. When it is
                            // positive, the section starts flat on the top face. When it is
                            // negative, the arc rises above the face, so the first edge climbs to
                            // that height. When it is exactly zero, no edge is added here.
                            if (thickness - (heelHeight + secondFlat) > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(0, 0, 0, beamCoeff *
                                                                    (firstFlat + bottom + top), 0, 0));
                            }
                            else if (thickness - (this.heelHeight + secondFlat) < 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(0, 0, 0, beamCoeff *
                                                                    (firstFlat + bottom + top), 0, -1 *
                                                                    (thickness - (this.heelHeight + secondFlat))));
                            }

                            // When the slope has depth, this edge runs from the outer top corner
                            // down to where the arc starts, at x = beamCoeff * (firstFlat +
                            // bottom).
                            if (thickness - (this.heelHeight + secondFlat) > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(beamCoeff *
                                    (firstFlat + bottom + top), 0, 0, beamCoeff * (firstFlat + bottom), 0,
                                                                    -1 * (thickness - (this.heelHeight + secondFlat))));
                            }

                            // The arc is drawn only when it has a radius and a positive width and
                            // depth. Its start and end angles depend on beamCoeff, so the arc
                            // bends toward the removal side in both outline and inline cases.
                            if ((radius > 0) && (bottom > 0) && (secondFlat > 0))
                            {
                                if (beamCoeff < 0)
                                {
                                    // Both arcs use a plane whose normal is -Y. With this plane,
                                    // the angles measured in X/Z match the sign convention of the
                                    // segments in this section.
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY),
                                        new Point3D(beamCoeff * firstFlat, 0, -thickness + heelHeight + radius), radius
                                   , Math.PI + Utility.DegreesToRadians(angle), 3 * Math.PI / 2));
                                }
                                else
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY), new
                                       Point3D(beamCoeff * firstFlat, 0, -thickness + heelHeight + radius), radius, 3 * Math.PI / 2,
                                                                   -1 * Utility.DegreesToRadians(angle)));
                                }
                            }

                            // The flat heel runs along the land at z = -(thickness - heelHeight)
                            // back to the edge line. With no heelWidth, the arc centre sits at x =
                            // 0 and the arc ends on the edge itself.
                            if (this.heelWidth > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0,
                                                                    -1 * (thickness - heelHeight), 0, 0, -1 * (thickness - heelHeight)));
                            }

                            // The last three segments close the loop behind the edge, at x =
                            // -beamCoeff * o, between the land and the top face.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -1 * (thickness - heelHeight),
                                                                -beamCoeff * o, 0, -1 * (thickness - heelHeight)));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -1 * (thickness - heelHeight),
                                                                -beamCoeff * o, 0, 0));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, 0, 0, 0, 0));
                        }
                        else
                        {
                            // The bottom form puts the land at z = -heelHeight, bends the arc
                            // downward from it, and ends the slope on the bottom face at
                            // -thickness, with no overshoot past that face.
                            if (this.heelWidth > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(0, 0, -heelHeight, beamCoeff * firstFlat, 0,
                                                                    -heelHeight));
                            }

                            if ((radius > 0) && (bottom > 0) && (secondFlat > 0))
                            {
                                if (beamCoeff < 0)
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY),
                                        new Point3D(beamCoeff * firstFlat, 0, -heelHeight - radius),
                                        radius, Math.PI / 2, Math.PI - Utility.DegreesToRadians(angle)));
                                }
                                else
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY),
                                        new Point3D(beamCoeff * firstFlat, 0, -heelHeight - radius),
                                        radius, Utility.DegreesToRadians(angle), Math.PI / 2));
                                }
                            }

                            if (thickness - (this.heelHeight + secondFlat) > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(beamCoeff * (firstFlat + bottom),
                                    0, -heelHeight - secondFlat, beamCoeff * (firstFlat + bottom + top),
                                    0, -thickness));
                            }

                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * (firstFlat + bottom + top), 0, -thickness,
                                                                0, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -thickness, -beamCoeff * o, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness,
                                                                -beamCoeff * o, 0, -heelHeight));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -heelHeight, 0, 0, -heelHeight));
                        }
                    }
                    break;
                case PartChamferType.BevelPrep:
                    if (firstFlat > 0 && secondFlat > 0)
                    {
                        if (this.side == PartChamferSide.Top)
                        {
                            // Traced for an inline (beamCoeff 1), heelHeight 4, angle 45,
                            // thickness 20 and heelPosition 6: (0,0,0) → (4,0,0) → (4,0,-10) →
                            // (0,0,-14) → (-1,0,-14) → (-1,0,0) → (0,0,0). This is a vertical wall
                            // of secondFlat, then the slanted band, leaving heelPosition uncut
                            // below.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, 0, beamCoeff * firstFlat, 0, 0));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, 0,
                                                                beamCoeff * firstFlat, 0, -secondFlat));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, -secondFlat,
                                                                0, 0, -secondFlat - heelHeight));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -secondFlat - heelHeight, -beamCoeff * o, 0,
                                                                -secondFlat - heelHeight));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -secondFlat - heelHeight,
                                                                -beamCoeff * o, 0, 0));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, 0, 0, 0, 0));
                        }
                        else
                        {
                            // The bottom form leaves the top secondFlat of the plate uncut, slants
                            // across the heelHeight band, then drops a vertical wall of
                            // heelPosition to the bottom face.
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -secondFlat, beamCoeff *
                                                                firstFlat, 0, -secondFlat - heelHeight));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, -secondFlat -
                                                                heelHeight, beamCoeff * firstFlat, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0, -thickness,
                                                                0, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -thickness, -beamCoeff * o, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness,
                                                                -beamCoeff * o, 0, -secondFlat));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -secondFlat, 0, 0, -secondFlat));
                        }
                    }
                    break;
                case PartChamferType.YJPrep:
                    if ((angle > 0) || (angle == 0 && this.heelWidth > 0))
                    {
                        // In YJPrep, heelHeight and heelPosition together form the untouched land.
                        // sum replaces heelHeight in the JPrep drawing.
                        double sum = heelHeight + heelPosition;
                        if (this.side == PartChamferSide.Top)
                        {
                            if (thickness - (sum + secondFlat) > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(0, 0, 0, beamCoeff *
                                                                    (firstFlat + bottom + top), 0, 0));
                            }
                            else if (thickness - (sum + secondFlat) < 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(0, 0, 0, beamCoeff *
                                                                    (firstFlat + bottom + top), 0, -1 *
                                                                    (thickness - (sum + secondFlat))));
                            }

                            if (thickness - (sum + secondFlat) > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(beamCoeff *
                                    (firstFlat + bottom + top), 0, 0, beamCoeff * (firstFlat + bottom), 0,
                                                                    -1 * (thickness - (sum + secondFlat))));
                            }

                            if ((radius > 0) && (bottom > 0) && (secondFlat > 0))
                            {
                                if (beamCoeff < 0)
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY),
                                        new Point3D(beamCoeff * firstFlat, 0, -thickness + sum + radius), radius
                                   , Math.PI + Utility.DegreesToRadians(angle), 3 * Math.PI / 2));
                                }
                                else
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY), new
                                       Point3D(beamCoeff * firstFlat, 0, -thickness + sum + radius), radius, 3 * Math.PI / 2,
                                                                   -1 * Utility.DegreesToRadians(angle)));
                                }
                            }

                            if (this.heelWidth > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(beamCoeff * firstFlat, 0,
                                                                    -1 * (thickness - sum), 0, 0, -1 * (thickness - sum)));
                            }

                            outlineProfile.Curves.Add(new Segment3D(0, 0, -1 * (thickness - sum),
                                                                -beamCoeff * o, 0, -1 * (thickness - sum)));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -1 * (thickness - sum),
                                                                -beamCoeff * o, 0, 0));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, 0, 0, 0, 0));
                        }
                        else
                        {
                            // Same bottom drawing as JPrep, with sum taking the place of
                            // heelHeight for the land and arc centre.
                            if (this.heelWidth > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(0, 0, -sum, beamCoeff * firstFlat, 0,
                                                                    -sum));
                            }

                            if ((radius > 0) && (bottom > 0) && (secondFlat > 0))
                            {
                                if (beamCoeff < 0)
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY),
                                        new Point3D(beamCoeff * firstFlat, 0, -sum - radius),
                                        radius, Math.PI / 2, Math.PI - Utility.DegreesToRadians(angle)));
                                }
                                else
                                {
                                    outlineProfile.Curves.Add(new Arc3D(new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY),
                                        new Point3D(beamCoeff * firstFlat, 0, -sum - radius),
                                        radius, Utility.DegreesToRadians(angle), Math.PI / 2));
                                }
                            }

                            if (thickness - (sum + secondFlat) > 0)
                            {
                                outlineProfile.Curves.Add(new Segment3D(beamCoeff * (firstFlat + bottom),
                                    0, -sum - secondFlat, beamCoeff * (firstFlat + bottom + top),
                                    0, -thickness));
                            }

                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * (firstFlat + bottom + top), 0, -thickness,
                                                                0, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(0, 0, -thickness, -beamCoeff * o, 0, -thickness));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness,
                                                                -beamCoeff * o, 0, -sum));
                            outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -sum, 0, 0, -sum));
                        }
                    }
                    break;
                case PartChamferType.KR:
                    // The KR section opens on the top face, with the overshoot on both sides of
                    // the edge.
                    if (finalDimension > 0 && secondFlat > 0)
                    {
                        // Traced with the KR example above for an inline (beamCoeff 1): (-1,0,1) →
                        // (12.12,0,1), a step down to (5.20,0,-3), a slant to the root at
                        // (0,0,-12), then back along x = -1 up to z = 1.
                        outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, o, beamCoeff *
                                                            finalDimension, 0, o));
                        // The reduction step is drawn only when the main bevel is narrower than
                        // the whole opening and a reduction band exists. Otherwise a single
                        // slanted edge joins the opening to the root.
                        if ((bottom < finalDimension - 0.0001) && (this.reducHeight1 > 0))
                        {
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * finalDimension, 0, o, beamCoeff * bottom,
                                                                0, -reducHeight1));
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * bottom, 0, -reducHeight1,
                                                                0, 0, -reducHeight1 - secondFlat));
                        }
                        else
                        {
                            outlineProfile.Curves.Add(new Segment3D(beamCoeff * finalDimension, 0, o, 0, 0,
                                                                -reducHeight1 - secondFlat));
                        }

                        outlineProfile.Curves.Add(new Segment3D(0, 0, -reducHeight1 - secondFlat, -beamCoeff * o, 0,
                                                            -reducHeight1 - secondFlat));
                        outlineProfile.Curves.Add(new Segment3D(-beamCoeff * o, 0, -reducHeight1 - secondFlat,
                                                            -beamCoeff * o, 0, o));
                    }
                    break;
            }

            // An empty path is reported as null, so callers can tell "no section" apart from "some
            // section" with a null check.
            if (outlineProfile is object)
            {
                // Curves?.Count == 0 is false when Curves is null, so only a path whose list
                // exists but is empty is turned into null.
                if (outlineProfile.Curves?.Count == 0)
                {
                    outlineProfile = null;
                }
            }

            inner = null;
            // Only these types remove material from the second side. Every other type always
            // returns inner as null.
            if (this.Type == PartChamferType.X || this.Type == PartChamferType.K || this.Type == PartChamferType.YJPrep || this.Type == PartChamferType.KR)
            {
                inner = new Path3D();

                switch (this.Type)
                {
                    case PartChamferType.X:
                        // Example from the X case above, as an outline (thickness 20, heelPosition
                        // 8, angle2 45): the section runs from the meeting point (0,0,-12) out to
                        // (-9,0,-21), below the bottom face, then back behind the edge at x = 1.
                        if (top > 0 && this.heelPosition > 0)
                        {
                            inner.Curves.Add(new Segment3D(0, 0, -secondFlat, beamCoeff * top, 0, -thickness - o));
                            inner.Curves.Add(new Segment3D(beamCoeff * top, 0, -thickness - o, 0, 0, -thickness - o));
                            inner.Curves.Add(new Segment3D(0, 0, -thickness - o, -beamCoeff * o, 0, -thickness - o));
                            inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness - o, -beamCoeff * o, 0, -secondFlat));
                            inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -secondFlat, 0, 0, -secondFlat));
                        }
                        break;
                    case PartChamferType.K:
                        // The K second bevel starts at -(thickness - heelPosition), under the heel
                        // band, rather than at -secondFlat where the first bevel ends.
                        if (top > 0 && this.heelPosition > 0)
                        {
                            inner.Curves.Add(new Segment3D(0, 0, -(thickness - heelPosition), beamCoeff * top, 0,
                                                            -thickness - o));
                            inner.Curves.Add(new Segment3D(beamCoeff * top, 0, -thickness - o, 0, 0, -thickness - o));
                            inner.Curves.Add(new Segment3D(0, 0, -thickness - o, -beamCoeff * o, 0,
                                                            -thickness - o));
                            inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness - o, -beamCoeff * o, 0,
                                                            -(thickness - heelPosition)));
                            inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -(thickness - heelPosition), 0, 0,
                                                            -(thickness - heelPosition)));
                        }
                        break;
                    case PartChamferType.YJPrep:
                        // For YJPrep, the second bevel lies on the side opposite Side. It is built
                        // from angle2 on either side.
                        if (side == PartChamferSide.Top)
                        {
                            if (angle2 > 0 && heelPosition > 0)
                            {
                                // top and bottom are recomputed here for the second bevel. The
                                // values from the first pass only served outlineProfile.
                                top = (heelPosition + o) * Math.Tan(Utility.DegreesToRadians(angle2));

                                inner.Curves.Add(new Segment3D(0, 0, -(thickness - heelPosition), beamCoeff
                               * top, 0, -thickness - o));
                                inner.Curves.Add(new Segment3D(beamCoeff * top, 0, -thickness - o, 0, 0,
                                                    -thickness - o));
                                inner.Curves.Add(new Segment3D(0, 0, -thickness - o, -beamCoeff * o, 0,
                                                    -thickness - o));
                                inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness - o, -beamCoeff * o,
                                                    0, -(thickness - heelPosition)));
                                inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -(thickness - heelPosition), 0,
                                                    0, -(thickness - heelPosition)));
                            }
                        }
                        else
                        {
                            // For a bottom-side YJPrep the second bevel opens on the top face. It
                            // runs from z = +o down to -heelPosition and leaves the rest to the
                            // first section.
                            if (angle2 > 0 && this.heelPosition > 0)
                            {
                                bottom = (this.heelPosition + o) * Math.Tan(Utility.DegreesToRadians(angle2));

                                inner.Curves.Add(new Segment3D(0, 0, o, beamCoeff * bottom, 0, o));
                                inner.Curves.Add(new Segment3D(beamCoeff * bottom, 0, o, 0, 0, -heelPosition));
                                inner.Curves.Add(new Segment3D(0, 0, -heelPosition, -beamCoeff * o, 0,
                                                    -heelPosition));
                                inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -heelPosition, -beamCoeff * o,
                                                    0, o));
                                inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, o, 0, 0, o));
                            }
                        }
                        break;
                    // The second side of KR mirrors the first, using angle2, reducAngle2 and
                    // reducHeight2. This overwrites bottom, top and finalDimension, which are no
                    // longer needed once outlineProfile has been drawn.
                    case PartChamferType.KR:
                        if (angle2 > 0 && heelPosition > 0)
                        {
                            // Example: heelPosition 6, reducHeight2 2, angle2 30 and reducAngle2
                            // 45. This gives bottom = 4 * tan 30 ≈ 2.31, top = 3 * tan 45 = 3 and
                            // finalDimension ≈ 5.31.
                            bottom = (this.heelPosition - this.reducHeight2) * Math.Tan(Utility.DegreesToRadians(angle2));
                            top = (reducHeight2 + o) * Math.Tan(Utility.DegreesToRadians(reducAngle2));
                            finalDimension = bottom + top;

                            // The reduction step is kept only when it is at least 0.01 narrower
                            // than the full opening and has a height. Otherwise one slanted edge
                            // is used.
                            if (top < finalDimension - 0.01 && reducHeight2 > 0)
                            {
                                // With thickness 20 and the numbers above, the path runs down from
                                // the root at (0, 0, -14) along the main bevel to (2.31, 0, -18),
                                // then along the reduction to (5.31, 0, -21), below the bottom
                                // face.
                                inner.Curves.Add(new Segment3D(0, 0, -thickness + heelPosition, beamCoeff * bottom, 0,
                                                                -thickness + reducHeight2));
                                inner.Curves.Add(new Segment3D(beamCoeff * bottom, 0, -thickness + reducHeight2, beamCoeff *
                                                                finalDimension, 0, -thickness - o));
                            }
                            else
                            {
                                inner.Curves.Add(new Segment3D(0, 0, -thickness + heelPosition, beamCoeff * finalDimension, 0,
                                                                -thickness - o));
                            }

                            // The closing edge goes straight from the far end back to x =
                            // -beamCoeff * o. The last two segments then return to the root.
                            inner.Curves.Add(new Segment3D(beamCoeff * finalDimension, 0, -thickness - o, -beamCoeff * o, 0,
                                                            -thickness - o));
                            inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness - o, -beamCoeff * o, 0,
                                                            -thickness + heelPosition));
                            inner.Curves.Add(new Segment3D(-beamCoeff * o, 0, -thickness + heelPosition, 0,
                                                            0, -thickness + heelPosition));
                        }
                        break;
                }

                // As with outlineProfile, an inner path that no branch filled comes back as null.
                // An X chamfer with heelPosition 0 therefore gets no second solid.
                if (inner is object)
                {
                    if (inner.Curves?.Count == 0)
                    {
                        inner = null;
                    }
                }
            }
        }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// Builds the undeformed removal solids: the chamfer section swept along the chamfered
        /// curves of a contour. The result is empty unless the profile type is known, the
        /// part is known, the chamfer belongs to a contour with curve indices, and the type is
        /// known.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 0.000001, ProfileItem profileItem = null)
        {
            // The list is returned empty, not null, when any of the conditions below fails.
            List<PartSolid3D> geometries = new List<PartSolid3D>();

            Part part = null;
            if (profileItem is null)
            {
                part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            // profileItem is dereferenced here without a check, so a caller passing null needs a
            // part that yields a profile item.
            Profile profile = profileItem.GetProfile();
            // A profile item without a profile, or with a section of Unknown type, gives an empty
            // list.
            if (profile != null)
            {
                if (profile.Type != SectionType.Unknown)
                {
                    // part is only set when profileItem was null. A caller that supplies
                    // profileItem therefore always gets an empty list.
                    if (part != null)
                    {
                        // A chamfer owned only by a leadcut stops here, although Plane and
                        // GetCurves do support leadcuts.
                        if (this.contourId > -1)
                        {
                            if (curvesId is object
                                && curvesId.Count > 0)
                            {
                                if (type != PartChamferType.Unknown)
                                {
                                    List<ICurve3D> curves = new List<ICurve3D>();

                                    PartContourType contourType = PartContourType.Outline;
                                    Path3D outline = null;
                                    
                                    PartSolid3D solid = null;
                                    PartSolid3D deformedSolid = null;
                                    Path3D outlinedProfile = null;
                                    Path3D inner = null;

                                    bool isInline = false;

                                    PartTooling partTooling = part.GetToolings().GetItemById(this.contourId);

                                    // These are the same Outline-or-Inline and non-empty-path
                                    // checks as in GetContour. If any of them fails, outline stays
                                    // null and no solid is built.
                                    if (partTooling.ToolingType == ToolingType.Contour)
                                    {
                                        if (partTooling is PartContour contour)
                                        {
                                            if (contour.Type == PartContourType.Outline
                                            || contour.Type == PartContourType.Inline)
                                            {
                                                if (contour.Contour is object)
                                                {
                                                    if (contour.Contour.Curves is object)
                                                    {
                                                        if (contour.Contour.Curves.Count > 0)
                                                        {
                                                            contourType = contour.Type;
                                                            // outline serves three uses: picking the selected
                                                            // curves, the full contour for corner extension, and
                                                            // the reference for the orientation check further
                                                            // down.
                                                            outline = (Path3D)contour.Contour.Clone();

                                                            // Walks the chosen curves to decide isInline, which
                                                            // later reverses the solid normal. Arcs decide it
                                                            // from where their chord midpoint and center lie
                                                            // relative to the contour; segments reset it.
                                                            bool previousIsSegment = false;
                                                            bool previousIsArc = false;

                                                            foreach (int curveId in this.curvesId)
                                                            {
                                                                // An index outside the contour throws here. This
                                                                // loop sits outside the try block further down, so
                                                                // the exception leaves the method.
                                                                ICurve3D curve = (ICurve3D)outline.Curves[curveId].Clone();
                                                                curves.Add(curve);

                                                                if (curve is Segment3D)
                                                                {
                                                                    // A segment clears the flag unless an arc came
                                                                    // before it. After an arc, the segment falls through
                                                                    // to the arc test below, where it fails the type
                                                                    // check and is skipped.
                                                                    if (!previousIsArc)
                                                                    {
                                                                        previousIsSegment = true;
                                                                        isInline = false;
                                                                        continue;
                                                                    }
                                                                }

                                                                if (curve is Arc3D)
                                                                {
                                                                    previousIsArc = true;

                                                                    // The position tests below run for an arc on an
                                                                    // Inline contour, or on an Outline contour with no
                                                                    // segment before it. All other arcs are skipped.
                                                                    if ((previousIsSegment || contourType != PartContourType.Outline)
                                                                        && contourType != PartContourType.Inline)
                                                                    {
                                                                        continue;
                                                                    }

                                                                    Arc3D arc = (Arc3D)curve;
                                                                    // The midpoint is taken on the straight chord
                                                                    // between the arc's ends, not at the middle of the
                                                                    // arc itself.
                                                                    Point2D curveMidPoint = new Segment2D(arc.StartPoint, arc.EndPoint).MidPoint;

                                                                    // The contour's bounding box and its path form give
                                                                    // a rough inside-or-outside reference. The arc's own
                                                                    // box is used for the containment test further down.
                                                                    BoundingBox2D outlineBox = outline.ToCurve2D().BoundingBox;
                                                                    Path2D outlineArea = outlineBox.ToPath();
                                                                    Path2D outline2D = outline.ToPath2D();
                                                                    BoundingBox2D arcBox = arc.ToCurve2D().BoundingBox;
                                                                    // centerPosition records whether the arc centre lies
                                                                    // inside, on, or outside the contour, with the arc
                                                                    // passed along to the position test.
                                                                    PointPositionType centerPosition = Path2D.GetPosition(outline2D, arc.Center.ToPoint2D(),
                                                                        arc.ToCurve2D() as Arc2D);

                                                                    // On an outline, an arc whose chord midpoint lies
                                                                    // outside the contour's bounding box is concave when
                                                                    // its center is outside the contour.
                                                                    if (contourType == PartContourType.Outline
                                                                        && curveMidPoint.IsOutside(outlineBox))
                                                                    {
                                                                        if (centerPosition == PointPositionType.Outside)
                                                                        {
                                                                            isInline = true;
                                                                        }
                                                                        continue;
                                                                    }

                                                                    if (contourType == PartContourType.Inline
                                                                        && curveMidPoint.IsInside(outlineBox))
                                                                    {
                                                                        if (centerPosition == PointPositionType.Inside)
                                                                        {
                                                                            isInline = true;
                                                                        }
                                                                        continue;
                                                                    }

                                                                    // Only arcs lying fully inside the box (outline) or
                                                                    // fully outside it (inline) reach the ray test
                                                                    // below.
                                                                    if (!((contourType == PartContourType.Outline
                                                                            && arcBox.IsInside(outlineBox, 0.000001))
                                                                        || (contourType == PartContourType.Inline
                                                                            && arcBox.IsOutside(outlineBox, 0.000001))))
                                                                    {
                                                                        continue;
                                                                    }

                                                                    // When the center lies on or outside the contour,
                                                                    // the arc is provisionally marked inline. Then a
                                                                    // line from a point inside the contour through the
                                                                    // chord midpoint is cut with the arc's circle. The
                                                                    // mark is cleared when there are fewer than two cut
                                                                    // points, or when neither cut point lies between the
                                                                    // two.
                                                                    if (centerPosition == PointPositionType.On
                                                                        || centerPosition == PointPositionType.Outside)
                                                                    {
                                                                        isInline = true;
                                                                        // The test point starts at the middle of the
                                                                        // contour's bounding box, which is taken to lie
                                                                        // inside the contour.
                                                                        Point2D testVector = outlineArea.MidPoint;

                                                                        // If the middle of the bounding box falls outside
                                                                        // the contour, as in a U shape, the test point moves
                                                                        // to one unit past the first crossing of a vertical
                                                                        // line going down from that middle point.
                                                                        if (Path2D.GetPosition(outline2D, testVector,
                                                                            null as Arc2D) == PointPositionType.Outside)
                                                                        {
                                                                            Segment2D segment = new Segment2D(testVector, new Point3D(testVector.X,
                                                                                                                      outlineBox.Min.Y - 1));

                                                                            Path2D chamferSide = (Path2D)outline2D.Clone();
                                                                            // The contour is polygonized at 0.01 so that the
                                                                            // crossing test only meets segments. A curve that
                                                                            // cannot be cast to a segment is skipped by the
                                                                            // crossing test.
                                                                            chamferSide.Polygonize(0.01);

                                                                            foreach(ICurve2D outlineCurve in chamferSide.Curves)
                                                                            {
                                                                                if(Segment2D.Intersection(outlineCurve as Segment2D, segment,
                                                                                    out Point2D intersection, 0.000001)!= SegmentIntersectionType.UniquePoint)
                                                                                {
                                                                                    continue;
                                                                                }

                                                                                if(intersection is null)
                                                                                {
                                                                                    continue;
                                                                                }

                                                                                // The vector runs from the chord midpoint toward the
                                                                                // crossing. After normalizing, adding it puts the
                                                                                // test point one unit beyond the crossing, on the
                                                                                // side away from the arc's chord.
                                                                                Vector2D vector = new Vector2D(intersection - curveMidPoint);
                                                                                vector.Normalize();

                                                                                testVector = intersection + vector;
                                                                                // Only the first crossing, in the order of the
                                                                                // polygonized curves, is used.
                                                                                break;
                                                                            }
                                                                        }

                                                                        Arc3D tempArc = arc;

                                                                        // The cut is taken with the arc as a Circle3D. Both
                                                                        // line points are placed at the height of the arc
                                                                        // plane's origin, so the line lies in the arc's
                                                                        // plane.
                                                                        Circle3D circle = (Circle3D)arc;
                                                                        CircleLineIntersectionType result =
                                                                            Circle3D.Intersection(circle,
                                                                            new Line3D(testVector.ToPoint3D(tempArc.Plane.CS.Origin.Z),
                                                                                        curveMidPoint.ToPoint3D(tempArc.Plane.CS.Origin.Z)),
                                                                                out List<Point3D> intersectionPoints);

                                                                        if (result == CircleLineIntersectionType.Disjoint
                                                                            || result == CircleLineIntersectionType.NotOnSamePlane
                                                                            || result == CircleLineIntersectionType.UniquePoint)
                                                                        {
                                                                            isInline = false;
                                                                        }

                                                                        if (result == CircleLineIntersectionType.TwoPoints && intersectionPoints is object && intersectionPoints.Count == 2)
                                                                        {
                                                                            if (intersectionPoints[0] is object)
                                                                            {
                                                                                if (intersectionPoints[1] is object)
                                                                                {
                                                                                    if (intersectionPoints[0].IsOn(new Segment2D(curveMidPoint, testVector), 0.01) == false
                                                                                        && intersectionPoints[1].IsOn(new Segment2D(curveMidPoint, testVector), 0.01) == false)
                                                                                    {
                                                                                        isInline = false;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Also reached when the contour checks failed. outline is then
                                    // null, and the list is returned empty.
                                    if (outline is object
                                        && curves.Count > 0)
                                    {
                                        // GetProfile is called once per build with the contour
                                        // type found above. Its finalDimension sizes the
                                        // obtuse-corner extensions below.
                                        GetProfile(contourType, out double finalDimension,
                                                                    out outlinedProfile, out inner);
                                        // The selected curves are joined into one open path in
                                        // travel order. A full circle is rebuilt as a circle. A
                                        // path that does not close is rebuilt as closed.
                                        Path3D path = new Path3D(curves, false);
                                        path.SortAndOrient();

                                        if (path.IsCircle(precision))
                                        {
                                            path.ToCircle(precision);
                                        }
                                        if (!path.IsClosed(precision))
                                        {
                                            path = new Path3D(curves, true);

                                            path.SortAndOrient();
                                        }

                                        // Extends the sweep path past the ends of the selection at
                                        // corners with a non-selected neighbour, so the solid does
                                        // not stop short at the corner. Any exception leaves the
                                        // path as it is.
                                        try
                                        {
                                            int i = 0;
                                            while (i < outline.Curves.Count)
                                            {
                                                int k;
                                                int nextK;

                                                k = i;
                                                nextK = i + 1;

                                                // The contour is treated as closed, so the last
                                                // curve is paired with the first.
                                                if (i + 1 == outline.Curves.Count)
                                                {
                                                    nextK = 0;
                                                }

                                                ICurve3D outlineCurve;
                                                ICurve3D nextOutlineCurve;

                                                outlineCurve = outline.Curves[k];
                                                nextOutlineCurve = outline.Curves[nextK];

                                                // A corner is looked at when either of its curves is
                                                // selected. Corners with both curves selected add
                                                // nothing, because both extension branches need
                                                // singleCurve.
                                                if (curvesId.Contains(k)
                                                    || curvesId.Contains(nextK))
                                                {
                                                    // Only corners between curves that are not arcs are
                                                    // handled, so the arc-radius branch below never runs
                                                    // in this loop.
                                                    if (outlineCurve.CurveType != CurveType.Arc
                                                    && nextOutlineCurve.CurveType != CurveType.Arc)
                                                    {
                                                        // True when the selection ends at this corner, so
                                                        // the extension is appended after it. False when the
                                                        // selection starts after the corner, so the
                                                        // extension is inserted before it.
                                                        bool srcIsInline = curvesId.Contains(k);

                                                        // singleCurve is true only where the selection
                                                        // begins or ends. Example: curvesId {2, 3} on a
                                                        // six-curve contour marks the corners (1, 2) and (3,
                                                        // 4), but not (2, 3).
                                                        bool singleCurve = false;
                                                        if ((curvesId.Contains(k) && !curvesId.Contains(nextK))
                                                                || (!curvesId.Contains(k) && curvesId.Contains(nextK)))
                                                        {
                                                            singleCurve = true;
                                                        }

                                                        #region Get Point Vectors
                                                        Vector3D nextPointVector = null;
                                                        Vector3D currPointVector = null;
                                                        Point3D borderPoint = null;

                                                        // The shared point of the two curves is found by
                                                        // exact point equality. If the ends differ by even a
                                                        // rounding error, no vector is set and the corner is
                                                        // skipped.
                                                        if (outlineCurve.EndPoint == nextOutlineCurve.StartPoint)
                                                        {
                                                            // Both tangents are made to point away from the
                                                            // shared point. The end tangent of the first curve
                                                            // is reversed, and the start tangent of the second
                                                            // is kept.
                                                            currPointVector = outlineCurve.TangentAt(1);
                                                            currPointVector.Reverse();

                                                            nextPointVector = nextOutlineCurve.TangentAt(0);

                                                            borderPoint = outlineCurve.EndPoint;
                                                        }
                                                        else if (outlineCurve.StartPoint == nextOutlineCurve.EndPoint)
                                                        {
                                                            // The other three cases handle curves stored
                                                            // head-to-head or tail-to-tail. Any tangent taken at
                                                            // an end point is again reversed so it leaves the
                                                            // corner.
                                                            currPointVector = outlineCurve.TangentAt(0);

                                                            nextPointVector = nextOutlineCurve.TangentAt(1);
                                                            nextPointVector.Reverse();

                                                            borderPoint = outlineCurve.StartPoint;
                                                        }
                                                        else if (outlineCurve.StartPoint == nextOutlineCurve.StartPoint)
                                                        {
                                                            currPointVector = outlineCurve.TangentAt(0);
                                                            nextPointVector = nextOutlineCurve.TangentAt(0);

                                                            borderPoint = outlineCurve.StartPoint;
                                                        }
                                                        else if (outlineCurve.EndPoint == nextOutlineCurve.EndPoint)
                                                        {
                                                            currPointVector = outlineCurve.TangentAt(1);
                                                            nextPointVector = nextOutlineCurve.TangentAt(1);

                                                            currPointVector.Reverse();
                                                            nextPointVector.Reverse();

                                                            borderPoint = outlineCurve.EndPoint;
                                                        }

                                                        if (currPointVector is object
                                                            && nextPointVector is object)
                                                        {
                                                            currPointVector.Normalize();
                                                            nextPointVector.Normalize();

                                                            Vector3D borderVector = null;
                                                            // borderVector gives the direction of the extension.
                                                            // At the end of a selection it continues the
                                                            // selected curve past its end. At the start it
                                                            // follows the next, selected curve, and the
                                                            // extension is then drawn backwards from the corner.
                                                            if (srcIsInline)
                                                            {
                                                                borderVector = (Vector3D)currPointVector.Clone();
                                                                borderVector.Reverse();
                                                            }
                                                            else
                                                            {
                                                                borderVector = (Vector3D)nextPointVector.Clone();
                                                            }

                                                            borderVector.Normalize();

                                                            // The angle is signed about +Z between the two
                                                            // directions leaving the shared point. It is
                                                            // compared with π/2 and π, so it is taken to be in
                                                            // radians. Only negative angles are extended.
                                                            double angleDeg = Vector3D.SignedAngleBetween(currPointVector,
                                                                                              nextPointVector, Vector3D.AxisZ);
                                                            Sign angleSign = Utility.GetSign(angleDeg);

                                                            // Angles within 0.01 of zero are skipped. There the
                                                            // two directions leaving the corner almost coincide.
                                                            if (Math.Abs(angleDeg) > 0.01)
                                                            {
                                                                // Roughly right-angle corners (±0.05) are extended
                                                                // by an arc's radius, and only when one of the two
                                                                // curves is an arc.
                                                                if (Math.Abs(Math.Abs(angleDeg) - (Math.PI / 2)) <= 0.05)
                                                                {
                                                                    if (angleSign == Sign.Negative)
                                                                    {
                                                                        if (!(outlineCurve is Segment3D) ||
                                                                            !(nextOutlineCurve is Segment3D))
                                                                        {
                                                                            if (singleCurve)
                                                                            {
                                                                                if ((curvesId.Contains(k) && outlineCurve is Segment3D)
                                                                                    || (curvesId.Contains(nextK) && nextOutlineCurve is Segment3D))
                                                                                {
                                                                                    double radiusCt = 0;

                                                                                    if (outlineCurve is Arc3D)
                                                                                    {
                                                                                        radiusCt = (outlineCurve as Arc3D).Radius;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        radiusCt = (nextOutlineCurve as Arc3D).Radius;
                                                                                    }

                                                                                    Vector3D arcTangentVector = borderVector * radiusCt;

                                                                                    ICurve3D overriderCurve = null;
                                                                                    if (srcIsInline)
                                                                                    {
                                                                                        overriderCurve = new Segment3D(borderPoint, (borderPoint + (Point3D)arcTangentVector));
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        overriderCurve = new Segment3D(borderPoint - (Point3D)arcTangentVector, borderPoint);
                                                                                    }

                                                                                    if (srcIsInline)
                                                                                    {
                                                                                        path.Curves.Add(overriderCurve);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        path.Curves.Insert(0, overriderCurve);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                else if (Math.Abs(angleDeg) > (Math.PI / 2) + 0.05
                                                                    && Math.Abs(angleDeg) < Math.PI - 0.05)
                                                                {
                                                                    if (angleSign == Sign.Negative)
                                                                    {
                                                                        // The extension grows as the corner opens past a
                                                                        // right angle. Example: a signed angle of -2π/3
                                                                        // (120°) and finalDimension 9 give 9 * tan(π/6) ≈
                                                                        // 5.20.
                                                                        double parentChamferValue = finalDimension * Math.Tan(Math.Abs(angleDeg) - Math.PI / 2);
                                                                        Vector3D intersectingVector = borderVector * parentChamferValue;

                                                                        ICurve3D overriderCurve = null;
                                                                        if (srcIsInline)
                                                                        {
                                                                            overriderCurve = new Segment3D(borderPoint,
                                                                                borderPoint + (Point3D)intersectingVector);
                                                                        }
                                                                        else
                                                                        {
                                                                            overriderCurve = new Segment3D(borderPoint -
                                                                                (Point3D)intersectingVector, borderPoint);
                                                                        }

                                                                        // The extension segment is built for every obtuse
                                                                        // negative corner of a selected curve, but it is
                                                                        // added to the path only at a selection boundary.
                                                                        if (singleCurve)
                                                                        {
                                                                            if (srcIsInline)
                                                                            {
                                                                                path.Curves.Add(overriderCurve);
                                                                            }
                                                                            else
                                                                            {
                                                                                path.Curves.Insert(0, overriderCurve);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        #endregion

                                                    }
                                                }
                                                i++;
                                            }
                                        }
                                        catch { }

                                        // Whether the path holds only arcs is read before
                                        // polygonizing. After polygonizing, the path holds
                                        // segments, and the orientation check below must still
                                        // skip pure-arc paths.
                                        bool allArcs = path.ContainArcsOnly();
                                        if (path.ContainArcs())
                                        {
                                            // Arcs are split into segments within the graphics
                                            // tolerance before the orientation test, and before
                                            // the path is stored as the extrusion.
                                            path.Polygonize(LocalSettings.GraphicOptions.Tolerance);
                                        }

                                        // The sweep path must turn the same way as its contour,
                                        // otherwise the section ends up on the wrong side of the
                                        // edge.
                                        bool pathTrigo = outline.IsTrigo(Cam3DHelper.GetPlane(Plane));
                                        // Both directions are measured in this chamfer's plane.
                                        // Example: if the contour turns counter-clockwise and the
                                        // sweep path clockwise, the path is reversed, unless it
                                        // held only arcs.
                                        bool profileTrigo = path.IsTrigo(Cam3DHelper.GetPlane(Plane));
                                        if (!allArcs && pathTrigo != profileTrigo)
                                        {
                                            path.SwitchOrientation();
                                        }

                                        // An inline contour whose path and profile both turn
                                        // counter-clockwise in this plane always reverses the
                                        // normal, whatever the arc tests gave.
                                        if (contourType == PartContourType.Inline && profileTrigo && pathTrigo)
                                        {
                                            isInline = true;
                                        }

                                        #region Create 3D Geometries
                                        // A Variable chamfer always gets a solid, even with no
                                        // section. Its face is then null, and GetSolids builds its
                                        // own pieces from the sweep path alone.
                                        if (outlinedProfile != null || this.type == PartChamferType.Variable)
                                        {
                                            // The solid takes this tooling's id. Its face is the
                                            // main section and its extrusion a copy of the sweep
                                            // path.
                                            solid = new PartSolid3D(GeometryType.Chamfer)
                                            {
                                                Id = id,
                                            };

                                            solid.Solid.Face = new Face3D(outlinedProfile is object ? (Path3D)outlinedProfile.Clone() : null);
                                            solid.Solid.Extrusion = (Path3D)path.Clone();
                                            // Only the stored copy of the path is rounded. Unlike
                                            // the second solid, this solid's face is not rounded.
                                            solid.Solid.Extrusion.Round(precision);
                                            // ReverseNormal carries the combined result of the arc
                                            // tests and of the inline orientation check above.
                                            solid.Solid.ReverseNormal = isInline;
                                            // Cam3DHelper.GetPlane maps the chamfer's PartPlane to
                                            // the plane the solid is built in. Both solids use the
                                            // same plane.
                                            solid.Solid.Plane = Cam3DHelper.GetPlane(Plane);

                                            geometries.Add(solid);
                                        }

                                        // The second side becomes a second solid with the same
                                        // sweep path, the same normal flag and the same id.
                                        if (inner != null)
                                        {
                                            deformedSolid = new PartSolid3D(GeometryType.Chamfer)
                                            {
                                                Id = id
                                            };

                                            deformedSolid.Solid.Face = new Face3D((Path3D)inner.Clone());
                                            deformedSolid.Solid.Face.Round(precision);
                                            deformedSolid.Solid.Extrusion = (Path3D)path.Clone();
                                            deformedSolid.Solid.Extrusion.Round(precision);
                                            deformedSolid.Solid.ReverseNormal = isInline;
                                            deformedSolid.Solid.Plane = Cam3DHelper.GetPlane(Plane);

                                            geometries.Add(deformedSolid);
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return geometries;
        }

        /// <summary>
        /// Moves the flat solids onto a deformed part. For each face of the deformed state, the
        /// part of the sweep path lying on that face is cut out, carried by that face's
        /// transformation, and given a transformed plane normal. The result holds one solid per
        /// face that the path meets in a single piece.
        /// </summary>
        protected override List<PartSolid3D> GetDeformed3DGeometries(double precision = 0.000001, ProfileItem profileItem = null)
        {
            List<PartSolid3D> geometries = new List<PartSolid3D>();

            // A part that is not deformed, or whose deformation is not valid, gives an empty list
            // here.
            Part part = this.GetPart();
            if (part != null)
            {
                if (part.IsDeformed())
                {
                    if(part.HasValidDeformation())
                    {
                        // profileItem is passed through. A caller that supplies one therefore gets
                        // no flat solids from Get3DGeometries, and so no deformed ones.
                        List<PartSolid3D> geometries3D = this.Get3DGeometries(precision, profileItem);
                        if (geometries3D is object
                            && geometries3D.Count > 0)
                        {
                            List<Face2D> faces = part.GetDeformedState().GetFaces();
                            if (faces is object
                                && faces.Count > 0)
                            {
                                foreach (PartSolid3D geometry in geometries3D)
                                {
                                    // A solid with no face, such as a Variable chamfer without a
                                    // section, is skipped and gets no deformed copy.
                                    if (geometry.Solid.Face is object)
                                    {
                                        if (geometry.Solid.Face.Outline is object)
                                        {
                                            // The sweep path is flattened to 2D so it can be
                                            // overlapped with each flat face of the deformed
                                            // state.
                                            Path2D outline2D = geometry.Solid.Extrusion.ToPath2D();
                                            // All faces reuse the height of the first curve's
                                            // start point, so the sweep path is taken to be flat.
                                            double z = geometry.Solid.Extrusion.Curves[0].StartPoint.Z;
                                            if (outline2D is object && outline2D.Curves.Count > 0)
                                            {
                                                // i is the face index shared by GetFaces, GetNormal
                                                // and GetTransformation, so faces, normals and
                                                // transformations must come in the same order.
                                                for (int i = 0; i < faces.Count; i++)
                                                {
                                                    Face2D face = faces[i];
                                                    if (face.Outline is object)
                                                    {
                                                        if (face.Outline.Curves is object && face.Outline.Curves.Count > 0)
                                                        {
                                                            try
                                                            {
                                                                // normal is computed but not used further in this
                                                                // method.
                                                                Vector3D normal = null;
                                                                if (geometry.Solid.Extrusion is object)
                                                                {
                                                                    if (geometry.Solid.Extrusion.Curves is object)
                                                                    {
                                                                        // outlineLength scales the reversed face normal to
                                                                        // the length of the sweep path.
                                                                        double outlineLength = geometry.Solid.Extrusion.Length;

                                                                        normal = part.GetDeformedState().GetNormal(i, true);
                                                                        if (normal is object)
                                                                        {
                                                                            normal.Reverse();
                                                                            normal *= outlineLength;
                                                                        }
                                                                    }
                                                                }

                                                                List<Path2D> simpleIntersections = null;
                                                                // The result type decides whether this face is used
                                                                // at all. The overlapping pieces come back in
                                                                // simpleIntersections.
                                                                PathIntersectionType intersection = Path2D.Intersection(face.Outline, outline2D, false,
                                                                                                                out simpleIntersections);

                                                                PlanarSurface plane = null;
                                                                switch (intersection)
                                                                {
                                                                    case PathIntersectionType.Coincide:
                                                                    case PathIntersectionType.Inside:
                                                                    case PathIntersectionType.Intersection:
                                                                    case PathIntersectionType.PartiallyInside:
                                                                    case PathIntersectionType.Include:
                                                                    case PathIntersectionType.PartiallyInclude:
                                                                    case PathIntersectionType.PartiallyIncludeAndInside:
                                                                        // Only a single clean overlap with the face is used.
                                                                        // Zero or several pieces give no solid for that
                                                                        // face.
                                                                        if (simpleIntersections is object && simpleIntersections.Count == 1)
                                                                        {
                                                                            Path3D outline3D;
                                                                            Transformation3D transformation;

                                                                            // The overlap is rounded to 2 decimals before it is
                                                                            // lifted to 3D.
                                                                            simpleIntersections[0].Round(2);

                                                                            // The rounded 2D overlap is lifted back to 3D at the
                                                                            // single height z read from the flat path.
                                                                            outline3D = simpleIntersections[0].ToPath3D(z);
                                                                            // When GetTransformation returns null, the lifted
                                                                            // path is used as it is and the solid keeps the flat
                                                                            // plane.
                                                                            transformation = part.GetDeformedState().GetTransformation(i);

                                                                            if (transformation != null)
                                                                            {
                                                                                // The face transformations are applied around an X
                                                                                // shift taken from the left edge of the first face's
                                                                                // box. The same shift is undone afterwards and
                                                                                // applied identically to the plane normal.
                                                                                Vector3D offset = new Vector3D(part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);

                                                                                outline3D.Translate(-1 * offset);
                                                                                outline3D.TransformBy(transformation);
                                                                                outline3D.Translate(offset);

                                                                                plane = geometry.Solid.Plane;
                                                                                // The plane normal is wrapped in a path so it goes
                                                                                // through the same translate, transform and
                                                                                // translate steps as the sweep path.
                                                                                Path3D normal3D = new Path3D((Segment3D)plane.Normal, true);

                                                                                normal3D.Translate((-1) * offset);
                                                                                normal3D.TransformBy(transformation);
                                                                                normal3D.Translate(offset);

                                                                                // The new plane keeps the old point and takes the
                                                                                // transformed normal as its direction.
                                                                                plane = new PlanarSurface(plane.Point, normal3D.ToVector());
                                                                            }

                                                                            PartSolid3D deformedGeometry = new PartSolid3D(geometry.Type)
                                                                            {
                                                                                Id = geometry.Id
                                                                            };

                                                                            // The section face is reused unchanged. Only the
                                                                            // path and the plane move with the face.
                                                                            deformedGeometry.Solid.Face = (Face3D)geometry.Solid.Face.Clone();
                                                                            deformedGeometry.Solid.Extrusion = (Path3D)outline3D.Clone();
                                                                            deformedGeometry.Solid.ReverseNormal = geometry.Solid.ReverseNormal;
                                                                            deformedGeometry.Solid.Plane = plane ?? geometry.Solid.Plane;

                                                                            geometries.Add(deformedGeometry);
                                                                        }
                                                                        break;
                                                                    // Other relations between face and path, including
                                                                    // no overlap at all, produce nothing for that face.
                                                                    default:
                                                                        // No need
                                                                        break;
                                                                }
                                                            }
                                                            catch { }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return geometries;
        }

        /// <summary>
        /// The result is false whatever the chamfer's settings.
        /// </summary>
        public override bool HasSolidPrecision() => false;

        /// <summary>
        /// Turns the chamfer solids into render/machining data. Fixed-angle chamfers give one swept
        /// solid each. A Variable chamfer gives flat pieces along its path, each tilted to the
        /// angle at its position.
        /// </summary>
        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            List<SolidData> solids = new List<SolidData>();

            // Precision 0.01 is coarser than the 0.000001 default. The deformed flag is passed on
            // with it.
            List<PartSolid3D> geometries3D = this.Get3DGeometries(0.01, null, deformed);
            if (geometries3D != null &&
                geometries3D.Count > 0)
            {
                foreach (PartSolid3D geometry in geometries3D)
                {
                    // type is the same for every geometry of one chamfer, so all of them take the
                    // same branch.
                    if (type != PartChamferType.Variable)
                    {
                        SolidData elementData = new SolidData();
                        {
                            // Each fixed-angle solid sweeps its face along its extrusion path with
                            // the ByCurve method, in the solid's own plane.
                            SweptSolid solid = new SweptSolid(geometry.Solid)
                            {
                                Plane = geometry.Solid.Plane,
                                Method = SweepMethod.ByCurve,
                            };

                            // Face, id, colour and virtual flag come from this tooling, so every
                            // piece of one chamfer shares them.
                            elementData.ElementData.Face = this.Face;
                            elementData.ElementData.Precision = PrecisionType.None;
                            elementData.ElementData.Color = Color.Red;
                            elementData.ElementData.Id = this.id;
                            elementData.Solid = solid;

                            // Tooling marked "do not machine" is still produced, but flagged
                            // virtual.
                            elementData.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                            elementData.ElementData.Subtype = ElementSubtype.ChamferTooling;
                            elementData.ElementData.Type = ElementType.Tooling;

                            solids.Add(elementData);
                        }
                    }
                    else
                    {
                        // Thickness is read at the start of the sweep path here, whereas
                        // GetProfile reads it at the origin of the part plane.
                        double thickness = this.GetPart().GetProfile().GetThickness(geometry.Solid.Extrusion.StartPoint,
                            this.Plane, false);

                        const double minSize = 10;
                        // Variable chamfers get one piece per 10 units of path length, with at
                        // least two pieces so that t reaches both ends. Example: a length of 95
                        // gives 9 pieces at t = i / 8.
                        int numSolids = (int)(geometry.Solid.Extrusion.Length / minSize);
                        if (numSolids < 2) { numSolids = 2; }

                        for (int i = 0; i < numSolids; i++) 
                        {
                            // Example: numSolids 2 gives t = 0 and 1, and numSolids 5 gives t = 0,
                            // 0.25, 0.5, 0.75 and 1.
                            double t = ((double)i) / (numSolids - 1);

                            SolidData elementData = new SolidData();
                            {
                                // GetAngleAt blends angle and angle2 at t. This local variable
                                // hides the field of the same name inside this block.
                                double angle = GetAngleAt(t);
                                Point3D extrusion = geometry.Solid.Extrusion.PointAt(t);
                                Vector3D extrusionDirection = geometry.Solid.Extrusion.TangentAt(t);
                                // The piece lies across the path, within the plate plane. It is
                                // rotated about the path tangent by the local angle, then dropped
                                // to mid-thickness.
                                Vector3D profileOrientation = Vector3D.Cross(extrusionDirection, geometry.Solid.Plane.Normal);

                                // Each piece is a segment of length minSize, 10 units, that starts
                                // at the origin before it is rotated and moved.
                                Segment3D solidPath = new Segment3D(new Point3D(), (Point3D)(profileOrientation * minSize));
                                // GetAngleAt returns degrees, so the value is converted to radians
                                // for Rotate.
                                solidPath.Rotate(angle * Math.PI / 180, extrusionDirection);
                                solidPath.Translate(new Vector3D(extrusion));
                                solidPath.Translate(geometry.Solid.Plane.Normal * ((-1) * thickness / 2));

                                // A new SolidData replaces the one created just above, before any
                                // of its fields is set.
                                elementData = new SolidData();
                                PlanarSolid solid = new PlanarSolid(solidPath.ToPath())
                                {
                                    Plane = geometry.Solid.Plane
                                };

                                elementData.ElementData.Face = this.Face;
                                elementData.ElementData.Precision = PrecisionType.None;
                                elementData.ElementData.Color = Color.Red;
                                elementData.ElementData.Id = this.id;
                                elementData.Solid = solid;

                                elementData.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                                elementData.ElementData.Subtype = ElementSubtype.ChamferTooling;
                                elementData.ElementData.Type = ElementType.Tooling;

                                solids.Add(elementData);
                            }
                        }
                    }
                }
            }

            return solids;
        }

        /// <summary>
        /// Passes straight to GetGeometries3D with no profile item, so the models come from the
        /// part. A null or empty result gives an empty list.
        /// </summary>
        public override List<Model3D> GetGeometryModels(double precision = 0.000001, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> modelGeometries = new();

            List<Model3D> otherGeometries = this.GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);
            if (otherGeometries is object
                && otherGeometries.Count > 0)
            {
                modelGeometries.AddRange(otherGeometries);
            }

            return modelGeometries;
        }

        /// <summary>
        /// Builds display faces: one extruded face per straight segment of each sweep path, with
        /// the chamfer section moved to that segment's start. Arcs in the path produce no face. A
        /// zero angle on both sides produces nothing, even for flat-step types.
        /// </summary>
        internal List<Model3D> GetGeometries3D(double precision = 0.000001, ProfileItem profileItem = null, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            List<Model3D> geometries = new();

            Part part = null;
            if (profileItem is null)
            {
                part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            // Callers must supply a profile item, or a part that yields one, because GetProfile is
            // called on it directly.
            Profile profile = profileItem.GetProfile();
            if (profile != null)
            {
                if (profile.Type != SectionType.Unknown)
                {
                    if (this.type != PartChamferType.Unknown)
                    {
                        if (this.side != PartChamferSide.None)
                        {
                            if (this.angle != 0 || this.angle2 != 0)
                            {
                                // null is passed instead of profileItem, so the solids always come
                                // from the part itself, even when a profile item was given.
                                List<PartSolid3D> geometries3D = this.Get3DGeometries(precision, null);
                                if (geometries3D is object && geometries3D.Count > 0)
                                {
                                    foreach (PartSolid3D geometry3D in geometries3D)
                                    {
                                        if (geometry3D.Geometry.Extrusion is object
                                            && geometry3D.Geometry.Extrusion.Curves?.Count > 0)
                                        {
                                            foreach (ICurve3D curve in geometry3D.Geometry.Extrusion.Curves)
                                            {
                                                // Each segment becomes its own face, so a sweep path
                                                // of five segments gives five faces.
                                                if (curve is Segment3D)
                                                {
                                                    ExtrudedFace face = new(GeometryType.Chamfer, this.Id);
                                                    if (geometry3D.Geometry.Face is object
                                                        && geometry3D.Geometry.Face.Outline?.Curves?.Count > 0)
                                                    {
                                                        face.Face = (Face3D)geometry3D.Geometry.Face.Clone();
                                                        face.Face.Round(precision);
                                                    }

                                                    // The extrusion vector is the segment itself, so
                                                    // each face spans exactly one segment.
                                                    face.Extrusion = new Vector3D(curve.Clone() as Segment3D);

                                                    // The section is drawn around the local origin. It
                                                    // is moved to the segment's start point so it sits
                                                    // where that segment begins.
                                                    Segment3D plateVector = curve.Clone() as Segment3D;
                                                    face.Face.Outline.Translate(new Vector3D(new Vector3D(plateVector.StartPoint)));
                                                    // The extrusion vector is rounded at precision after
                                                    // the face has been placed.
                                                    face.Extrusion.Round(precision, false);

                                                    geometries.Add(face);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return geometries;
        }
        #endregion

        #region Public Methods (Converter)
        /// <summary>
        /// Turns the chamfer into scribing lines for plates only. Each bevel's outer width is
        /// offset from the contour on the side it opens on, the selected curves are trimmed to the
        /// plate face, and the results are tagged FrontWeb for the top and BackWeb for the bottom.
        /// Types not listed in the switch give no scribing.
        /// </summary>
        public override List<PartScribing> ConvertToScribing()
        {
            List<PartScribing> res = new List<PartScribing>();

            Part part = this.GetPart();
            if (part != null)
            {
                // The profile comes from GetPartProfileItem here, while the geometry methods use
                // GetProfileItem.
                Profile profile = part.GetPartProfileItem().GetProfile();
                if (profile != null)
                {
                    // Only plates produce scribing. Every other section type returns an empty
                    // list.
                    if (profile.Type == SectionType.Plate)
                    {
                        if (this.contourId > -1 && this.curvesId is object && this.curvesId.Count > 0)
                        {
                            if (this.type != PartChamferType.Unknown)
                            {
                                // Each entry keeps its curve index, which later picks the matching
                                // curve out of the offset copies of the contour.
                                List<Tuple<int, ICurve3D>> curves = new List<Tuple<int, ICurve3D>>();

                                PartContourType contourType = PartContourType.Outline;
                                Path3D outline = null;

                                PartTooling partTooling = part.GetToolings().GetItemById(this.contourId);

                                if (partTooling.ToolingType == ToolingType.Contour)
                                {
                                    if (partTooling is PartContour contour)
                                    {
                                        if (contour.Type == PartContourType.Outline
                                        || contour.Type == PartContourType.Inline)
                                        {
                                            if (contour.Contour is object)
                                            {
                                                if (contour.Contour.Curves is object)
                                                {
                                                    if (contour.Contour.Curves.Count > 0)
                                                    {
                                                        contourType = contour.Type;
                                                        outline = (Path3D)contour.Contour.Clone();

                                                        foreach (int curveId in this.curvesId)
                                                        {
                                                            ICurve3D curve = (ICurve3D)outline.Curves[curveId].Clone();
                                                            curves.Add(new Tuple<int, ICurve3D>(curveId, curve));
                                                        }

                                                        if (outline is object
                                                            && curves.Count > 0)
                                                        {
                                                            // Same sign rule as GetProfile: -1 for an outline
                                                            // and 1 for an inline.
                                                            int beamCoeff = 1;
                                                            if (contourType == PartContourType.Outline)
                                                            {
                                                                beamCoeff = -1;
                                                            }

                                                            double top = 0;
                                                            double bottom = 0;
                                                            double firstFlat = 0;
                                                            double secondFlat = 0;
                                                            // Widths here have no overshoot o, unlike
                                                            // GetProfile. A V chamfer with thickness 10 at 30°
                                                            // marks 10 * tan 30 ≈ 5.77 from the edge.
                                                            double thickness = profile.GetThickness();

                                                            switch (this.Type)
                                                            {
                                                                case PartChamferType.V:
                                                                    firstFlat = thickness * Math.Tan(Utility.DegreesToRadians(this.angle));

                                                                    if (this.side == PartChamferSide.Top)
                                                                    {
                                                                        top = firstFlat;
                                                                    }
                                                                    else
                                                                    {
                                                                        bottom = firstFlat;
                                                                    }
                                                                    break;
                                                                case PartChamferType.Y:
                                                                    // Example: thickness 12, heelHeight 2 and angle 30
                                                                    // give 10 * tan 30 ≈ 5.77.
                                                                    firstFlat = (thickness - this.heelHeight) * Math.Tan(Utility.DegreesToRadians(this.angle));

                                                                    if (this.side == PartChamferSide.Top)
                                                                    {
                                                                        top = firstFlat;
                                                                    }
                                                                    else
                                                                    {
                                                                        bottom = firstFlat;
                                                                    }
                                                                    break;
                                                                case PartChamferType.X:
                                                                    // Example: thickness 20, heelPosition 8, angle 30,
                                                                    // angle2 45 and Side Top give top = 12 * tan 30 ≈
                                                                    // 6.93 and bottom = 8 * tan 45 = 8.
                                                                    firstFlat = (thickness - this.heelPosition) * Math.Tan(Utility.DegreesToRadians(this.angle));
                                                                    secondFlat = (this.heelPosition) * Math.Tan(Utility.DegreesToRadians(this.angle2));

                                                                    // For X and K, the first bevel lies on Side and the
                                                                    // second on the opposite face.
                                                                    if (this.side == PartChamferSide.Top)
                                                                    {
                                                                        top = firstFlat;
                                                                        bottom = secondFlat;
                                                                    }
                                                                    else
                                                                    {
                                                                        bottom = firstFlat;
                                                                        top = secondFlat;
                                                                    }
                                                                    break;
                                                                case PartChamferType.K:
                                                                    firstFlat = (thickness - this.heelPosition - this.heelHeight) * Math.Tan(Utility.DegreesToRadians(this.angle));
                                                                    secondFlat = (this.heelPosition) * Math.Tan(Utility.DegreesToRadians(this.angle2));

                                                                    if (this.side == PartChamferSide.Top)
                                                                    {
                                                                        top = firstFlat;
                                                                        bottom = secondFlat;
                                                                    }
                                                                    else
                                                                    {
                                                                        bottom = firstFlat;
                                                                        top = secondFlat;
                                                                    }
                                                                    break;
                                                                case PartChamferType.JPrep:
                                                                    firstFlat = this.heelWidth;
                                                                    // These are the same three widths as in GetProfile's
                                                                    // JPrep case, which also has no overshoot there, so
                                                                    // the GetProfile example again totals ≈ 11.66.
                                                                    secondFlat = this.radius * (1 - Math.Sin(Utility.DegreesToRadians(this.angle)));

                                                                    double arcWidth = this.radius * Math.Cos(Utility.DegreesToRadians(this.angle));
                                                                    double slopeWidth = 0;

                                                                    if (thickness - (this.heelHeight + secondFlat) > 0)
                                                                    {
                                                                        slopeWidth = (thickness - this.heelHeight - secondFlat) *
                                                                            Math.Tan(Utility.DegreesToRadians(this.angle));
                                                                    }

                                                                    double totalWidth = firstFlat + arcWidth + slopeWidth;

                                                                    if (this.side == PartChamferSide.Top)
                                                                    {
                                                                        top = totalWidth;
                                                                    }
                                                                    else
                                                                    {
                                                                        bottom = totalWidth;
                                                                    }

                                                                    break;
                                                                // For BevelPrep, only the heelHeight band is
                                                                // slanted, so the mark width is heelHeight *
                                                                // tan(angle).
                                                                case PartChamferType.BevelPrep:
                                                                    firstFlat = (thickness - this.heelPosition - this.heelHeight);
                                                                    secondFlat = this.heelHeight * Math.Tan(Utility.DegreesToRadians(this.angle));

                                                                    if (this.side == PartChamferSide.Top)
                                                                    {
                                                                        top = secondFlat;
                                                                    }
                                                                    else
                                                                    {
                                                                        bottom = secondFlat;
                                                                    }
                                                                    break;
                                                            }

                                                            // Top marks are collected first, then bottom marks,
                                                            // each tagged with the face it belongs to.
                                                            List<Tuple<PartPlane, ICurve3D>> pathOutlines = new List<Tuple<PartPlane, ICurve3D>>();
                                                            if (top > 0)
                                                            {
                                                                // Top
                                                                Path3D pathTop = (Path3D)outline.Clone();
                                                                // The offset goes inward for both outlines and
                                                                // inlines, through the sign of beamCoeff. With a top
                                                                // of 0, no line is produced.
                                                                ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref pathTop, Vector3D.AxisZ, beamCoeff * top, false, 0.5);

                                                                if (pathTop != null)
                                                                {
                                                                    if (pathTop.Curves is object && pathTop.Curves.Count > 0)
                                                                    {
                                                                        for (int i = 0; i < curves.Count; i++)
                                                                        {
                                                                            Tuple<int, ICurve3D> tuple = curves[i];
                                                                            // The index from curvesId picks the offset curve, so
                                                                            // the offset must keep the contour's number and
                                                                            // order of curves.
                                                                            ICurve3D topCurve = (ICurve3D)pathTop.Curves[tuple.Item1].Clone();

                                                                            if (topCurve is Segment3D)
                                                                            {
                                                                                // Open ends of the selection are lengthened by the
                                                                                // offset width, so the mark reaches the beveled
                                                                                // corner. Interior curves stay as offset.
                                                                                if (i == 0 || i == curves.Count - 1)
                                                                                {
                                                                                    Segment3D segment = (Segment3D)topCurve;
                                                                                    if (i == 0)
                                                                                    {
                                                                                        // Example: a top width of 5 moves the first
                                                                                        // segment's start 5 back along its direction and the
                                                                                        // last segment's end 5 forward. A single selected
                                                                                        // segment gets both.
                                                                                        segment.StartPoint.TransformBy(new Translation3D(segment.Direction * (-1) * top).Matrix);
                                                                                    }

                                                                                    if (i == curves.Count - 1)
                                                                                    {
                                                                                        segment.EndPoint.TransformBy(new Translation3D(segment.Direction * top).Matrix);
                                                                                    }
                                                                                }
                                                                            }

                                                                            pathOutlines.Add(new Tuple<PartPlane, ICurve3D>(PartPlane.FrontWeb, topCurve));
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            if (bottom > 0)
                                                            {
                                                                // Bottom
                                                                Path3D pathBottom = (Path3D)outline.Clone();
                                                                // For the bottom, the sign goes on the axis instead
                                                                // of on the amount, giving beamCoeff * AxisZ with a
                                                                // positive width.
                                                                ValvoNia.Cad.Graphics.EyeshotHelper.ApplyOffsetAmount(ref pathBottom, beamCoeff * Vector3D.AxisZ, bottom, false, 0.5);

                                                                if (pathBottom is object)
                                                                {
                                                                    if (pathBottom.Curves is object && pathBottom.Curves.Count > 0)
                                                                    {
                                                                        for (int i = 0; i < curves.Count; i++)
                                                                        {
                                                                            Tuple<int, ICurve3D> tuple = curves[i];
                                                                            // This curve is not cloned, so the end stretching
                                                                            // below changes pathBottom directly. pathBottom is a
                                                                            // local copy.
                                                                            ICurve3D bottomCurve = pathBottom.Curves[tuple.Item1];

                                                                            if (bottomCurve is Segment3D)
                                                                            {
                                                                                if (i == 0 || i == curves.Count - 1)
                                                                                {
                                                                                    Segment3D segment = (Segment3D)bottomCurve;
                                                                                    if (i == 0)
                                                                                    {
                                                                                        segment.StartPoint.TransformBy(new Translation3D(segment.Direction * -1 * bottom).Matrix);
                                                                                    }

                                                                                    if (i == curves.Count - 1)
                                                                                    {
                                                                                        segment.EndPoint.TransformBy(new Translation3D(segment.Direction * bottom).Matrix);
                                                                                    }
                                                                                }
                                                                            }

                                                                            pathOutlines.Add(new Tuple<PartPlane, ICurve3D>(PartPlane.BackWeb, bottomCurve));
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            if (pathOutlines.Count > 0)
                                                            {
                                                                Face3D face = new Face3D();
                                                                // The trim face is the part's outline with every
                                                                // other contour as a hole. If several outlines
                                                                // exist, the last one wins.
                                                                foreach (PartContour partContour in part.GetToolings().Contours)
                                                                {
                                                                    if (partContour.Type == PartContourType.Outline)
                                                                    {
                                                                        face.Outline = (Path3D)partContour.Contour.Clone();
                                                                    }
                                                                    else
                                                                    {
                                                                        face.Inlines.Add((Path3D)partContour.Contour.Clone());
                                                                    }
                                                                }

                                                                foreach (Tuple<PartPlane, ICurve3D> pathOutline in pathOutlines)
                                                                {
                                                                    // Each mark is trimmed to the face, keeping
                                                                    // Param.ToolingEdgeGap. One mark can come back as
                                                                    // several paths, and each becomes its own scribing.
                                                                    List<Path3D> fitted = EyeshotHelper.TrimPathToFace(face, Vector3D.AxisZ,
                                                                        new Path3D(pathOutline.Item2, true), Param.ToolingEdgeGap,
                                                                        Param.Unpolygonize);

                                                                    if (fitted is object && fitted.Count > 0)
                                                                    {
                                                                        foreach (Path3D path in fitted)
                                                                        {
                                                                            PartScribing scribing = new PartScribing(pathOutline.Item1, path);
                                                                            // Lines on the bottom face are moved down by the
                                                                            // plate thickness so they lie on that face.
                                                                            if (scribing.Plane == PartPlane.BackWeb)
                                                                            {
                                                                                foreach (ICurve3D curve in scribing.Path.Curves)
                                                                                {
                                                                                    // The shift uses the nominal GetThickness() value,
                                                                                    // so each bottom line lies one full thickness below
                                                                                    // its trimmed position.
                                                                                    curve.StartPoint.Z -= thickness;
                                                                                    curve.EndPoint.Z -= thickness;
                                                                                }
                                                                            }

                                                                            // Every scribing made here gets the Undefined
                                                                            // process and the Chamfer type.
                                                                            scribing.Process = PartScribingProcess.Undefined;

                                                                            scribing.Type = PartScribingType.Chamfer;

                                                                            res.Add(scribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return res;
        }
        #endregion

        #region Public Methods (Utility)
        /// <summary>
        /// The view is created on first use and kept afterwards.
        /// </summary>
        public PartChamferView GetView()
        {
            if (this.view is null) { this.view = new PartChamferView(this); }
            return this.view as PartChamferView;
        }

        public void SetView(PartChamferView view)
        {
            // The cached view is replaced only when a different object is given. Passing null
            // clears it, and the next GetView then builds a new one.
            if (view != this.view)
            {
                this.view = view;
            }
        }
        #endregion

        #region Public Methods (Transformations)
        public override void ApplyTransformation(RotationType rotation)
        { /*NOT USED*/}
        /// <summary>
        /// A flip about X or Y swaps Top and Bottom. Two-sided types also swap their per-side
        /// angles, and KR its reduction values. heelPosition is measured from the other face
        /// afterwards. Example: thickness 20, heelHeight 2, heelPosition 5 gives a new heelPosition
        /// of 20 - 2 - 5 = 13.
        /// </summary>
        public override void ApplyTransformation(SymmetryType symmetry)
        {
            if (symmetry != SymmetryType.None)
            {
                if (symmetry == SymmetryType.SymmetryX || symmetry == SymmetryType.SymmetryY)
                {
                    // Only Top and Bottom swap. None and any other side keep their value.
                    if (this.side == PartChamferSide.Top)
                    {
                        this.side = PartChamferSide.Bottom;
                    }
                    else if (this.side == PartChamferSide.Bottom)
                    {
                        this.side = PartChamferSide.Top;
                    }

                    // Thickness stays 0 when the part or its profile is missing, and the
                    // heelPosition update below is then skipped.
                    double thickness = 0;
                    if ((this.GetPart()?.GetProfile()) != null)
                    {
                        thickness = this.GetPart().GetProfile().GetThickness();
                    }

                    switch (this.type)
                    {
                        case PartChamferType.X:
                        case PartChamferType.K:
                        case PartChamferType.YJPrep:
                            // The angles swap because each belongs to one face, and after a flip
                            // the bevel that was on the top face is on the bottom one.
                            double coordinate = this.angle;
                            this.angle = this.angle2;
                            this.angle2 = coordinate;

                            // Without a known thickness, heelPosition is left as it is while the
                            // angles are still swapped.
                            if (thickness > 0)
                            {
                                this.heelPosition = thickness - this.HeelHeight - this.HeelPosition;
                            }

                            break;
                        case PartChamferType.KR:
                            // KR swaps three pairs: the main angles, the reduction heights and the
                            // reduction angles, so each reduction stays with its own bevel.
                            double coordinate2 = this.angle;
                            this.angle = this.angle2;
                            this.angle2 = coordinate2;

                            coordinate2 = this.reducHeight1;
                            this.reducHeight1 = this.reducHeight2;
                            this.reducHeight2 = coordinate2;

                            coordinate2 = this.reducAngle1;
                            this.reducAngle1 = this.reducAngle2;
                            this.reducAngle2 = coordinate2;

                            if (thickness > 0)
                            {
                                this.heelPosition = thickness - this.HeelHeight - this.HeelPosition;
                            }

                            break;
                        // For a Variable chamfer, only the angle signs are flipped, because the
                        // tilt is measured about the path tangent.
                        case PartChamferType.Variable:
                            // Example: angle 10 and angle2 30 become -10 and -30, so the blend
                            // from GetAngleAt keeps its shape with the sign reversed.
                            this.angle *= -1;
                            this.angle2 *= -1;
                            break;
                    }
                }

                // The symmetry is recorded for every type other than None, including ones that did
                // not change the fields above.
                this.SetSymmetry(new Cam3DItemSymmetry(symmetry));
            }
        }
        /// <summary>
        /// A translation is recorded as an offset through SetOffset and does not change any
        /// setting. Nothing is recorded when Part is not set.
        /// </summary>
        public override void ApplyTransformation(Vector3D offset)
        {
            if (this.Part is object)
            {
                // A zero offset is not recorded.
                if ((Point3D)offset != Point3D.Origin)
                {
                    SetOffset(new Cam3DItemOffset(offset));
                }
            }
        }
        #endregion

    }
}
