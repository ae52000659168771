/*
 * Static helpers for CAM parts. One helper turns qualifying holes into inline contours. Another
 * moves back-web (and, on L sections, bottom-flange) holes to the opposite face. Others read a
 * property's DisplayName through reflection, compose symmetry and rotation codes through fixed
 * lookup tables, and map planes or build 4x4 matrices for a part symmetry. The methods share no
 * state and only change the Part or holes passed in. The tooling overload of
 * GetPartSymmetryTransformation looks up the part's profile type and length and hands them to the
 * overload taking those values directly.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ValvoNia.Cad.Cam3D
{
    /// <summary>
    /// Cam3D helper class.
    /// </summary>
    public static partial class Cam3DHelper
    {
        /// <summary>
        /// Converts drillings to inline contours based on cutting criteria.
        /// </summary>
        /// <param name="part">
        /// Part contaning drillings.
        /// </param>
        /// <param name="cuttingMinDiameter">
        /// Circle holes with diameter >= cutting minimum diameter will be converted to inline contours.
        /// </param>
        /// <param name="cuttingMinLength">
        /// Slotted holes with length >= cutting minimum length will be converted to inline contours.
        /// </param>
        /// <param name="precision">
        /// Precision.
        /// </param>
        /// <returns>
        /// True if drillings have been converted to contours, false otherwise.
        /// </returns>
        public static bool ConvertDrillingToInline(Part part, double cuttingMinDiameter, double cuttingMinLength, double precision = 1e-6)
        {
            // Each entry pairs an original hole with its replacement contour. The pairs are only
            // collected during the scan.
            List<Tuple<PartTooling, PartTooling>> ConvTool = new List<Tuple<PartTooling, PartTooling>>();
            // Becomes true once any hole qualifies. It stays false when Holes is null or nothing
            // matches.
            bool ret = false;
            PartToolings tools = part.GetToolings();
            // With cuttingMinDiameter 20 and cuttingMinLength 50: an unsloped circle of diameter
            // 22 with no options converts. A slotted hole of diameter 18 and length 60 converts
            // through its length. A rectangle 40 wide and 45 long stays, because rectangles test
            // both width and length against cuttingMinLength only.
            if (tools.Holes != null)
            {
                // A hole is converted only when its status is Normal, has a circle, slotted or rectangle
                // shape, and has a process that can be cut. Drilling counts only when its depth is
                // zero within precision. The hole must also have no options and reach the size
                // threshold. Circles must also be unsloped, within 0.01.
                foreach (PartHole hole in tools.Holes)
                    if (hole.Status == ToolingStatus.Normal)
                        if (hole.Geometry == PartHoleGeometry.Circle || hole.Geometry == PartHoleGeometry.Slotted || hole.Geometry == PartHoleGeometry.Rectangle)
                            if (hole.Process == PartHoleProcess.Punching || (hole.Process == PartHoleProcess.Drilling && Math.Abs(hole.Depth) < precision) || hole.Process == PartHoleProcess.Cutting || hole.Process == PartHoleProcess.Undefined)
                                if ((hole.Geometry == PartHoleGeometry.Circle && hole.Options.Count == 0 && hole.Diameter >= cuttingMinDiameter && Math.Abs(hole.SlopedAngle) < 0.01)
                                 || (hole.Geometry == PartHoleGeometry.Slotted && hole.Options.Count == 0 && (hole.Diameter >= cuttingMinDiameter || hole.Length >= cuttingMinLength))
                                 || (hole.Geometry == PartHoleGeometry.Rectangle && hole.Options.Count == 0 && (hole.Width >= cuttingMinLength || hole.Length >= cuttingMinLength)))
                                {
                                    // The hole's 3D path is passed through GetWithoutMultiArcs
                                    // with the plane resolved from hole.Plane and a tolerance of
                                    // 0.01. The result becomes the contour geometry.
                                    Path3D path = GetWithoutMultiArcs(hole.Path3D, GetPlane(hole.Plane), null, 0.01);
                                    // The contour is an inline contour placed on the plane of the
                                    // hole's reference points.
                                    PartContour cont = new PartContour(PartContourType.Inline, hole.RefPoints.Plane, path);
                                    // The hole's process is not carried over, so the new contour
                                    // starts with an undefined process.
                                    cont.Process = PartContourProcess.Undefined;
                                    // A back-web hole's contour is relabelled onto the front web
                                    // and marked as analyzed. The path itself is not changed here.
                                    if (hole.Plane == PartPlane.BackWeb)
                                    {
                                        cont.Origin = ToolingOrigin.Analyzed;
                                        cont.Plane = PartPlane.FrontWeb;
                                    }
                                    // Queued rather than converted at once, so ConvertTooling runs
                                    // only after the foreach over tools.Holes has finished.
                                    ConvTool.Add(new Tuple<PartTooling, PartTooling>(hole, cont));
                                    ret = true;
                                }
                // Replaces each queued hole with its contour, in the order the holes were found.
                foreach (Tuple<PartTooling, PartTooling> tuple in ConvTool)
                    part.ConvertTooling(tuple.Item1, tuple.Item2);
            }
            // The return value reports only that a hole qualified, not what ConvertTooling did
            // with it.
            return ret;
        }

        /// <summary>
        /// Updates drillings on back web.
        /// </summary>
        /// <param name="part">
        /// Part.
        /// </param>
        public static void UpdateBackWebDrillings(Part part)
        {
            // A null part makes the whole call a no-op.
            if (part != null)
            {
                PartToolings tools = part.GetToolings();
                if (tools.Holes != null)
                {
                    Profile profile = part.GetProfile();
                    // Every known section type except M, C and Custom counts as flat. An Unknown
                    // type disables the web pass.
                    bool IsFlat = profile.Type != SectionType.Unknown && profile.Type != SectionType.M &&
                        profile.Type != SectionType.C && profile.Type != SectionType.Custom;
                    // Pointing holes are skipped. So are holes whose depth lies strictly between 0
                    // and the web thickness. With a thickness of 10, a depth of 4 stays on the
                    // back web, while a depth of 0 or 10 moves.
                    if (IsFlat)
                        foreach (PartHole hole in tools.Holes)
                            if (hole.Plane == PartPlane.BackWeb)
                                if (hole.Process != PartHoleProcess.Pointing)
                                    if (!(hole.Depth > 0.0 && hole.Depth < profile.GetWebThickness(false)))
                                    {
                                        // The hole is changed in place.
                                        hole.Plane = PartPlane.FrontWeb;
                                        // Both angles are negated because the hole is now measured
                                        // from the opposite face, so a slope of 5 becomes -5.
                                        hole.SlopedAngle *= -1;
                                        hole.SlopedAngleStart *= -1;
                                        // Option sides are seen from the opposite face: Back
                                        // becomes Front and Front becomes Back.
                                        foreach (PartHoleOption opt in hole.Options)
                                            if (opt.Side != PartHoleOptionSide.Front)
                                            {
                                                // Sides other than Front and Back are left as they
                                                // are.
                                                if (opt.Side == PartHoleOptionSide.Back)
                                                    opt.Side = PartHoleOptionSide.Front;
                                            }
                                            else
                                                opt.Side = PartHoleOptionSide.Back;
                                    }
                    // An L section also passes the flat test, so both passes run in this order. A
                    // hole already moved to the front web is not touched here. The depth test
                    // still compares against the web thickness.
                    if (profile.Type == SectionType.L)
                        foreach (PartHole hole in tools.Holes)
                            if (hole.Plane == PartPlane.BottomFlange)
                                if (hole.Process != PartHoleProcess.Pointing)
                                    if (!(hole.Depth > 0.0 && hole.Depth < profile.GetWebThickness(false)))
                                    {
                                        // Bottom-flange holes move to the top flange with the same
                                        // angle negation as on the web.
                                        hole.Plane = PartPlane.TopFlange;
                                        hole.SlopedAngle *= -1;
                                        hole.SlopedAngleStart *= -1;
                                        // Option sides are swapped between Front and Back exactly
                                        // as in the web pass.
                                        foreach (PartHoleOption opt in hole.Options)
                                            if (opt.Side != PartHoleOptionSide.Front)
                                            {
                                                if (opt.Side == PartHoleOptionSide.Back)
                                                    opt.Side = PartHoleOptionSide.Front;
                                            }
                                            else
                                                opt.Side = PartHoleOptionSide.Back;
                                    }
                }
            }
        }

        /// <summary>
        /// Returns the display name attribute of a specific property in a view.
        /// </summary>
        /// <param name="view">
        /// A class holding the property.
        /// </param>
        /// <param name="propertyName">
        /// Property name.
        /// </param>
        /// <returns>
        /// Property display name.
        /// </returns>
        public static string GetDisplayNameAttribute(ICam3DView view, string propertyName)
        {
            // Any exception, including a reflection failure, is swallowed, and the method falls
            // back to returning propertyName.
            try
            {
                if (view != null && !string.IsNullOrEmpty(propertyName))
                {
                    // Single items are inspected through reflection on their runtime type. Lists
                    // delegate to their first item. Any other view returns the name unchanged.
                    if (view is ICam3DViewItem)
                    {
                        // This looks up a public instance property of that name.
                        MemberInfo propertyInfo = view.GetType().GetProperty(propertyName);
                        if (propertyInfo != null)
                        {
                            // Returns null when the property has no DisplayName attribute, in
                            // which case the plain name is returned.
                            Attribute att = Attribute.GetCustomAttribute(propertyInfo, typeof(DisplayNameAttribute));
                            if (att != null)
                                if (att is DisplayNameAttribute displayNameAttribute)
                                    return displayNameAttribute.DisplayName;
                        }
                    }
                    else if (view is ICam3DViewList view1)
                        return GetDisplayNameAttribute(view1.GetViewItems().FirstOrDefault(), propertyName);
                }
            }
            catch
            {
            }
            // Reached for a null view, an empty name, a missing property or attribute, or an empty
            // list. An empty list makes FirstOrDefault pass null into the recursive call, which
            // then returns propertyName.
            return propertyName;
        }

        /// <summary>
        /// Gets combined symmetry.
        /// </summary>
        /// <param name="current">
        /// Current symmetry to be updated with symmetry to be combined to.
        /// </param>
        /// <param name="symmetry">
        /// Symmetry to be combined to current.
        /// </param>
        /// <returns>
        /// Combined symmetry.
        /// </returns>
        public static SymmetryType CombineSymmetries(SymmetryType current, SymmetryType symmetry)
        {
            // None		        X	Y	XY
            // X	SymmetryX	None	XY	Y
            // Y	SymmetryY	XY	None	X
            // XY	SymmetryXY	Y	X	None
            switch (current)
            {
                // Composition works like independent X and Y flips: each symmetry undoes itself,
                // so X with X gives None, X with Y gives XY, and XY with X leaves Y.
                case SymmetryType.None:
                    switch (symmetry)
                    {
                        case SymmetryType.None:
                            return SymmetryType.None;
                        case SymmetryType.SymmetryX:
                            return SymmetryType.SymmetryX;
                        case SymmetryType.SymmetryY:
                            return SymmetryType.SymmetryY;
                        case SymmetryType.SymmetryXY:
                            return SymmetryType.SymmetryXY;
                    }
                    break;
                // Adding X to a part already mirrored in X cancels the flip.
                case SymmetryType.SymmetryX:
                    switch (symmetry)
                    {
                        case SymmetryType.None:
                            return SymmetryType.SymmetryX;
                        case SymmetryType.SymmetryX:
                            return SymmetryType.None;
                        case SymmetryType.SymmetryY:
                            return SymmetryType.SymmetryXY;
                        case SymmetryType.SymmetryXY:
                            return SymmetryType.SymmetryY;
                    }
                    break;
                case SymmetryType.SymmetryY:
                    switch (symmetry)
                    {
                        case SymmetryType.None:
                            return SymmetryType.SymmetryY;
                        case SymmetryType.SymmetryX:
                            return SymmetryType.SymmetryXY;
                        case SymmetryType.SymmetryY:
                            return SymmetryType.None;
                        case SymmetryType.SymmetryXY:
                            return SymmetryType.SymmetryX;
                    }
                    break;
                case SymmetryType.SymmetryXY:
                    switch (symmetry)
                    {
                        case SymmetryType.None:
                            return SymmetryType.SymmetryXY;
                        case SymmetryType.SymmetryX:
                            return SymmetryType.SymmetryY;
                        case SymmetryType.SymmetryY:
                            return SymmetryType.SymmetryX;
                        case SymmetryType.SymmetryXY:
                            return SymmetryType.None;
                    }
                    break;
            }
            // Values outside the four listed symmetries leave current unchanged.
            return current;
        }

        /// <summary>
        /// Gets combined rotation.
        /// </summary>
        /// <param name="current">
        /// Current rotation to be updated with rotation to be combined to.
        /// </param>
        /// <param name="rotation">
        /// Rotation to be combined to current.
        /// </param>
        /// <returns>
        /// Combined rotation.
        /// </returns>
        public static RotationType CombineRotations(RotationType current, RotationType rotation)
        {
            // None     	0	90	-90	180
            // 0	        0	90  -90 180
            // 90	        90	180	0	-90
            // -90	        -90	0	180	90
            // 180      	180	-90	90	0
            switch (current)
            {
                // Rotations are quarter turns about X, and their angles add modulo 360.
                case RotationType.None:
                    switch (rotation)
                    {
                        case RotationType.None:
                            return RotationType.None;
                        case RotationType.RotationX90Positive:
                            return RotationType.RotationX90Positive;
                        case RotationType.RotationX90Negative:
                            return RotationType.RotationX90Negative;
                        case RotationType.RotationX180Positive:
                            return RotationType.RotationX180Positive;
                    }
                    break;
                // Combining 90 with 90 gives 180, and combining 90 with -90 gives None.
                case RotationType.RotationX90Positive:
                    switch (rotation)
                    {
                        case RotationType.None:
                            return RotationType.RotationX90Positive;
                        case RotationType.RotationX90Positive:
                            return RotationType.RotationX180Positive;
                        case RotationType.RotationX90Negative:
                            return RotationType.None;
                        // 90 + 180 = 270, which is the same as -90.
                        case RotationType.RotationX180Positive:
                            return RotationType.RotationX90Negative;
                    }
                    break;
                case RotationType.RotationX90Negative:
                    switch (rotation)
                    {
                        case RotationType.None:
                            return RotationType.RotationX90Negative;
                        case RotationType.RotationX90Positive:
                            return RotationType.None;
                        case RotationType.RotationX90Negative:
                            return RotationType.RotationX180Positive;
                        case RotationType.RotationX180Positive:
                            return RotationType.RotationX90Positive;
                    }
                    break;
                case RotationType.RotationX180Positive:
                    switch (rotation)
                    {
                        case RotationType.None:
                            return RotationType.RotationX180Positive;
                        case RotationType.RotationX90Positive:
                            return RotationType.RotationX90Negative;
                        case RotationType.RotationX90Negative:
                            return RotationType.RotationX90Positive;
                        case RotationType.RotationX180Positive:
                            return RotationType.None;
                    }
                    break;
            }
            // A rotation value not covered by the tables returns current unchanged.
            return current;
        }

        /// <summary>
        /// Gets plane after part symmetry occurs.
        /// </summary>
        /// <param name="plane">
        /// Plane.
        /// </param>
        /// <param name="symmetry">
        /// Part symmetry.
        /// </param>
        /// <param name="profile">
        /// Profile.
        /// </param>
        /// <returns>
        /// Plane after part symmetry occurs.
        /// </returns>
        public static PartPlane GetPlaneAfterPartSymmetry(PartPlane plane, SymmetryType symmetry, Profile profile = null)
        {
            switch (symmetry)
            {
                // X symmetry swaps the two webs and the two flanges. Section planes fall through
                // unchanged.
                case SymmetryType.SymmetryX:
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
                    break;
                // Y symmetry swaps the webs and the front and back sections. Flanges are kept.
                case SymmetryType.SymmetryY:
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
                    break;
                // For an L profile, web and flange trade places (FrontWeb with TopFlange, BackWeb
                // with BottomFlange), matching the cross matrix built for L profiles. For any
                // other profile, or a null profile, the webs stay and the flanges swap. Sections
                // always swap.
                case SymmetryType.SymmetryXY:
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            if (profile != null && profile.Type == SectionType.L)
                                return PartPlane.TopFlange;
                            break;
                        case PartPlane.BackWeb:
                            if (profile != null && profile.Type == SectionType.L)
                                return PartPlane.BottomFlange;
                            break;
                        case PartPlane.TopFlange:
                            if (profile != null && profile.Type == SectionType.L)
                                return PartPlane.FrontWeb;
                            else
                                return PartPlane.BottomFlange;
                        case PartPlane.BottomFlange:
                            if (profile != null && profile.Type == SectionType.L)
                                return PartPlane.BackWeb;
                            else
                                return PartPlane.TopFlange;
                        case PartPlane.FrontSection:
                            return PartPlane.BackSection;
                        case PartPlane.BackSection:
                            return PartPlane.FrontSection;
                    }
                    break;
                case SymmetryType.None:
                    break;
            }
            // None, and any plane not handled by the chosen symmetry, comes back unchanged.
            return plane;
        }

        /// <summary>
        /// Gets the part symmetry transformation.
        /// </summary>
        /// <param name="tooling">
        /// Tooling.
        /// </param>
        /// <param name="symmetry">
        /// Symmetry.
        /// </param>
        /// <returns>
        /// Part symmetry transformation.
        /// </returns>
        public static Transformation3D GetPartSymmetryTransformation(PartTooling tooling, SymmetryType symmetry)
        {
            // Identity is returned for None, a null tooling, no part, no profile item, a length of
            // 0 or less, or a null or Unknown profile.
            Transformation3D transformation = new Identity3D();
            if (symmetry != SymmetryType.None)
            {
                if (tooling != null)
                {
                    Part part = tooling.GetPart();
                    if (part != null)
                    {
                        double length = 0.0;
                        PartProfileItem item = part.GetPartProfileItem();
                        if (item != null)
                        {
                            // The profile item's length feeds the translation used by the Y and XY
                            // symmetries.
                            length = item.Length;
                            if (length > 0.0)
                            {
                                Profile profile = item.GetProfile();
                                if (profile != null && profile.Type != SectionType.Unknown)
                                    return GetPartSymmetryTransformation(profile.Type, length, symmetry);
                            }
                        }
                    }
                }
            }
            return transformation;
        }

        /// <summary>
        /// Gets the part symmetry transformation.
        /// </summary>
        /// <param name="profileType">
        /// Profile type.
        /// </param>
        /// <param name="profileLength">
        /// Profile length.
        /// </param>
        /// <param name="symmetry">
        /// Symmetry.
        /// </param>
        /// <returns>
        /// Part symmetry transformation.
        /// </returns>
        public static Transformation3D GetPartSymmetryTransformation(SectionType profileType, double profileLength, SymmetryType symmetry)
        {
            // Identity is returned for None, an Unknown type or a length of 0 or less.
            Transformation3D transformation = new Identity3D();
            if (symmetry != SymmetryType.None)
                if (profileType != SectionType.Unknown && profileLength > 0.0)
                {
                    // All four matrices start as identity, and only those the chosen symmetry sets
                    // differ from it.
                    Matrix matrix = Matrix.Identity(4);
                    Matrix mirrorMatrix = Matrix.Identity(4);
                    Matrix translationMatrix = Matrix.Identity(4);
                    Matrix crossMatrix = Matrix.Identity(4);
                    switch (symmetry)
                    {
                        // X symmetry negates y and z and keeps x. No translation is needed because
                        // positions along the length are unchanged.
                        case SymmetryType.SymmetryX:
                            mirrorMatrix[0, 0] = 1.0;
                            mirrorMatrix[1, 1] = -1.0;
                            mirrorMatrix[2, 2] = -1.0;
                            break;
                        // Y symmetry negates x and z, then shifts by the length, mapping x to L −
                        // x. For L = 1000, x = 0 lands at 1000 and x = 1000 at 0.
                        case SymmetryType.SymmetryY:
                            mirrorMatrix[0, 0] = -1.0;
                            mirrorMatrix[1, 1] = 1.0;
                            mirrorMatrix[2, 2] = -1.0;
                            // The shift is the profile length passed through the base tools Round
                            // helper.
                            translationMatrix[0, 3] = ValvoNia.Base.Tools.Math.Round(profileLength, 2, false);
                            break;
                        // XY symmetry negates x and y and keeps z, then adds the length to x. L
                        // profiles also get the cross matrix first.
                        case SymmetryType.SymmetryXY:
                            mirrorMatrix[0, 0] = -1.0;
                            mirrorMatrix[1, 1] = -1.0;
                            mirrorMatrix[2, 2] = 1.0;
                            if (profileType == SectionType.L)
                            {
                                // These entries turn the cross matrix into y' = -z and z' = y, a
                                // quarter turn about x that exchanges web and flange. For (100,
                                // 10, 20) and length 1000: cross gives (100, -20, 10), the mirror
                                // gives (-100, 20, 10), and the translation gives (900, 20, 10).
                                crossMatrix[1, 1] = 0.0;
                                crossMatrix[2, 2] = 0.0;
                                crossMatrix[0, 0] = 1.0;
                                crossMatrix[1, 2] = -1.0;
                                crossMatrix[2, 1] = 1.0;
                            }
                            translationMatrix[0, 3] = ValvoNia.Base.Tools.Math.Round(profileLength, 2, false);
                            break;
                    }
                    // Each step multiplies its matrix on the left, giving translation × mirror ×
                    // cross. Applied to a column vector, the cross runs first, then the mirror,
                    // then the translation. Reordering these lines changes the result.
                    matrix = crossMatrix.Multiply(matrix);
                    matrix = mirrorMatrix.Multiply(matrix);
                    matrix = translationMatrix.Multiply(matrix);
                    // The 4x4 matrix is wrapped as a Transformation3D.
                    transformation = new Transformation3D(matrix);
                }
            return transformation;
        }
    }
}
