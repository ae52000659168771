/*
 * Models a leadcut tooling on a profile part: a 3D cut path on one part plane, together with its
 * group and sequence, its cutting side (compensation), its lead-in and lead-out settings and its
 * process. From that path the class derives display and solid geometry in 3D, in deformed state
 * and as 2D projections through inherited helpers. That geometry is the main cut plus small option
 * shapes: a side marker circle, a direction arrow, and lead-in and lead-out curves. Two editing
 * routines rewrite the path around its chamfers: one offsets chamfered segments and reconnects
 * their neighbours, the other rebuilds the offset curves and re-creates the chamfer toolings on
 * the part. Most queries first look up the owning part through GetPart and return null or an empty
 * list when the part, profile, path or plane is missing.
 */
#region

using JetBrains.Annotations;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Robot;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

#endregion

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Leadcut tooling item. Equality is by value over a fixed set of settings rather than by
    /// reference, which matters because the chamfer lookups below compare leadcuts with ==. The
    /// same backing path is exposed through both Path and the inherited Path3D property.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}, Group={this.group}, Sequence={this.sequence}]")]
    public sealed class PartLeadcut : PartTooling, IPartLeadcut, ICloneable, IEquatable<PartLeadcut>,
        ICam3DItemView<PartLeadcutView>
    {
        #region Properties

        #region Interface IPartLeadcut

        /// <summary>
        /// Backing field shared by Path and Path3D. The default constructor gives it a new Path3D,
        /// but the copy constructor leaves it null when the source path is null, because no default
        /// is assigned on that route.
        /// </summary>
        private Path3D path;

        /// <summary>
        ///     Gets or sets the path.
        /// </summary>
        /// <value>
        ///     The path.
        /// </value>
        [DataMember]
        [JsonProperty]
        public Path3D Path
        {
            [DebuggerStepThrough] get => path;

            [DebuggerStepThrough] set => path = value;
        }

        private bool isInner;

        /// <summary>
        ///     Gets or sets if the path is an inner one.
        /// </summary>
        /// <value>
        ///     A <see cref="bool" /> property.
        /// </value>
        [DataMember]
        [JsonProperty]
        public bool IsInner
        {
            [DebuggerStepThrough] get => isInner;

            [DebuggerStepThrough] set => isInner = value;
        }

        /// <summary>
        /// Part plane the path lies on. Unknown stops every geometry builder in this class, and the
        /// two chamfer update methods also reject the front and back section planes with an
        /// ArgumentException.
        /// </summary>
        private PartPlane plane;

        /// <summary>
        ///     Gets or sets the plane.
        /// </summary>
        /// <value>
        ///     The plane.
        /// </value>
        [DataMember]
        [JsonProperty]
        public override PartPlane Plane
        {
            [DebuggerStepThrough] get => plane;

            [DebuggerStepThrough] set => plane = value;
        }

        /// <summary>
        /// Group number. Only values above 0 let the group queries return a list, so 0 behaves as
        /// no group. It takes part in equality, in the hash code and in the label.
        /// </summary>
        private int group;

        /// <summary>
        ///     Gets or sets the group.
        /// </summary>
        /// <value>
        ///     The group.
        /// </value>
        [DataMember]
        [JsonProperty]
        public int Group
        {
            [DebuggerStepThrough] get => group;

            [DebuggerStepThrough] set => group = value;
        }

        /// <summary>
        /// Position inside the group. GetOtherGroupLeadcuts drops every leadcut whose sequence
        /// equals this one, and the label prints it after the group number.
        /// </summary>
        private int sequence;

        /// <summary>
        ///     Gets or sets the sequence.
        /// </summary>
        /// <value>
        ///     The sequence.
        /// </value>
        [DataMember]
        [JsonProperty]
        public int Sequence
        {
            [DebuggerStepThrough] get => sequence;

            [DebuggerStepThrough] set => sequence = value;
        }

        /// <summary>
        /// Cutting side. Besides the robot mapping, it changes how the marker, arrow and lead
        /// shapes are built for arcs-only paths on Right, and it chooses the offset direction in
        /// both chamfer update methods. None turns off the chamfer offset in
        /// UpdateGeometryAddChamfers.
        /// </summary>
        private PartLeadcutCompensationType compensation;

        /// <summary>
        ///     Gets or sets the compensation.
        /// </summary>
        /// <value>
        ///     The compensation.
        /// </value>
        [DataMember]
        [JsonProperty]
        public PartLeadcutCompensationType Compensation
        {
            [DebuggerStepThrough] get => compensation;

            [DebuggerStepThrough] set => compensation = value;
        }

        /// <summary>
        ///     Gets the compensation as expected by the robot.
        /// </summary>
        /// <value>
        ///     The robot compensation.
        /// </value>
        public Compensation RobotCompensation =>
            Compensation != PartLeadcutCompensationType.None
                ? (Compensation) Enum.Parse(typeof(Compensation), Enum.GetName(typeof(PartLeadcutCompensationType), Compensation))
                : ValvoNia.Cad.Robot.Compensation.Left;

        private bool reverseArcs;

        /// <summary>
        ///     Gets or sets if arc connexions has to be reversed.
        /// </summary>
        /// <value>
        ///     A <see cref="bool" /> property.
        /// </value>
        [DataMember]
        [JsonProperty]
        public bool ReverseArcs
        {
            [DebuggerStepThrough] get => reverseArcs;

            [DebuggerStepThrough] set => reverseArcs = value;
        }

        /// <summary>
        /// Processing kind, Undefined by default. It is one of the four fields mixed into the hash
        /// code and is compared by ==.
        /// </summary>
        private PartLeadcutProcess process;

        /// <summary>
        ///     Gets or sets the process type.
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        [DataMember]
        [JsonProperty]
        public PartLeadcutProcess Process
        {
            [DebuggerStepThrough] get => process;

            [DebuggerStepThrough] set => process = value;
        }

        #endregion

        #region Interface IPartTooling

        /// <summary>
        ///     Gets or sets the tooling Path3D.
        /// </summary>
        /// <value>
        ///     The tooling geometry.
        /// </value>
        [DataMember]
        [JsonProperty]
        public override Path3D Path3D
        {
			// Path3D is an alias for Path, so inherited code that reads or replaces Path3D works
			// on the same field as this class.
			[DebuggerStepThrough]
			get => Path;

            [DebuggerStepThrough]
            set => Path = value;
        }

        #endregion

        /// <summary>
        /// Placement of the leadcut on the part, Unknown by default. It is copied by the copy
        /// constructor but is not compared by ==.
        /// </summary>
        private PartLeadcutPosition position;

        /// <summary>
        ///     Gets or sets the leadcut position on the part.
        /// </summary>
        /// <value>
        ///     The position.
        /// </value>
        [DataMember]
        [JsonProperty]
        public PartLeadcutPosition Position
        {
            [DebuggerStepThrough] get => position;

            [DebuggerStepThrough] set => position = value;
        }

        private bool automaticLeadIn;

        /// <summary>
        ///     Gets or sets if compensation arcs are automatically added
        /// </summary>
        /// <value>
        ///     A <see cref="bool" /> property.
        /// </value>
        [DataMember]
        [JsonProperty]
        public bool AutomaticLeadIn
        {
            [DebuggerStepThrough] get => automaticLeadIn;

            [DebuggerStepThrough] set => automaticLeadIn = value;
        }

        /// <summary>
        /// Point, the default, means no lead-in geometry is produced. The Straight and Arc
        /// variants, with or without pre-hole, select a segment or an arc in GetLeadInGeometry.
        /// </summary>
        private LeadInType leadInType;

        /// <summary>
        ///     Gets or sets the lead in type
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        [DataMember]
        [JsonProperty]
        public LeadInType LeadInType
        {
            [DebuggerStepThrough] get => leadInType;

            [DebuggerStepThrough] set => leadInType = value;
        }

        /// <summary>
        /// Length of the lead-in. Values of 0.01 or less produce no lead-in geometry. The straight
        /// lead-in takes it as its step length, and the arc lead-in passes it, signed, to
        /// Arc3D.GetCenter.
        /// </summary>
        private double leadInDimension;

        /// <summary>
        ///     Gets or sets the lead in dimension
        /// </summary>
        /// <value>
        ///     A <see cref="double" /> property.
        /// </value>
        [DataMember]

        [JsonProperty]
        public double LeadInDimension
        {
            [DebuggerStepThrough] get => leadInDimension;

            [DebuggerStepThrough] set => leadInDimension = value;
        }

        /// <summary>
        /// Point means no lead-out. Straight yields a segment and Arc yields an arc. Any other
        /// value leaves the lead-out path empty, so GetLeadOutGeometry returns null.
        /// </summary>
        private LeadOutType leadOutType;

        /// <summary>
        ///     Gets or sets the lead out type
        /// </summary>
        /// <value>
        ///     The type.
        /// </value>
        [DataMember]
        [JsonProperty]
        public LeadOutType LeadOutType
        {
            [DebuggerStepThrough] get => leadOutType;

            [DebuggerStepThrough] set => leadOutType = value;
        }

        /// <summary>
        /// Lead-out length, with the same 0.01 threshold as the lead-in.
        /// </summary>
        private double leadOutDimension;

        /// <summary>
        ///     Gets or sets the lead out dimension
        /// </summary>
        /// <value>
        ///     A <see cref="double" /> property.
        /// </value>
        [DataMember]

        [JsonProperty]
        public double LeadOutDimension
        {
            [DebuggerStepThrough] get => leadOutDimension;

            [DebuggerStepThrough] set => leadOutDimension = value;
        }

        #endregion ================================================================

        #region Constructors

        /// <summary>
        /// </summary>
        public PartLeadcut() : base(ToolingType.Leadcut)
        {
            // Marks the item type. The base constructor receives ToolingType.Leadcut separately.
            itemType = ItemType.PartLeadcut;

            plane = PartPlane.Unknown;
            // A fresh path with no curves, so the geometry methods see zero curves rather than
            // null on a new leadcut.
            path = new Path3D(true);
            group = 0;
            sequence = 0;
            process = PartLeadcutProcess.Undefined;
            isInner = false;
            compensation = PartLeadcutCompensationType.None;
            position = PartLeadcutPosition.Unknown;
            automaticLeadIn = false;
            reverseArcs = false;

            // Point types with zero lengths: no lead-in or lead-out geometry appears until both a
            // non-Point type and a length above 0.01 are set.
            leadInType = LeadInType.Point;
            leadInDimension = 0;
            leadOutType = LeadOutType.Point;
            leadOutDimension = 0;
        }


        /// <summary>
        /// Runs the default constructor first, so every other field keeps its default and only the
        /// group is set.
        /// </summary>
        public PartLeadcut(int group) : this()
        {
            this.group = group;
            process = PartLeadcutProcess.Undefined;
        }


        /// <summary>
        /// Same as the group constructor, but it also sets the position within the group.
        /// </summary>
        public PartLeadcut(int group, int sequence) : this()
        {
            this.group = group;
            this.sequence = sequence;
            process = PartLeadcutProcess.Undefined;
        }


        /// <summary>
        /// </summary>
        /// <param name="clone"></param>
        public PartLeadcut(PartLeadcut clone) : base(clone)
        {
            // Copy constructor. It calls the base copy constructor, not this(), so the fields here
            // are filled only from the source.
            plane = clone.Plane;
            if (clone.Path != null)
            {
                // The path is taken through Clone rather than shared. When the source has no path,
                // this copy's path stays null.
                path = (Path3D) clone.Path.Clone();
            }
            automaticLeadIn = clone.AutomaticLeadIn;
            position = clone.Position;
            leadInType = clone.LeadInType;
            leadInDimension = clone.LeadInDimension;
            leadOutType = clone.LeadOutType;
            leadOutDimension = clone.LeadOutDimension;
            group = clone.Group;
            sequence = clone.Sequence;
            process = clone.Process;
            reverseArcs = clone.ReverseArcs;
            isInner = clone.IsInner;
            compensation = clone.Compensation;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public List<PartLeadcut> GetAllGroupLeadcuts()
        {
            // Returns every leadcut of the owning part with the same group, this one included when
            // it is in the part's list. Returns null for group 0 or below, when there is no part
            // or no toolings, or when the part holds fewer than two leadcuts. A part with a single
            // leadcut therefore gives null, not a one-element list.
            if (group > 0)
            {
                var part = GetPart();
                if (part != null)
                {
                    var toolings = part.GetToolings();
                    if (toolings != null && toolings.Leadcuts?.Count > 1)
                    {
                        // The part and its toolings are fetched a second time before filtering. A
                        // null at this second lookup also yields null.
                        var part2 = GetPart();
                        if (part2 == null)
                        {
                            return null;
                        }
                        var toolings2 = part2.GetToolings();
                        if (toolings2 == null)
                        {
                            return null;
                        }
                        // Filters on Group only, so the result keeps the order of the part's
                        // leadcut list.
                        return toolings2.Leadcuts.Where(a => a.Group == group).ToList();
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// </summary>
        /// <returns></returns>
        public List<PartLeadcut> GetOtherGroupLeadcuts()
        {
            // Same guards as GetAllGroupLeadcuts. The filter then also drops entries whose
            // sequence matches this one, so two leadcuts that share both group and sequence
            // exclude each other.
            if (group > 0)
            {
                var part = GetPart();
                if (part != null)
                {
                    var toolings = part.GetToolings();
                    if (toolings != null && toolings.Leadcuts?.Count > 1)
                    {
                        var part2 = GetPart();
                        if (part2 == null)
                        {
                            return null;
                        }
                        var toolings2 = part2.GetToolings();
                        if (toolings2 == null)
                        {
                            return null;
                        }
                        // The list can be empty, for example when every leadcut of the group has
                        // this sequence. Callers get null only from the guards above.
                        return toolings2.Leadcuts.Where(a => a.Group == group && a.Sequence != sequence).ToList();
                    }
                }
            }
            return null;
        }

        #endregion

        #region Interface ICloneable

        /// <summary>
        ///     Returns a new object, which is a copy of this instance.
        /// </summary>
        /// <returns>
        ///     A new object.
        /// </returns>
        public override object Clone()
        {
            // Delegates to the copy constructor, which clones the path.
            return new PartLeadcut(this);
        }

        /// <summary>
        ///     Determines whether two specified objects are the same.
        /// </summary>
        /// <param name="left">The left PartLeadcut.</param>
        /// <param name="right">The right PartLeadcut.</param>
        /// <returns>
        ///     <c>true</c> if left and right are the same; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(PartLeadcut left, PartLeadcut right)
        {
            // Careful, in this case, we must not use the == operator overload

            // If both are null, or both are same instance, return true.
            if ((object) left == null && (object) right == null)
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((object) left == null || (object) right == null)
            {
                return false;
            }

            // Check properties
            if (left.Plane != right.Plane ||
                left.Compensation != right.Compensation ||
                left.Path != right.Path ||
                left.Group != right.Group ||
                left.Sequence != right.Sequence ||
                left.Process != right.Process ||
                left.ReverseArcs != right.ReverseArcs ||
                left.LeadInType != right.LeadInType ||
                left.LeadInDimension != right.LeadInDimension ||
                left.LeadOutType != right.LeadOutType ||
                left.LeadOutDimension != right.LeadOutDimension)
            {
                // Any differing setting makes them unequal. Compared are plane, compensation,
                // path, group, sequence, process, arc reversal, and the lead-in and lead-out types
                // and lengths. The path uses Path3D's own != operator. The lengths use exact
                // double comparison, so 10.0 and 10.0000001 differ.
                return false;
            }

            return true;
        }


        /// <summary>
        ///     Determines whether two specified objects are different.
        /// </summary>
        /// <param name="left">The left PartLeadcut.</param>
        /// <param name="right">The right PartLeadcut.</param>
        /// <returns>
        /// </returns>
        public static bool operator !=(PartLeadcut left, PartLeadcut right)
        {
            // Defined as the negation of ==, so the two operators always agree.
            return !(left == right);
        }


        /// <summary>
        ///     Determines whether the specified <see cref="PartLeadcut" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="PartLeadcut" /> to compare with this instance.</param>
        /// <returns>
        ///     <c>true</c> if the specified <see cref="PartLeadcut" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [PublicAPI]
        public bool Equals(PartLeadcut other)
        {
            // Routes through the overloaded ==, so a null argument gives false and otherwise the
            // settings are compared.
            return this == other;
        }

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The System.Object to compare with this instance.</param>
        /// <returns>
        /// </returns>
        public override bool Equals(object other)
        {
            // Null and objects of other types are unequal. Otherwise the value comparison of ==
            // applies.
            return other is PartLeadcut && this == (PartLeadcut) other;
        }


        /// <summary>
        ///     Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// </returns>
        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-xor wrap on overflow instead of throwing when
            // overflow checking is on.
            unchecked
            {
                // Only plane, group, sequence and process feed the hash. All four are compared by
                // ==, so equal leadcuts always hash alike. Because * binds tighter than ^, with a
                // plane hash h, group 2 and sequence 1 the value before the process step is
                // ((h*397)^2)*397^1.
                var hash = plane.GetHashCode();
                hash = hash * 397 ^ group;
                hash = hash * 397 ^ sequence;
                hash = hash * 397 ^ process.GetHashCode();
                return hash;
            }
        }

        #endregion

        /// <summary>
        ///     Gets the item label.
        /// </summary>
        /// <value>
        ///     The label.
        /// </value>
        [NotNull]
        public override string Label => ToolingType.Leadcut.GetTrad() + " " + group + "-" + sequence;

        /// <summary>
        ///     Update MetaData.
        /// </summary>
        public override void UpdateMetadata()
        {
            // The base entries are added first. This leadcut then appends its compensation as text
            // and its group and sequence as numbers.
            base.UpdateMetadata();
            cam3DMetadata.Add("Compensation", Compensation.ToString());
            cam3DMetadata.Add("Group", Group);
            cam3DMetadata.Add("Sequence", Sequence);
        }

        /// <summary>
        ///     Determines whether there are any chamfers applied on the leadcut.
        /// </summary>
        /// <returns>
        ///     <c>true</c> if there are; otherwise, <c>false</c>.
        /// </returns>
        public bool HasChamfers()
        {
            // True only when the owning part has a chamfer that reports being on a leadcut and
            // whose leadcut compares equal to this one. The comparison uses the overloaded ==, so
            // a different leadcut with identical settings also matches. A missing part, a null or
            // empty path, or a part without chamfers gives false.
            var part = GetPart();
            if (part != null)
            {
                if (Path != null)
                {
                    if (Path.Curves != null && Path.Curves.Count > 0)
                    {
                        if (part.GetToolings().Chamfers?.Count > 0)
                        {
                            foreach (var chamfer in part.GetToolings().Chamfers)
                            {
                                if (chamfer.IsLeadcut())
                                {
                                    if (chamfer.GetLeadcut() == this)
                                    {
                                        return true;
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
        ///     Gets all chamfers applied on the leadcut.
        /// </summary>
        /// <returns>
        ///     A <see cref="List{T}" /> of <see cref="PartChamfer" />.
        /// </returns>
        public List<PartChamfer> GetChamfers()
        {
            // Null when HasChamfers is false. Otherwise it returns a new list of the part's
            // chamfers, matched the same way HasChamfers matches them. Because the scan repeats
            // the same checks, the list is non-empty whenever the part's toolings are unchanged
            // between the two scans.
            List<PartChamfer> chamfers = null;
            if (HasChamfers())
            {
                chamfers = new List<PartChamfer>();
                var part = GetPart();
                if (part != null)
                {
                    if (Path != null)
                    {
                        if (Path.Curves != null && Path.Curves.Count > 0)
                        {
                            if (part.GetToolings().Chamfers.Count > 0)
                            {
                                foreach (var chamfer in part.GetToolings().Chamfers)
                                {
                                    if (chamfer.IsLeadcut())
                                    {
                                        if (chamfer.GetLeadcut() == this)
                                        {
                                            chamfers.Add(chamfer);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return chamfers;
        }


        /// <summary>
        ///     Sets the chamfers.
        /// </summary>
        /// <param name="chamfers">The chamfers.</param>
        public void SetChamfers(List<PartChamfer> chamfers)
        {
            // A null list does nothing. Otherwise the given chamfers are tied to this leadcut,
            // cloned, filtered and merged, and they then replace the part's current chamfers of
            // this leadcut. Exceptions are written to the log and not rethrown.
            if (chamfers != null)
            {
                try
                {
                    // We copy and adapt the chamfers to make sure the current ones are properly applied to the current leadcut.
                    var newChamfers = new List<PartChamfer>();
                    foreach (var chamfer in chamfers)
                    {
                        // The caller's chamfer objects are modified here. Their LeadcutId is set
                        // to this leadcut's id before each is cloned, so the clones carry it too.
                        chamfer.LeadcutId = id;
                        newChamfers.Add(chamfer.Clone() as PartChamfer);
                    }

                    // We remove all unknown
                    newChamfers.RemoveAll(c => c.Type == PartChamferType.Unknown);

                    // We remove all incomplete chamfers
                    newChamfers.RemoveAll(c => c.CurvesId.Count == 0);

                    // Walks each curve index i and looks at the joint between curve i and the next
                    // one, wrapping from the last curve back to 0. Example: with 4 curves, i = 3
                    // checks the joint 3→0.
                    for (var i = 0; i < path.Curves.Count; i++)
                    {
                        // FindIndex returns the first chamfer listing the index, so when several
                        // chamfers share a curve only the first one is considered at that joint.
                        var indexLast = newChamfers.FindIndex(c => c.CurvesId.Contains(i));
                        if (indexLast >= 0)
                        {
                            // A merge needs two different list entries, one on each side of the
                            // joint.
                            var indexFirst = newChamfers.FindIndex(c => c.CurvesId.Contains((i + 1) % path.Curves.Count));
                            if (indexFirst >= 0 && indexFirst != indexLast)
                            {
                                if (i == path.Curves.Count - 1 && path.IsOpened)
                                {
                                    // The last curve of an opened path does not connect the first curve
                                    continue;
                                }

                                // This connexion need to have chamfers fixed (merged)
                                if (newChamfers[indexLast] == newChamfers[indexFirst])
                                {
                                    // We join the two chamfers
                                    newChamfers[indexLast].CurvesId.AddRange(newChamfers[indexFirst].CurvesId);
                                    // The curve ids of the chamfer on the far side are appended to
                                    // the near one, and the far entry is removed. Which entries
                                    // count as the same depends on PartChamfer's == operator.
                                    // Example: chamfers A{1} and B{2} that compare equal at joint
                                    // 1→2 become A{1,2}.
                                    newChamfers.RemoveAt(indexFirst);
                                }
                            }
                        }
                    }
                    // Remove chamfers applied to the part
                    var chs = GetChamfers();
                    // GetChamfers still returns the part's current chamfers here because the new
                    // ones have not been added yet. This order makes the removal take only the old
                    // set.
                    if (chs != null)
                    {
                        foreach (var chamfer in chs)
                        {
                            // Each old chamfer of this leadcut is removed from the part before the
                            // new list is added, so the part does not hold both sets at once.
                            Part.RemoveTooling(chamfer);
                        }
                    }

                    // Apply the new chamfers to the part
                    Part.AddToolings(newChamfers);
                }
                catch (Exception exception)
                {
                    // Journalisation
                    Log.WriteLog(exception);
                }
            }
        }


        /// <summary>
        ///     Gets the geometric data
        /// </summary>
        /// <value>
        ///     A <see cref="List{T}" /> of <see cref="PartSolid3D" />.
        /// </value>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 0.000001,
            ProfileItem profileItem = null)
        {
            // Builds the main leadcut solid followed by one solid per option shape, all carrying
            // this leadcut's id. Nothing is produced when no profile can be found, when the
            // profile is of type FB, when the path is empty or when the plane is Unknown. In those
            // cases the caller gets an empty list, not null.
            var geometries = new List<PartSolid3D>();
            if (profileItem == null)
            {
                var part = GetPart();
                if (part != null)
                {
                    // The part's own profile item is used only when the caller passed none.
                    profileItem = part.GetProfileItem();
                }
            }
            // A leadcut with no part and no profile item passed in gives no solids.
            var profile = profileItem?.GetProfile();
            if (profile != null)
            {
                if (profile.Type != SectionType.FB)
                {
                    if (path != null)
                    {
                        if (path.Curves != null && path.Curves.Count > 0)
                        {
                            if (plane != PartPlane.Unknown)
                            {
                                var solid = new PartSolid3D(ValvoNia.Cad.Geometry.GeometryType.Leadcut);
                                Path3D editable;

                                // Set the solid id
                                solid.Id = id;

                                // Set the solid face and extrusion
                                editable = (Path3D) path.Clone();
                                // Rounding applies to a clone, so the stored path keeps its full
                                // precision.
                                editable.Round(precision);
                                solid.Solid.Face = new Face3D(editable);

                                // Set the solid plane and reverse extrusion
                                if (plane != PartPlane.Unknown)
                                {
                                    // The plane orientation comes from the part plane. Its point
                                    // and coordinate-system origin are copied from the solid's
                                    // existing plane, so only the orientation is replaced.
                                    var planeSurface = Cam3DHelper.GetPlane(plane);
                                    planeSurface.Point = solid.Solid.Plane.Point.Clone() as Point3D;
                                    planeSurface.CS.Origin = solid.Solid.Plane.CS.Origin.Clone() as Point3D;
                                    solid.Solid.Plane = planeSurface;
                                }

                                // Add the solid
                                geometries.Add(solid);

                                // Add other geometries
                                var otherSolids = GetOptionsGeometries();
                                // Option shapes get a face only. Their plane is left as
                                // PartSolid3D creates it.
                                foreach (var otherSolid in otherSolids)
                                {
                                    var otherPartSolid = new PartSolid3D(otherSolid.Item1);
                                    otherPartSolid.Id = id;
                                    var otherPath = (Path3D) otherSolid.Item2.Clone();
                                    otherPath.Round(precision);
                                    otherPartSolid.Solid.Face = new Face3D(otherPath);
                                    geometries.Add(otherPartSolid);
                                }
                            }
                        }
                    }
                }
            }
            return geometries;
        }

        /// <summary>
        ///     Gets the deformed geometric data
        /// </summary>
        /// <value>
        ///     A <see cref="List{T}" /> of <see cref="PartSolid3D" />.
        /// </value>
        protected override List<PartSolid3D> GetDeformed3DGeometries(double precision = 0.000001,
            ProfileItem profileItem = null)
        {
            // Works only for a part that is deformed and has a valid deformation. Each undeformed
            // solid is clipped against every deformed face in turn, and each face that accepts it
            // contributes one new solid, so one input solid can yield several outputs or none. A
            // part that is not deformed gives an empty list.
            var geometries = new List<PartSolid3D>();
            var part = GetPart();
            if (part != null && part.IsDeformed() && part.HasValidDeformation())
            {
                var solids = Get3DGeometries(precision, profileItem);
                if (solids != null && solids.Count > 0)
                {
                    var deformedFaces = part.GetDeformedState().GetFaces();
                    if (deformedFaces != null && deformedFaces.Count > 0)
                    {
                        foreach (var solid in solids)
                        {
                            if (solid.Solid.Face != null)
                            {
                                if (solid.Solid.Face.Outline != null)
                                {
                                    var editablePath2D = solid.Solid.Face.Outline.ToPath2D();
                                    // The outline is flattened to 2D for the intersection test.
                                    // The Z of its first curve's start is kept, and every clipped
                                    // result is lifted back to that single height.
                                    var zPosition = solid.Solid.Face.Outline.Curves[0].StartPoint.Z;
                                    if (editablePath2D != null && editablePath2D.Curves.Count > 0)
                                    {
                                        for (var i = 0; i < deformedFaces.Count; i++)
                                        {
                                            var deformedFace = deformedFaces[i];
                                            if (deformedFace.Outline != null)
                                            {
                                                if (deformedFace.Outline.Curves != null && deformedFace.Outline.Curves.Count > 0)
                                                {
                                                    // Everything for one face sits inside this try. Any
                                                    // exception drops only that face's solid, and the
                                                    // loop goes on to the next face.
                                                    try
                                                    {
                                                        // Get the deformed normal
                                                        Vector3D normal = null;
                                                        if (solid.Solid.Extrusion != null)
                                                        {
                                                            if (solid.Solid.Extrusion.Curves != null)
                                                            {
                                                                var thickness = solid.Solid.Extrusion.Length;
                                                                normal = part.GetDeformedState().GetNormal(i, true);
                                                                if (normal != null)
                                                                {
                                                                    normal.Reverse();
                                                                }
                                                            }
                                                        }
                                                        List<Path2D> intersections = null;
                                                        PlanarSurface newPlane = null;
                                                        // Intersects the deformed face outline with the
                                                        // solid's outline at tolerance 0.000001. The out
                                                        // parameter receives the resulting 2D regions.
                                                        var intersectionType = Path2D.Intersection(deformedFace.Outline, editablePath2D, false,
                                                            out intersections, 0.000001);
                                                        var doCreate = false;

                                                        // Only the listed overlap kinds create a solid. Any
                                                        // other result leaves doCreate false and skips the
                                                        // face.
                                                        switch (intersectionType)
                                                        {
                                                            case PathIntersectionType.Coincide:
                                                            case PathIntersectionType.Inside:
                                                            case PathIntersectionType.Intersection:
                                                            case PathIntersectionType.PartiallyInside:
                                                            case PathIntersectionType.Include:
                                                            case PathIntersectionType.PartiallyInclude:
                                                            case PathIntersectionType.PartiallyIncludeAndInside:
                                                                doCreate = true;
                                                                break;
                                                        }
                                                        // Exactly one intersection region is required, so a
                                                        // face that splits the outline into two pieces
                                                        // produces nothing.
                                                        if (doCreate && intersections != null && intersections.Count == 1)
                                                        {
                                                            intersections[0].Round(2);
                                                            var editablePath = intersections[0].ToPath3D(zPosition);

                                                            // If transformation, apply it
                                                            var transformation = part.GetDeformedState().GetTransformation(i);
                                                            // When the face has a transformation, the path is
                                                            // shifted so that the first face's minimum X becomes
                                                            // the origin, transformed, and shifted back. The
                                                            // transform is thus applied about that X position.
                                                            // Example: with a minimum X of 250, a point at X 300
                                                            // is transformed as if at 50 and then shifted by
                                                            // +250.
                                                            if (transformation != null)
                                                            {
                                                                // Add plane origin point
                                                                var faceOffset3D = new Vector3D(
                                                                    part.GetDeformedState().GetFace(0).Outline.BoundingBox.Min.X, 0, 0);

                                                                // Move the path to remove the face offset
                                                                editablePath.Translate(-1 * faceOffset3D);
                                                                // Transform the path
                                                                editablePath.TransformBy(transformation);
                                                                // Move back the path at it's original position
                                                                editablePath.Translate(faceOffset3D);

                                                                // Compute the new plane
                                                                var referencePlane = Cam3DHelper.GetPlane(plane);
                                                                // The reference normal is turned into a path and
                                                                // taken through the same shift, transform and
                                                                // shift-back sequence. The new plane's normal thus
                                                                // follows the face's transformation, while its point
                                                                // stays the reference plane point.
                                                                var planeReferenceDirection = new Path3D((Segment3D) referencePlane.Normal, true);
                                                                planeReferenceDirection.Translate(-1 * faceOffset3D);
                                                                planeReferenceDirection.TransformBy(transformation);
                                                                planeReferenceDirection.Translate(faceOffset3D);
                                                                newPlane = new PlanarSurface(referencePlane.Point, planeReferenceDirection.ToVector());
                                                            }

                                                            // Compute the new solid
                                                            var newSolid = new PartSolid3D(solid.Type);
                                                            newSolid.Id = solid.Id;
                                                            newSolid.Solid.Face = (Face3D) solid.Solid.Face.Clone();
                                                            newSolid.Solid.Face.Outline = (Path3D) editablePath.Clone();
                                                            // Without a face transformation, the new solid keeps
                                                            // the plane of the original solid.
                                                            newSolid.Solid.Plane = newPlane ?? solid.Solid.Plane;
                                                            geometries.Add(newSolid);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        // Incompatible face, solid will not be created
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
        /// </summary>
        /// <returns></returns>
        public List<Tuple<GeometryType, Path3D>> GetOptionsGeometries()
        {
            // Collects the option shapes in a fixed order: compensation marker, direction arrow,
            // lead-in, lead-out. Shapes that return null are skipped, and an empty path gives an
            // empty list.
            var optionsGeometries = new List<Tuple<GeometryType, Path3D>>();
            if (path != null)
            {
                if (path.Curves != null)
                {
                    if (path.Curves.Count > 0)
                    {
                        // Compensation
                        var compensation = GetCompensationGeometry();
                        if (compensation != null)
                        {
                            optionsGeometries.Add(compensation);
                        }

                        // Direction
                        var direction = GetDirectionGeometry();
                        if (direction != null)
                        {
                            optionsGeometries.Add(direction);
                        }

                        // Lead In
                        var leadIn = GetLeadInGeometry();
                        if (leadIn != null)
                        {
                            optionsGeometries.Add(leadIn);
                        }

                        // Lead Out
                        var leadOut = GetLeadOutGeometry();
                        if (leadOut != null)
                        {
                            optionsGeometries.Add(leadOut);
                        }
                    }
                }
            }
            return optionsGeometries;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public Tuple<GeometryType, Path3D> GetCompensationGeometry()
        {
            // Builds a small circle that marks the cutting side, with width (3) as its size
            // argument. For Left or Right it is moved 10 units from the path's minimum-X point,
            // along the forward direction turned 45° one way for Left and the other way for Right.
            // With None it stays centred on that point. Returns null when the path is empty or any
            // extremum output is null.
            var width = 3.0;
            if (path != null)
            {
                if (path.Curves != null)
                {
                    if (path.Curves.Count > 0)
                    {                       
                        Point3D pathMinimumX;
                        Point3D pathMaximumX;
                        Vector3D pathForward;
                        Vector3D pathTrigoNormal;
                        // GetExtremumPointsAndDirections fills the minimum-X and maximum-X points
                        // and one direction for each. All four outputs must be non-null for a
                        // shape to be built.
                        path.GetExtremumPointsAndDirections(out pathMinimumX, out pathForward, out pathMaximumX, out pathTrigoNormal);
                        if (pathMinimumX != null && pathMaximumX != null && pathForward != null && pathTrigoNormal != null)
                        {
                            // We'll outline the path with a thiner circle, that's the compensation thickness
                            var radius = 10.0;
                            var angle = Utility.DegreesToRadians(45);
                            var planeNormal = Cam3DHelper.GetNormal(plane);
                            var circlePlane = new PlanarSurface(pathMinimumX, planeNormal);
                            Vector3D circleTranslation = null;
                            
                            // We need to change the path orientation to match the trigo normal
                            if (compensation == PartLeadcutCompensationType.Right)
                            {
                                // For Right on a path made only of arcs, the two extremum points
                                // and their directions trade places and both directions are
                                // reversed, so the marker is built from the other end.
                                if (path.ContainArcsOnly())
                                {
                                    var pathMinimumXBackup = pathMinimumX.Clone() as Point3D;
                                    pathMinimumX = pathMaximumX.Clone() as Point3D;
                                    pathMaximumX = pathMinimumXBackup;
                                    var forwardBackup = pathForward.Clone() as Vector3D;
                                    pathForward = pathTrigoNormal.Clone() as Vector3D;
                                    pathTrigoNormal = forwardBackup;
                                    pathForward.Reverse();
                                    pathTrigoNormal.Reverse();
                                }
                            }
                            // The circle lies in a plane through the original minimum-X point with
                            // the part-plane normal, even when the points were swapped above.
                            var circle = new Circle3D(circlePlane, pathMinimumX, width);
                            if (compensation != PartLeadcutCompensationType.None)
                            {
                                // Example: forward (1,0,0) is normalised and scaled to (10,0,0).
                                // Turned ±45° in the plane, it moves the centre about 7.07 along
                                // forward and 7.07 sideways, still 10 from the extremum point.
                                circleTranslation = pathForward.Clone() as Vector3D;
                                circleTranslation.Normalize();
                                circleTranslation *= radius;
                                if (compensation == PartLeadcutCompensationType.Left)
                                {
                                    circleTranslation.TransformBy(new Rotation3D(planeNormal, angle, pathMinimumX).Matrix);
                                }
                                else
                                {
                                    circleTranslation.TransformBy(new Rotation3D(planeNormal, -angle, pathMinimumX).Matrix);
                                }
                                circle.Translate(circleTranslation);
                            }
                            return new Tuple<GeometryType, Path3D>(ValvoNia.Cad.Geometry.GeometryType.LeadcutCompensation, circle.ToPath());
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public Tuple<GeometryType, Path3D> GetDirectionGeometry()
        {
            // Draws an arrowhead at the maximum-X point. It has two 5-unit branches, 30° to either
            // side of the reversed end direction, joined at the tip, so the branch ends are
            // 2·5·sin 30° = 5 apart. Returns null for an empty path or missing extremum data.
            var width = 5.0;
            var angle = Utility.DegreesToRadians(30);
            if (path != null)
            {
                if (path.Curves != null)
                {
                    if (path.Curves.Count > 0)
                    {
                        Point3D minX;
                        Point3D maxX;
                        Vector3D forward;
                        Vector3D trigoNormal;
                        path.GetExtremumPointsAndDirections(out minX, out forward, out maxX, out trigoNormal);
                        if (minX != null && maxX != null && forward != null && trigoNormal != null)
                        {
                            var pathnormal = Cam3DHelper.GetNormal(plane);

                            // We need to change the path orientation to match the trigo normal
                            if (compensation == PartLeadcutCompensationType.Right)
                            {
                                // Same Right and arcs-only swap as the compensation marker, so the
                                // arrow then sits at what was the minimum-X point, with reversed
                                // directions.
                                if (path.ContainArcsOnly())
                                {
                                    var minXBackup = minX.Clone() as Point3D;
                                    minX = maxX.Clone() as Point3D;
                                    maxX = minXBackup;
                                    var forwardBackup = forward.Clone() as Vector3D;
                                    forward = trigoNormal.Clone() as Vector3D;
                                    trigoNormal = forwardBackup;
                                    forward.Reverse();
                                    trigoNormal.Reverse();
                                }
                            }

                            var direction = new Path3D();

                            // First arrow branch
                            var first = maxX.Clone() as Point3D;
                            // The branch goes back from the tip along the end direction. The
                            // vector is normalised, reversed, scaled to 5 and rotated +30° (−30°
                            // for the second branch), then used to translate a copy of the tip.
                            var translation = trigoNormal.Clone() as Vector3D;
                            translation.Normalize();
                            translation.Reverse();
                            translation *= width;
                            translation.TransformBy(new Rotation3D(pathnormal, angle, maxX).Matrix);
                            first.TransformBy(new Translation3D(translation).Matrix);

                            // Second arrow branch
                            var second = maxX.Clone() as Point3D;
                            translation = trigoNormal.Clone() as Vector3D;
                            translation.Normalize();
                            translation.Reverse();
                            translation *= width;
                            translation.TransformBy(new Rotation3D(pathnormal, -angle, maxX).Matrix);
                            second.TransformBy(new Translation3D(translation).Matrix);

                            // The first segment runs from one branch end into the tip and the
                            // second runs out of it, so the path is continuous through maxX.
                            direction.Curves.Add(new Segment3D(first, maxX));
                            direction.Curves.Add(new Segment3D(maxX, second));

                            return new Tuple<GeometryType, Path3D>(ValvoNia.Cad.Geometry.GeometryType.LeadcutDirection, direction);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public Tuple<GeometryType, Path3D> GetLeadInGeometry()
        {
            // Builds the entry move that ends at the minimum-X point. It needs a type other than
            // Point, a length above 0.01 and a closed path, and returns null otherwise. The start
            // point is found by turning the forward direction by 45°, adding 90° when IsTrigo is
            // true and reversing the vector when it is false, and then stepping from the end
            // point.
            if (leadInType != LeadInType.Point)
            {
                if (leadInDimension > 0.01)
                {
                    if (path != null && path.Curves?.Count > 0)
                    {
                        if (!path.IsOpened)
                        {
                            var angle = Utility.DegreesToRadians(45);
                            Point3D minX, maxX;
                            Vector3D forward, trigoNormal;
                            path.GetExtremumPointsAndDirections(out minX, out forward, out maxX, out trigoNormal);
                            if (minX != null && maxX != null && forward != null && trigoNormal != null)
                            {
                                var pathnormal = Cam3DHelper.GetNormal(plane);
                                var pathReference = new PlanarSurface(minX, pathnormal);

                                // We need to change the path orientation to match the trigo normal
                                if (compensation == PartLeadcutCompensationType.Right)
                                {
                                    if (path.ContainArcsOnly())
                                    {
                                        var minXBackup = minX.Clone() as Point3D;
                                        minX = maxX.Clone() as Point3D;
                                        maxX = minXBackup;
                                        var forwardBackup = forward.Clone() as Vector3D;
                                        forward = trigoNormal.Clone() as Vector3D;
                                        trigoNormal = forwardBackup;
                                        forward.Reverse();
                                        trigoNormal.Reverse();
                                    }
                                }

                                var isDefaultTrigoNormal = path.IsTrigo(pathReference);
                                var leadcutPath = new Path3D();
                                var center = minX.Clone() as Point3D;

                                // Get translation and rotate it
                                var translation = forward.Clone() as Vector3D;
                                translation.Normalize();
                                var dimension = leadInDimension;
                                // For arc lead-ins the step is lengthened by √2. With the 45°
                                // turn, the start then sits r along and r across from the end
                                // point, which is the chord of a quarter circle of radius r.
                                // Example: r = 10 gives a 14.14 step, about 10 by 10.
                                if (leadInType == LeadInType.Arc || leadInType == LeadInType.ArcWithPreHole)
                                {
                                    dimension *= Math.Sqrt(2);
                                }

                                translation *= dimension;
                                var rotation = angle;

                                // IsTrigo decides the side. True adds 90° to the turn. False keeps
                                // 45° and reverses the vector afterwards, which puts the start on
                                // the other side of the path.
                                if (isDefaultTrigoNormal)
                                {
                                    rotation += Utility.DegreesToRadians(90);
                                }
                                translation.TransformBy(new Rotation3D(pathnormal, rotation, maxX).Matrix);

                                if (!isDefaultTrigoNormal)
                                {
                                    translation.Reverse();
                                }
                                center.TransformBy(new Translation3D(translation).Matrix);
                                // The arc centre is computed from the start point, the end point
                                // and leadInDimension. The length is signed positive when IsTrigo
                                // is true and negative otherwise.
                                var partContourcenter = Arc3D.GetCenter(center, minX, (isDefaultTrigoNormal ? 1 : -1) * leadInDimension, pathnormal);

                                // Straight types give one segment from the start point to the
                                // minimum-X point, and arc types give one arc between them. A type
                                // matched by neither case still returns the tuple, with a path
                                // that has no curves.
                                switch (leadInType)
                                {
                                    case LeadInType.Straight:
                                    case LeadInType.StraightWithPreHole:
                                        leadcutPath.Curves.Add(new Segment3D(center, minX));
                                        break;
                                    case LeadInType.Arc:
                                    case LeadInType.ArcWithPreHole:
                                        leadcutPath.Curves.Add(new Arc3D(partContourcenter, center, minX, 0.1));
                                        break;
                                }
                                return new Tuple<GeometryType, Path3D>(ValvoNia.Cad.Geometry.GeometryType.LeadIn, leadcutPath);
                            }
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// </summary>
        /// <returns></returns>
        public Tuple<GeometryType, Path3D> GetLeadOutGeometry()
        {
            // Mirror of the lead-in at the maximum-X point: the exit runs from there to a point
            // found from the end direction. Here the extra 90° turn applies when IsTrigo is false,
            // and so does the reversal. Only LeadOutType.Arc gets the √2 lengthening. Unlike the
            // lead-in, an empty result returns null.
            if (leadOutType != LeadOutType.Point)
            {
                if (leadOutDimension > 0.01)
                {
                    if (path != null && path.Curves?.Count > 0)
                    {
                        if (!path.IsOpened)
                        {
                            var angle = Utility.DegreesToRadians(45);
                            Point3D minX, maxX;
                            Vector3D forward, trigoNormal;
                            path.GetExtremumPointsAndDirections(out minX, out forward, out maxX, out trigoNormal);
                            if (minX != null && maxX != null && forward != null && trigoNormal != null)
                            {
                                var pathnormal = Cam3DHelper.GetNormal(plane);
                                var pathReference = new PlanarSurface(minX, pathnormal);

                                // We need to change the path orientation to match the trigo normal
                                if (compensation == PartLeadcutCompensationType.Right)
                                {
                                    if (path.ContainArcsOnly())
                                    {
                                        var minXBackup = minX.Clone() as Point3D;
                                        minX = maxX.Clone() as Point3D;
                                        maxX = minXBackup;
                                        var forwardBackup = forward.Clone() as Vector3D;
                                        forward = trigoNormal.Clone() as Vector3D;
                                        trigoNormal = forwardBackup;
                                        forward.Reverse();
                                        trigoNormal.Reverse();
                                    }
                                }

                                var isDefaultTrigoNormal = path.IsTrigo(pathReference);
                                var leadcutPath = new Path3D();
                                var center = maxX.Clone() as Point3D;

                                // Get translation and rotate it
                                var translation = trigoNormal.Clone() as Vector3D;
                                translation.Normalize();
                                var dimension = leadOutDimension;
                                if (leadOutType == LeadOutType.Arc)
                                {
                                    dimension *= Math.Sqrt(2);
                                }
                                translation *= dimension;
                                var rotation = angle;

                                if (!isDefaultTrigoNormal)
                                {
                                    rotation += Utility.DegreesToRadians(90);
                                }
                                translation.TransformBy(new Rotation3D(pathnormal, rotation, maxX).Matrix);

                                if (!isDefaultTrigoNormal)
                                {
                                    translation.Reverse();
                                }
                                center.TransformBy(new Translation3D(translation).Matrix);
                                // Arc centre from maxX to the end point, with the same signed
                                // length rule as the lead-in.
                                var partContourcenter = Arc3D.GetCenter(maxX, center, (isDefaultTrigoNormal ? 1 : -1) * leadOutDimension, pathnormal);

                                switch (leadOutType)
                                {
                                    case LeadOutType.Straight:
                                        leadcutPath.Curves.Add(new Segment3D(maxX, center));
                                        break;
                                    case LeadOutType.Arc:
                                        leadcutPath.Curves.Add(new Arc3D(partContourcenter, maxX, center, 0.1));
                                        break;
                                }
                                if (leadcutPath.Curves != null && leadcutPath.Curves.Count > 0)
                                {
                                    return new Tuple<GeometryType, Path3D>(ValvoNia.Cad.Geometry.GeometryType.LeadOut, leadcutPath);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// </summary>
        /// <param name="useTransformations"></param>
        /// <param name="reverseNegativeView"></param>
        /// <returns></returns>
        public Dictionary<GeometryType, Path2D> GetLeadcutOptionsGeometriesPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            // Maps each option kind to its 2D projection, in the order direction, compensation,
            // lead-in, lead-out, keeping only the non-null ones. Returns null when the path is
            // empty, and can return an empty dictionary when no option applies. Each kind is added
            // at most once, so Add never meets a duplicate key.
            Dictionary<GeometryType, Path2D> geometries = null;
            if (path != null)
            {
                if (path.Curves != null)
                {
                    if (path.Curves.Count > 0)
                    {
                        geometries = new Dictionary<GeometryType, Path2D>();

                        // Direction
                        var direction = GetDirectionGeometryPlane2D(useTransformations, reverseNegativeView);
                        if (direction != null)
                        {
                            geometries.Add(ValvoNia.Cad.Geometry.GeometryType.LeadcutDirection, direction.Clone() as Path2D);
                        }

                        // Compensation
                        var compensation = GetCompensationGeometryPlane2D(useTransformations, reverseNegativeView);
                        if (compensation != null)
                        {
                            geometries.Add(ValvoNia.Cad.Geometry.GeometryType.LeadcutCompensation, compensation.Clone() as Path2D);
                        }

                        // Lead In
                        var leadIn = GetLeadInGeometryPlane2D(useTransformations, reverseNegativeView);
                        if (leadIn != null)
                        {
                            geometries.Add(ValvoNia.Cad.Geometry.GeometryType.LeadIn, leadIn.Clone() as Path2D);
                        }

                        // Lead Out
                        var leadOut = GetLeadOutGeometryPlane2D(useTransformations, reverseNegativeView);
                        if (leadOut != null)
                        {
                            geometries.Add(ValvoNia.Cad.Geometry.GeometryType.LeadOut, leadOut.Clone() as Path2D);
                        }
                    }
                }
            }
            return geometries;
        }

        /// <summary>
        /// </summary>
        /// <param name="useTransformations"></param>
        /// <param name="reverseNegativeView"></param>
        /// <returns></returns>
        public Path2D GetCompensationGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            // Recomputes the 3D marker and projects a clone of it through the inherited
            // GetGeometryPlane2D. Null when there is no marker.
            var compensation = GetCompensationGeometry()?.Item2;
            Path2D editablePath = null;
            if (compensation != null)
            {
                editablePath = GetGeometryPlane2D(useTransformations, reverseNegativeView, compensation.Clone() as Path3D);
            }
            return editablePath;
        }


        /// <summary>
        /// </summary>
        /// <param name="useTransformations"></param>
        /// <param name="reverseNegativeView"></param>
        /// <returns></returns>
        public Path2D GetDirectionGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            // Same pattern for the arrow. It is rebuilt from the current path on every call, and
            // nothing is cached.
            var direction = GetDirectionGeometry()?.Item2;
            Path2D editablePath = null;
            if (direction != null)
            {
                editablePath = GetGeometryPlane2D(useTransformations, reverseNegativeView, direction.Clone() as Path3D);
            }
            return editablePath;
        }

        /// <summary>
        /// </summary>
        /// <param name="useTransformations"></param>
        /// <param name="reverseNegativeView"></param>
        /// <returns></returns>
        public Path2D GetLeadInGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            // Null whenever GetLeadInGeometry gives null, for example for an open path, a Point
            // type or a length of 0.01 or less.
            var leadin = GetLeadInGeometry()?.Item2;
            Path2D editablePath = null;
            if (leadin != null)
            {
                editablePath = GetGeometryPlane2D(useTransformations, reverseNegativeView, leadin.Clone() as Path3D);
            }
            return editablePath;
        }


        /// <summary>
        /// </summary>
        /// <param name="useTransformations"></param>
        /// <param name="reverseNegativeView"></param>
        /// <returns></returns>
        public Path2D GetLeadOutGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false)
        {
            // Null when the lead-out type is Point, its length is 0.01 or less, the path is open,
            // or no curve was built.
            var leadout = GetLeadOutGeometry()?.Item2;
            Path2D editablePath = null;
            if (leadout != null)
            {
                editablePath = GetGeometryPlane2D(useTransformations, reverseNegativeView, leadout.Clone() as Path3D);
            }
            return editablePath;
        }

        /// <summary>
        ///     Updates the geometry to offset the curves on which chamfers are applied.
        /// </summary>
        public void UpdateGeometryAddChamfers()
        {
            // Step 0: some safety checks
            if (ItemCam3D == null || GetPart() == null)
            {
                // Throws ArgumentException before any change when the item or the part is missing.
                // The plane and empty-path checks below do the same, so bad input leaves the
                // leadcut untouched.
                throw new ArgumentException("Part is NULL.");
            }
            // Section planes are rejected along with Unknown.
            if (Plane == PartPlane.Unknown || Plane == PartPlane.FrontSection ||
                Plane == PartPlane.BackSection)
            {
                throw new ArgumentException("Plane must be set.");
            }
            if (Path == null || Path.Curves == null || Path.Curves.Count <= 0)
            {
                throw new ArgumentException("Leadcut is empty.");
            }

            // Step 1 : initializations
            var editablePath = (Path3D)Path.Clone();
            // circleApplied records that the path was treated as a circle. Later it keeps the
            // compensation from being swapped and stops neighbour curves from being removed.
            var circleApplied = false;
            // fixPath becomes true when the path is reoriented below. It changes which
            // intersections are accepted when joining neighbours and stops neighbour curves from
            // being removed.
            var fixPath = false;

            // Some backup because editing the path will make the settings ambiguous
            var backupCompensation = Compensation;

            // Transform plane into a planar surface
            var planarSurface = Cam3DHelper.GetPlane(Plane);

            // Circle handling
            if (Path.IsCircle(Param.LeadcutPrecision))
			{
				// A path that IsCircle accepts at LeadcutPrecision is replaced on the editable
				// copy by its ToCircle form.
				editablePath.ToCircle(Param.LeadcutPrecision);
                circleApplied = true;
			}

			// Polygonize path which contains arcs
			if (Path.ContainArcs())
			{
                // Arcs are split into segments at tolerance 0.1, because the offset step below
                // handles straight segments only. Splitting can turn the path around, so its
                // orientation is set back to that of the original, or of the circle version.
                editablePath.Polygonize(0.1);
                if (!circleApplied)
                {
                    // Fix the orientation
                    if (editablePath.IsTrigo(planarSurface) != Path.IsTrigo(planarSurface))
                    {
                        editablePath.Orient(Path.IsTrigo(planarSurface));
                    }
                }
                else
                {
                    // For a circle, orientation is compared with a fresh ToCircle copy of the
                    // original rather than with the original path.
                    var circlePath = (Path3D) Path.Clone();
                    circlePath.ToCircle(Param.LeadcutPrecision);
                    if (editablePath.IsTrigo(planarSurface) != circlePath.IsTrigo(planarSurface))
                    {
                        editablePath.Orient(circlePath.IsTrigo(planarSurface));
                    }
                }
            }

            // We must fix the path orientation to match the profile orientation. To do this
            // we check the sides of the leadcut on the profile.
            if (!editablePath.IsTrigo(planarSurface))
            {
                // Fix path orientation visually
                fixPath = true;

                // Non trigo : outter or inner contour
                if (GetPart() != null)
                {
                    // The reorientation is cancelled by a same-plane contour of the default type
                    // that matches the leadcut's bounding box within 2.0. A contour whose width or
                    // height differs by less than 2.0 cancels it too. Example: a 300×200 contour
                    // and a 300.5×80 leadcut match on width, so fixPath becomes false.
                    var partToolings = GetPart().GetToolings();
                    var contours = partToolings?.Contours;
                    if (contours != null && contours.Count > 0)
                    {
                        var contoursByPlane = contours.Where(a => a.Type == default && a.Plane == Plane).ToList();
                        if (contoursByPlane != null && contoursByPlane.Count > 0)
                        {
                            foreach (var contour in contoursByPlane)
                            {
                                if (contour.Contour?.Curves?.Count > 0)
                                {
                                    if (contour.Contour.BoundingBox.Equals(editablePath.BoundingBox, 2.0))
                                    {
                                        // The contour and the leadcut shares the same bounding box
                                        // Therefore the path matches exactly the profile
                                        // We don't need to fix the path since this shape could be
                                        // An inner shape (ie, a hole)
                                        fixPath = false;
                                        if (!fixPath)
                                        {
                                            continue;
                                        }
                                    }
                                    if (Math.Abs(contour.Contour.BoundingBox.Width - editablePath.BoundingBox.Width) < 2.0 ||
                                        Math.Abs(contour.Contour.BoundingBox.Height - editablePath.BoundingBox.Height) < 2.0)
                                    {
                                        fixPath = false;
                                    }
                                }
                            }
                        }
                    }
                }
                if (fixPath)
                {
                    // Reversing the path swaps which side is left, so the working compensation is
                    // swapped too: Left becomes Right and anything else becomes Left. A circle
                    // keeps its compensation.
                    editablePath.SwitchOrientation();
                    if (!circleApplied)
                    {
                        backupCompensation = backupCompensation == PartLeadcutCompensationType.Left
                            ? PartLeadcutCompensationType.Right
                            : PartLeadcutCompensationType.Left;
                    }
                }
            }

            // Apply transformations
            var transformation = GetTransformation2D(false);
            // All chamfer work happens only when GetTransformation2D gives a transformation.
            // Otherwise the method ends without changing the leadcut.
            if (transformation != null)
            {
                editablePath.TransformBy(transformation);

                // Convert the editable path to plane.
                var pathPlane = editablePath.ToPath2D();
                // The transformed copy is flattened to 2D. This 2D path is the one edited below
                // and finally stored by SetGeometryPlane2D.
                if (pathPlane != null)
                {
                    // Collect chamfers to apply to the leadcut.
                    var chamfers = GetChamfers();
                    // With no chamfers the method also ends without storing anything.
                    if (chamfers != null && chamfers.Count > 0)
                    {
                        // Iterate the curves to know which one will be extended in order to create chamfer
                        for (var iCurve = 0; iCurve < pathPlane.Curves.Count; iCurve++)
                        {
                            // Only straight segments are offset. Arcs left over after splitting
                            // are skipped.
                            if (!(pathPlane.Curves[iCurve] is Segment2D segment))
                            {
                                continue;
                            }

                            // Handle object data
                            if (segment.ObjectData != null)
                            {
                                // Deserialization lead to int value to be recognized as a long value that cannot be converted
                                // Therefore, we perform a string cast to fix this issue
                                var objectData = segment.ObjectData;
                                // Non-int data is turned into text, stripped of both prefixes and
                                // parsed. If parsing fails, the value stays non-int and the
                                // segment is skipped. Example: text made of ObjCurIdPrefix
                                // followed by 7 becomes the int 7.
                                if (objectData is int == false)
                                {
                                    var objData = -1;
                                    objectData = objectData.ToString().Replace(Param.ObjCurIdPrefix, "");
                                    objectData = objectData.ToString().Replace(Param.ObjChaEdgeConnectorPrefix, "");
                                    if (int.TryParse(objectData.ToString(), out objData))
                                    {
                                        objectData = objData;
                                    }
                                }
                                if (objectData is int)
                                {
                                    // The segment's number is matched against chamfer Id. A number
                                    // with no matching chamfer leaves the segment unchanged.
                                    var chamfer = chamfers.Where(c => c.Id == (int) objectData).FirstOrDefault();
                                    if (chamfer != null)
                                    {
                                        // The stored Compensation is checked here, and None means
                                        // no offset. The swapped working value chooses the side
                                        // later.
                                        if (Compensation != PartLeadcutCompensationType.None)
                                        {
                                            // We offset the segment according to chamfer side and geometry, regarding the compensation.
                                            var additionalExtrusion = 0.0;
                                            var thicknessEdgeToHandle = 0.0;
                                            var profile = GetPart().GetProfile();
                                            if (profile != null)
                                            {
                                                // Bevel and J preparations and unknown types add no
                                                // extrusion; for the other types the thickness is
                                                // the web thickness on the webs and the flange
                                                // thickness on the flanges, and stays 0 on any other
                                                // plane, which skips the offset.
                                                if (chamfer.Type != PartChamferType.Unknown && chamfer.Type != PartChamferType.BevelPrep && chamfer.Type != PartChamferType.JPrep)
                                                {
                                                     switch (plane)
                                                     {
                                                         case PartPlane.FrontWeb:
                                                         case PartPlane.BackWeb:
                                                             thicknessEdgeToHandle = profile.GetWebThickness();
                                                             break;
                                                         case PartPlane.TopFlange:
                                                         case PartPlane.BottomFlange:
                                                             thicknessEdgeToHandle = profile.GetFlangeThickness();
                                                             break;
                                                         default:
                                                             break;
                                                     }
                                                     if (thicknessEdgeToHandle > 0)
                                                     {
                                                        var heelTip = 0.0;
                                                        var tipAngle = 0.0;
                                                        // Extra extrusion applies only to top-side chamfers
                                                        // and to K and X on any side. The heel value depends
                                                        // on the type: Y uses the heel height, X the heel
                                                        // position, K their sum, and V none.
                                                        if (chamfer.Side == PartChamferSide.Top || chamfer.Type == PartChamferType.K || chamfer.Type == PartChamferType.X)
                                                        {
                                                            switch (chamfer.Type)
                                                            {
                                                                case PartChamferType.V:
                                                                    tipAngle = chamfer.Angle;
                                                                    break;
                                                                case PartChamferType.Y:
                                                                    tipAngle = chamfer.Angle;
                                                                    heelTip = chamfer.HeelHeight;
                                                                    break;
                                                                case PartChamferType.X:
                                                                    tipAngle = chamfer.Angle;
                                                                    heelTip = chamfer.HeelPosition;
                                                                    break;
                                                                case PartChamferType.K:
                                                                    tipAngle = chamfer.Angle; // Same as X's first angle
                                                                    heelTip = chamfer.HeelPosition + chamfer.HeelHeight;
                                                                    break;
                                                                default:
                                                                    break;
                                                            }
                                                            // Example: a web of 10 with a V at 30° gives (10 −
                                                            // 0)·tan 30° ≈ 5.77. A Y with heel height 2 gives
                                                            // 8·tan 30° ≈ 4.62. A heel at or above the
                                                            // thickness, or a zero angle, gives no offset.
                                                            if (tipAngle > 0 && heelTip < thicknessEdgeToHandle)
                                                            {
                                                                // Compute extrusion
                                                                additionalExtrusion = (thicknessEdgeToHandle - heelTip) * Math.Tan(Utility.DegreesToRadians(tipAngle));
                                                            }
                                                        }
                                                     }
                                                }
                                            }

                                            // Extends
                                            if (additionalExtrusion > 0)
                                            {
                                                // The segment is shifted sideways by the extrusion,
                                                // along its unit direction turned +90° for Left or
                                                // −90° for Right, using the possibly swapped
                                                // compensation. Example: direction (1,0) with
                                                // extrusion 5 moves both ends by (0,5) or (0,−5),
                                                // depending on Rotation2D's sense.
                                                var axisAdjustment = new Vector2D(segment.EndPoint - segment.StartPoint);
                                                axisAdjustment.Normalize();
                                                var offsetVector = (Vector2D) axisAdjustment.Clone();

                                                // Set at left or right
                                                Rotation2D rotation = null;
                                                switch (backupCompensation)
                                                {
                                                    case PartLeadcutCompensationType.Left:
                                                        rotation = new Rotation2D(Utility.DegreesToRadians(90));
                                                        break;
                                                    case PartLeadcutCompensationType.Right:
                                                        rotation = new Rotation2D(Utility.DegreesToRadians(-90));
                                                        break;
                                                }
                                                if (rotation != null)
                                                {
                                                    offsetVector.TransformBy(rotation.Matrix);

                                                    var offsetSegment = new Segment2D(segment.StartPoint + (Point2D) (offsetVector * additionalExtrusion),
                                                        segment.EndPoint + (Point2D) (offsetVector * additionalExtrusion));
                                                    segment.StartPoint = offsetSegment.StartPoint;
                                                    segment.EndPoint = offsetSegment.EndPoint;

                                                    // Connect the offset segment to the previous curve, then to the next curve
                                                    for (var side = 0; side <= 1; side++)
                                                    {
                                                        // Side 0 walks backwards to the previous curve and
                                                        // side 1 forwards to the next, wrapping at both ends
                                                        // of the list.
                                                        var step = side != 0 ? 1 : -1;
                                                        var connected = false;
                                                        var iNeighbour = iCurve + step;
                                                        if (iNeighbour < 0)
                                                        {
                                                            iNeighbour = pathPlane.Curves.Count - 1;
                                                        }
                                                        if (iNeighbour == pathPlane.Curves.Count)
                                                        {
                                                            iNeighbour = 0;
                                                        }
                                                        // The walk stops once a neighbour is joined or when
                                                        // it comes back to the segment itself.
                                                        while (!connected && iNeighbour != iCurve)
                                                        {
                                                            if (pathPlane.Curves[iNeighbour] is Segment2D neighbour)
                                                            {
                                                                Point2D intersection = null;
                                                                // Joins along the infinite lines of both segments.
                                                                // Parallel lines give no unique point and count as
                                                                // not joined.
                                                                if (Line2D.Intersection(new Line2D(segment), new Line2D(neighbour), out intersection) ==
                                                                    LineIntersectionType.UniquePoint && intersection != null)
                                                                {
                                                                    var isValid = false;
                                                                    // A point within 0.01 of the neighbour is always
                                                                    // accepted, and otherwise its relative projected
                                                                    // position decides. With fixPath, the previous
                                                                    // neighbour must be met before its start and the
                                                                    // next one inside its range. Without fixPath the two
                                                                    // rules swap sides.
                                                                    if (intersection.IsOn(neighbour, 0.01))
                                                                    {
                                                                        isValid = true;
                                                                    }
                                                                    else
                                                                    {
                                                                        var relativePosition = intersection.GetRelativeProjectedPosition(neighbour);
                                                                        // Inside the range means strictly between 0 and the
                                                                        // neighbour's length squared, compared against the
                                                                        // value GetRelativeProjectedPosition returns.
                                                                        var isInRange = relativePosition > 0 && relativePosition < Math.Pow(neighbour.Length, 2);
                                                                        if (side == 0)
                                                                        {
                                                                            isValid = fixPath ? relativePosition < 0.000001 : isInRange;
                                                                        }
                                                                        else
                                                                        {
                                                                            isValid = fixPath ? isInRange : relativePosition < 0.000001;
                                                                        }
                                                                    }
                                                                    if (isValid)
                                                                    {
                                                                        connected = true;
                                                                        var neighbourDirection = neighbour.Direction;
                                                                        var segmentDirection = segment.Direction;
                                                                        // On side 1 the shared point becomes the segment's
                                                                        // end and the next neighbour's start. On side 0 it
                                                                        // becomes the previous neighbour's end and the
                                                                        // segment's start.
                                                                        if (side > 0)
                                                                        {
                                                                            segment.EndPoint = intersection;
                                                                            neighbour.StartPoint = intersection;
                                                                        }
                                                                        else
                                                                        {
                                                                            neighbour.EndPoint = intersection;
                                                                            segment.StartPoint = intersection;
                                                                        }
                                                                        // If trimming turned a curve around, it is reversed
                                                                        // back so the path keeps its running direction.
                                                                        if (Vector2D.AreColinear(neighbour.Direction, neighbourDirection, 0.0001) &&
                                                                            Vector2D.AreOpposite(neighbour.Direction, neighbourDirection, 0.0001))
                                                                        {
                                                                            neighbour.Reverse();
                                                                        }
                                                                        if (Vector2D.AreColinear(segment.Direction, segmentDirection, 0.0001) &&
                                                                            Vector2D.AreOpposite(segment.Direction, segmentDirection, 0.0001))
                                                                        {
                                                                            segment.Reverse();
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            if (!connected)
                                                            {
                                                                // Reoriented and circle paths keep all their curves.
                                                                // The walk just stops, leaving that side unjoined.
                                                                if (fixPath || circleApplied)
                                                                {
                                                                    break;
                                                                }

                                                                // The neighbour cannot be connected, we remove it
                                                                pathPlane.Curves.RemoveAt(iNeighbour);
                                                                // Removing a curve that lies before the segment
                                                                // moves the segment one place down, so on side 0
                                                                // both indices step back by one to stay on the same
                                                                // curves. Example: with the segment at 3 and
                                                                // neighbour 2 removed, the segment is now at 2 and
                                                                // the walk continues at 1.
                                                                if (side == 0 && iNeighbour < iCurve && iCurve > 0)
                                                                {
                                                                    iCurve += step;
                                                                    iNeighbour += step;
                                                                }
                                                                // Indices are wrapped again after a removal, since
                                                                // the list just got shorter.
                                                                if (iNeighbour < 0)
                                                                {
                                                                    iNeighbour = pathPlane.Curves.Count - 1;
                                                                }
                                                                if (iNeighbour == pathPlane.Curves.Count)
                                                                {
                                                                    iNeighbour = 0;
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

                        if (pathPlane.Curves != null && pathPlane.Curves.Count > 0)
                        {
                            // Split arcs are rebuilt at tolerance 2.0 only when the original path
                            // had arcs and Param.Unpolygonize is on. A reoriented path whose
                            // compensation was swapped also has its orientation reversed back.
                            if (Path.ContainArcs() && Param.Unpolygonize)
                            {
                                pathPlane.Unpolygonize(2.0, null);
                                if (fixPath && Compensation != backupCompensation)
                                {
                                    pathPlane.SwitchOrientation();
                                }
                                pathPlane.UpdateCurves(true);
                            }
                            // Stores the edited 2D path through the inherited setter. This happens
                            // only on the route that had a transformation and chamfers.
                            SetGeometryPlane2D(pathPlane);
                        }
                    }
                }
            }
        }


        /// <summary>
        ///     Udpdate geometry to remove chamfers from it. The path and the chamfers of the part are updated.
        /// </summary>
        /// <param name="cutType"></param>
        public void UpdateGeometryRemoveChamfers(PartLeadcutType cutType = PartLeadcutType.ChamferTop)
        {
            // Step 0: some safety checks
            if (ItemCam3D == null || GetPart() == null)
            {
                // Same ArgumentException checks as the add method, and none of them change
                // anything.
                throw new ArgumentException("Part is NULL.");
            }
            if (Plane == PartPlane.Unknown || Plane == PartPlane.FrontSection ||
                Plane == PartPlane.BackSection)
            {
                throw new ArgumentException("Plane must be set.");
            }
            if (Path == null || Path.Curves == null || Path.Curves.Count <= 0)
            {
                throw new ArgumentException("Leadcut is empty.");
            }

            // Step 1 : initializations
            var part = GetPart();
            var profile = part.GetProfile();
            if (profile == null || profile.Type == SectionType.FB)
            {
                // A missing profile or an FB profile is refused with InvalidOperationException.
                throw new InvalidOperationException(
                    "Profile is invalid, which is unexpected since this method is only called to handle leadcuts applied on profiles.");
            }
            // Nothing happens when no chamfer of the part is matched to this leadcut.
            if (Path?.Curves?.Count > 0 && HasChamfers())
            {
                var chamfers = GetChamfers();
                if (chamfers != null && chamfers.Count > 0)
                {
                    // Work starts only if some chamfer applies to the cut: a V or Y on the side
                    // named by cutType, or any X or K. The processing below then removes and
                    // rebuilds every chamfer that has curves, not only these.
                    var matchingChamfers = chamfers.Where(c =>
                        (c.Type == PartChamferType.V || c.Type == PartChamferType.Y) &&
                        (c.Side == PartChamferSide.Top && cutType == PartLeadcutType.ChamferTop ||
                         c.Side == PartChamferSide.Bottom && cutType == PartLeadcutType.ChamferBottom) ||
                        c.Type == PartChamferType.X || c.Type == PartChamferType.K);
                    if (matchingChamfers.ToList().Count > 0)
                    {
                        // Store the thickness to adjust
                        var thicknessEdgeToHandle = profile.GetWebThickness();
                        // Flanges use the flange thickness. Every other allowed plane keeps the
                        // web thickness.
                        if (Plane == PartPlane.TopFlange || Plane == PartPlane.BottomFlange)
                        {
                            thicknessEdgeToHandle = profile.GetFlangeThickness();
                        }
                        var removedChamfers = new List<PartChamfer>();

                        // We store the chamfer id of each curve, -1 when there is none
                        var curvesForChamferId = Enumerable.Repeat<object>(-1, Path.Curves.Count).ToList();
                        // Each curve index listed by a chamfer records that chamfer's id, and a
                        // later chamfer overwrites an earlier one on the same index. The chamfer
                        // is then taken off the part and kept in removedChamfers so it can be
                        // cloned back later. Each listed index must be below the path's curve
                        // count.
                        foreach (var chamfer in chamfers)
                        {
                            if (chamfer.CurvesId?.Count > 0)
                            {
                                foreach (var curveIdWithChamfer in chamfer.CurvesId)
                                {
                                    curvesForChamferId[curveIdWithChamfer] = chamfer.Id;
                                }
                                part.RemoveTooling(chamfer);
                                removedChamfers.Add(chamfer);
                            }
                        }

                        // We keep the edge prefix of the curves (used to restore chamfers to leadcut)
                        if (Path.ObjectData != null)
                        {
                            // When Path.ObjectData is a list, it marks edge curves with
                            // ObjCurIdPrefix. The matching entries of the new id list get the same
                            // prefix, so the edge flag survives the rebuild. Example: an edge
                            // entry j with chamfer 7 on curve j becomes the prefix followed by 7.
                            if (Path.ObjectData is System.Collections.IList list)
                            {
                                if (list != null && list.Count > 0)
                                {
                                    for (var j = 0; j <= (list.Count - 1); ++j)
                                    {
                                        var value = list[j];
                                        if (value == null)
                                        {
                                            continue;
                                        }
                                        var isEdge = false;
                                        if (value is int == false)
                                        {
                                            isEdge = value.ToString().Contains(Param.ObjCurIdPrefix);
                                            var objData = -1;
                                            value = value.ToString().Replace(Param.ObjCurIdPrefix, "");
                                            value = value.ToString().Replace(Param.ObjChaEdgeConnectorPrefix, "");
                                            if (int.TryParse(value.ToString(), out objData))
                                            {
                                                value = objData;
                                            }
                                        }
                                        if (value is int && isEdge)
                                        {
                                            // Curves without a chamfer hold -1 and are prefixed
                                            // too. After stripping, they parse back to -1 and are
                                            // ignored.
                                            if (curvesForChamferId[j] != null && curvesForChamferId[j] is int)
                                            {
                                                curvesForChamferId[j] = Param.ObjCurIdPrefix + curvesForChamferId[j].ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The path-level data is replaced by the per-curve id list, which the
                        // restore step reads back.
                        Path.ObjectData = curvesForChamferId;

                        // Edits go to a clone first. The real Path is replaced only after every
                        // curve has been handled.
                        var editablePath = (Path3D) Path.Clone();
                        var editableCompensation = Compensation;
                        var reference = Cam3DHelper.GetPlane(Plane);
                        var polygonized = false;
                        var isInnerOffset = false;
                        // Arcs and circles are split into segments at 0.1. If this turns the path
                        // around, it is set back and the working compensation is swapped: Left
                        // becomes Right and anything else becomes Left, as in the add method.
                        if (editablePath.ContainArcs() || editablePath.IsCircle(0.000001))
                        {
                            editablePath.Polygonize(0.1);
                            if (editablePath.IsTrigo(reference) != Path.IsTrigo(reference))
                            {
                                editablePath.Orient(Path.IsTrigo(reference));
                                editableCompensation = editableCompensation == PartLeadcutCompensationType.Left
                                    ? PartLeadcutCompensationType.Right
                                    : PartLeadcutCompensationType.Left;
                            }
                            polygonized = true;
                        }
                        // isInnerOffset is set for a closed path that is IsTrigo with Left, or not
                        // IsTrigo with Right. It changes when the neighbour searches below stop.
                        if (editablePath.IsTrigo(reference) && editableCompensation == PartLeadcutCompensationType.Left ||
                            !editablePath.IsTrigo(reference) && editableCompensation == PartLeadcutCompensationType.Right)
                        {
                            if (!editablePath.IsOpened)
                            {
                                isInnerOffset = true;
                            }
                        }

                        // We work on a copy of the curves as segments
                        var curves = new List<ICurve3D>();
                        // Every curve is copied as a straight segment from its start point to its
                        // end point, together with its ObjectData. An arc still present would
                        // therefore be replaced by its chord.
                        for (var curveToCopy = 0; curveToCopy < editablePath.Curves.Count; curveToCopy++)
                        {
                            var curveSegment = editablePath.Curves[curveToCopy];
                            var segment = new Segment3D(curveSegment.StartPoint.Clone() as Point3D,
                                curveSegment.EndPoint.Clone() as Point3D);
                            segment.ObjectData = curveSegment.ObjectData;
                            curves.Add(segment);
                        }

                        // Each chamfered curve is moved sideways and joined to usable neighbours.
                        // The work happens in the list curves, so later iterations see earlier
                        // offsets.
                        for (var curveToOffset = 0; curveToOffset < curves.Count; curveToOffset++)
                        {
                            var curve = curves[curveToOffset];
                            var chamferId = -1;
                            var objectData = curve.ObjectData;
                            if (objectData != null)
                            {
                                // Deserialization lead to int value to be recognized as a long value that cannot be converted
                                // Therefore, we perform a string cast to fix this issue
                                if (objectData is int == false)
                                {
                                    // Same prefix stripping as in the add method. An unparsable
                                    // value leaves chamferId at -1, and the curve is skipped.
                                    var objectData2 = -1;
                                    objectData = objectData.ToString()
                                        .Replace(Param.ObjCurIdPrefix, "");
                                    objectData = objectData.ToString()
                                        .Replace(Param.ObjChaEdgeConnectorPrefix, "");
                                    if (int.TryParse(objectData.ToString(), out objectData2))
                                    {
                                        objectData = objectData2;
                                    }
                                }
                            }
                            if (objectData != null)
                            {
                                if (objectData is int && (int) objectData > -1)
                                {
                                    chamferId = (int) objectData;
                                }
                            }
                            // First throws when no chamfer of this leadcut has that id, so every
                            // id on a curve must come from this leadcut's chamfers. The chamfers
                            // list still holds the removed objects, so they are found even though
                            // they are off the part.
                            var chamfer = chamferId > -1 ? chamfers.Where(c => c.LeadcutId == Id && c.Id == chamferId).First() : null;
                            if (chamfer == null)
                            {
                                continue;
                            }

                            // Top applies to V and Y on the top side and to X and K, each with a
                            // positive first angle. Bottom applies to V and Y on the bottom side
                            // with a positive first angle, or to X and K with a positive second
                            // angle. Curves matching neither are left in place.
                            var isTopChamfer = cutType == PartLeadcutType.ChamferTop &&
                                               ((chamfer.Type == PartChamferType.V || chamfer.Type == PartChamferType.Y) && chamfer.Side == PartChamferSide.Top ||
                                                chamfer.Type == PartChamferType.X || chamfer.Type == PartChamferType.K) &&
                                               chamfer.Angle > 0;
                            var isBottomChamfer = cutType == PartLeadcutType.ChamferBottom &&
                                                  ((chamfer.Type == PartChamferType.V || chamfer.Type == PartChamferType.Y) && chamfer.Side == PartChamferSide.Bottom && chamfer.Angle > 0 ||
                                                   (chamfer.Type == PartChamferType.X || chamfer.Type == PartChamferType.K) && chamfer.Angle2 > 0);
                            if (!isTopChamfer && !isBottomChamfer)
                            {
                                continue;
                            }

                            // Compute the offset of the curve
                            var height = thicknessEdgeToHandle - (chamfer.HeelHeight + chamfer.HeelPosition);
                            // Top cuts use the thickness above the heel, and bottom cuts use the
                            // heel position. A non-positive height falls back to the full
                            // thickness. Example: a thickness of 12 with a top V at 30° and no
                            // heel gives 12·tan 30° ≈ 6.93. A bottom X with heel position 4 and a
                            // second angle of 45° gives 4·tan 45° = 4.
                            if (cutType == PartLeadcutType.ChamferBottom)
                            {
                                height = chamfer.HeelPosition;
                            }
                            if (height <= 0)
                            {
                                height = thicknessEdgeToHandle;
                            }
                            var offset = height * Math.Tan(Utility.DegreesToRadians(chamfer.Angle));
                            if (cutType == PartLeadcutType.ChamferBottom)
                            {
                                if (chamfer.Type == PartChamferType.X || chamfer.Type == PartChamferType.K)
                                {
                                    offset = height * Math.Tan(Utility.DegreesToRadians(chamfer.Angle2));
                                }
                            }

                            // The offset line is the curve's line moved sideways. Its direction is
                            // rotated −90° for Left or +90° for Right about the plane normal, then
                            // scaled by the offset.
                            var line = new Line3D((Point3D) curve.StartPoint.Clone(), (Point3D) curve.EndPoint.Clone());
                            var normal = Cam3DHelper.GetNormal(Plane);
                            var translation = line.Direction;
                            var rotationPositive = new Rotation3D(normal, Utility.DegreesToRadians(90));
                            var rotationNegative = new Rotation3D(normal, Utility.DegreesToRadians(-90));
                            switch (editableCompensation)
                            {
                                case PartLeadcutCompensationType.Left:
                                    translation.TransformBy(rotationNegative.Matrix);
                                    break;
                                case PartLeadcutCompensationType.Right:
                                    translation.TransformBy(rotationPositive.Matrix);
                                    break;
                            }
                            translation *= offset;
                            line.Translate(translation);
                            // The moved line is projected to 2D on the part plane. Its height is
                            // taken from the start point's Z, or from Y on flanges, to lift the
                            // result back later.
                            var line2D = line.GetLine2D(reference);
                            var planePosition = line.StartPoint.Z;
                            if (Plane == PartPlane.TopFlange || Plane == PartPlane.BottomFlange)
                            {
                                planePosition = line.StartPoint.Y;
                            }

                            Point2D startPoint = null;
                            Point2D endPoint = null;
                            // A single-curve path has no neighbours, so only the offset itself is
                            // applied.
                            if (editablePath.Curves.Count > 1)
                            {
                                // Look for the previous curve to connect to
                                var iPrevious = curveToOffset - 1;
                                while (true)
                                {
                                    // The backward search wraps to the last curve only on a closed
                                    // path. An open path stops below index 0.
                                    if (iPrevious < 0 && !editablePath.IsOpened)
                                    {
                                        iPrevious = curves.Count - 1;
                                    }
                                    if (iPrevious == curveToOffset || iPrevious < 0)
                                    {
                                        break;
                                    }
                                    var previousCurve = curves[iPrevious];
                                    var previousLine = new Line3D((Point3D) previousCurve.StartPoint.Clone(), (Point3D) previousCurve.EndPoint.Clone()).GetLine2D(reference);
                                    Point2D intersection = null;
                                    if (Line2D.Intersection(line2D, previousLine, out intersection) == LineIntersectionType.UniquePoint && intersection != null)
                                    {
                                        var lineSegment = new Segment2D(line2D.StartPoint, line2D.EndPoint);
                                        var previousSegment = new Segment2D(previousLine.StartPoint, previousLine.EndPoint);
                                        // The intersection is taken as the new start when two
                                        // tests pass. It must lie on the previous curve or past
                                        // its end. It must also lie on the offset line, before its
                                        // start, or at a relative position between 0.999999 and 2.
                                        if (intersection.IsOn(previousSegment, 0.01) || intersection.GetRelativeProjectedPosition(previousSegment) > 0.999999)
                                        {
                                            if (intersection.IsOn(lineSegment, 0.01) ||
                                                intersection.GetRelativeProjectedPosition(lineSegment) < 0.000001 ||
                                                intersection.GetRelativeProjectedPosition(lineSegment) > 0.999999 && intersection.GetRelativeProjectedPosition(lineSegment) < 2)
                                            {
                                                startPoint = intersection.Clone() as Point2D;
                                                break;
                                            }
                                        }
                                        // With isInnerOffset false, a point before the previous
                                        // curve's start ends the search. With isInnerOffset true,
                                        // a point past its end ends it. Otherwise the search moves
                                        // one curve further back.
                                        var positionOnPrevious = intersection.GetRelativeProjectedPosition(previousSegment);
                                        if (positionOnPrevious < 0.000001 && !isInnerOffset || positionOnPrevious > 0.999999 && isInnerOffset)
                                        {
                                            break;
                                        }
                                    }
                                    iPrevious--;
                                }

                                // Look for the next curve to connect to
                                var iNext = curveToOffset + 1;
                                while (true)
                                {
                                    // The forward search mirrors this, wrapping to 0 only on a
                                    // closed path.
                                    if (iNext >= curves.Count && !editablePath.IsOpened)
                                    {
                                        iNext = 0;
                                    }
                                    if (iNext == curveToOffset || iNext >= curves.Count)
                                    {
                                        break;
                                    }
                                    var nextCurve = curves[iNext];
                                    var nextLine = new Line3D((Point3D) nextCurve.StartPoint.Clone(), (Point3D) nextCurve.EndPoint.Clone()).GetLine2D(reference);
                                    Point2D intersection = null;
                                    if (Line2D.Intersection(line2D, nextLine, out intersection) == LineIntersectionType.UniquePoint && intersection != null)
                                    {
                                        var lineSegment = new Segment2D(line2D.StartPoint, line2D.EndPoint);
                                        var nextSegment = new Segment2D(nextLine.StartPoint, nextLine.EndPoint);
                                        if (intersection.IsOn(nextSegment, 0.01) || intersection.GetRelativeProjectedPosition(nextSegment) < 0.000001)
                                        {
                                            if (intersection.IsOn(lineSegment, 0.01) || intersection.GetRelativeProjectedPosition(lineSegment) > 0.999999)
                                            {
                                                endPoint = intersection.Clone() as Point2D;
                                                // If the new start and end would run against the
                                                // offset line, the end point is dropped and the
                                                // line's own end is kept.
                                                if (startPoint != null)
                                                {
                                                    var connection = new Segment2D(startPoint, endPoint);
                                                    if (Vector2D.AreColinear(line2D.Direction, connection.Direction, 0.0001) &&
                                                        Vector2D.AreOpposite(line2D.Direction, connection.Direction, 0.0001))
                                                    {
                                                        // The connection would reverse the curve
                                                        endPoint = null;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                        var positionOnNext = intersection.GetRelativeProjectedPosition(nextSegment);
                                        // A point before the next curve's start ends any search. A
                                        // point past its end ends it only when isInnerOffset is
                                        // false.
                                        if (positionOnNext > 0.999999 && !isInnerOffset || positionOnNext < 0.000001)
                                        {
                                            break;
                                        }
                                    }
                                    iNext++;
                                }
                            }

                            var lineDirection = line2D.Direction;
                            var newSegment = new Segment2D(line2D.StartPoint, line2D.EndPoint);
                            if (startPoint != null)
                            {
                                newSegment.StartPoint = startPoint;
                            }
                            if (endPoint != null)
                            {
                                newSegment.EndPoint = endPoint;
                            }
                            // Final guard: if the chosen points still reverse the segment, its end
                            // goes back to the offset line's end.
                            if (Vector2D.AreColinear(lineDirection, newSegment.Direction, 0.0001) &&
                                Vector2D.AreOpposite(lineDirection, newSegment.Direction, 0.0001))
                            {
                                newSegment.EndPoint = line2D.EndPoint.Clone() as Point2D;
                            }
                            // The segment is lifted back to 3D at the absolute plane position and
                            // keeps the curve's ObjectData, so the chamfer id stays with it.
                            var newCurve = newSegment.ToCurve3D(Math.Abs(planePosition), reference);
                            newCurve.ObjectData = curve.ObjectData;
                            curves[curveToOffset] = (Segment3D) newCurve.Clone();

                            // Connect the neighbour curves to the new curve
                            if (curves.Count > 1)
                            {
                                // Only the direct list neighbours are reshaped to meet the new
                                // segment, each keeping its ObjectData. On a closed path, the
                                // first and last curves connect across the wrap.
                                if (startPoint != null)
                                {
                                    if (curveToOffset > 0)
                                    {
                                        var previousData = curves[curveToOffset - 1].ObjectData;
                                        curves[curveToOffset - 1] = new Segment3D(curves[curveToOffset - 1].StartPoint, curves[curveToOffset].StartPoint);
                                        curves[curveToOffset - 1].ObjectData = previousData;
                                    }
                                    else if (!Path.IsOpened)
                                    {
                                        var previousData = curves[curves.Count - 1].ObjectData;
                                        curves[curves.Count - 1] = new Segment3D(curves[curves.Count - 1].StartPoint, curves[curveToOffset].StartPoint);
                                        curves[curves.Count - 1].ObjectData = previousData;
                                    }
                                }
                                if (endPoint != null)
                                {
                                    if (curveToOffset < curves.Count - 1)
                                    {
                                        var nextData = curves[curveToOffset + 1].ObjectData;
                                        curves[curveToOffset + 1] = new Segment3D(curves[curveToOffset].EndPoint, curves[curveToOffset + 1].EndPoint);
                                        curves[curveToOffset + 1].ObjectData = nextData;
                                    }
                                    else if (!Path.IsOpened)
                                    {
                                        var nextData = curves[0].ObjectData;
                                        curves[0] = new Segment3D(curves[curveToOffset].EndPoint, curves[0].EndPoint);
                                        curves[0].ObjectData = nextData;
                                    }
                                }
                            }
                        }

                        if (curves != null && curves.Count > 0)
                        {
                            // The real path now gets the rebuilt curves. Arcs are restored at
                            // tolerance 2.0 only if splitting happened and Param.Unpolygonize is
                            // on.
                            Path.Curves = curves;
                            if (polygonized && Param.Unpolygonize)
                            {
                                Path.Unpolygonize(2.0, null);
                            }

                            // We restore the chamfers on the new curves
                            if (Path.ObjectData != null)
                            {
                                // Walks the id list built earlier and re-creates clones of the
                                // removed chamfers on the new curves. Consecutive curves with the
                                // same id and the same edge flag extend the last chamfer on the
                                // part; otherwise a new clone starts. Each list entry is replaced
                                // with the new chamfer id, prefixed for edge curves.
                                if (Path.ObjectData is System.Collections.IList list2)
                                {
                                    if (list2 != null && list2.Count > 0)
                                    {
                                        var previousChamferId = -1;
                                        for (var j = 0; j <= (list2.Count - 1); ++j)
                                        {
                                            var value = list2[j];
                                            if (value == null)
                                            {
                                                // A curve with null data breaks a run, so the next
                                                // chamfered curve starts a new chamfer.
                                                previousChamferId = -1;
                                                continue;
                                            }
                                            var applyBackupToCurve = false;
                                            if (value is int == false)
                                            {
                                                applyBackupToCurve = value.ToString()
                                                    .StartsWith(Param.ObjCurIdPrefix);
                                                var objData = -1;
                                                value = value.ToString()
                                                    .Replace(Param.ObjCurIdPrefix, "");
                                                value = value.ToString()
                                                    .Replace(Param.ObjChaEdgeConnectorPrefix, "");
                                                if (int.TryParse(value.ToString(), out objData))
                                                {
                                                    value = objData;
                                                }
                                            }
                                            if (value is int)
                                            {
                                                // Value is the chamfer id, new chamfer to create
                                                var chamferIdToApply = (int)value;
                                                if (chamferIdToApply > -1)
                                                {
                                                    var chamferToFollow = removedChamfers.Where(c => c.Id == chamferIdToApply).FirstOrDefault();
                                                    if (chamferToFollow != null)
                                                    {
                                                        // Runs continue only for ids above 0, so id 0 always
                                                        // starts a new chamfer. A run is extended on
                                                        // whichever chamfer is last in the part's chamfer
                                                        // list.
                                                        if (previousChamferId > 0 && chamferIdToApply == previousChamferId)
                                                        {
                                                            // We have to add this curve id the previous chamfer defined
                                                            var updateChamfer = part.GetToolings().Chamfers.Last();
                                                            if (updateChamfer != null)
                                                            {
                                                                var curvesIds = updateChamfer.CurvesId;
                                                                if (curvesIds != null && curvesIds.Count > 0)
                                                                {
                                                                    if (updateChamfer.Edge == applyBackupToCurve)
                                                                    {
                                                                        updateChamfer.CurvesId.Add(j);
                                                                        list2[j] = updateChamfer.Id;
                                                                        if (applyBackupToCurve)
                                                                        {
                                                                            list2[j] = Param.ObjCurIdPrefix + updateChamfer.Id.ToString();
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // A change of edge flag inside a run starts a new
                                                                        // clone instead of extending the last one.
                                                                        var newChamfer = (PartChamfer)chamferToFollow.Clone();
                                                                        newChamfer.LeadcutId = Id;
                                                                        newChamfer.Edge = applyBackupToCurve;
                                                                        newChamfer.CurvesId = new List<int>();
                                                                        newChamfer.CurvesId.Add(j);
                                                                        part.AddTooling(newChamfer, -1);
                                                                        previousChamferId = chamferIdToApply;
                                                                        list2[j] = newChamfer.Id;
                                                                        if (applyBackupToCurve)
                                                                        {
                                                                            list2[j] = Param.ObjCurIdPrefix + newChamfer.Id.ToString();
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            var newChamfer = (PartChamfer)chamferToFollow.Clone();
                                                            newChamfer.LeadcutId = Id;
                                                            newChamfer.Edge = applyBackupToCurve;
                                                            newChamfer.CurvesId = new List<int>();
                                                            newChamfer.CurvesId.Add(j);
                                                            part.AddTooling(newChamfer, -1);
                                                            previousChamferId = chamferIdToApply;
                                                            list2[j] = newChamfer.Id;
                                                            if (applyBackupToCurve)
                                                            {
                                                                list2[j] = Param.ObjCurIdPrefix + newChamfer.Id.ToString();
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // The updated list is written back, so curve indices and
                                        // chamfer ids stay aligned for the next edit.
                                        Path.ObjectData = list2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Determines whether the model has solid precision.
        /// </summary>
        /// <returns></returns>
        public override bool HasSolidPrecision()
        {
            // Always false for leadcuts.
            return false;
        }

        /// <summary>
        ///     Gets the item's solids.
        /// </summary>
        /// <returns>A <see cref="List{T}" /> of <see cref="SolidData" />.</returns>
        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            // Geometries are requested at precision 0.01, with the deformed flag passed on. The
            // main leadcut solid is virtual when the tooling status is DoNotMachine. Option shapes
            // are marked as secondary option tooling and are never virtual. All solids are cyan
            // and tagged with this id and the item face.
            var solids = new List<SolidData>();
            var geometries = Get3DGeometries(0.01, null, deformed);
            if (geometries != null && geometries.Count > 0)
            {
                foreach (var geometry in geometries)
                {
                    var solid = new SolidData();
                    var planarSolid = new PlanarSolid(geometry.Solid, false);
                    solid.Solid = planarSolid;
                    solid.ElementData.Type = ElementType.Tooling;
                    solid.ElementData.Subtype = ElementSubtype.LeadcutTooling;
                    solid.ElementData.Precision = PrecisionType.None;
                    solid.ElementData.Id = id;
                    solid.ElementData.IsVirtual = Status == ToolingStatus.DoNotMachine;
                    solid.ElementData.Color = Color.Cyan;
                    solid.ElementData.Face = Face;
                    if (geometry.Type != ValvoNia.Cad.Geometry.GeometryType.Leadcut)
                    {
                        solid.ElementData.Subtype = ElementSubtype.LeadcutOptionTooling;
                        solid.ElementData.IsVirtual = false;
                        solid.ElementData.IsSecondary = true;
                    }
                    solids.Add(solid);
                }
            }
            return solids;
        }


        /// <summary>
        ///     Gets the geometry models.
        /// </summary>
        /// <param name="precision"></param>
        /// <param name="useTransformations"></param>
        /// <param name="get2DGeometries"></param>
        /// <param name="reverseNegativeView"></param>
        /// <returns>A <see cref="List{GraphicsData}" /> property.</returns>
        public override List<Model3D> GetGeometryModels(
            double precision = 0.000001,
            bool useTransformations = true, bool get2DGeometries = false,
            bool reverseNegativeView = false)
        {
            // Returns the main curve model followed by the option models. Both builders run even
            // when the first returns nothing.
            var models = new List<Model3D>();
            var geometries = GetGeometries3D(precision, null, useTransformations, get2DGeometries, reverseNegativeView);
            if (geometries != null && geometries.Count > 0)
            {
                models.AddRange(geometries);
            }
            var otherGeometries = GetOptionsGeometries3D(precision, null, geometries, useTransformations, get2DGeometries, reverseNegativeView);
            if (otherGeometries != null && otherGeometries.Count > 0)
            {
                models.AddRange(otherGeometries);
            }
            return models;
        }

        /// <summary>
        ///     Gets the geometry models.
        /// </summary>
        /// <returns>A <see cref="List{GraphicsData}" /> property.</returns>
        internal List<Model3D> GetGeometries3D(double precision = 0.000001, ProfileItem profileItem = null, bool useTransformations = true,
            bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            // Yields at most one PlanarCurve for the leadcut path. It yields none under the same
            // profile, path and plane conditions that stop the solid builder.
            var models = new List<Model3D>();
            Part part = null;
            if (profileItem == null)
            {
                part = GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }
            var profile = profileItem?.GetProfile();
            if (profile != null)
            {
                if (profile.Type != SectionType.FB)
                {
                    if (path != null)
                    {
                        var editablePath = path;
                        if (editablePath != null)
                        {
                            if (editablePath.Curves?.Count > 0)
                            {
                                if (plane != PartPlane.Unknown)
                                {
                                    var geometry = new PlanarCurve(ValvoNia.Cad.Geometry.GeometryType.Leadcut, Id, "");
                                    geometry.Contour = (Path3D) path.Clone();
                                    // With get2DGeometries, the contour is replaced by the 2D
                                    // projection of the path, lifted at Z 0. If the projection is
                                    // null, the 3D clone stays.
                                    if (get2DGeometries)
                                    {
                                        var path2D = GetGeometryPlane2D(useTransformations, reverseNegativeView, null);
                                        if (path2D != null)
                                        {
                                            geometry.Contour = path2D.ToPath3D(0);
                                        }
                                    }
                                    // The model plane passes through the contour's midpoint and
                                    // uses the part-plane normal.
                                    geometry.Plane = new PlanarSurface(geometry.Contour.MidPoint, Cam3DHelper.GetNormal(plane));
                                    models.Add(geometry);
                                }
                            }
                        }
                    }
                }
            }
            return models;
        }

        /// <summary>
        ///     Gets the geometry models.
        /// </summary>
        /// <returns>A <see cref="List{GraphicsData}" /> property.</returns>
        internal List<Model3D> GetOptionsGeometries3D(double precision = 0.000001, ProfileItem profileItem = null, List<Model3D> geometries = null,
            bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            // Yields one PlanarCurve per non-empty option shape, in GetOptionsGeometries order,
            // under the same guards as the main curve.
            var models = new List<Model3D>();
            var optionsGeometries = GetOptionsGeometries();
            if (optionsGeometries != null)
            {
                if (optionsGeometries.Count > 0)
                {
                    if (profileItem == null)
                    {
                        var part = GetPart();
                        if (part != null)
                        {
                            profileItem = part.GetProfileItem();
                        }
                    }
                    var profile = profileItem?.GetProfile();
                    if (profile != null)
                    {
                        if (profile.Type != SectionType.FB)
                        {
                            if (path != null)
                            {
                                var editablePath = path;
                                if (editablePath?.Curves != null)
                                {
                                    if (editablePath.Curves.Count > 0)
                                    {
                                        if (plane != PartPlane.Unknown)
                                        {
                                            foreach (var optionsGeometry in optionsGeometries)
                                            {
                                                if (optionsGeometry.Item2 != null)
                                                {
                                                    var geometryPath3D = optionsGeometry.Item2;
                                                    if (geometryPath3D?.Curves != null && geometryPath3D.Curves.Count > 0)
                                                    {
                                                        var geometry = new PlanarCurve(optionsGeometry.Item1, Id, "");
                                                        geometry.Contour = (Path3D) optionsGeometry.Item2.Clone();
                                                        if (get2DGeometries)
                                                        {
                                                            // Here the option contour itself is passed for
                                                            // projection, whereas the main curve passes null so
                                                            // that the leadcut path is projected.
                                                            var path2D = GetGeometryPlane2D(useTransformations, reverseNegativeView, geometry.Contour);
                                                            if (path2D != null)
                                                            {
                                                                geometry.Contour = path2D.ToPath3D(0);
                                                            }
                                                        }
                                                        geometry.Plane = new PlanarSurface(geometry.Contour.MidPoint, Cam3DHelper.GetNormal(plane));
                                                        models.Add(geometry);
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
            return models;
        }

        /// <summary>
        ///     Converts to scribing
        /// </summary>
        /// <returns>
        ///     A <see cref="List{T}" /> of <see cref="PartScribing" />
        /// </returns>
        public override List<PartScribing> ConvertToScribing()
        {
            // Produces one cut scribing on the same plane with a clone of the path. Path must not
            // be null here, since it is cloned without a check.
            var list = new List<PartScribing>();
            var scribing = new PartScribing(plane);
            scribing.Path = (Path3D) Path.Clone();
            scribing.Type = PartScribingType.Cut;
            list.Add(scribing);

            return list;
        }

        /// <summary>
        /// Creates the view once and keeps it in the inherited view field for later calls.
        /// </summary>
        public PartLeadcutView GetView()
        {
            if (view == null)
            {
                view = new PartLeadcutView(this);
            }
            return view as PartLeadcutView;
        }

        /// <summary>
        /// Replaces the stored view only when a different object is given. Passing null clears it.
        /// </summary>
        public void SetView(PartLeadcutView view)
        {
            if (view != this.view)
            {
                this.view = view;
            }
        }



        /// <summary>
        ///     Gets the path for production.
        /// </summary>
        public List<List<TorchPoint>> GetPathForProduction(CCam cam = null)
        {
            // Computes torch points by running a LeadcutAnalyzer on this leadcut alone. The
            // analyzer is built from the given CCam, which must be an ICamFile for the cast, or
            // else from the owning part. Returns null when the path is empty or there is no part.
            if (Path3D?.Curves?.Count > 0)
            {
                if (GetPart() != null)
                {
                    LeadcutAnalyzer analyzer = null;
                    if (cam != null)
                    {
                        analyzer = new LeadcutAnalyzer((ICamFile) cam);
                    }
                    else
                    {
                        analyzer = new LeadcutAnalyzer(GetPart());
                    }
                    if (analyzer != null)
                    {
                        // ComputePath3D fills Torches, and that list is returned as the analyzer
                        // holds it.
                        analyzer.ComputePath3D(new List<PartLeadcut> { this });
                        return analyzer.Torches;
                    }
                }
            }
            return null;
        }
    }
}
