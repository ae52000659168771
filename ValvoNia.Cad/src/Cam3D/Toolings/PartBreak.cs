/*
 * Describes an angled end cut on a profile bar through four values: a break type (web, flange or
 * both), the bar end it sits on, and a web angle and a flange angle in degrees. Get3DGeometries
 * extrudes a triangle or quadrilateral drawn on one face into the solid to remove, and GetSolids
 * wraps that solid for display. GetGeometries3D tilts and places a large square to give the
 * cutting plane, which GetGeometryModels returns. ConvertToScribing clips marking lines to the
 * faces of the section. The three builders read dimensions and length from the profile item and
 * return an empty list when there is no profile, the section is Unknown or Plate, the type or side
 * is Unknown, or both angles are zero; ConvertToScribing can be told to allow zero angles. The
 * ApplyTransformation and UpdateTransformation overloads rewrite angles, side and type when the
 * part is mirrored or rotated, and equality and hashing use only the four break fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Geometry;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics;
using System.ComponentModel;
using Jalvavel.Graphics.GraphicsData;
using System.Diagnostics;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Debugger summary of the break's kind, end and both angles; the two "Type=" entries show the
    /// tooling type and the break type.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Type={this.type}, Side={this.side}, WebAngle={this.webAngle}, FlangeAngle={this.flangeAngle}]")]
    public sealed partial class PartBreak : PartTooling,  IEquatable<PartBreak>
    {
        /// <summary>
        /// Open bounds for both cut angles. CheckCutAngle rejects ±90 itself, where the tangent
        /// used for the offsets has no finite value.
        /// </summary>
        public const double MaxCutAngleValue = 90;
        /// <summary>
        /// CheckCutAngle compares with a strict greater-than against this value, so an angle of
        /// exactly −90 fails the check just as +90 does against the upper bound.
        /// </summary>
        public const double MinCutAngleValue = -90;

        /// <summary>
        /// Backing field for Type. It alone decides what Plane returns and which branch of every
        /// geometry and scribing switch runs. The 90° X rotations in ApplyTransformation swap Web
        /// and Flange in it, and no other method here changes it.
        /// </summary>
        private PartBreakType type;
        /// <summary>
        /// The setter stores any value without a check. Because Plane is derived from this field,
        /// setting Type also changes Plane, which is why the Plane setter can do nothing. An
        /// Unknown value makes every geometry and scribing method return an empty list.
        /// </summary>
        public PartBreakType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Backing field for Side, naming the bar end that is cut. Front geometry is built from x =
        /// 0 toward +x and Back geometry from x = length toward −x. Y and XY mirroring swap it
        /// between Front and Back.
        /// </summary>
        private PartBreakSide side;

        /// <summary>
        /// No check is made on assignment. A side left at Unknown makes Get3DGeometries,
        /// GetGeometries3D and ConvertToScribing stop before building anything, because each tests
        /// for it before any offsets are computed.
        /// </summary>
        public PartBreakSide Side
        {
            get
            {
                return this.side;
            }
            set
            {
                this.side = value;
            }
        }

        /// <summary>
        /// Backing field for WebAngle, in degrees. Its tangent times the section height gives the
        /// run of the cut along the bar in the solid and the scribing, and times half the height in
        /// the cutting plane. Its sign picks the outline branch, and the mirror and rotation
        /// methods flip or swap it.
        /// </summary>
        private double webAngle;

        /// <summary>
        /// Marks this property for data binding. Among the four break properties shown here, only
        /// WebAngle carries the attribute.
        /// </summary>
        [Bindable(true)]
        public double WebAngle
        {
            get
            {
                return this.webAngle;
            }
            set
            {
                this.webAngle = value;
            }
        }
        /// <summary>
        /// Backing field for FlangeAngle, in degrees. Its tangent times the section width gives the
        /// run along the bar across the flange; in GetGeometries3D it is multiplied by the
        /// mid-width instead. As with the web angle, its sign chooses the outline and scribing
        /// branches.
        /// </summary>
        private double flangeAngle;

        /// <summary>
        /// Stored without any range check, so a value of ±90 or beyond is accepted here;
        /// CheckCutAngles is the only place in this class that tests the range.
        /// </summary>
        public double FlangeAngle
        {
            get
            {
                return this.flangeAngle;
            }
            set
            {
                this.flangeAngle = value;
            }
        }

        /// <summary>
        /// The plane comes from the break type alone: Web maps to FrontWeb, Flange to TopFlange,
        /// and Both or Unknown map to Unknown. UpdateTransformation uses the Unknown value to pick
        /// out the Both case.
        /// </summary>
        public override PartPlane Plane
        {
            get
            {
                switch (this.type)
                {
                    case PartBreakType.Web:
                        return PartPlane.FrontWeb;
                    case PartBreakType.Flange:
                        return PartPlane.TopFlange;
                    default:
                        // Because Both and Unknown share this value, an Unknown-type break whose
                        // two angles are both non-zero is treated like a Both break by the
                        // UpdateTransformation overloads, which test only Plane and never the type
                        // itself.
                        return PartPlane.Unknown;
                }
            }
            // The setter does nothing, so the plane can only change through Type.
            set
            {
            }
        }

        #region Constructors

        /// <summary>
        /// A new break has Unknown type and side and zero angles. Every geometry and scribing
        /// method returns an empty list for it until type, side and at least one angle are set.
        /// </summary>
        public PartBreak() : base(ToolingType.Break)
        {
            // The base constructor receives ToolingType.Break, and the item type is set here
            // afterwards; the debugger display shows both the item type and the tooling type.
            this.itemType = ItemType.PartBreak;
            this.type = PartBreakType.Unknown;
            this.side = PartBreakSide.Unknown;
            // Zero for both angles is the state in which Get3DGeometries and GetGeometries3D stop
            // before building anything, and ConvertToScribing does too unless it is called with
            // allowZeroAngle set.
            this.webAngle = 0;
            this.flangeAngle = 0;
        }

        /// <summary>
        /// The angles are in degrees. Nothing is range-checked here; CheckCutAngles does that on
        /// request.
        /// </summary>
        public PartBreak(PartBreakType breakType, PartBreakSide breakSide, double breakWebAngle, double breakFlangeAngle) : this()
        {
            // The chained this() call runs first, so the item type and the defaults are set before
            // these four assignments overwrite the break fields with the arguments.
            this.type = breakType;
            this.side = breakSide;
            this.webAngle = breakWebAngle;
            this.flangeAngle = breakFlangeAngle;
        }

        /// <summary>
        /// Copies the base tooling state and then the four break fields.
        /// </summary>
        public PartBreak(PartBreak clone) : base(clone)
        {
            // The source is read through its property getters, which return the same fields. All
            // four values are enums or doubles, so the copy holds its own values and later changes
            // to either break do not affect the other.
            this.type = clone.Type;
            this.side = clone.Side;
            this.webAngle = clone.WebAngle;
            this.flangeAngle = clone.FlangeAngle;
        }

        /// <summary>
        /// Returns the copy through the copy constructor, typed as object to match the base
        /// signature, so callers cast the result back to PartBreak.
        /// </summary>
        public override object Clone()
        {
            return new PartBreak(this);
        }

        #endregion Constructors

        #region Operators

        /// <summary>
        /// Two breaks are equal when type, side and both angles match exactly. Base tooling state
        /// such as the id is not compared. Two nulls are equal; null and non-null are not.
        /// </summary>
        public static bool operator == (PartBreak left, PartBreak right)
        {
            // The null tests use "is null", which does not call this overloaded operator, so the
            // checks do not recurse into ==.
            if (left is null && right is null)
            {
                return true;
            }

            // Only the left side is null here, because the both-null case has already returned
            // true.
            if (left is null)
            {
                return false;
            }

            // Only the right side is null here; left is known to be non-null at this point.
            if (right is null)
            {
                return false;
            }

            // The type is tested first; the side and both angles are compared only when the types
            // match. Two breaks with equal angles and side but types Web and Both are therefore
            // unequal.
            if (left.Type == right.Type)
            {
                // The angles are compared with exact floating-point equality, so 10 and 10.0000001
                // count as different breaks.
                if (left.Side == right.Side &&
                    left.WebAngle == right.WebAngle &&
                    left.FlangeAngle == right.FlangeAngle)
                {
                    return true;
                }
            }

            // Reached when any one of the four compared fields differs.
            return false;
        }
        /// <summary>
        /// Defined as the negation of ==, so it follows the same null rules: two nulls are not
        /// unequal, and a null and a non-null break are.
        /// </summary>
        public static bool operator !=(PartBreak left, PartBreak right)
        {
            return !(left == right);
        }
        #endregion Operators

        #region Methods

        /// <summary>
        /// Delegates to the operator, so a null argument gives false, and the comparison covers the
        /// four break fields only.
        /// </summary>
        public bool Equals(PartBreak other)
        {
            return this == other;
        }
        /// <summary>
        /// Overrides object.Equals so that general equality calls and hashed collections agree with
        /// the == operator on PartBreak.
        /// </summary>
        public override bool Equals(Object other)
        {
            // Any object that is not a PartBreak, including null, compares unequal.
            return ((other is PartBreak) && (this == (PartBreak)other));
        }
        /// <summary>
        /// Mixes the same four fields that == compares, so equal breaks get equal hash codes. All
        /// four fields have public setters and the transformation methods rewrite them, so a break
        /// that changes while held in a hashed collection gets a new hash code from then on.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow instead of throwing when the
            // project enables overflow checking.
            unchecked
            {
                // Each step multiplies the running value by the odd constant 397 and XORs in the
                // next field, so the position of a field in the sequence affects its contribution
                // to the result.
                int hash = this.type.GetHashCode();
                hash = (hash * 397) ^ this.side.GetHashCode();
                hash = (hash * 397) ^ this.webAngle.GetHashCode();
                hash = (hash * 397) ^ this.flangeAngle.GetHashCode();
                return hash;
            }
        }
        /// <summary>
        /// Adds the break fields after the base metadata. Every entry except "Key" is prefixed with
        /// the key value, so several toolings can share one metadata set without their names
        /// colliding.
        /// </summary>
        public override void UpdateMetadata()
        {
            // The base entries are added first and the break entries after them, so the metadata
            // set holds both groups.
            base.UpdateMetadata();

            // Key is converted with ToString for the plain entry, and the same conversion happens
            // implicitly in the string concatenation that builds each prefixed name below.
            this.cam3DMetadata.Add("Key", this.Key.ToString());
            this.cam3DMetadata.Add(Key+"Type", this.Type.ToString());
            this.cam3DMetadata.Add(Key+"Side", this.Side.ToString());
            // The two angles are added as numbers, while type and side are added as their enum
            // names through ToString.
            this.cam3DMetadata.Add(Key+"WebAngle", this.WebAngle);
            this.cam3DMetadata.Add(Key+"FlangeAngle", this.FlangeAngle);
        }
        /// <summary>
        /// Builds the solid removed by the cut. A planar outline on one face is extruded across the
        /// section. The result is empty for Unknown and Plate profiles, for an Unknown type or side,
        /// or when both angles are zero. Without a profile item the part's own item is used.
        /// </summary>
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            // The list starts empty and gains at most one solid below, so callers receive either
            // no entry or exactly one.
            List<PartSolid3D> solids = new List<PartSolid3D>();

            // A given profile item lets a caller build the cut against that item instead of the
            // part's own; only when none is passed is the part's item looked up.
            if (profileItem == null)
            {
                // When GetPart returns null, profileItem stays null, the profile below is null,
                // and the method returns the empty list.
                Part part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            // The null-conditional call keeps a missing item from throwing; the profile is then
            // null and every check below is skipped.
            Profile profile = profileItem?.GetProfile();

            if (profile != null)
            {
                // Unknown and plate sections are never cut by a break.
                if (profile.Type != SectionType.Unknown && profile.Type != SectionType.Plate)
                {
                    if (this.type != PartBreakType.Unknown)
                    {
                        if (this.side != PartBreakSide.Unknown)
                        {
                            // With both angles zero there is no slanted material to remove, so no
                            // solid is produced.
                            if (this.webAngle != 0 || this.flangeAngle != 0)
                            {
                                // The solid takes this tooling's id; GetSolids later writes the id
                                // to the element data of the displayed solid as well.
                                PartSolid3D partSolid3D = new PartSolid3D(GeometryType.Break);
                                partSolid3D.Id = this.Id;

                                // Each case of the switch below adds three or four segments to
                                // this outline, and the check after the switch adds no solid when
                                // it has no curves.
                                Path3D outLine = new Path3D();
                                // This placeholder is replaced once the outline is complete, by
                                // the negated outline normal that becomes the extrusion vector.
                                Vector3D normal = new Vector3D();

                                // The offsets are the run along the bar across the full section.
                                // For example, height 300 at a 45° web angle gives 300, and width
                                // 200 at a 30° flange angle gives about 115.47. Abs keeps the
                                // offsets positive, so the angle signs only choose the branch
                                // below.
                                double horizontalOffset = Math.Abs(profile.GetHeight() * Math.Tan(Geometry.Utility.DegreesToRadians(this.webAngle)));
                                double verticalOffset = Math.Abs(profile.GetWidth() * Math.Tan(Geometry.Utility.DegreesToRadians(this.flangeAngle)));

                                // The half-width places the outline on the outer side of the
                                // section. For BF profiles it becomes width minus half the web
                                // thickness, and for Z profiles the bottom width.
                                double halfWidth = profile.GetWidth() / 2;
                                if (profile.Type == SectionType.BF)
                                {
                                    // For example, width 200 and web thickness 10 give 200 − 5 =
                                    // 195, so the outline sits on the outer face of the section
                                    // rather than at half the width.
                                    halfWidth = profile.GetWidth() - profile.GetWebThickness(false) / 2;
                                }
                                else if (profile.Type == SectionType.Z)
                                {
                                    // The bottom width is used as it stands, not halved as the
                                    // default half-width is.
                                    halfWidth = profile.GetBottomWidth();
                                }

                                // The outline spans y from −halfHeight to +halfHeight; a height of
                                // 300 gives −150 to 150.
                                double halfHeight = profile.GetHeight() / 2;

                                // The length comes from the profile item in use, so a
                                // caller-supplied item also moves the Back end to that item's
                                // length.
                                double length = profileItem.Length;

                                // The Front cut starts at x = 0 and runs toward +x. The Back cut
                                // starts at x = length and runs toward −x. Each outline is a
                                // closed triangle or quadrilateral whose vertex order follows the
                                // angle sign, so the face normal, and with it the extrusion
                                // direction, flips with the sign.
                                switch (this.side)
                                {
                                    case PartBreakSide.Front:
                                        {
                                            switch (this.type)
                                            {
                                                case PartBreakType.Web:
                                                    {
                                                        // A positive web angle puts the triangle's free
                                                        // corner on the −y edge. A zero or negative angle
                                                        // puts it on the +y edge.
                                                        if (this.webAngle > 0)
                                                        {
                                                            // With height 300 and web angle 45, horizontalOffset
                                                            // is 300, so on the z = halfWidth face the
                                                            // triangle's corners in (x, y) are (0, −150), (300,
                                                            // −150) and (0, 150), joined in that order and
                                                            // closed back to the start.
                                                            outLine.Curves.Add(new Segment3D(0, -halfHeight, halfWidth, horizontalOffset, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset, -halfHeight, halfWidth, 0, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, halfWidth, 0, -halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // With web angle −45 the corners in (x, y) are (0,
                                                            // 150), (0, −150) and (300, 150): a triangle of the
                                                            // same size with its free corner on the +y edge.
                                                            // This branch also takes a zero web angle.
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, halfWidth, 0, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, -halfHeight, halfWidth, horizontalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset, halfHeight, halfWidth, 0, halfHeight, halfWidth));
                                                        }
                                                    }
                                                    break;
                                                case PartBreakType.Flange:
                                                    {
                                                        // The flange triangle lies on the top face (y =
                                                        // +halfHeight) and is tilted across z.
                                                        if (this.flangeAngle > 0)
                                                        {
                                                            // With width 200 and flange angle 30, verticalOffset
                                                            // is about 115.47 and the half-width 100, so the
                                                            // corners in (x, z) on the top face are (0, 100),
                                                            // (115.47, 100) and (0, −100).
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, halfWidth, verticalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(verticalOffset, halfHeight, halfWidth, 0, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, -halfWidth, 0, halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // With flange angle −30 the corners in (x, z) are
                                                            // (0, −100), (0, 100) and (115.47, −100), so the
                                                            // free corner moves to the −z edge. A zero flange
                                                            // angle also lands here.
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, -halfWidth, 0, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, halfWidth, verticalOffset, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(verticalOffset, halfHeight, -halfWidth, 0, halfHeight, -halfWidth));
                                                        }
                                                    }
                                                    break;
                                                case PartBreakType.Both:
                                                    {
                                                        // With both angles set, the quadrilateral lies on
                                                        // one flange face: the −y face when the web angle is
                                                        // positive, the +y face otherwise. Its far corner is
                                                        // advanced by horizontalOffset + verticalOffset to
                                                        // combine the two tilts.
                                                        if (this.webAngle > 0 && this.flangeAngle > 0)
                                                        {
                                                            // Both angles positive, on the y = −halfHeight face.
                                                            // With height 300 at 45° and width 200 at 30°, the
                                                            // corners in (x, z) are (0, 100), (0, −100), (300,
                                                            // −100) and (415.47, 100).
                                                            outLine.Curves.Add(new Segment3D(0, -halfHeight, halfWidth, 0, -halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, -halfHeight, -halfWidth, horizontalOffset, -halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset, -halfHeight, -halfWidth, horizontalOffset + verticalOffset, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset + verticalOffset, -halfHeight, halfWidth, 0, -halfHeight, halfWidth));
                                                        }
                                                        else if (this.webAngle < 0 && this.flangeAngle < 0)
                                                        {
                                                            // Both angles negative, on the y = +halfHeight face.
                                                            // The corners in (x, z) are (0, −hw), (0, hw),
                                                            // (horizontalOffset, hw) and (horizontalOffset +
                                                            // verticalOffset, −hw), so the far corner moves to
                                                            // the −z edge.
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, -halfWidth, 0, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, halfWidth, horizontalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset, halfHeight, halfWidth, horizontalOffset + verticalOffset, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset + verticalOffset, halfHeight, -halfWidth, 0, halfHeight, -halfWidth));
                                                        }
                                                        else if (this.webAngle > 0 && this.flangeAngle < 0)
                                                        {
                                                            // Positive web and negative flange, on the y =
                                                            // −halfHeight face. The longer run horizontalOffset
                                                            // + verticalOffset now lies on the −z edge and the
                                                            // shorter one on the +z edge, the reverse of the
                                                            // both-positive case.
                                                            outLine.Curves.Add(new Segment3D(0, -halfHeight, halfWidth, 0, -halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, -halfHeight, -halfWidth, horizontalOffset + verticalOffset, -halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset + verticalOffset, -halfHeight, -halfWidth, horizontalOffset, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset, -halfHeight, halfWidth, 0, -halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // This branch takes every remaining sign
                                                            // combination, including a negative web with a
                                                            // positive flange and any case where one angle is
                                                            // zero. It is on the y = +halfHeight face, with the
                                                            // longer run on the +z edge.
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, -halfWidth, 0, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(0, halfHeight, halfWidth, horizontalOffset + verticalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset + verticalOffset, halfHeight, halfWidth, horizontalOffset, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(horizontalOffset, halfHeight, -halfWidth, 0, halfHeight, -halfWidth));
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                    case PartBreakSide.Back:
                                        {
                                            switch (this.type)
                                            {
                                                case PartBreakType.Web:
                                                    {
                                                        if (this.WebAngle > 0)
                                                        {
                                                            // On the Back end a positive web angle puts the free
                                                            // corner on the +y edge, where the Front case puts
                                                            // it on −y. With length 6000 and horizontalOffset
                                                            // 300 the corners in (x, y) are (6000, 150), (5700,
                                                            // 150) and (6000, −150).
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length - horizontalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, halfWidth, length, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, -halfHeight, halfWidth, length, halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // A zero or negative web angle on the Back end puts
                                                            // the free corner on the −y edge: (length, −hh),
                                                            // (length, hh) and (length − horizontalOffset, −hh).
                                                            outLine.Curves.Add(new Segment3D(length, -halfHeight, halfWidth, length, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length - horizontalOffset, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - horizontalOffset, -halfHeight, halfWidth, length, -halfHeight, halfWidth));
                                                        }
                                                    }
                                                    break;
                                                case PartBreakType.Flange:
                                                    {
                                                        if (this.flangeAngle > 0)
                                                        {
                                                            // A positive flange angle on the Back end puts the
                                                            // free corner on the −z edge of the top face, the
                                                            // opposite of the Front case. With length 6000 and
                                                            // verticalOffset 115.47 the corners in (x, z) are
                                                            // (6000, −100), (5884.53, −100) and (6000, 100).
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, -halfWidth, length - verticalOffset, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - verticalOffset, halfHeight, -halfWidth, length, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length, halfHeight, -halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // A zero or negative flange angle on the Back end
                                                            // puts the free corner on the +z edge: (length, hw),
                                                            // (length, −hw) and (length − verticalOffset, hw).
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, -halfWidth, length - verticalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - verticalOffset, halfHeight, halfWidth, length, halfHeight, halfWidth));
                                                        }
                                                    }
                                                    break;
                                                case PartBreakType.Both:
                                                    {
                                                        if (this.WebAngle > 0 && this.flangeAngle > 0)
                                                        {
                                                            // Both angles positive on the Back end, drawn on the
                                                            // y = +halfHeight face, the opposite face from the
                                                            // Front case. The longer run length −
                                                            // (horizontalOffset + verticalOffset) is on the −z
                                                            // edge and length − horizontalOffset on the +z edge.
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, -halfWidth, length - (horizontalOffset + verticalOffset), halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - (horizontalOffset + verticalOffset), halfHeight, -halfWidth, length - horizontalOffset, halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, halfWidth, length, halfHeight, halfWidth));
                                                        }
                                                        else if (this.webAngle < 0 && this.flangeAngle < 0)
                                                        {
                                                            // Both angles negative on the Back end, on the y =
                                                            // −halfHeight face. The longer run is on the +z edge
                                                            // and the shorter one on the −z edge.
                                                            outLine.Curves.Add(new Segment3D(length, -halfHeight, -halfWidth, length, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, -halfHeight, halfWidth, length - (horizontalOffset + verticalOffset), -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - (horizontalOffset + verticalOffset), -halfHeight, halfWidth, length - horizontalOffset, -halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - horizontalOffset, -halfHeight, -halfWidth, length, -halfHeight, -halfWidth));
                                                        }
                                                        else if (this.webAngle > 0 && this.flangeAngle < 0)
                                                        {
                                                            // Positive web with negative flange on the Back end,
                                                            // on the y = +halfHeight face; the shorter run is on
                                                            // the −z edge and the longer one on the +z edge.
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, halfHeight, -halfWidth, length - horizontalOffset, halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, -halfWidth, length - (horizontalOffset + verticalOffset), halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - (horizontalOffset + verticalOffset), halfHeight, halfWidth, length, halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // The remaining sign combinations on the Back end,
                                                            // including a single zero angle, on the y =
                                                            // −halfHeight face, with the shorter run on +z and
                                                            // the longer one on −z.
                                                            outLine.Curves.Add(new Segment3D(length, -halfHeight, -halfWidth, length, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length, -halfHeight, halfWidth, length - horizontalOffset, -halfHeight, halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - horizontalOffset, -halfHeight, halfWidth, length - (horizontalOffset + verticalOffset), -halfHeight, -halfWidth));
                                                            outLine.Curves.Add(new Segment3D(length - (horizontalOffset + verticalOffset), -halfHeight, -halfWidth, length, -halfHeight, -halfWidth));
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                }

                                // The outline normal is negated so that the extrusion points into
                                // the section, not away from it.
                                if (outLine != null && outLine.Curves.Count > 0)
                                {
                                    // Each case below multiplies the length of this vector by the
                                    // extrusion distance, so the extrusion equals that distance
                                    // when GetNormal returns a unit vector.
                                    normal = outLine.GetNormal() * -1;
                                    // If the type matches none of the cases below, offset stays 0
                                    // and the vector is used without scaling.
                                    double offset = 0;
                                    switch (this.type)
                                    {
                                        // A web cut is drawn on the z = +halfWidth face, so it is
                                        // extruded the full profile width.
                                        case PartBreakType.Web:
                                            {
                                                // For example, a width of 200 gives an extrusion of
                                                // 200 away from the z = +halfWidth face, through the
                                                // section.
                                                offset = profile.GetWidth();
                                                normal.Length *= offset;
                                            }
                                            break;
                                        // A flange cut is drawn on the top face, so it is extruded
                                        // the full height.
                                        case PartBreakType.Flange:
                                            {
                                                // For example, a height of 300 gives an extrusion of
                                                // 300 down from the y = +halfHeight face.
                                                offset = profile.GetHeight();
                                                normal.Length *= offset;
                                            }
                                            break;
                                        // For Both, the outline lies on a flange face, so the
                                        // extrusion must follow the web tilt. The length becomes
                                        // H/cos(web); for example, 300 at 45° gives about 424.3.
                                        // The direction is leaned in x by sin|web| (away from the
                                        // end on Front, toward it on Back) and its y part is
                                        // scaled by cos|web| before the length is set.
                                        case PartBreakType.Both:
                                            {
                                                // Cosine is even, so the sign of the web angle does
                                                // not change this length; at 30° it is 300 / 0.866 ≈
                                                // 346.41. Near ±90 the cosine approaches zero and
                                                // the length grows without bound.
                                                offset = profile.GetHeight() / Math.Cos(Geometry.Utility.DegreesToRadians(this.webAngle));

                                                // At 45° the sine is about 0.707, so on the Front
                                                // the x part is reduced by 0.707 and on the Back it
                                                // is increased by 0.707.
                                                if (this.side == PartBreakSide.Front)
                                                    normal.X -= Math.Sin(Geometry.Utility.DegreesToRadians(Math.Abs(this.webAngle)));
                                                else
                                                    normal.X += Math.Sin(Geometry.Utility.DegreesToRadians(Math.Abs(this.webAngle)));

                                                // At 45° the y part is multiplied by about 0.707,
                                                // and at 0° it is left unchanged.
                                                normal.Y *= Math.Cos(Geometry.Utility.DegreesToRadians(Math.Abs(this.webAngle)));

                                                // The scaling comes after the lean and the y change,
                                                // so it multiplies the length of the already-leaned
                                                // vector.
                                                normal.Length *= offset;
                                            }
                                            break;
                                    }

                                    // Rounding happens after scaling, so the stored extrusion
                                    // vector is rounded at its final length.
                                    outLine.Round(precision);
                                    // The normal is rounded with an extra true argument that the
                                    // outline call does not take; both are rounded only after
                                    // scaling.
                                    normal.Round(precision, true);
                                    // The outline becomes the face, and the normal is converted to
                                    // a segment and wrapped in a path; the face together with this
                                    // path describes the swept solid.
                                    partSolid3D.Solid.Face = new Face3D(outLine);
                                    partSolid3D.Solid.Extrusion = new Path3D((Segment3D)normal, true);

                                    // This is the only place a solid is added to the list.
                                    solids.Add(partSolid3D);
                                }
                            }
                        }
                    }
                }
            }

            return solids;
        }
        /// <summary>
        /// Break solids never carry a precision flag; see PrecisionType.None in GetSolids.
        /// </summary>
        public override bool HasSolidPrecision()
        {
            return false;
        }
        /// <summary>
        /// Wraps each cut solid as a red tooling element. The element is virtual when the tooling
        /// is marked DoNotMachine, so it is shown but not machined. The solids are built at a fixed
        /// precision of 0.01.
        /// </summary>
        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            // One SolidData is made for each PartSolid3D, in the same order; when no geometry is
            // built, the result is an empty list.
            List<SolidData> solidDataList = new List<SolidData>();

            // The call passes the fixed precision 0.01, no profile item, so the part's own item is
            // used, and the deformed flag.
            List<PartSolid3D> solid3DArray = this.Get3DGeometries(0.01, null, deformed);
            if (solid3DArray != null && solid3DArray.Count > 0)
            {
                foreach (PartSolid3D solid3D in solid3DArray)
                {
                    SolidData solidData = new SolidData();
                    // Each cut solid description is turned into an ExtrudedSolid, which becomes
                    // the displayed solid.
                    ExtrudedSolid solid = new ExtrudedSolid(solid3D.Solid);
                    solidData.Solid = solid;
                    // The virtual flag is taken from the current status on each call, so a status
                    // change appears the next time GetSolids runs.
                    solidData.ElementData.IsVirtual = this.status == ToolingStatus.DoNotMachine;
                    solidData.ElementData.Id = this.id;
                    // Break tooling is always shown in red, whatever its status.
                    solidData.ElementData.Color = Color.Red;
                    solidData.ElementData.Type = ElementType.Tooling;
                    solidData.ElementData.Precision = PrecisionType.None;
                    solidData.ElementData.Subtype = ElementSubtype.BreakTooling;
                    // The face comes from the base tooling state, not from the break type or
                    // plane.
                    solidData.ElementData.Face = this.Face;

                    solidDataList.Add(solidData);
                }
            }

            return solidDataList;
        }

        // Model 3D
        public override List<Model3D> GetGeometryModels(double precision = 1e-06, bool useTransformations = true,
            bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            // The cutting planes from GetGeometries3D are returned as models; with no usable
            // profile or an empty break the list is empty.
            List<Model3D> model3DList = new List<Model3D>();

            // No profile item is passed, so the plane is built against the part's own profile
            // item.
            List<PlanarCurve> geometries3DArray = this.GetGeometries3D(precision);
            if (geometries3DArray != null && geometries3DArray.Count > 0)
            {
                model3DList.AddRange(geometries3DArray);
            }

            return model3DList;
        }
        /// <summary>
        /// Builds the cutting plane of the break: a large square in the section plane, moved to the
        /// cut position and rotated by the two angles. The conditions for an empty result are the
        /// same as in Get3DGeometries.
        /// </summary>
        internal List<PlanarCurve> GetGeometries3D(double precision = 1e-06, ProfileItem profileItem = null)
        {
            double middleWidth;
            double horizontalOffset;
            double verticalOffset;
            double halfHeight;
            double length;
            Path3D outLine;
            Transformation3D transformation;
            PlanarSurface planarSurface;
            Vector3D planeNormal;
            Point3D planeOrigin;
            PartBreakSide cutBreakSide;

            // At most one PlanarCurve is added below, so the list holds either no plane or exactly
            // one.
            List<PlanarCurve> geometries3D = new List<PlanarCurve>();

            // The part stays null when a profile item is passed in, because it is looked up only
            // to find an item.
            Part part = null;
            if (profileItem == null)
            {
                part = this.GetPart();
                if (part != null)
                {
                    profileItem = part.GetProfileItem();
                }
            }

            Profile profile = profileItem?.GetProfile();

            if (profile != null)
            {
                if (profile.Type != SectionType.Unknown && profile.Type != SectionType.Plate)
                {
                    if (this.type != PartBreakType.Unknown)
                    {
                        if (this.side != PartBreakSide.Unknown)
                        {
                            if (this.webAngle != 0 || this.flangeAngle != 0)
                            {
                                // The curve takes the break geometry type and this tooling's id,
                                // like the solid in Get3DGeometries.
                                PlanarCurve planarCurve = new PlanarCurve(GeometryType.Break, this.Id, "");

                                // Analysis
                                middleWidth = profile.GetWidth() / 2;

                                if (profile.Type == SectionType.BF)
                                {
                                    middleWidth = profile.GetWidth() - profile.GetWebThickness(false) / 2;
                                }
                                else if (profile.Type == SectionType.Z)
                                {
                                    middleWidth = profile.GetBottomWidth();
                                }

                                halfHeight = profile.GetHeight() / 2;
                                // Unlike Get3DGeometries, these offsets use half the height and
                                // the mid-width, which places the plane through the centre of the
                                // section. For example, height 300 at a 45° web angle gives 150.
                                horizontalOffset = Math.Abs(halfHeight * Math.Tan(Geometry.Utility.DegreesToRadians(this.webAngle)));
                                // With a mid-width of 100 at a 30° flange angle this gives about
                                // 57.74, half of the 115.47 that the solid uses for a width of
                                // 200.
                                verticalOffset = Math.Abs(middleWidth * Math.Tan(Geometry.Utility.DegreesToRadians(this.flangeAngle)));
                                length = profileItem.Length;
                                // The side is copied once, so every branch of the transformation
                                // below reads the same value.
                                cutBreakSide = this.side;

                                // Outline
                                outLine = new Path3D();
                                // The square is 3× the half-section in y and z, so it still covers
                                // the whole section after being tilted by angles just short of
                                // ±90°.
                                outLine.Curves.Add(new Segment3D(new Point3D(0, -3 * halfHeight, -3 * middleWidth), new Point3D(0, 3 * halfHeight, -3 * middleWidth)));
                                outLine.Curves.Add(new Segment3D(new Point3D(0, -3 * halfHeight, 3 * middleWidth), new Point3D(0, -3 * halfHeight, -3 * middleWidth)));
                                outLine.Curves.Add(new Segment3D(new Point3D(0, 3 * halfHeight, 3 * middleWidth), new Point3D(0, -3 * halfHeight, 3 * middleWidth)));
                                outLine.Curves.Add(new Segment3D(new Point3D(0, 3 * halfHeight, -3 * middleWidth), new Point3D(0, 3 * halfHeight, 3 * middleWidth)));

                                // Transformation
                                transformation = new Transformation3D();

                                // The translation is composed first and the rotations after it.
                                // Changing the order of these products moves the plane to a
                                // different position.
                                if (cutBreakSide == PartBreakSide.Front)
                                {
                                    // For example, a 45° web angle on height 300 with no flange
                                    // angle gives horizontalOffset 150, so the Front plane is
                                    // moved 150 along x.
                                    transformation *= new Translation3D(new Vector3D(horizontalOffset + verticalOffset, 0, 0));
                                }
                                else if (cutBreakSide == PartBreakSide.Back)
                                {
                                    // With length 6000 and the same offset of 150, the Back plane
                                    // is moved to x = 5850, so both ends are measured inward from
                                    // their own end.
                                    transformation *= new Translation3D(new Vector3D(length - (horizontalOffset + verticalOffset), 0, 0));
                                }

                                // Angles within precision of zero add no rotation.
                                if (Math.Abs(this.webAngle) > precision)
                                {
                                    // Rotating about Z tilts the plane within the x-y plane, the
                                    // plane in which the web outline of Get3DGeometries lies.
                                    transformation *= new Rotation3D(Vector3D.AxisZ, Geometry.Utility.DegreesToRadians(this.webAngle));
                                }
                                if (Math.Abs(this.flangeAngle) > precision)
                                {
                                    // Rotating about Y tilts the plane within the x-z plane, the
                                    // plane in which the flange outline of Get3DGeometries lies.
                                    transformation *= new Rotation3D(Vector3D.AxisY, Geometry.Utility.DegreesToRadians(this.flangeAngle));
                                }

                                // Acos(-1) is π. On the Front end the plane is turned half a
                                // revolution about Y, which makes its normal point out of the bar
                                // at that end.
                                if (cutBreakSide == PartBreakSide.Front)
                                {
                                    transformation *= new Rotation3D(Vector3D.AxisY, System.Math.Acos(-1));
                                }

                                // Update Plane Normal and Origin
                                outLine.TransformBy(transformation);

                                // A square from four straight segments is expected to be planar.
                                // If the planarity test still fails, the normal falls back to −X.
                                if (outLine.IsPlanar(out planarSurface))
                                {
                                    // The normal of the transformed square becomes the normal of
                                    // the stored plane.
                                    planeNormal = planarSurface.Normal;
                                }
                                else
                                {
                                    planeNormal = Vector3D.NegativeAxisX;
                                }
                                // The plane origin is the image of the point (0,0,0) under the
                                // same transformation, so it lies on the cutting plane at the bar
                                // axis.
                                planeOrigin = new Point3D();
                                planeOrigin.TransformBy(transformation.Matrix);

                                // The plane and its bounded square are stored together, so a
                                // caller gets both the plane itself and the contour that limits
                                // it.
                                planarCurve.Plane = new PlanarSurface(planeOrigin, planeNormal);
                                planarCurve.Contour = outLine;

                                geometries3D.Add(planarCurve);
                            }
                        }
                    }
                }
            }

            return geometries3D;
        }
        // Common
        public override void ApplyTransformation(SymmetryType symmetry)
        {
            // This local shadows the field and only holds the side before the swap.
            PartBreakSide side = new PartBreakSide();
            // Base handling runs first, and then the break's own angles and side are changed.
            base.ApplyTransformation(symmetry);

            switch (symmetry)
            {
                // X mirroring negates both angles and keeps the side; web 10 and flange −20 become
                // web −10 and flange 20.
                case SymmetryType.SymmetryX:
                    {
                        this.webAngle *= -1;
                        this.flangeAngle *= -1;
                    }
                    break;
                // Y mirroring negates only the web angle and swaps Front and Back. An Unknown side
                // stays Unknown here, unlike in UpdateTransformation, which turns it into Front.
                case SymmetryType.SymmetryY:
                    {
                        this.webAngle *= -1;

                        side = this.side;

                        if (side == PartBreakSide.Front)
                        {
                            this.side = PartBreakSide.Back;
                        }
                        else if (side == PartBreakSide.Back)
                        {
                            this.side = PartBreakSide.Front;
                        }
                    }
                    break;
                // XY mirroring negates only the flange angle and swaps the side in the same way as
                // the Y case; the web angle is kept.
                case SymmetryType.SymmetryXY:
                    {
                        this.flangeAngle *= -1;

                        side = this.side;

                        if (side == PartBreakSide.Front)
                        {
                            this.side = PartBreakSide.Back;
                        }
                        else if (side == PartBreakSide.Back)
                        {
                            this.side = PartBreakSide.Front;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Updates the break after the part is rotated about X. L profiles are skipped entirely.
        /// For every X rotation, the web angle becomes minus the old flange angle and the flange
        /// angle becomes the old web angle. For example, web 10 and flange 20 become web −20 and
        /// flange 10.
        /// </summary>
        public override void ApplyTransformation(RotationType rotation)
        {
            // When GetPart returns null, the method changes nothing.
            Part part = this.GetPart();

            // For an L section neither the angles nor the type change under any rotation.
            if (part != null && part.GetProfile().Type != SectionType.L)
            {
                switch (rotation)
                {
                    case RotationType.RotationX90Positive:
                    case RotationType.RotationX90Negative:
                    // The 180° rotation shares the angle swap with the 90° rotations, so applying
                    // it twice turns web 10 and flange 20 into web −20 and flange 10, and then
                    // into web −10 and flange −20.
                    case RotationType.RotationX180Positive:
                        {
                            double oldWebValue = this.WebAngle;
                            this.webAngle = -this.flangeAngle;
                            this.flangeAngle = oldWebValue;
                        }
                        break;
                }

                // Only the 90° rotations swap Web and Flange; Both and Unknown keep their type.
                // The 180° rotations swap the angles but keep the type.
                PartBreakType oldType = this.Type;

                switch (rotation)
                {
                    case RotationType.RotationX90Positive:
                        {
                            // Both and Unknown fall to the default and keep their type.
                            switch (oldType)
                            {
                                case PartBreakType.Web:
                                    this.type = PartBreakType.Flange;
                                    break;
                                case PartBreakType.Flange:
                                    this.type = PartBreakType.Web;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    // The negative 90° rotation maps the types the same way as the positive one,
                    // and its angle change above is the same as well.
                    case RotationType.RotationX90Negative:
                        {
                            switch (oldType)
                            {
                                case PartBreakType.Web:
                                    this.type = PartBreakType.Flange;
                                    break;
                                case PartBreakType.Flange:
                                    this.type = PartBreakType.Web;
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                }
            }
        }

        // Model 3D
        public override void UpdateTransformation(RotationType rotation)
        {
            // None and every value other than RotationX180Positive leave the break unchanged.
            if (rotation != RotationType.None)
            {
                switch (rotation)
                {
                    case RotationType.RotationX180Positive:
                        {
                            // Nothing in this case changes the type, and Plane is derived from the
                            // type, so at most one of the three branches runs.
                            if (this.Plane == PartPlane.FrontWeb)
                            {
                                // Angles within 0.000001 of zero are left as they are. Unlike
                                // ApplyTransformation for the same rotation, which swaps the two
                                // angles, this only negates.
                                if (Math.Abs(this.webAngle) > 0.000001)
                                    this.webAngle *= -1;
                            }
                            if (this.Plane == PartPlane.TopFlange)
                            {
                                if (Math.Abs(this.flangeAngle) > 0.000001)
                                    this.flangeAngle *= -1;
                            }

                            // For Both, the angles are negated only when both are non-zero; web 15
                            // with flange 0 stays as it is.
                            if (this.Plane == PartPlane.Unknown)
                            {
                                if (Math.Abs(this.webAngle) > 0.000001 && Math.Abs(this.flangeAngle) > 0.000001)
                                {
                                    this.webAngle *= -1;
                                    this.flangeAngle *= -1;
                                }
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Sign changes for mirroring, keyed on the plane derived from the type. Y and XY symmetry
        /// always swap the end, and an Unknown side becomes Front here. For Both, the angle change
        /// happens only when both angles are non-zero.
        /// </summary>
        public override void UpdateTransformation(SymmetryType symmetry)
        {
            if (symmetry != SymmetryType.None)
            {
                switch (symmetry)
                {
                    // The X case changes the angles in the same way as the 180° X rotation in the
                    // other overload and leaves the side alone.
                    case SymmetryType.SymmetryX:
                        {
                            if (this.Plane == PartPlane.FrontWeb)
                            {
                                if (Math.Abs(this.webAngle) > 0.000001)
                                    this.webAngle *= -1;
                            }
                            if (this.Plane == PartPlane.TopFlange)
                            {
                                if (Math.Abs(this.flangeAngle) > 0.000001)
                                    this.flangeAngle *= -1;
                            }

                            if (this.Plane == PartPlane.Unknown)
                            {
                                if (Math.Abs(this.webAngle) > 0.000001 && Math.Abs(this.flangeAngle) > 0.000001)
                                {
                                    this.webAngle *= -1;
                                    this.flangeAngle *= -1;
                                }
                            }
                        }
                        break;

                    // In Y mirroring the flange angle is kept for every plane; a Flange break only
                    // has its side swapped.
                    case SymmetryType.SymmetryY:
                        {
                            if (this.Plane == PartPlane.FrontWeb)
                            {
                                if (Math.Abs(this.webAngle) > 0.000001)
                                    this.webAngle *= -1;
                            }

                            if (this.Plane == PartPlane.Unknown)
                            {
                                // For Both, only the web angle is negated, and only when both
                                // angles are non-zero.
                                if (Math.Abs(this.webAngle) > 0.000001 && Math.Abs(this.flangeAngle) > 0.000001)
                                    this.webAngle *= -1;
                            }

                            // The side swap here does not test the type or the angles, so calling
                            // the Y case twice returns a Front or Back break to its original side.
                            this.side = this.side == PartBreakSide.Front ? PartBreakSide.Back : PartBreakSide.Front;
                        }
                        break;

                    case SymmetryType.SymmetryXY:
                        {
                            // XY mirroring negates only the flange angle for a Flange break and
                            // leaves a Web break's angles alone.
                            if (this.Plane == PartPlane.TopFlange)
                            {
                                if (Math.Abs(this.flangeAngle) > 0.000001)
                                    this.flangeAngle *= -1;
                            }
                            if (this.Plane == PartPlane.Unknown)
                            {
                                // For Both, the flange angle is negated only when both angles are
                                // non-zero; the side swap below happens in every case.
                                if (Math.Abs(this.webAngle) > 0.000001 && Math.Abs(this.flangeAngle) > 0.000001)
                                    this.flangeAngle *= -1;
                            }
                            // As in the Y case, Front becomes Back and any other side becomes
                            // Front.
                            this.side = this.side == PartBreakSide.Front ? PartBreakSide.Back : PartBreakSide.Front;
                        }
                        break;
                }
            }
        }

        // Methods
        public List<PartScribing> ConvertToScribing(bool allowZeroAngle, bool allSides = false)
        {
            // All offsets start at 0; the four side offsets stay 0 when no web tooling face is
            // found, so web lines then sit at the end itself.
            double horizontalOffset = 0;
            double verticalOffset = 0;
            double halfWidth = 0;
            double halfHeight = 0;
            double length = 0d;
            double positiveSideOffset = 0;
            double negativeSideOffset = 0;
            double positiveSideTotalOffset = 0;
            double negativeSideTotalOffset = 0;

            List<Face3D> toolingFaces = null;
            List<Face3D> webFaces = null;

            // The gap is passed to GetToolingFaces. Zero-angle marking uses 0 so that a square
            // line reaches the face edges.
            double gap = Param.ToolingEdgeGap;
            if (allowZeroAngle)
                gap = 0;

            // Each clipped piece of a line adds one scribing, so the count depends on how many
            // pieces the faces return.
            List<PartScribing> partScribingList = new List<PartScribing>();

            ProfileItem profileItem = null;

            // Only the part's own profile item is used; unlike the geometry methods, this method
            // takes no item argument.
            Part part = this.GetPart();
            if (part != null)
            {
                profileItem = part.GetProfileItem();
            }

            Profile profile = profileItem?.GetProfile();

            if (profile != null)
            {
                if (profile.Type != SectionType.Unknown && profile.Type != SectionType.Plate)
                {
                    // Only I, B, M, L and U sections get scribing. Other known sections, among
                    // them BF and Z, which Get3DGeometries adjusts for, return an empty list.
                    if (profile.Type == SectionType.I ||
                        profile.Type == SectionType.B ||
                        profile.Type == SectionType.M ||
                        profile.Type == SectionType.L ||
                        profile.Type == SectionType.U)
                    {
                        if (this.type != PartBreakType.Unknown)
                        {
                            if (this.side != PartBreakSide.Unknown)
                            {
                                // With allowZeroAngle the zero check is bypassed, so a break whose
                                // two angles are zero still reaches the branches below and
                                // produces square lines.
                                if ((this.webAngle != 0 || this.flangeAngle != 0) || allowZeroAngle)
                                {
                                    // Analysis
                                    horizontalOffset = ValvoNia.Base.Tools.Math.Round(Math.Abs(profile.GetHeight() * Math.Tan(Geometry.Utility.DegreesToRadians(this.webAngle))), 2, false);
                                    verticalOffset = ValvoNia.Base.Tools.Math.Round(Math.Abs(profile.GetWidth() * Math.Tan(Geometry.Utility.DegreesToRadians(this.flangeAngle))), 2, false);

                                    // BF and Z never reach this point, so the half-width is always
                                    // half the width, with no per-section adjustment.
                                    halfWidth = profile.GetWidth() / 2;
                                    halfHeight = profile.GetHeight() / 2;
                                    length = profileItem.Length;

                                    // Flange offsets at the web position
                                    webFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);
                                    if (webFaces != null && webFaces.Count > 0)
                                    {
                                        // Only the first face is read, and from it only the z of
                                        // the start of the first curve of its outline.
                                        double webPosition = webFaces[0].Outline.Curves[0].StartPoint.Z;

                                        // The flange offset is split in proportion to the web
                                        // position. With offset 100, width 200 and web at z = 0,
                                        // both sides get 50. With the web at z = 50, they get 75
                                        // and 25. The total adds the web offset. When no web face
                                        // is found, all four values stay 0.
                                        positiveSideOffset = verticalOffset / 2 * (1 + 2 * webPosition / profile.GetWidth());
                                        negativeSideOffset = verticalOffset / 2 * (1 - 2 * webPosition / profile.GetWidth());
                                        positiveSideTotalOffset = horizontalOffset + positiveSideOffset;
                                        negativeSideTotalOffset = horizontalOffset + negativeSideOffset;
                                    }

                                    // This local copies the field so the branches below read one
                                    // fixed side value.
                                    PartBreakSide side = this.side;

                                    if (side == PartBreakSide.Front)
                                    {
                                        switch (this.type)
                                        {
                                            case PartBreakType.Web:
                                                {
                                                    // A zero web angle with allowZeroAngle takes this
                                                    // branch, which gives a square line at x = 0.
                                                    if (this.webAngle > 0 || (this.webAngle == 0 && allowZeroAngle))
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // The web line runs from the bottom edge at
                                                        // horizontalOffset to the top edge at x = 0, the
                                                        // same diagonal as the solid outline.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset, -halfHeight, halfWidth, 0, halfHeight, halfWidth));

                                                        // Each call fetches the faces of one plane, using
                                                        // the full item length and the gap chosen above.
                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                // The segment is clipped to each tooling face. One
                                                                // scribing is created per clipped piece, and it
                                                                // holds a clone so it does not share the path with
                                                                // the face.
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        // Each scribing is tagged with the plane whose faces
                                                                        // clipped it, here the front web.
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        // Every scribing made by this method has the Cut
                                                                        // type.
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The straight line across the bottom flange is
                                                        // placed where the web diagonal reaches it.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset, -halfHeight, halfWidth, horizontalOffset, -halfHeight, -halfWidth));

                                                        // With horizontalOffset 300, this line crosses the
                                                        // bottom flange at x = 300, from z = +halfWidth to z
                                                        // = −halfWidth.
                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // The top flange is only touched at x = 0, so its
                                                        // square line is added only on request.
                                                        if (allSides)
                                                        {
                                                            //Tooling Surface
                                                            contour = new Path3D();
                                                            // The square line sits at x = 0 across the top
                                                            // flange, where the web diagonal ends.
                                                            contour.Curves.Add(new Segment3D(0, halfHeight, halfWidth, 0, halfHeight, -halfWidth));

                                                            toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                            if (toolingFaces != null && toolingFaces.Count > 0)
                                                            {
                                                                foreach (var toolingFace in toolingFaces)
                                                                {
                                                                    var facePaths = toolingFace.GetInternalPaths(contour);

                                                                    if (facePaths != null && facePaths.Count > 0)
                                                                    {
                                                                        foreach (var facePath in facePaths)
                                                                        {
                                                                            PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                            partScribing.Path = (Path3D)facePath.Clone();
                                                                            partScribing.Type = PartScribingType.Cut;
                                                                            partScribingList.Add(partScribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // This branch is reached for a negative web angle,
                                                        // and also for a zero web angle without
                                                        // allowZeroAngle when the flange angle is non-zero.
                                                        // The diagonal runs from the top edge at
                                                        // horizontalOffset to the bottom edge at x = 0.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset, halfHeight, halfWidth, 0, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The top flange gets the straight line here,
                                                        // because in this branch the diagonal meets the top
                                                        // edge at horizontalOffset.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset, halfHeight, halfWidth, horizontalOffset, halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (allSides)
                                                        {
                                                            //Tooling Surface
                                                            contour = new Path3D();
                                                            // With allSides, the bottom flange gets a square
                                                            // line at x = 0, where this diagonal ends.
                                                            contour.Curves.Add(new Segment3D(0, -halfHeight, halfWidth, 0, -halfHeight, -halfWidth));

                                                            toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                            if (toolingFaces != null && toolingFaces.Count > 0)
                                                            {
                                                                foreach (var toolingFace in toolingFaces)
                                                                {
                                                                    var facePaths = toolingFace.GetInternalPaths(contour);

                                                                    if (facePaths != null && facePaths.Count > 0)
                                                                    {
                                                                        foreach (var facePath in facePaths)
                                                                        {
                                                                            PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                            partScribing.Path = (Path3D)facePath.Clone();
                                                                            partScribing.Type = PartScribingType.Cut;
                                                                            partScribingList.Add(partScribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            case PartBreakType.Flange:
                                                {
                                                    if (this.flangeAngle > 0 || (this.flangeAngle == 0 && allowZeroAngle))
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // With width 200 and flange angle 30 the line runs
                                                        // from z = −100 at x = 0 to z = 100 at x = 115.47
                                                        // across the top flange.
                                                        contour.Curves.Add(new Segment3D(0, halfHeight, -halfWidth, verticalOffset, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The flange cut crosses the web at the position
                                                        // shifted by positiveSideOffset, so the web gets a
                                                        // straight vertical line there.
                                                        contour.Curves.Add(new Segment3D(positiveSideOffset, halfHeight, halfWidth, positiveSideOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // This is the same line in x and z as on the top
                                                        // flange, drawn in the opposite direction, so the
                                                        // marks on both flanges lie in one vertical plane.
                                                        contour.Curves.Add(new Segment3D(verticalOffset, -halfHeight, halfWidth, 0, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // A zero or negative flange angle slopes the other
                                                        // way: x = 0 at z = +halfWidth and x =
                                                        // verticalOffset at z = −halfWidth.
                                                        contour.Curves.Add(new Segment3D(0, halfHeight, halfWidth, verticalOffset, halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (profile.Type == SectionType.I || profile.Type == SectionType.B)
                                                        {
                                                            //Tooling Surface
                                                            contour = new Path3D();
                                                            contour.Curves.Add(new Segment3D(positiveSideOffset, halfHeight, halfWidth, positiveSideOffset, -halfHeight, halfWidth));

                                                            toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                            if (toolingFaces != null && toolingFaces.Count > 0)
                                                            {
                                                                foreach (var toolingFace in toolingFaces)
                                                                {
                                                                    var facePaths = toolingFace.GetInternalPaths(contour);

                                                                    if (facePaths != null && facePaths.Count > 0)
                                                                    {
                                                                        foreach (var facePath in facePaths)
                                                                        {
                                                                            PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                            partScribing.Path = (Path3D)facePath.Clone();
                                                                            partScribing.Type = PartScribingType.Cut;
                                                                            partScribingList.Add(partScribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (allSides)
                                                            {
                                                                //Tooling Surface
                                                                contour = new Path3D();
                                                                // The square web line at x = 0 is reached only for
                                                                // M, L and U sections and only with allSides.
                                                                contour.Curves.Add(new Segment3D(0, halfHeight, halfWidth, 0, -halfHeight, halfWidth));

                                                                toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                                if (toolingFaces != null && toolingFaces.Count > 0)
                                                                {
                                                                    foreach (var toolingFace in toolingFaces)
                                                                    {
                                                                        var facePaths = toolingFace.GetInternalPaths(contour);

                                                                        if (facePaths != null && facePaths.Count > 0)
                                                                        {
                                                                            foreach (var facePath in facePaths)
                                                                            {
                                                                                PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                                partScribing.Path = (Path3D)facePath.Clone();
                                                                                partScribing.Type = PartScribingType.Cut;
                                                                                partScribingList.Add(partScribing);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // As in the positive branch, the bottom flange
                                                        // repeats the top flange line in x and z, drawn in
                                                        // the opposite direction.
                                                        contour.Curves.Add(new Segment3D(verticalOffset, -halfHeight, -halfWidth, 0, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            case PartBreakType.Both:
                                                {
                                                    // For Both, every face gets a slanted line. The web
                                                    // line joins the flange-cut positions at the top and
                                                    // bottom, each shifted by the web tilt.
                                                    if (this.webAngle > 0 && this.flangeAngle > 0)
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // With width 200 at 30°, the top flange line runs
                                                        // from z = −100 at x = 0 to z = 100 at x = 115.47.
                                                        contour.Curves.Add(new Segment3D(0, halfHeight, -halfWidth, verticalOffset, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // With height 300 at 45°, width 200 at 30° and the
                                                        // web at z = 0, positiveSideOffset is 57.74 and the
                                                        // total 357.74, so the web line runs from (57.74,
                                                        // 150) to (357.74, −150).
                                                        contour.Curves.Add(new Segment3D(positiveSideOffset, halfHeight, halfWidth, positiveSideTotalOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange line is the top flange line
                                                        // shifted along x by horizontalOffset: from (415.47,
                                                        // z = 100) to (300, z = −100) with the numbers
                                                        // above.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset + verticalOffset, -halfHeight, halfWidth, horizontalOffset, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (this.webAngle < 0 && this.flangeAngle < 0)
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // Both angles negative: the top flange line runs
                                                        // from horizontalOffset + verticalOffset at z =
                                                        // −halfWidth to horizontalOffset at z = +halfWidth,
                                                        // the bottom flange line shifted along x by
                                                        // horizontalOffset.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset + verticalOffset, halfHeight, -halfWidth, horizontalOffset, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The web line runs from the total offset at the top
                                                        // edge to negativeSideOffset at the bottom edge, the
                                                        // reverse of the both-positive case, because the
                                                        // tilt now leans the other way.
                                                        contour.Curves.Add(new Segment3D(negativeSideTotalOffset, halfHeight, halfWidth, negativeSideOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange starts at the end, running from
                                                        // x = 0 at z = +halfWidth to verticalOffset at z =
                                                        // −halfWidth.
                                                        contour.Curves.Add(new Segment3D(0, -halfHeight, halfWidth, verticalOffset, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (this.webAngle > 0 && this.flangeAngle < 0)
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // Positive web with negative flange: the top flange
                                                        // line runs from verticalOffset at z = −halfWidth to
                                                        // x = 0 at z = +halfWidth, and the bottom flange
                                                        // below is this line shifted by horizontalOffset.
                                                        contour.Curves.Add(new Segment3D(verticalOffset, halfHeight, -halfWidth, 0, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The web line goes from negativeSideOffset at the
                                                        // top edge to negativeSideTotalOffset at the bottom,
                                                        // using the negative-side share of the flange
                                                        // offset.
                                                        contour.Curves.Add(new Segment3D(negativeSideOffset, halfHeight, halfWidth, negativeSideTotalOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // This line is the top flange line moved along x by
                                                        // horizontalOffset, since the web tilt reaches the
                                                        // bottom flange that far along the bar.
                                                        contour.Curves.Add(new Segment3D(horizontalOffset, -halfHeight, halfWidth, horizontalOffset + verticalOffset, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // For L sections in the remaining mixed or zero
                                                        // case, the lines are measured from a single flange
                                                        // leg, so the slope and web end points differ from
                                                        // the other sections.
                                                        if (profile.Type == SectionType.L)
                                                        {
                                                            // For L, with horizontalOffset 300 and
                                                            // verticalOffset 115.47, the top line runs from x =
                                                            // 300 at z = +halfWidth to x = 184.53 at z =
                                                            // −halfWidth, so it slopes back toward the end.
                                                            contour.Curves.Add(new Segment3D(horizontalOffset, halfHeight, halfWidth, horizontalOffset - verticalOffset, halfHeight, -halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // For other sections the top line runs from
                                                            // horizontalOffset at z = −halfWidth to
                                                            // horizontalOffset + verticalOffset at z =
                                                            // +halfWidth, the bottom flange line shifted by
                                                            // horizontalOffset.
                                                            contour.Curves.Add(new Segment3D(horizontalOffset, halfHeight, -halfWidth, horizontalOffset + verticalOffset, halfHeight, halfWidth));
                                                        }

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        if (profile.Type == SectionType.L)
                                                        {
                                                            // For L the web line runs from horizontalOffset at
                                                            // the top edge to x = 0 at the bottom edge, with no
                                                            // flange share added.
                                                            contour.Curves.Add(new Segment3D(horizontalOffset, halfHeight, halfWidth, 0, -halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // For other sections the web line runs from the
                                                            // positive-side total at the top to
                                                            // positiveSideOffset at the bottom.
                                                            contour.Curves.Add(new Segment3D(positiveSideTotalOffset, halfHeight, halfWidth, positiveSideOffset, -halfHeight, halfWidth));
                                                        }

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange line starts at the end: x = 0 at
                                                        // z = −halfWidth to verticalOffset at z =
                                                        // +halfWidth.
                                                        contour.Curves.Add(new Segment3D(verticalOffset, -halfHeight, halfWidth, 0, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                    else if (side == PartBreakSide.Back)
                                    {
                                        switch (this.type)
                                        {
                                            case PartBreakType.Web:
                                                {
                                                    // The Back end mirrors the Front lines about x =
                                                    // length, so each x becomes length minus the offset.
                                                    if (this.WebAngle > 0 || (this.WebAngle == 0 && allowZeroAngle))
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // With length 6000 and horizontalOffset 300, the web
                                                        // line runs from (5700, 150) to (6000, −150); the
                                                        // top flange, not the bottom one as on the Front,
                                                        // gets the straight line.
                                                        contour.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, halfWidth, length, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The straight line across the top flange sits at
                                                        // length − horizontalOffset, where the web line
                                                        // meets the top edge.
                                                        contour.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, halfWidth, length - horizontalOffset, halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (allSides)
                                                        {
                                                            //Tooling Surface
                                                            contour = new Path3D();
                                                            // With allSides, the bottom flange gets a square
                                                            // line at x = length, where this web line ends.
                                                            contour.Curves.Add(new Segment3D(length, -halfHeight, halfWidth, length, -halfHeight, -halfWidth));

                                                            toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                            if (toolingFaces != null && toolingFaces.Count > 0)
                                                            {
                                                                foreach (var toolingFace in toolingFaces)
                                                                {
                                                                    var facePaths = toolingFace.GetInternalPaths(contour);

                                                                    if (facePaths != null && facePaths.Count > 0)
                                                                    {
                                                                        foreach (var facePath in facePaths)
                                                                        {
                                                                            PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                            partScribing.Path = (Path3D)facePath.Clone();
                                                                            partScribing.Type = PartScribingType.Cut;
                                                                            partScribingList.Add(partScribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // A zero or negative web angle on the Back end runs
                                                        // the diagonal from length − horizontalOffset at the
                                                        // bottom edge to x = length at the top edge.
                                                        contour.Curves.Add(new Segment3D(length - horizontalOffset, -halfHeight, halfWidth, length, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange gets the straight line at length
                                                        // − horizontalOffset, where this diagonal meets the
                                                        // bottom edge.
                                                        contour.Curves.Add(new Segment3D(length - horizontalOffset, -halfHeight, halfWidth, length - horizontalOffset, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (allSides)
                                                        {
                                                            //Tooling Surface
                                                            contour = new Path3D();
                                                            // With allSides, the top flange gets a square line
                                                            // at x = length.
                                                            contour.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length, halfHeight, -halfWidth));

                                                            toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                            if (toolingFaces != null && toolingFaces.Count > 0)
                                                            {
                                                                foreach (var toolingFace in toolingFaces)
                                                                {
                                                                    var facePaths = toolingFace.GetInternalPaths(contour);

                                                                    if (facePaths != null && facePaths.Count > 0)
                                                                    {
                                                                        foreach (var facePath in facePaths)
                                                                        {
                                                                            PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                            partScribing.Path = (Path3D)facePath.Clone();
                                                                            partScribing.Type = PartScribingType.Cut;
                                                                            partScribingList.Add(partScribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            case PartBreakType.Flange:
                                                {
                                                    if (this.flangeAngle > 0 || (this.flangeAngle == 0 && allowZeroAngle))
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // With length 6000, width 200 and flange angle 30,
                                                        // the top flange line runs from x = 6000 at z = 100
                                                        // to x = 5884.53 at z = −100.
                                                        contour.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length - verticalOffset, halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        if (profile.Type == SectionType.I || profile.Type == SectionType.B)
                                                        {
                                                            //Tooling Surface
                                                            contour = new Path3D();
                                                            contour.Curves.Add(new Segment3D(length - negativeSideOffset, halfHeight, halfWidth, length - negativeSideOffset, -halfHeight, halfWidth));

                                                            toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                            if (toolingFaces != null && toolingFaces.Count > 0)
                                                            {
                                                                foreach (var toolingFace in toolingFaces)
                                                                {
                                                                    var facePaths = toolingFace.GetInternalPaths(contour);

                                                                    if (facePaths != null && facePaths.Count > 0)
                                                                    {
                                                                        foreach (var facePath in facePaths)
                                                                        {
                                                                            PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                            partScribing.Path = (Path3D)facePath.Clone();
                                                                            partScribing.Type = PartScribingType.Cut;
                                                                            partScribingList.Add(partScribing);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (allSides)
                                                            {
                                                                //Tooling Surface
                                                                contour = new Path3D();
                                                                // For M, L and U with allSides, the web gets a
                                                                // square line at x = length.
                                                                contour.Curves.Add(new Segment3D(length, halfHeight, halfWidth, length, -halfHeight, halfWidth));

                                                                toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                                if (toolingFaces != null && toolingFaces.Count > 0)
                                                                {
                                                                    foreach (var toolingFace in toolingFaces)
                                                                    {
                                                                        var facePaths = toolingFace.GetInternalPaths(contour);

                                                                        if (facePaths != null && facePaths.Count > 0)
                                                                        {
                                                                            foreach (var facePath in facePaths)
                                                                            {
                                                                                PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                                partScribing.Path = (Path3D)facePath.Clone();
                                                                                partScribing.Type = PartScribingType.Cut;
                                                                                partScribingList.Add(partScribing);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // This is the top flange line in x and z, drawn in
                                                        // the opposite direction, so both flange marks lie
                                                        // in one vertical plane.
                                                        contour.Curves.Add(new Segment3D(length - verticalOffset, -halfHeight, -halfWidth, length, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // A zero or negative flange angle on the Back end
                                                        // slopes the line the other way: x = length at z =
                                                        // −halfWidth to length − verticalOffset at z =
                                                        // +halfWidth.
                                                        contour.Curves.Add(new Segment3D(length, halfHeight, -halfWidth, length - verticalOffset, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        contour.Curves.Add(new Segment3D(length - positiveSideOffset, halfHeight, halfWidth, length - positiveSideOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // As before, the bottom flange repeats the top
                                                        // flange line in x and z, drawn in the opposite
                                                        // direction.
                                                        contour.Curves.Add(new Segment3D(length - verticalOffset, -halfHeight, halfWidth, length, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            // Both on the Back end: the same four sign cases as on
                                            // the Front, measured from x = length.
                                            case PartBreakType.Both:
                                                {
                                                    if (this.webAngle > 0 && this.flangeAngle > 0)
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // The top flange line is the bottom flange line
                                                        // moved toward the bar by horizontalOffset: length −
                                                        // (horizontalOffset + verticalOffset) at z =
                                                        // −halfWidth to length − horizontalOffset at z =
                                                        // +halfWidth.
                                                        contour.Curves.Add(new Segment3D(length - (horizontalOffset + verticalOffset), halfHeight, -halfWidth, length - horizontalOffset, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // With length 6000 and the numbers used for the
                                                        // Front, a negative share of 57.74 and a total of
                                                        // 357.74, the web line runs from x = 5642.26 at the
                                                        // top to x = 5942.26 at the bottom.
                                                        contour.Curves.Add(new Segment3D(length - negativeSideTotalOffset, halfHeight, halfWidth, length - negativeSideOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange line starts at the end: x =
                                                        // length at z = +halfWidth to length −
                                                        // verticalOffset at z = −halfWidth.
                                                        contour.Curves.Add(new Segment3D(length, -halfHeight, halfWidth, length - verticalOffset, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (this.webAngle < 0 && this.flangeAngle < 0)
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // Both negative on the Back end: the top flange line
                                                        // starts at the end, and the bottom flange line
                                                        // below is shifted toward the bar by
                                                        // horizontalOffset.
                                                        contour.Curves.Add(new Segment3D(length, halfHeight, -halfWidth, length - verticalOffset, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The web line uses the positive-side share, going
                                                        // from length − positiveSideOffset at the top to
                                                        // length − positiveSideTotalOffset at the bottom.
                                                        contour.Curves.Add(new Segment3D(length - positiveSideOffset, halfHeight, halfWidth, length - positiveSideTotalOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        contour.Curves.Add(new Segment3D(length - (horizontalOffset + verticalOffset), -halfHeight, halfWidth, length - horizontalOffset, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (this.webAngle > 0 && this.flangeAngle < 0)
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        if (profile.Type == SectionType.L)
                                                        {
                                                            // This evaluates as (length − horizontalOffset) +
                                                            // verticalOffset, the Back-end mirror of the Front L
                                                            // line that runs to horizontalOffset −
                                                            // verticalOffset.
                                                            contour.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, halfWidth, length - horizontalOffset + verticalOffset, halfHeight, -halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // For other sections the top line runs from length −
                                                            // horizontalOffset at z = −halfWidth to length −
                                                            // (horizontalOffset + verticalOffset) at z =
                                                            // +halfWidth.
                                                            contour.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, -halfWidth, length - (horizontalOffset + verticalOffset), halfHeight, halfWidth));
                                                        }

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        if (profile.Type == SectionType.L)
                                                        {
                                                            // For L the web line runs from length −
                                                            // horizontalOffset at the top edge to x = length at
                                                            // the bottom edge, with no flange share.
                                                            contour.Curves.Add(new Segment3D(length - horizontalOffset, halfHeight, halfWidth, length, -halfHeight, halfWidth));
                                                        }
                                                        else
                                                        {
                                                            // For other sections the web line runs from length −
                                                            // positiveSideTotalOffset at the top to length −
                                                            // positiveSideOffset at the bottom.
                                                            contour.Curves.Add(new Segment3D(length - positiveSideTotalOffset, halfHeight, halfWidth, length - positiveSideOffset, -halfHeight, halfWidth));
                                                        }

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange line starts at the end: length −
                                                        // verticalOffset at z = +halfWidth to x = length at
                                                        // z = −halfWidth.
                                                        contour.Curves.Add(new Segment3D(length - verticalOffset, -halfHeight, halfWidth, length, -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //Tooling Surface
                                                        Path3D contour = new Path3D();
                                                        // The remaining sign combinations on the Back end:
                                                        // the top flange line runs from length −
                                                        // verticalOffset at z = −halfWidth to x = length at
                                                        // z = +halfWidth.
                                                        contour.Curves.Add(new Segment3D(length - verticalOffset, halfHeight, -halfWidth, length, halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.TopFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.TopFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The web line goes from length − negativeSideOffset
                                                        // at the top to length − negativeSideTotalOffset at
                                                        // the bottom.
                                                        contour.Curves.Add(new Segment3D(length - negativeSideOffset, halfHeight, halfWidth, length - negativeSideTotalOffset, -halfHeight, halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.FrontWeb, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.FrontWeb);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        //Tooling Surface
                                                        contour = new Path3D();
                                                        // The bottom flange line is the top flange line
                                                        // moved toward the bar by horizontalOffset.
                                                        contour.Curves.Add(new Segment3D(length - horizontalOffset, -halfHeight, halfWidth, length - (horizontalOffset + verticalOffset), -halfHeight, -halfWidth));

                                                        toolingFaces = profile.GetToolingFaces(profileItem.Length, gap, PartPlane.BottomFlange, ToolingSolidType.SurfaceTooling);

                                                        if (toolingFaces != null && toolingFaces.Count > 0)
                                                        {
                                                            foreach (var toolingFace in toolingFaces)
                                                            {
                                                                var facePaths = toolingFace.GetInternalPaths(contour);

                                                                if (facePaths != null && facePaths.Count > 0)
                                                                {
                                                                    foreach (var facePath in facePaths)
                                                                    {
                                                                        PartScribing partScribing = new PartScribing(PartPlane.BottomFlange);
                                                                        partScribing.Path = (Path3D)facePath.Clone();
                                                                        partScribing.Type = PartScribingType.Cut;
                                                                        partScribingList.Add(partScribing);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An empty list is returned when any of the checks above fails or when no face clips a
            // line.
            return partScribingList;
        }
        /// <summary>
        /// The default marking: zero angles give no lines, and no extra square lines are added.
        /// </summary>
        public override List<PartScribing> ConvertToScribing()
        {
            return this.ConvertToScribing(false, false);
        }

        // Check
        public bool CheckCutAngles()
        {
            // Instance form of the static check; the static overload throws on null, which cannot
            // happen for this.
            return CheckCutAngles(this);
        }

        // Static
        public static bool CheckCutAngle(double angleValue)
        {
            // Both comparisons are strict: 89.9 passes while 90 and −90 fail, and NaN fails
            // because every comparison with NaN is false.
            return angleValue > PartBreak.MinCutAngleValue && angleValue < PartBreak.MaxCutAngleValue;
        }

        /// <summary>
        /// Throws when the argument is null. The result is true only when both angles are strictly
        /// inside (−90, 90).
        /// </summary>
        public static bool CheckCutAngles(PartBreak partBreak)
        {
            if (partBreak is null)
            {
                throw new ArgumentNullException();
            }

            // The flange angle is checked first, and && skips the web check once the flange angle
            // fails.
            return CheckCutAngle(partBreak.FlangeAngle) && CheckCutAngle(partBreak.WebAngle);
        }

        #endregion Methods  
    }
}
