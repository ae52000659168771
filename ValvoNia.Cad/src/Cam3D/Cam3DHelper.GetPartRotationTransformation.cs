/*
 * Builds 4x4 transformation matrices for placing parts: quarter-turn and half-turn rotations,
 * rounded offsets, quadrant mirrors shifted by the profile length, and single or combined axis
 * flips. Each builder starts from an identity transformation and returns it unchanged when there
 * is nothing to apply. The simplify methods run each part tooling's path through SimplifyPath with
 * a set of options, and the Simplified flags on parts and toolings decide whether a later call
 * repeats the work. A Cam3D is turned into bytes by writing it as a string, serializing that
 * string and gzipping it, and GetCam3DFromBytes reverses those steps. Section types are also
 * mapped to short profile codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Base.Tools;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam3D
{
    public static partial class Cam3DHelper
    {
        #region Public methods

        /// <summary>
        /// Gets rotation transformation of a unit item.
        /// </summary>
        /// <param name="rotation">Rotation type</param>
        /// <returns>A rotationtransformation.</returns>
        public static Transformation3D GetPartRotationTransformation(RotationType rotation)
        {
            // Every call returns a new transformation, and RotationType.None skips the matrix work
            // and returns the identity.
            Transformation3D trans = new Identity3D();

            if (rotation != RotationType.None)
            {
                Geometry.Array.Matrix value = Geometry.Array.Matrix.Identity(4);
                // mat starts as the 4x4 identity, and each case overwrites only entries of the
                // upper 3x3 block, so the fourth row and column stay as in the identity and no
                // translation is added.
                Geometry.Array.Matrix mat = Geometry.Array.Matrix.Identity(4);
                switch (rotation)
                {
                    // Read as acting on column vectors, the block [[1,0,0],[0,0,-1],[0,1,0]] turns
                    // Y (0,1,0) into Z (0,0,1), a quarter turn about X.
                    case RotationType.RotationX90Positive:
                        mat[0, 0] = 1.0;
                        mat[1, 1] = 0.0;
                        mat[2, 1] = 1.0;
                        mat[2, 2] = 0.0;
                        mat[1, 2] = -1.0;
                        break;
                    // The two off-diagonal signs are swapped compared with the positive case, so Y
                    // (0,1,0) goes to (0,0,-1) and the turn runs the other way.
                    case RotationType.RotationX90Negative:
                        mat[0, 0] = 1.0;
                        mat[1, 1] = 0.0;
                        mat[2, 2] = 0.0;
                        mat[2, 1] = -1.0;
                        mat[1, 2] = 1.0;
                        break;
                    // A half turn about X only needs two sign changes on the diagonal: y and z are
                    // negated and x is kept.
                    case RotationType.RotationX180Positive:
                        mat[0, 0] = 1.0;
                        mat[1, 1] = -1.0;
                        mat[2, 2] = -1.0;
                        break;
                    // The block [[0,0,1],[0,1,0],[-1,0,0]] sends Z (0,0,1) to X (1,0,0) when
                    // applied to column vectors, and the negative case below swaps those two
                    // signs.
                    case RotationType.RotationY90Positive:
                        mat[0, 0] = 0.0;
                        mat[2, 0] = -1.0;
                        mat[0, 2] = 1.0;
                        mat[2, 2] = 0.0;
                        break;
                    case RotationType.RotationY90Negative:
                        mat[0, 0] = 0.0;
                        mat[2, 0] = 1.0;
                        mat[2, 2] = 0.0;
                        mat[0, 2] = -1.0;
                        break;
                    case RotationType.RotationY180Positive:
                        mat[0, 0] = -1.0;
                        mat[2, 2] = -1.0;
                        break;
                    // The block [[0,-1,0],[1,0,0],[0,0,1]] sends X (1,0,0) to Y (0,1,0), and the
                    // negative case swaps the off-diagonal signs.
                    case RotationType.RotationZ90Positive:
                        mat[0, 0] = 0.0;
                        mat[0, 1] = -1.0;
                        mat[1, 0] = 1.0;
                        mat[1, 1] = 0.0;
                        break;
                    case RotationType.RotationZ90Negative:
                        mat[0, 0] = 0.0;
                        mat[0, 1] = 1.0;
                        mat[1, 0] = -1.0;
                        mat[1, 1] = 0.0;
                        break;
                    // This gives diag(-1,-1,1), the same matrix that the flag-based
                    // GetPartAxisFlipTransformation builds when X and Y are both flipped.
                    case RotationType.RotationZ180Positive:
                        mat[0, 0] = -1.0;
                        mat[1, 1] = -1.0;
                        break;
                    case RotationType.None:
                        break;
                }

                value = mat.Multiply(value);
                trans = new Transformation3D(value);
            }

            return trans;
        }

        /// <summary>
        /// Gets offset transformation of a unit item.
        /// </summary>
        /// <param name="offset">Offset vector</param>
        /// <returns>An offset transformation.</returns>
        public static Transformation3D GetPartOffsetTransformation(Geometry.Geometry3D.Vector3D offset)
        {
            Transformation3D trans = new Identity3D();

            // The zero test uses the unrounded offset, so an offset such as (0.00001, 0, 0) still
            // builds a matrix, but one whose rounded translation is all zero.
            if (offset != Point3D.Origin)
            {
                Geometry.Array.Matrix mat = Geometry.Array.Matrix.Identity(4);
                // Each component is rounded to 4 decimals and stored in the last column as a
                // translation; for example X = 10.123456 is stored as 10.1235.
                mat[0, 3] = ValvoNia.Base.Tools.Math.Round(offset.X, 4, false);
                mat[1, 3] = ValvoNia.Base.Tools.Math.Round(offset.Y, 4, false);
                mat[2, 3] = ValvoNia.Base.Tools.Math.Round(offset.Z, 4, false);

                trans = new Transformation3D(mat);
            }
            return trans;
        }

        /// <summary>
        /// Gets quadrant transformation of a part tooling.
        /// </summary>
        /// <param name="tooling">Tooling</param>
        /// <param name="last">Last quadrant type</param>
        /// <param name="newQuadrant">New quadrant type</param>
        /// <returns>A quadrant transformation.</returns>
        public static Transformation3D GetPartQuadrantTransformation(PartTooling tooling, QuadrantType last, QuadrantType newQuadrant)
        {
            Transformation3D trans = new Identity3D();
            // Each quadrant stands for a sign pattern on X and Y: Default keeps both, BottomRight
            // mirrors X, TopLeft mirrors Y and TopRight mirrors both. The matrix mirrors each axis
            // whose sign differs between last and newQuadrant, so BottomRight to TopRight mirrors
            // only Y. Because a mirror undoes itself, A to B and B to A give the same matrix.
            Geometry.Array.Matrix mat = Geometry.Array.Matrix.Identity(4);

            // Section concerned
            if (last != newQuadrant)
            {
                // Matrix
                switch (newQuadrant)
                {
                    // X axis
                    case QuadrantType.BottomRight:
                        {
                            switch (last)
                            {
                                case QuadrantType.Default:
                                    mat[0, 0] = -1;
                                    break;

                                case QuadrantType.TopRight:
                                    mat[1, 1] = -1;
                                    break;

                                case QuadrantType.TopLeft:
                                    mat[0, 0] = -1;
                                    mat[1, 1] = -1;
                                    break;
                            }
                        }
                        break;

                    // Y axis
                    case QuadrantType.TopLeft:
                        {
                            switch (last)
                            {
                                case QuadrantType.Default:
                                    mat[1, 1] = -1;
                                    break;

                                case QuadrantType.BottomRight:
                                    mat[0, 0] = -1;
                                    mat[1, 1] = -1;
                                    break;

                                case QuadrantType.TopRight:
                                    mat[0, 0] = -1;
                                    break;
                            }
                        }
                        break;

                    // X & Y axis
                    case QuadrantType.TopRight:
                        {
                            // TopRight starts with both axes mirrored and then clears the axis
                            // already mirrored in last, so an unlisted last value keeps both
                            // mirrors.
                            mat[0, 0] = -1;
                            mat[1, 1] = -1;

                            switch (last)
                            {
                                case QuadrantType.Default:
                                    // Done
                                    break;

                                case QuadrantType.BottomRight:
                                    mat[0, 0] = 1;
                                    break;

                                case QuadrantType.TopLeft:
                                    mat[1, 1] = 1;
                                    break;
                            }
                        }
                        break;

                    // Default
                    case QuadrantType.Default:
                        {
                            switch (last)
                            {
                                case QuadrantType.BottomRight:
                                    mat[0, 0] = -1;
                                    break;

                                case QuadrantType.TopRight:
                                    mat[0, 0] = -1;
                                    mat[1, 1] = -1;
                                    break;

                                case QuadrantType.TopLeft:
                                    mat[1, 1] = -1;
                                    break;
                            }
                        }
                        break;
                }

                // tooling is only dereferenced here, when the quadrants differ, so a null tooling
                // throws only in that case. A missing part or profile item leaves the mirror
                // without a shift.
                Part part = tooling.GetPart();
                ProfileItem item = part?.GetProfileItem();

                // When X is mirrored, the profile length goes into the translation column, so x
                // becomes Length - x and positions stay on the 0..Length span. With Length 6000, a
                // point at x = 1000 moves to 5000. Mirrors on Y get no shift.
                if (item != null && mat[0, 0] < 0)
                {
                    mat[0, 3] = item.Length;
                }
                trans = new Transformation3D(mat);
            }
            return trans;
        }

        /// <summary>
        /// Gets axis flip transformation of a unit item.
        /// </summary>
        /// <param name="axis">Flip axis</param>
        /// <param name="flip">Flip state</param>
        /// <returns>A flip axis transformation.</returns>
        public static Transformation3D GetPartAxisFlipTransformation(Geometry.Geometry3D.Vector3D axis, bool flip)
        {
            Transformation3D trans = new Identity3D();

            // An unset flip or a zero axis returns the identity; a non-zero axis that is not
            // exactly X, Y or Z gives a unit matrix with no flip.
            if (flip && axis != Point3D.Origin)
            {
                Geometry.Array.Matrix mat = Geometry.Array.Matrix.Identity(4);

                if (axis == Vector3D.AxisX)
                {
                    // Negating mat[0,0] reflects through the YZ plane (x to -x); unlike the
                    // quadrant transformation, no length shift is added, so positive x values
                    // become negative.
                    mat[0, 0] = -1;
                }
                else if (axis == Vector3D.AxisY)
                {
                    mat[1, 1] = -1;
                }
                else if (axis == Vector3D.AxisZ)
                {
                    mat[2, 2] = -1;
                }
                trans = new Transformation3D(mat);
            }
            return trans;
        }

        /// <summary>
        /// Gets axis flip transformation of a unit item.
        /// </summary>
        /// <param name="flip">Flip data</param>
        /// <returns>A flip axis transformation.</returns>
        public static Transformation3D GetPartAxisFlipTransformation(Cam3DItemAxisFlip flip)
        {
            Transformation3D trans = new Identity3D();

            // A null flip or all three flags false returns the identity.
            if (flip != null && (flip.AxisX || flip.AxisY || flip.AxisZ))
            {
                Geometry.Array.Matrix mat = Geometry.Array.Matrix.Identity(4);

                // Axis X
                if (flip.AxisX)
                {
                    // The flags combine. X and Y together give diag(-1,-1,1), the same matrix as
                    // RotationZ180Positive, and all three send (x,y,z) to (-x,-y,-z).
                    mat[0, 0] = -1;
                }

                // Axis Y
                if (flip.AxisY)
                {
                    mat[1, 1] = -1;
                }

                // Axis Z
                if (flip.AxisZ)
                {
                    mat[2, 2] = -1;
                }
                trans = new Transformation3D(mat);
            }
            return trans;
        }

        /// <summary>
        /// Sets the simplifed attribute of all parts tooling to true or false.
        /// </summary>
        /// <param name="part">Part</param>
        public static void SimplifyPart(Part part, Cam3DSimplifyingOptions options = null)
        {
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }

            // Simplified attribute
            if (options == null)
            {
                // When no options are passed, a new instance with its own defaults is used for
                // every tooling of this part.
                options = new Cam3DSimplifyingOptions();
            }

            // A part already marked Simplified is skipped as a whole; inside SimplifyPartTooling
            // each tooling's own flag is checked again.
            if (!part.Simplified)
            {
                // Simplify toolings
                foreach (PartTooling tooling in part.GetToolings())
                {
                    SimplifyPartTooling(tooling, options);
                }

                // Defines simplified attribute state
                part.Simplified = (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv);
            }
        }

        /// <summary>
        /// Remove multiple arcs from all part toolings.
        /// </summary>
        /// <param name="part">Part</param>
        public static void RemoveMultiArcs(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException("part");
            }

            // Modify simplify options to match the best results
            Cam3DSimplifyingOptions options = new Cam3DSimplifyingOptions()
            {
                // Trigo is better for create a full arc
                ArcOrientationMethod = SimplifiedArcOrientation.Trigo,

                // Unique arc create one arc for the whole arc
                ArcSplittingMethod = SimplifiedArcSplitting.UniqueArc
            };

            // Modify all toolings
            foreach (PartTooling tooling in part.GetToolings())
            {
                // Hole
                if (tooling.ToolingType == ToolingType.Hole)
                {
                    ((PartHole)tooling).SimplifyingOptions = options;
                    // Holes only get the options stored; their geometry is not simplified by this
                    // loop.
                    continue;
                }

                // Tooling
                if (tooling.Path3D != null)
                {
                    // Unlike SimplifyPartTooling, no tooling type is excluded and no Simplified
                    // flag is read or written, so every tooling with a path, markings included, is
                    // simplified on each call.
                    Geometry.Geometry3D.PlanarSurface plane = GetPlane(tooling.Plane);
                    // chamfers stays null for every type except Contour and Leadcut, and
                    // SimplifyPath receives it as null.
                    List<PartChamfer> chamfers = null;

                    // Contour
                    if (tooling.ToolingType == ToolingType.Contour)
                    {
                        chamfers = ((PartContour)tooling).GetChamfers();
                    }
                    // Leadcut
                    else if (tooling.ToolingType == ToolingType.Leadcut)
                    {
                        chamfers = ((PartLeadcut)tooling).GetChamfers();
                    }
                    SimplifyPath(plane, tooling.Path3D, chamfers, options);
                }
            }
        }

        /// <summary>
        /// Sets the simplifed attribute of all parts tooling to true or false.
        /// </summary>
        /// <param name="tooling">Tooling</param>
        public static void SimplifyPartTooling(PartTooling tooling, Cam3DSimplifyingOptions options = null)
        {
            if (tooling == null)
            {
                throw new ArgumentNullException("tooling");
            }

            // Simplified attribute
            if (options == null)
            {
                options = new Cam3DSimplifyingOptions();
            }

            // Markings and toolings already marked Simplified are returned unchanged.
            if (!tooling.Simplified && tooling.ToolingType != ToolingType.Marking)
            {
                // Hole
                if (tooling.ToolingType == ToolingType.Hole)
                {
                    ((PartHole)tooling).SimplifyingOptions = options;
                    // For a hole only the options are stored and Simplified is not set, so the
                    // hole is visited again on each call.
                    return;
                }

                // Excluding : Hole, Weld, Fold, Macro, Chamfer, Break, Unamapped
                // Contour, Leadcut, Marking
                if (tooling.ToolingType == ToolingType.Weld || tooling.ToolingType == ToolingType.Fold
                    || tooling.ToolingType == ToolingType.Macro || tooling.ToolingType == ToolingType.Chamfer
                    || tooling.ToolingType == ToolingType.Break || tooling.ToolingType == ToolingType.Unmapped)
                {
                    // These types return with their Simplified flag unchanged.
                    return;
                }

                // Tooling
                if (tooling.Path3D != null)
                {
                    // GetPlane turns the tooling's plane into the planar surface that SimplifyPath
                    // uses together with the path and chamfers.
                    Geometry.Geometry3D.PlanarSurface plane = GetPlane(tooling.Plane);
                    List<PartChamfer> chamfers = null;

                    // Contour
                    if (tooling.ToolingType == ToolingType.Contour)
                    {
                        chamfers = ((PartContour)tooling).GetChamfers();
                    }
                    // Leadcut
                    else if (tooling.ToolingType == ToolingType.Leadcut)
                    {
                        chamfers = ((PartLeadcut)tooling).GetChamfers();
                    }
                    SimplifyPath(plane, tooling.Path3D, chamfers, options);

                    // Defines simplified attribute state
                    tooling.Simplified = (options.ArcOrientationMethod == SimplifiedArcOrientation.Consecutiv);
                }
            }
        }

        /// <summary>
        /// Get a <see cref="Cam3D"/> from bytes.
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <returns>A <see cref="Cam3D"/> or null.</returns>
        public static Cam3D GetCam3DFromBytes(byte[] bytes)
        {
            // A null array returns null without touching any stream.
            if (bytes != null)
            {
                object data = null;
                // Any exception from decompression, deserialization or parsing is swallowed by the
                // empty catch, so an empty, truncated or unrelated array ends in null.
                try
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    using (GZipStream zip = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The binder throws for every type it is asked to resolve, so a payload
                        // that needs a type lookup fails with SerializationException and ends in
                        // null.
                        formatter.Binder = new StringOnlyBinder();
                        data = formatter.Deserialize(zip);
                    }

                    // Only a string result is used; it is parsed with Cam3DObjectType.Default, the
                    // same type GetCam3DBytes writes, and any other result returns null.
                    if (data != null && data is string data2)
                    {
                        Cam3DFile file2 = new Cam3DFile();
                        file2.LoadFromString(data2, Cam3DObjectType.Default);
                        return file2.Cam3D;
                    }
                    return null;
                }
                catch
                {

                }
            }

            return null;
        }

        /// <summary>
        /// Get a <see cref="Cam3D"/> bytes.
        /// </summary>
        /// <param name="cam3D">Cam3D</param>
        /// <returns>The compressed bytes or null.</returns>
        public static byte[] GetCam3DBytes(Cam3D cam3D)
        {
            // result stays null for a null cam3D or when any step throws.
            byte[] result = null;
            try
            {
                if (cam3D != null)
                {
                    Cam3DFile file = new Cam3DFile(cam3D);
                    // The Cam3D is first written to a string by Cam3DFile, and that string is then
                    // serialized and gzipped; GetCam3DFromBytes undoes these steps in reverse
                    // order.
                    string data = file.SaveTo(Cam3DObjectType.Default, false);

                    using (MemoryStream stream = new MemoryStream())
                    {
                        using (GZipStream zip = new GZipStream(stream, CompressionMode.Compress))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            formatter.Serialize(zip, data);
                        }
                        // ToArray runs only after the GZipStream is disposed, because disposing
                        // writes the last compressed block; reading earlier would give incomplete
                        // data. MemoryStream.ToArray still works after the stream has been closed.
                        result = stream.ToArray();
                    }
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Gets Fnc profile code.
        /// </summary>
        /// <param name="sectionType">Section Type</param>
        /// <param name="sectionSubType">Section SubType</param>
        public static string GetFncProgarlaVel(SectionType sectionType, SectionSubType sectionSubType = SectionSubType.Default)
        {
            // Any section type without a case returns this empty string.
            string result = string.Empty;
            switch (sectionType)
            {
                // Beam
                case SectionType.I:
                    result = sectionSubType == SectionSubType.I3 ? "I3" : "I4";
                    break;

                // Beam
                case SectionType.U:
                    result = "UE";
                    break;

                // Beam
                case SectionType.L:
                    result = "LE";
                    break;

                // Beam
                case SectionType.M:
                    result = "LU";
                    break;

                // Beam
                case SectionType.B:
                    result = "LT";
                    break;

                // Beam
                case SectionType.C:
                    result = "L1";
                    break;

                // Beam
                case SectionType.BF:
                    result = "TE";
                    break;

                // Profile
                case SectionType.W:
                    // Wood
                    result = "BH";
                    break;

                // Profile
                case SectionType.RU:
                // RU and RO both map to the same code.
                case SectionType.RO:
                    result = "RO";
                    break;

                // Profile
                case SectionType.T:
                    result = "T";
                    break;

                // Profile
                case SectionType.Plate:
                    result = "P";
                    break;

                // Profile
                case SectionType.FB:
                    result = "FB";
                    break;
            }
            return result;
        }

        #endregion Public methods

        /// <summary>
        /// Only lets a serialized string through; any object type is rejected.
        /// </summary>
        private sealed class StringOnlyBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Every call throws, so deserialization never binds any type at all.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in serialized data.");
            }
        }
    }
}
