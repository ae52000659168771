/*
 * Builds 4x4 translation transforms that move a part's reference point across its cross-section
 * from one named origin position to another. It also reports which named plane a face becomes
 * after a quarter or half turn about one axis. The ProfileItem and PartTooling overloads look up
 * the section profile and return an identity transform for empty, missing or unknown input. For
 * plates they use BottomMiddle as the starting position, and then they hand off to the Profile
 * overload. That overload holds the whole offset table: it reads height and width (or plate
 * thickness for both) and writes only two translation entries of an identity matrix.
 * GetPlaneAfterPartRotation is a separate lookup and shares no state with the transform methods.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Extensions;

namespace ValvoNia.Cad.Cam3D
{
    public static partial class Cam3DHelper
    {
        /// <summary>
        /// Chooses the starting origin position from the section type and delegates to the Profile
        /// overload: plates start from BottomMiddle and every other known section starts from
        /// Default. A null origin, a null item, a non-positive length, a null profile or an Unknown
        /// type gives the identity transform. For example, a plate whose origin.Origin is
        /// BottomMiddle comes back as identity, because the Profile overload returns early when
        /// both positions match.
        /// </summary>
        public static Transformation3D GetPartOriginTransformation(ProfileItem profileItem, Cam3DItemOrigin origin)
        {
            // Identity is the fallback for every rejected input, so callers always receive a
            // transform they can apply.
            Transformation3D transform = new Identity3D();
            // Length is checked before GetProfile is called, so a zero-length item never has its
            // profile looked up.
            if (origin != null && profileItem != null && profileItem.Length > 0)
            {
                Profile profile = profileItem.GetProfile();

                // A null profile and an Unknown section type both fall through to the identity
                // fallback.
                if (profile != null && profile.Type != SectionType.Unknown)
                {
                    // Plates take BottomMiddle as their current position instead of Default; for a
                    // plate of thickness 10 moving to Default, this yields +5 in entry [1,3]
                    // rather than no offset.
                    if (profile.Type == SectionType.Plate)
                    {
                        return GetPartOriginTransformation(profile, OriginType.BottomMiddle, origin.Origin);
                    }
                    // All other known sections start from Default, which the Profile overload's
                    // table treats as the centre of the section.
                    return GetPartOriginTransformation(profile, OriginType.Default, origin.Origin);
                }
            }
            return transform;
        }

        /// <summary>
        /// Converts between two explicit origin positions for the part owned by a tooling,
        /// resolving the profile through the part's profile item. It returns identity when the
        /// positions are equal, when the part, profile item or profile is missing, when the item
        /// length is not positive, or when the section type is Unknown. For plates, a last position
        /// of Default is treated as BottomMiddle to match the ProfileItem overload; any other last
        /// position is passed through as it is.
        /// </summary>
        public static Transformation3D GetPartOriginTransformation(PartTooling tooling, OriginType last, OriginType origin)
        {
            Transformation3D transform = new Identity3D();
            // The equality test runs before the plate substitution, so a plate with last Default
            // and origin BottomMiddle gets past here. It is then rewritten to BottomMiddle to
            // BottomMiddle and ends as identity in the Profile overload.
            if (last != origin)
            {
                // A missing part, profile item or profile falls through to the identity created
                // above.
                Part part = tooling.GetPart();
                if (part != null)
                {
                    PartProfileItem ppi = null;
                    Profile profile = null;
                    double d = 0;
                    ppi = part.GetPartProfileItem();
                    if (ppi != null)
                    {
                        d = ppi.Length;
                        profile = ppi.GetProfile();
                        // A non-positive length keeps the identity fallback, even when a valid
                        // profile was found.
                        if (d > 0)
                        {
                            if (profile != null && profile.Type != SectionType.Unknown)
                            {
                                // Non-plate sections use the caller's last position unchanged.
                                if (profile.Type != SectionType.Plate)
                                {
                                    return GetPartOriginTransformation(profile, last, origin);
                                }
                                // Default on a plate is mapped to BottomMiddle, the same starting
                                // position the ProfileItem overload uses for plates, so both entry
                                // points treat a plate's Default origin alike.
                                if (last == OriginType.Default)
                                {
                                    return GetPartOriginTransformation(profile, OriginType.BottomMiddle, origin);
                                }
                                // Plates with any other explicit last position keep it.
                                return GetPartOriginTransformation(profile, last, origin);
                            }
                        }
                    }
                }
            }
            // Reached for equal positions and for every rejected lookup.
            return transform;
        }

        /// <summary>
        /// Fills an identity matrix with the translation that moves the reference point from the
        /// last position to the origin position on the cross-section. Take Default as the centre,
        /// Top as +height/2, Bottom as -height/2, Left as -width/2 and Right as +width/2. Each case
        /// writes the origin position minus the last position: the height part goes into entry
        /// [1,3] and the width part into [2,3]. For example, with height 200 and width 100, TopLeft
        /// to BottomRight gives -200 and +100. Equal positions, a null or Unknown profile, or a
        /// non-plate with zero height or width give identity.
        /// </summary>
        public static Transformation3D GetPartOriginTransformation(Profile profile, OriginType last, OriginType origin)
        {
            // The value 0 survives only on paths that return identity; width is always overwritten
            // before the matrix is filled.
            double width = 0;
            Transformation3D transform = new Identity3D();
            if (last != origin)
            {
                if (profile != null && profile.Type != SectionType.Unknown)
                {

                    // Plates skip the size check, so a plate of zero thickness still reaches the
                    // table and gets zero offsets; other sections need a positive height and
                    // width.
                    if (profile.Type == SectionType.Plate ||
                        (profile.Type != SectionType.Plate && profile.GetHeight() > 0 && profile.GetWidth() > 0))
                    {
                        double height = profile.GetHeight();
                        // For plates both dimensions are replaced by the thickness, so plate
                        // offsets depend on thickness alone and the value read from GetHeight is
                        // discarded.
                        if (profile.Type != SectionType.Plate)
                        {
                            width = profile.GetWidth();
                        }
                        else
                        {
                            width = profile.GetThickness();
                            height = profile.GetThickness();
                        }
                        // Indices are zero-based, so [1,3] and [2,3] are the last-column entries
                        // of the second and third rows; these are the only entries ever changed,
                        // and [0,3] stays 0, so no shift happens along the first axis.
                        Matrix matrix = Matrix.Identity(4);
                        // The outer switch picks the current position and the inner switch picks
                        // the target. A self-pair such as TopMiddle to TopMiddle falls into the
                        // inner default and leaves the matrix untouched, and an unlisted last
                        // value leaves it identity as well.
                        switch (last)
                        {
                            // From TopMiddle the vertical position is +height/2, so a Middle-row
                            // target subtracts height/2 and a Bottom-row target subtracts the full
                            // height; Left and Right targets add -width/2 or +width/2.
                            case OriginType.TopMiddle:
                                switch (origin)
                                {
                                    case OriginType.Default:
                                        // Each offset goes through Round(4) before it is stored;
                                        // with a height of 150, this entry becomes -75.
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopMiddle:
                                    default:
                                        break;
                                }
                                break;
                            // Default is the centre of the section, so every offset from it is a
                            // half dimension: +height/2 for Top targets, -height/2 for Bottom
                            // targets and ±width/2 for Left and Right targets.
                            case OriginType.Default:
                                switch (origin)
                                {
                                    case OriginType.Default:
                                        break;
                                    case OriginType.TopMiddle:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            // From BottomMiddle every vertical move is upward: +height to a Top
                            // row and +height/2 to the Middle row, including Default.
                            case OriginType.BottomMiddle:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                    default:
                                        break;
                                }
                                break;
                            // From TopLeft the horizontal position is -width/2, so Middle targets
                            // add width/2 and Right targets add the full width; for width 100,
                            // TopLeft to MiddleRight gives [2,3] = +100 together with [1,3] =
                            // -height/2.
                            case OriginType.TopLeft:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                    default:
                                        break;
                                }
                                break;
                            // MiddleLeft sits at mid-height on the left edge, so vertical moves
                            // are ±height/2 and horizontal moves are +width/2 or +width.
                            case OriginType.MiddleLeft:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                    default:
                                        break;
                                }
                                break;
                            // BottomLeft is the lower-left corner, so every offset from it is zero
                            // or positive: up by height/2 or height, and across by width/2 or
                            // width.
                            case OriginType.BottomLeft:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[2, 3] = (1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[2, 3] = (1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                    default:
                                        break;
                                }
                                break;
                            // TopRight mirrors TopLeft across the width: the height offsets are
                            // the same and the width offsets change sign.
                            case OriginType.TopRight:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[1, 3] = (-1.0d * height).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                    default:
                                        break;
                                }
                                break;
                            // MiddleRight mirrors MiddleLeft, with the width offsets negated and
                            // the ±height/2 vertical moves kept.
                            case OriginType.MiddleRight:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                        matrix[1, 3] = (-1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                    default:
                                        break;
                                }
                                break;
                            // BottomRight is the lower-right corner, so height offsets from it are
                            // zero or positive and width offsets are zero or negative; BottomRight
                            // to TopLeft with height 200 and width 100 gives [1,3] = +200 and
                            // [2,3] = -100.
                            case OriginType.BottomRight:
                                switch (origin)
                                {
                                    case OriginType.TopMiddle:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.Default:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.BottomMiddle:
                                        matrix[2, 3] = (-1.0d * width / 2).Round(4);
                                        break;
                                    case OriginType.TopLeft:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.MiddleLeft:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.BottomLeft:
                                        matrix[2, 3] = (-1.0d * width).Round(4);
                                        break;
                                    case OriginType.TopRight:
                                        matrix[1, 3] = (1.0d * height).Round(4);
                                        break;
                                    case OriginType.MiddleRight:
                                        matrix[1, 3] = (1.0d * height / 2).Round(4);
                                        break;
                                    case OriginType.BottomRight:
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                        // The transform is built only once the size checks have passed; paths
                        // rejected above keep the Identity3D created at the top.
                        transform = new Transformation3D(matrix);
                    }
                }
            }

            // Equal positions and rejected profiles return the initial identity unchanged.
            return transform;
        }

        /// <summary>
        /// Reports which named plane a given plane becomes after the part is turned a quarter or
        /// half turn about one axis. Turns about X cycle the two webs and two flanges and leave
        /// both sections alone. Turns about Y cycle the webs and sections and leave the flanges,
        /// and turns about Z cycle the flanges and sections and leave the webs. A plane the chosen
        /// rotation does not move, or a rotation value not listed, returns the input plane.
        /// </summary>
        public static PartPlane GetPlaneAfterPartRotation(PartPlane plane, RotationType rotation, Profile profile = null)
        {
            // X90Positive moves FrontWeb to BottomFlange, BottomFlange to BackWeb, BackWeb to
            // TopFlange and TopFlange to FrontWeb; the Negative case below runs this cycle
            // backwards.
            if (rotation == RotationType.RotationX90Positive)
            {
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        return PartPlane.BottomFlange;
                    case PartPlane.BackWeb:
                        return PartPlane.TopFlange;
                    case PartPlane.TopFlange:
                        return PartPlane.FrontWeb;
                    case PartPlane.BottomFlange:
                        return PartPlane.BackWeb;
                }
            }
            else if (rotation == RotationType.RotationX90Negative)
            {
                // This is the inverse of the positive quarter turn, so applying X90Positive and
                // then X90Negative returns the starting plane: TopFlange goes to FrontWeb and back
                // to TopFlange.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        return PartPlane.TopFlange;
                    case PartPlane.BackWeb:
                        return PartPlane.BottomFlange;
                    case PartPlane.TopFlange:
                        return PartPlane.BackWeb;
                    case PartPlane.BottomFlange:
                        return PartPlane.FrontWeb;
                }
            }
            else if (rotation == RotationType.RotationX180Positive)
            {
                // A half turn swaps each opposite pair and equals two positive quarter turns, for
                // example FrontWeb to BottomFlange to BackWeb.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        return PartPlane.BackWeb;
                    case PartPlane.BackWeb:
                        return PartPlane.FrontWeb;
                    case PartPlane.TopFlange:
                        return PartPlane.BottomFlange;
                    case PartPlane.BottomFlange:
                        return PartPlane.TopFlange;
                }
            }
            else if (rotation == RotationType.RotationY90Positive)
            {
                // Y90Positive cycles FrontWeb to FrontSection to BackWeb to BackSection and back
                // to FrontWeb; the flanges are not listed and so are returned unchanged.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        return PartPlane.FrontSection;
                    case PartPlane.BackWeb:
                        return PartPlane.BackSection;
                    case PartPlane.FrontSection:
                        return PartPlane.BackWeb;
                    case PartPlane.BackSection:
                        return PartPlane.FrontWeb;
                }
            }
            else if (rotation == RotationType.RotationY90Negative)
            {
                // Runs the Y cycle backwards: FrontWeb goes to BackSection and FrontSection
                // returns to FrontWeb.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        return PartPlane.BackSection;
                    case PartPlane.BackWeb:
                        return PartPlane.FrontSection;
                    case PartPlane.FrontSection:
                        return PartPlane.FrontWeb;
                    case PartPlane.BackSection:
                        return PartPlane.BackWeb;
                }
            }
            else if (rotation == RotationType.RotationY180Positive)
            {
                // A half turn about Y swaps the two webs with each other and the two sections with
                // each other.
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        return PartPlane.BackWeb;
                    case PartPlane.BackWeb:
                        return PartPlane.FrontWeb;
                    case PartPlane.FrontSection:
                        return PartPlane.BackSection;
                    case PartPlane.BackSection:
                        return PartPlane.FrontSection;
                }
            }
            else if (rotation == RotationType.RotationZ90Positive)
            {
                // Z90Positive cycles TopFlange to FrontSection to BottomFlange to BackSection and
                // back to TopFlange; the webs are not listed in this switch and come back
                // unchanged.
                switch (plane)
                {
                    case PartPlane.TopFlange:
                        return PartPlane.FrontSection;
                    case PartPlane.BottomFlange:
                        return PartPlane.BackSection;
                    case PartPlane.FrontSection:
                        return PartPlane.BottomFlange;
                    case PartPlane.BackSection:
                        return PartPlane.TopFlange;
                }
            }
            else if (rotation == RotationType.RotationZ90Negative)
            {
                // This is the reverse of the Z quarter turn: TopFlange goes to BackSection, and
                // BackSection goes to BottomFlange.
                switch (plane)
                {
                    case PartPlane.TopFlange:
                        return PartPlane.BackSection;
                    case PartPlane.BottomFlange:
                        return PartPlane.FrontSection;
                    case PartPlane.FrontSection:
                        return PartPlane.TopFlange;
                    case PartPlane.BackSection:
                        return PartPlane.BottomFlange;
                }
            }
            else if (rotation == RotationType.RotationZ180Positive)
            {
                // A half turn about Z swaps the two flanges and swaps the two sections.
                switch (plane)
                {
                    case PartPlane.TopFlange:
                        return PartPlane.BottomFlange;
                    case PartPlane.BottomFlange:
                        return PartPlane.TopFlange;
                    case PartPlane.FrontSection:
                        return PartPlane.BackSection;
                    case PartPlane.BackSection:
                        return PartPlane.FrontSection;
                }
            }

            // Reached when the rotation matched no branch, or matched a branch whose switch does
            // not list the plane, so the face is treated as unmoved.
            return plane;
        }
    }
}
