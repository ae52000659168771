/*
 * Base class for one machining operation on a part, such as a contour, hole, chamfer, milling or
 * weld. The tooling is itself a list of Cam3D items, and it keeps one transformation record of
 * each kind there: symmetry, rotation, quadrant, origin, offset and axis flip. The
 * ApplyTransformation overloads move the tooling's 3D path and rewrite the matching record, while
 * GetAllTransformations folds the part's stored records into one matrix without touching the path.
 * GetGeometryPlane2D and GetGeometryPlane3D convert the path between part space and a flat plane
 * view, using the transformation picked by GetTransformation2D. The tooling reaches its part
 * through its parent PartToolings collection. In this class the path, plane, geometry and solid
 * members return null or Unknown, so every geometric result depends on the concrete tooling type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Path2D = ValvoNia.Cad.Geometry.Geometry2D.Path2D;
using Path3D = ValvoNia.Cad.Geometry.Geometry3D.Path3D;

#endregion

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// The debugger line shows the id, item type, item count, tooling type and plane. Count covers
    /// every item in the list, so a fresh tooling already shows the transformation records added by
    /// the parameterless constructor.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}]")]
    public abstract class PartTooling : Cam3DList<ICam3DItem>, IEquatable<PartTooling>, ICam3DItemView<PartToolingView>,
                                        IPartTooling
    {
        #region Constructors

        /// <summary>
        /// Starts the tooling as Unknown, Normal, of unknown origin and not simplified. It then
        /// adds six neutral transformation records to the item list. Because these records exist
        /// from the start, each GetX lookup below finds a stored entry, and the matching SetX
        /// replaces that entry in place instead of appending a new one.
        /// </summary>
        public PartTooling()
            : base(ItemType.PartTooling)
        {
            toolingType = ToolingType.Unknown;
            status = ToolingStatus.Normal;
            origin = ToolingOrigin.Unknown;
            simplified = false;
            // The records are added in the order symmetry, rotation, quadrant, origin, offset,
            // axis flip. Each getter returns the first record of its own kind, so only one record
            // per kind is consulted.
            Add(new Cam3DItemSymmetry(SymmetryType.None));
            Add(new Cam3DItemRotation(RotationType.None));
            Add(new Cam3DItemQuadrant(QuadrantType.Default));
            Add(new Cam3DItemOrigin(OriginType.Default));
            Add(new Cam3DItemOffset());
            Add(new Cam3DItemAxisFlip());
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="PartTooling" /> class.
        /// </summary>
        /// <param name="toolingType">
        ///     <c>ToolingType</c>
        /// </param>
        protected PartTooling(ToolingType toolingType)
            : this()
        {
            // The chained parameterless constructor has already set the defaults and added the six
            // records. This line only overwrites the tooling type.
            this.toolingType = toolingType;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="PartTooling" /> class.
        /// </summary>
        /// <param name="clone">Clone object</param>
        public PartTooling(PartTooling clone)
            : base(clone)
        {
            // This constructor does not chain to the parameterless one, so no default records are
            // added. The copy gets its transformation records only from the loop below, after the
            // four state fields are copied from the source.
            toolingType = clone.ToolingType;
            status = clone.Status;
            origin = clone.Origin;
            simplified = clone.Simplified;
            // Only items that are Cam3DItemTransformation are added, each one cloned on its own. A
            // later SetSymmetry or SetOrigin on the copy therefore replaces the copy's record and
            // leaves the source's record untouched. Other item kinds are skipped by this loop.
            for (int i = 0; i < clone.Count; i++)
            {
                if (clone[i] is Cam3DItemTransformation)
                {
                    Add((ICam3DItem)clone[i].Clone());
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The cached view is disposed and cleared before the base list is disposed, so the view
        /// never outlives its tooling's list.
        /// </summary>
        public override void Dispose()
        {
            // Dispose
            if (view != null)
            {
                // After this, view is set to null. A later GetView call would build a fresh view
                // instead of returning the disposed one.
                view.Dispose();
            }
            // Null
            view = null;
            // Lower
            base.Dispose();
        }

        /// <summary>
        /// Returns null in this class. GetTransformedTooling and its overloads cast and return
        /// whatever Clone gives, so the copy they hand out comes from the concrete type's Clone.
        /// </summary>
        public override object Clone()
        {
            return null;
        }

        /// <summary>
        ///     Implements the operator ==.
        /// </summary>
        /// <param name="left"><c>PartTooling</c></param>
        /// <param name="right"><c>PartTooling</c></param>
        /// <returns><c>true</c> if are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(PartTooling left, PartTooling right)
        {
            // Two null references compare equal. The next two checks make a single null compare
            // unequal, so the switch below is reached only with two real instances.
            if (ReferenceEquals(left, null))
            {
                if (ReferenceEquals(right, null))
                {
                    return true;
                }
            }
            // Check null
            if (ReferenceEquals(left, null))
            {
                return false;
            }
            // Check null
            if (ReferenceEquals(right, null))
            {
                return false;
            }
            // Equality is delegated to the concrete type's operator, chosen by ToolingType. A
            // ToolingType that does not match the runtime type makes the cast throw. Weld and
            // ToolPath are equal only to themselves; unknown types are never equal.
            if (left.ToolingType == right.ToolingType)
            {
                switch (left.ToolingType)
                {
                    // Each case casts both sides to the concrete class named by ToolingType and
                    // uses that class's own == operator. For example, two Hole toolings are
                    // compared by PartHole's operator, not by anything in this class.
                    case ToolingType.Contour:
                        return (PartContour)left == (PartContour)right;
                    case ToolingType.Break:
                        return (PartBreak)left == (PartBreak)right;
                    case ToolingType.Chamfer:
                        return (PartChamfer)left == (PartChamfer)right;
                    case ToolingType.Macro:
                        return (PartMacro)left == (PartMacro)right;
                    case ToolingType.Scribing:
                        return (PartScribing)left == (PartScribing)right;
                    case ToolingType.Milling:
                        return (PartMilling)left == (PartMilling)right;
                    case ToolingType.Marking:
                        return (PartMarking)left == (PartMarking)right;
                    case ToolingType.Hole:
                        return (PartHole)left == (PartHole)right;
                    case ToolingType.Leadcut:
                        return (PartLeadcut)left == (PartLeadcut)right;
                    case ToolingType.Fold:
                        return (PartFold)left == (PartFold)right;
                    case ToolingType.Draft:
                        return (PartDraft)left == (PartDraft)right;
                    case ToolingType.Unmapped:
                        return (PartUnmappedTooling)left == (PartUnmappedTooling)right;
                    case ToolingType.Weld:
                    case ToolingType.ToolPath:
                        return ReferenceEquals(left, right);
                    default:
                        break;
                }
            }
            // Reached when the two tooling types differ, or when the shared type has no case. For
            // example, two Unknown toolings, or a Contour compared with a Hole, are unequal.
            return false;
        }

        /// <summary>
        ///     Implements the operator !=.
        /// </summary>
        /// <param name="left"><c>PartTooling</c></param>
        /// <param name="right"><c>PartTooling</c></param>
        /// <returns><c>true</c> if are different; otherwise, <c>false</c>.</returns>
        public static bool operator !=(PartTooling left, PartTooling right)
        {
            // Defined as the negation of ==, so it follows the same null rules and the same
            // per-type dispatch.
            return !(left == right);
        }

        public bool Equals(PartTooling other)
        {
            // Routes through the operator, so Equals and == always agree, including when other is
            // null.
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any object that is not a PartTooling, null included, is unequal. Everything else is
            // decided by ==.
            return other is PartTooling && this == (PartTooling)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Plain stored value that records where the tooling came from. The copy constructor copies
        /// it, and it starts as Unknown.
        /// </summary>
        public ToolingOrigin Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }

        /// <summary>
        /// Settable tooling kind. The equality operator and GetView both cast this instance to the
        /// class this value names, so the value must match the runtime type or those casts throw
        /// InvalidCastException.
        /// </summary>
        public ToolingType ToolingType
        {
            get
            {
                return toolingType;
            }
            set
            {
                toolingType = value;
            }
        }

        /// <summary>
        /// Virtual status. The base accessors only read and write the status field, which starts as
        /// Normal.
        /// </summary>
        public virtual ToolingStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// In this class the getter returns null and the setter discards the value. As a result,
        /// TransformBy does nothing, GetGeometryPlane2D without a path argument returns null, and
        /// the ApplyTransformation overloads skip the path step. Most of them still record the
        /// transformation; the quadrant overload does not, because it needs a path.
        /// </summary>
        public virtual ValvoNia.Cad.Geometry.Geometry3D.Path3D Path3D
        {
            // Getter body
            get
            {
                return null;
            }
            // Setter body
            set
            {
            }
        }

        /// <summary>
        /// One-way latch. While the flag is false any value is taken; once it is true the setter
        /// ignores every further assignment, so the flag can go from false to true but never back.
        /// </summary>
        public bool Simplified
        {
            // Getter body
            get
            {
                return simplified;
            }
            // Setter body
            set
            {
                if (!simplified)
                {
                    // Set var
                    simplified = value;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Get a list of error
        /// </summary>
        /// <returns>The list of <c>PartError</c></returns>
        public PartError[] GetErrors()
        {
            // Create a list of error
            var errors = new List<PartError>();
            // Check part
            if (Part != null)
            {
                // Error list
                PartErrors partErrors = Part.GetErrors();
                // Check error list
                if (partErrors != null)
                {
                    // Loop error in error list
                    foreach (PartError partError in partErrors)
                    {
                        // Check tooling id
                        if (partError.ToolingId == Id)
                        {
                            // Add error
                            errors.Add(partError);
                        }
                    }
                }
            }
            // Return errors
            return errors.ToArray();
        }

        #endregion

        /// <summary>
        /// Backing field for ToolingType. GetView reads it directly to decide how the view is
        /// built.
        /// </summary>
        protected ToolingType toolingType;
        /// <summary>
        /// Backing field for Status. The parameterless constructor sets it to Normal.
        /// </summary>
        protected ToolingStatus status;
        /// <summary>
        /// Backing field for Origin. The parameterless constructor sets it to Unknown.
        /// </summary>
        protected ToolingOrigin origin;
        /// <summary>
        /// Cached view. GetView creates it on first use, SetView replaces it, and Dispose disposes
        /// it and clears it.
        /// </summary>
        protected PartToolingView view;
        /// <summary>
        /// Latched flag behind Simplified. The copy constructor copies it directly, which bypasses
        /// the setter's latch.
        /// </summary>
        protected bool simplified;

        #region IPartTooling Members

        /// <summary>
        ///     Label
        /// </summary>
        /// <returns>A <c>string</c> that represents label</returns>
        public virtual string Label
        {
            // The label is the key of the owning Cam3D item. ItemCam3D must be set, since member
            // access on a null reference throws NullReferenceException.
            get
            {
                return ItemCam3D.Key;
            }
        }

        /// <summary>
        ///     Plane
        /// </summary>
        /// <returns><c>PartPlane</c></returns>
        public virtual PartPlane Plane
        {
            // Getter body
            get
            {
                // The base plane is Unknown and assigned values are discarded. With this base
                // plane, Face gives Unknown and both 2D transformation builders return null.
                return PartPlane.Unknown;
            }
            // Setter body
            set
            {
            }
        }

        /// <summary>
        ///     Element face
        /// </summary>
        public ElementFace Face
        {
            // Getter body
            get
            {
                // Maps the tooling's plane to an element face: web planes to Front and Back,
                // flanges to Top and Bottom or their internal variants, and the front and back
                // sections to Left and Right. Any other plane, Unknown included, gives Unknown.
                // The setter does nothing.
                switch (Plane)
                {
                    case PartPlane.FrontWeb:
                        return ElementFace.Front;
                    case PartPlane.BackWeb:
                        return ElementFace.Back;
                    case PartPlane.TopFlange:
                        return ElementFace.Top;
                    case PartPlane.BottomFlange:
                        return ElementFace.Bottom;
                    case PartPlane.FrontSection:
                        return ElementFace.Left;
                    case PartPlane.BackSection:
                        return ElementFace.Right;
                    case PartPlane.InternalBottomFlange:
                        return ElementFace.InternalBottom;
                    case PartPlane.InternalTopFlange:
                        return ElementFace.InternalTop;
                    default:
                        return ElementFace.Unknown;
                }
            }
            // Setter body
            set
            {
            }
        }
        public Part Part
        {
            // Body
            get
            {
                // Computed on every access through GetPart, so nothing is cached. Code that reads
                // Part several times repeats the walk up the parent chain each time.
                return GetPart();
            }
        }

        /// <summary>
        ///     Get part
        /// </summary>
        /// <returns><c>Part</c></returns>
        public Part GetPart()
        {
            // A tooling without a parent has no part. The parent is cast to PartToolings, so a
            // parent of any other type makes the cast throw InvalidCastException. The part lookup
            // itself is delegated to that collection.
            if (ItemParent != null)
            {
                return ((PartToolings)ItemParent).GetPart();
            }
            return null;
        }

        /// <summary>
        /// A single public entry point for both geometry variants. The deformed flag picks the
        /// protected builder, and precision and profileItem are passed through unchanged.
        /// </summary>
        public virtual List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null, bool deformed = false)
        {
            if (!deformed)
            {
                return Get3DGeometries(precision, profileItem);
            }
            return GetDeformed3DGeometries(precision, profileItem);
        }

        /// <summary>
        /// Plain geometry builder. Returns null in this class.
        /// </summary>
        protected virtual List<PartSolid3D> Get3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            return null;
        }

        /// <summary>
        /// Deformed geometry builder. Returns null in this class.
        /// </summary>
        protected virtual List<PartSolid3D> GetDeformed3DGeometries(double precision = 1e-06, ProfileItem profileItem = null)
        {
            return null;
        }

        /// <summary>
        /// Transforms the path returned by Path3D in place. A derived getter that returns a stored
        /// path has that stored path moved; with the base getter nothing happens.
        /// </summary>
        public virtual void TransformBy(Transformation3D transformation)
        {
            if (Path3D != null)
            {
                Path3D.TransformBy(transformation);
            }
        }

        /// <summary>
        /// Projects the tooling path into a flat plane view. It needs an owning part with a profile
        /// and a path with at least one curve, otherwise it returns null. The path is first moved
        /// by GetTransformation2D, then projected onto a plane chosen from where the part's
        /// symmetries and rotations leave the tooling plane and from the two flags.
        /// </summary>
        public virtual Path2D GetGeometryPlane2D(bool useTransformations = false, bool reverseNegativeView = false, Path3D path = null)
        {
            Part part = GetPart();
            if (part != null)
            {
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    part.GetProfile();
                    if (path == null)
                    {
                        // Retrieve path
                        path = (Path3D)Path3D?.Clone();
                    }
                    // When no path is passed, the path checked here is a clone of Path3D, so the
                    // tooling's own path is never moved by this method. A path passed in by the
                    // caller is not cloned and is transformed in place below.
                    if (path != null)
                    {
                        if (path.Curves != null && path.Curves.Count > 0)
                        {
                            // Retrieve orientation matrix
                            Transformation3D transformation = GetTransformation2D(useTransformations);
                            // The transformation is null for Unknown and section planes. With
                            // useTransformations set, it is also null when the helper has no plane
                            // for Plane. In those cases the method falls through to its null
                            // result.
                            if (transformation != null)
                            {
                                // New plane from the path3D
                                PlanarSurface planarSurfacePath3D = Cam3DHelper.GetPlane(GetPlaneAfterAllTransformations());
                                // Initilize global coordinates
                                var globalCoordinateSystem = new CoordinateSystem3D(transformation.Matrix);
                                // Initialize local coordinates
                                var localCoordinateSystem = new CoordinateSystem3D(globalCoordinateSystem.FromGlobalToLocal().Matrix);
                                // New plane
                                PlanarSurface planarSurface = new PlanarSurface(new Point3D(), localCoordinateSystem.AxisX, localCoordinateSystem.AxisY);
                                // Apply transform
                                path.TransformBy(transformation);
                                // check normals
                                if (Vector3D.AreColinear(Vector3D.AxisZ, planarSurfacePath3D.Normal, 0.001) || !useTransformations)
                                {
                                    // All vector tests use a tolerance of 0.001. If the
                                    // transformed tooling plane faces along Z, or part
                                    // transformations are off, the path goes onto XY. The Y axis
                                    // is negated only when transformations are on and either the
                                    // plane normal is not +Z with negative views not reversed, or
                                    // the local Z axis is not along global Z. For example, with
                                    // useTransformations false this always gives plain XY with +Y.
                                    if (useTransformations
                                        && ((!reverseNegativeView && !Vector3D.AreCoincident(Vector3D.AxisZ, planarSurfacePath3D.Normal, 0.001))
                                            || !Vector3D.AreColinear(Vector3D.AxisZ, localCoordinateSystem.AxisZ, 0.001)))
                                    {
                                        planarSurface = new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.NegativeAxisY);
                                    }
                                    else
                                    {
                                        planarSurface = new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.AxisY);
                                    }
                                }
                                else if (reverseNegativeView)
                                {
                                    // With reverseNegativeView set and a tooling plane not facing
                                    // Z, the path is projected onto an XZ plane. It uses +Z when
                                    // the local Z axis lies along global Z, and -Z otherwise.
                                    if (Vector3D.AreColinear(Vector3D.AxisZ, localCoordinateSystem.AxisZ, 0.001))
                                    {
                                        planarSurface = new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.AxisZ);
                                    }
                                    else
                                    {
                                        planarSurface = new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.NegativeAxisZ);
                                    }
                                }
                                else
                                {
                                    // In the remaining case the path also goes onto an XZ plane.
                                    // -Z is used only when the plane normal points exactly along
                                    // +Y and the local Z axis lies along global Z; for example, a
                                    // normal along -Y gets +Z.
                                    if (Vector3D.AreCoincident(Vector3D.AxisY, planarSurfacePath3D.Normal, 0.001)
                                        && Vector3D.AreColinear(Vector3D.AxisZ, localCoordinateSystem.AxisZ, 0.001))
                                    {
                                        planarSurface = new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.NegativeAxisZ);
                                    }
                                    else
                                    {
                                        planarSurface = new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.AxisZ);
                                    }
                                }
                                // Convert to path2D
                                return path.ToPath2D(planarSurface, !reverseNegativeView);
                            }
                        }
                    }
                }
            }
            // Every failed precondition above ends here: no part, no profile, no path, an empty
            // path or no transformation.
            return null;
        }

        /// <summary>
        /// Lifts the flat path with ToPath3D(0) and forwards it to the 3D overload, so both
        /// overloads share the same checks and inverse mapping.
        /// </summary>
        public virtual Path3D GetGeometryPlane3D(Path2D path2D)
        {
            return GetGeometryPlane3D(path2D.ToPath3D(0));
        }

        /// <summary>
        /// Maps a path given in plane-view coordinates back into part space by applying the inverse
        /// of the default 2D transformation. The input is cloned first, so the caller's path is
        /// unchanged. The method returns null when there is no part, no profile, no curve or no
        /// invertible transformation, which includes every Unknown or section plane.
        /// </summary>
        public virtual Path3D GetGeometryPlane3D(Path3D path2D)
        {
            // Get part
            Part part = GetPart();
            if (part != null)
            {
                // Get profile
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    // Clone the path
                    Path3D path3D = null;
                    // Get chunk
                    path3D = (Path3D)path2D.Clone();
                    // Check path
                    if (path3D != null)
                    {
                        if (path3D.Curves != null && path3D.Curves.Count > 0)
                        {
                            // Always the inverse of the default, profile-based transformation. A
                            // path produced by GetGeometryPlane2D with useTransformations set does
                            // not round-trip exactly through this method.
                            Transformation3D transformation3D = GetTransformation3D();

                            if (transformation3D != null)
                            {
                                // Only the clone is transformed and returned; the tooling's stored
                                // path is not touched here.
                                path3D.TransformBy(transformation3D);
                                return path3D;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lifts the flat path with ToPath3D(0) and forwards it to the 3D overload.
        /// </summary>
        public virtual void SetGeometryPlane2D(Path2D path2D)
        {
            SetGeometryPlane2D(path2D.ToPath3D(0));
        }

        /// <summary>
        /// Replaces Path3D with the mapped path. When the mapping gives null, for example for a
        /// section plane, the current path is kept.
        /// </summary>
        public virtual void SetGeometryPlane2D(Path3D path2D)
        {
            // Get lower level plane
            Path3D path3D = GetGeometryPlane3D(path2D);
            // Check path3D
            if (path3D != null)
            {
                // Set path
                Path3D = path3D;
            }
        }

        /// <summary>
        /// false selects the profile's fixed transformation for the tooling plane. true builds one
        /// from the part's combined stored transformations.
        /// </summary>
        public virtual Transformation3D GetTransformation2D(bool useTransformations = false)
        {
            if (!useTransformations)
            {
                // Return transformation
                return GetDefaultTransformation2D();
            }
            else
            {
                // Return transformation
                return GetPartTransformation2D();
            }
        }

        /// <summary>
        /// Asks the profile for the plane's transformation, using the length and width of the
        /// part's profile item. Unknown, FrontSection and BackSection have no 2D transformation and
        /// give null. The profile item must exist, because its Length and Width are read without a
        /// check.
        /// </summary>
        public virtual Transformation3D GetDefaultTransformation2D()
        {
            Part part = GetPart();
            if (part != null)
            {
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    Part local = GetPart();
                    PartProfileItem partProfileItem = local.GetPartProfileItem();
                    Profile profile1 = local.GetProfile();
                    if (Plane != PartPlane.Unknown && Plane != PartPlane.FrontSection && Plane != PartPlane.BackSection)
                    {
                        return profile1.GetTransformation2D(Plane, partProfileItem.Length, partProfileItem.Width);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a coordinate system from the combined matrix of GetAllTransformations and returns
        /// the transformation that maps the global XY system onto it. Like the default variant it
        /// returns null for Unknown and section planes. It also returns null when
        /// Cam3DHelper.GetPlane has no plane for Plane.
        /// </summary>
        public virtual Transformation3D GetPartTransformation2D()
        {
            Part part = GetPart();
            if (part != null)
            {
                Profile profile = part.GetProfile();
                if (profile != null)
                {
                    Part local = GetPart();
                    local.GetPartProfileItem();
                    local.GetProfile();
                    // check plane
                    if (Plane != PartPlane.Unknown && Plane != PartPlane.FrontSection && Plane != PartPlane.BackSection)
                    {
                        // Retrieve plane
                        var planarSurface = Cam3DHelper.GetPlane(Plane);
                        // Check plane
                        if (planarSurface != null)
                        {
                            // Get plane coordinates
                            _ = planarSurface.CS;
                            // Initialize global coordinates
                            CoordinateSystem3D globalCoordinateSystem;
                            // Get part transformation
                            Transformation3D transformation3D = GetAllTransformations();
                            // Check
                            if (transformation3D != null)
                            {
                                // GetAllTransformations starts from an identity matrix, so a part
                                // with no stored transformations gives a coordinate system equal
                                // to the global one.
                                globalCoordinateSystem = new CoordinateSystem3D(transformation3D.Matrix);
                            }
                            else
                            {
                                globalCoordinateSystem = new CoordinateSystem3D(new Point3D(), Vector3D.AxisX, Vector3D.AxisY);
                            }
                            // Get the plane
                            GetPlaneAfterAllTransformations();
                            // Retrieve global axis
                            Point3D axisOrigin = globalCoordinateSystem.Origin;
                            Vector3D axisX = globalCoordinateSystem.AxisX;
                            Vector3D axisY = globalCoordinateSystem.AxisY;
                            // Check global axis
                            if (axisOrigin != null && axisX != null && axisY != null)
                            {
                                // Origin, X axis and Y axis must all be available before the
                                // target system is built.
                                return PlanarSurface.XY.CS.ToAnotherCS(new CoordinateSystem3D(axisOrigin, axisX, axisY));
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the inverse of the default 2D transformation, so it maps plane-view coordinates
        /// back to part space. It returns null when there is no default transformation or when
        /// Matrix.Inverse reports that the matrix cannot be inverted. It never uses the
        /// part-transformation variant.
        /// </summary>
        public virtual Transformation3D GetTransformation3D()
        {
            Transformation3D transformation3D = GetTransformation2D();
            if (transformation3D != null)
            {
                Matrix invertMatrix = null;
                if (transformation3D.Matrix.Inverse(out invertMatrix))
                {
                    return new Transformation3D(invertMatrix);
                }
            }
            return null;
        }

        /// <summary>
        ///     Gets a boolean value indicating whether the element contains a high precision representation
        /// </summary>
        /// <returns><c>true</c> if the element contains a high precision representation; otherwise <c>false</c></returns>
        public virtual bool HasSolidPrecision()
        {
            // False in this class, which makes GetSolids ignore its precision argument.
            return false;
        }

        /// <summary>
        /// Precision matters only when HasSolidPrecision is true. High picks the real solids, Low
        /// the fast ones, and None or any other value the standard ones. For example, on a type
        /// without high precision, High still returns GetSolids(deformed).
        /// </summary>
        public virtual List<SolidData> GetSolids(PrecisionType precision = PrecisionType.None, bool deformed = false)
        {
            if (!HasSolidPrecision())
            {
                return GetSolids(deformed);
            }
            switch (precision)
            {
                case PrecisionType.High:
                    return GetRealSolids(deformed);
                case PrecisionType.Low:
                    return GetFastSolids(deformed);
                default:
                    return GetSolids(deformed);
            }
        }

        /// <summary>
        /// Standard solid builder. Returns null in this class.
        /// </summary>
        protected virtual List<SolidData> GetSolids(bool deformed = false)
        {
            return null;
        }

        /// <summary>
        /// High-precision solid builder, reached only when HasSolidPrecision is true. Returns null
        /// in this class.
        /// </summary>
        protected virtual List<SolidData> GetRealSolids(bool deformed = false)
        {
            return null;
        }

        /// <summary>
        /// Fast, low-precision solid builder, reached only when HasSolidPrecision is true. Returns
        /// null in this class.
        /// </summary>
        protected virtual List<SolidData> GetFastSolids(bool deformed = false)
        {
            return null;
        }

        /// <summary>
        /// Returns null in this class, whatever the precision and view flags.
        /// </summary>
        public virtual List<Model3D> GetGeometryModels(double precision = 1e-06, bool useTransformations = true, bool get2DGeometries = false, bool reverseNegativeView = false)
        {
            return null;
        }

        /// <summary>
        /// Produces a copy of the tooling placed as one instance of a nested item. Both ids must be
        /// zero or more, and the optimizing data, the cutting found by id, its nesting item found
        /// by id and that item's guid list must all exist. When they do, the copy is moved by the
        /// guid's global matrix, and for bar nesting items the bar's symmetry is then applied to
        /// the copy.
        /// </summary>
        public virtual PartTooling GetTransformedTooling(int cuttingId, int nestingItemId, int nestingItemGuidId)
        {
            if (cuttingId > -1)
            {
                if (nestingItemId > -1)
                {
                    if (ItemCam3D != null)
                    {
                        if (ItemCam3D.Optimizing != null)
                        {
                            CuttingNesting cutting = ItemCam3D.Optimizing.Cuttings.GetItemById(cuttingId);
                            if (cutting != null)
                            {
                                if (cutting.NestingItems != null)
                                {
                                    NestingItem nestingItem = cutting.NestingItems.GetItemById(nestingItemId);
                                    if (nestingItem != null)
                                    {
                                        if (nestingItem.Guids != null)
                                        {
                                            // Initialize variables
                                            Matrix itemGlobalMatrix = null;
                                            Point3D itemGlobalPosition = null;
                                            SymmetryType symmetry;
                                            // Get Item Guid global matrix
                                            NestingItemGuid nestingItemGuid = nestingItem.Guids[nestingItemGuidId];
                                            itemGlobalMatrix = nestingItemGuid.GetItemGlobalMatrix();
                                            itemGlobalPosition = nestingItemGuid.GetItemGlobalPosition();
                                            // World pre-transformations
                                            symmetry = SymmetryType.None;
                                            if (nestingItem is BarNestingItem)
                                            {
                                                symmetry = ((BarNestingItem)nestingItem).Symmetry;
                                            }
                                            // Get transformed tooling
                                            PartTooling partTooling = GetTransformedTooling(itemGlobalMatrix, itemGlobalPosition);
                                            // Apply symmetry transformation
                                            if (partTooling != null)
                                            {
                                                // The symmetry is applied to the placed copy, after
                                                // the global matrix, so it mirrors the already moved
                                                // path and also rewrites the copy's plane and
                                                // symmetry record.
                                                partTooling.ApplyTransformation(symmetry);
                                            }
                                            // Return transformed tooling
                                            return partTooling;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Fallback when either id is negative or any lookup fails. For example, cuttingId -1
            // gives a plain, untransformed Clone().
            return (PartTooling)Clone();
        }

        /// <summary>
        /// Places the copy with the matrix alone, passing the origin point as the position.
        /// </summary>
        public virtual PartTooling GetTransformedTooling(Matrix matrix)
        {
            return GetTransformedTooling(matrix, Point3D.Origin);
        }

        /// <summary>
        /// Copies the tooling through Clone and transforms the copy's path by the matrix. A null
        /// matrix, or a copy without a path, leaves the copy as it was cloned.
        /// </summary>
        public virtual PartTooling GetTransformedTooling(Matrix matrix, Point3D position)
        {
            var clone = (PartTooling)Clone();
            // Check matrix
            if (matrix != null && clone.Path3D != null)
            {
                // Transform
                clone.Path3D.TransformBy(new Transformation3D(matrix));
            }
            return clone;
        }

        /// <summary>
        /// SymmetryType.None does nothing. Otherwise the path is mirrored by the helper's symmetry
        /// transformation for this tooling, the plane is replaced by the one it becomes after the
        /// symmetry (with no profile passed), and the symmetry record is overwritten. The plane and
        /// record are updated even when there is no path.
        /// </summary>
        public virtual void ApplyTransformation(SymmetryType symmetry)
        {
            // Check
            if (symmetry != SymmetryType.None)
            {
                if (Path3D != null)
                {
                    Path3D.TransformBy(Cam3DHelper.GetPartSymmetryTransformation(this, symmetry));
                }
                Plane = Cam3DHelper.GetPlaneAfterPartSymmetry(Plane, symmetry, null);
                SetSymmetry(new Cam3DItemSymmetry(symmetry));
            }
        }

        /// <summary>
        ///     Apply symmetry transformations
        /// </summary>
        /// <param name="symmetry"><c>Symmetry symmetry</c></param>
        public void ApplyTransformation(Cam3DItemSymmetry symmetry)
        {
            // Apply transformation
            ApplyTransformation(symmetry.Symmetry);
        }

        /// <summary>
        /// Empty in this class. Unlike the Apply overloads, the Update hooks here neither move the
        /// path nor change any record.
        /// </summary>
        public virtual void UpdateTransformation(SymmetryType symmetry)
        {
        }

        /// <summary>
        ///     Update symmetry transformations
        /// </summary>
        /// <param name="symmetry"><c>Symmetry symmetry</c></param>
        public void UpdateTransformation(Cam3DItemSymmetry symmetry)
        {
            // Update
            UpdateTransformation(symmetry.Symmetry);
        }

        /// <summary>
        /// Moves the path from the tooling's stored origin to the requested one; a part is
        /// required. The target is first adjusted to the part's quadrant through
        /// GetOriginByQuadrant, while the record stores the requested origin, not the adjusted one.
        /// The record is written even when there is no path.
        /// </summary>
        public virtual void ApplyTransformation(OriginType origin)
        {
            if (Part != null)
            {
                // Old item
                Cam3DItemOrigin oldItem = GetOrigin();
                if (oldItem == null)
                {
                    // The fallback start origin depends on the profile: plates start from
                    // BottomMiddle, other profiles from Default.
                    oldItem = new Cam3DItemOrigin(OriginType.Default);
                    // Retrieve profile
                    Profile profile = Part.GetProfile();
                    // Check profile type
                    if (profile != null)
                    {
                        if (profile.Type == SectionType.Plate)
                        {
                            oldItem = new Cam3DItemOrigin(OriginType.BottomMiddle);
                        }
                    }
                }
                if (oldItem != null)
                {
                    if (Path3D != null)
                    {
                        // Main origin
                        OriginType mainOrigin = origin;
                        // Quadrant
                        Cam3DItemQuadrant quadrant = Part.GetQuadrant();
                        // Check quadrant
                        if (quadrant != null)
                        {
                            // Without a part quadrant, the requested origin is used as given.
                            mainOrigin = Cam3DItemOrigin.GetOriginByQuadrant(origin, quadrant.Quadrant);
                        }
                        // The helper returns the move from the old origin to the target origin. It
                        // is applied by transforming a fresh coordinate system and then mapping XY
                        // onto that system, rather than by transforming the path with it directly.
                        Transformation3D transformation3D = Cam3DHelper.GetPartOriginTransformation(this, oldItem.Origin, mainOrigin);
                        {
                            // Initialize global coordinates
                            var globalCoordinateSystem = new CoordinateSystem3D();
                            // Apply transformations
                            globalCoordinateSystem.TransformBy(transformation3D);
                            // Prepare a tranformation matrix
                            Transformation3D toGlobalAxis = PlanarSurface.XY.CS.ToAnotherCS(globalCoordinateSystem);
                            // Transform
                            Path3D.TransformBy(toGlobalAxis);
                        }
                    }
                    SetOrigin(new Cam3DItemOrigin(origin));
                }
            }
        }

        /// <summary>
        ///     Apply origin transformations
        /// </summary>
        /// <param name="origin"><c>Origin origin</c></param>
        public void ApplyTransformation(Cam3DItemOrigin origin)
        {
            // Apply transformation
            ApplyTransformation(origin.Origin);
        }

        public virtual void UpdateTransformation(OriginType origin)
        {
        }

        /// <summary>
        ///     Update origin transformations
        /// </summary>
        /// <param name="origin"><c>Origin origin</c></param>
        public void UpdateTransformation(Cam3DItemOrigin origin)
        {
            // Update
            UpdateTransformation(origin.Origin);
        }

        /// <summary>
        /// RotationType.None does nothing. Otherwise the path is rotated, the plane is mapped
        /// through the rotation (with no profile passed), and the rotation record is overwritten.
        /// Unlike the symmetry helper, the rotation helper is not given this tooling.
        /// </summary>
        public virtual void ApplyTransformation(RotationType rotation)
        {
            // Check
            if (rotation != RotationType.None)
            {
                if (Path3D != null)
                {
                    Path3D.TransformBy(Cam3DHelper.GetPartRotationTransformation(rotation));
                }
                Plane = Cam3DHelper.GetPlaneAfterPartRotation(Plane, rotation, null);
                SetRotation(new Cam3DItemRotation(rotation));
            }
        }

        /// <summary>
        ///     Apply rotation transformations
        /// </summary>
        /// <param name="rotation"><c>Rotation rotation</c></param>
        public void ApplyTransformation(Cam3DItemRotation rotation)
        {
            // Apply transformation
            ApplyTransformation(rotation.Rotation);
        }

        public virtual void UpdateTransformation(RotationType rotation)
        {
        }

        /// <summary>
        ///     Update rotation transformations
        /// </summary>
        /// <param name="rotation"><c>Rotation rotation</c></param>
        public void UpdateTransformation(Cam3DItemRotation rotation)
        {
            // Update
            UpdateTransformation(rotation.Rotation);
        }

        /// <summary>
        /// Needs a part. A zero offset, compared as a point with the origin, does nothing.
        /// Otherwise the path is translated and the offset record is replaced by this offset, so
        /// the record holds only the latest offset, not a running sum: offsets (1,0,0) then (0,2,0)
        /// move the path by both but leave a record of (0,2,0).
        /// </summary>
        public virtual void ApplyTransformation(Vector3D offset)
        {
            if (Part != null)
            {
                if (((Point3D)offset) != Point3D.Origin)
                {
                    if (Path3D != null)
                    {
                        Path3D.TransformBy(Cam3DHelper.GetPartOffsetTransformation(offset));
                    }
                    // Add offset from last process
                    SetOffset(new Cam3DItemOffset(offset));
                }
            }
        }

        /// <summary>
        ///     Apply offset transformations
        /// </summary>
        /// <param name="offset"><c>Offset offset</c></param>
        public void ApplyTransformation(Cam3DItemOffset offset)
        {
            // Apply transformation
            ApplyTransformation(offset.Offset);
        }

        public virtual void UpdateTransformation(Vector3D offset)
        {
        }

        /// <summary>
        ///     Update offset transformations
        /// </summary>
        /// <param name="offset"><c>Offset offset</c></param>
        public void UpdateTransformation(Cam3DItemOffset offset)
        {
            // Update
            UpdateTransformation(offset.Offset);
        }

        /// <summary>
        /// Needs a part and a path. The path is converted from the stored quadrant to the requested
        /// one. It is cloned, transformed and assigned back through the Path3D setter, so a derived
        /// setter receives a new path object. Unlike the origin and symmetry overloads, the record
        /// is updated only when a path exists.
        /// </summary>
        public virtual void ApplyTransformation(QuadrantType quadrant)
        {
            if (Part != null)
            {
                if (Path3D != null)
                {
                    // Get old quadrant
                    Cam3DItemQuadrant oldItem = GetQuadrant();
                    if (oldItem == null)
                    {
                        // The fallback start quadrant depends on the profile: plates start from
                        // TopRight, other profiles from Default.
                        oldItem = new Cam3DItemQuadrant(QuadrantType.Default);
                        Profile profile = Part.GetProfile();
                        if (profile != null)
                        {
                            if (profile.Type == SectionType.Plate)
                            {
                                oldItem = new Cam3DItemQuadrant(QuadrantType.TopRight);
                            }
                        }
                    }
                    if (oldItem != null)
                    {
                        // Initialize path
                        Path3D path = Path3D.Clone() as Path3D;
                        path.TransformBy(Cam3DHelper.GetPartQuadrantTransformation(this, oldItem.Quadrant, quadrant));
                        Path3D = path;
                        // Store the info
                        SetQuadrant(new Cam3DItemQuadrant(quadrant));
                    }
                }
            }
        }

        /// <summary>
        ///     Apply quadrant transformations
        /// </summary>
        /// <param name="quadrant"><c>Quadrant quadrant</c></param>
        public void ApplyTransformation(Cam3DItemQuadrant quadrant)
        {
            // Apply transformation
            ApplyTransformation(quadrant.Quadrant);
        }

        public virtual void UpdateTransformation(QuadrantType quadrant)
        {
        }

        /// <summary>
        ///     Update quadrant transformations
        /// </summary>
        /// <param name="quadrant"><c>Quadrant quadrant</c></param>
        public void UpdateTransformation(Cam3DItemQuadrant quadrant)
        {
            // Update
            UpdateTransformation(quadrant.Quadrant);
        }

        /// <summary>
        /// Needs a part. The path is mirrored about the given axis, and flip is passed to the
        /// helper. A record is written only when the axis equals one of the three unit axes. That
        /// record has only that axis set and replaces the previous flip record.
        /// </summary>
        public virtual void ApplyTransformation(Vector3D axis, bool flip = true)
        {
            if (Part != null)
            {
                // Path3D is null-checked here, as in the other Apply methods.
                if (Path3D != null)
                {
                    Path3D.TransformBy(Cam3DHelper.GetPartAxisFlipTransformation(axis, flip));
                }
                if (axis == Vector3D.AxisX)
                {
                    SetAxisFlip(new Cam3DItemAxisFlip(true, false, false));
                }
                if (axis == Vector3D.AxisY)
                {
                    SetAxisFlip(new Cam3DItemAxisFlip(false, true, false));
                }
                if (axis == Vector3D.AxisZ)
                {
                    SetAxisFlip(new Cam3DItemAxisFlip(false, false, true));
                }
            }
        }

        /// <summary>
        ///     Apply axis flip transformations
        /// </summary>
        /// <param name="flip"><c>AxisFlip flip</c></param>
        public void ApplyTransformation(Cam3DItemAxisFlip flip)
        {
            // Applies up to three flips, in X, Y, Z order. Each call overwrites the single flip
            // record, so a flip record with X and Y set leaves a stored record with only Y set.
            if (flip.AxisX)
            {
                ApplyTransformation(Vector3D.AxisX, true);
            }
            if (flip.AxisY)
            {
                ApplyTransformation(Vector3D.AxisY, true);
            }
            if (flip.AxisZ)
            {
                ApplyTransformation(Vector3D.AxisZ, true);
            }
        }

        public virtual void UpdateTransformation(Vector3D axis, bool flip = true)
        {
        }

        /// <summary>
        ///     Update axis flip transformations
        /// </summary>
        /// <param name="flip"><c>AxisFlip flip</c></param>
        public void UpdateTransformation(Cam3DItemAxisFlip flip)
        {
            // Calls the per-axis update hooks for each set axis, in the same X, Y, Z order as the
            // apply variant.
            if (flip.AxisX)
            {
                UpdateTransformation(Vector3D.AxisX, true);
            }
            if (flip.AxisY)
            {
                UpdateTransformation(Vector3D.AxisY, true);
            }
            if (flip.AxisZ)
            {
                UpdateTransformation(Vector3D.AxisZ, true);
            }
        }

        /// <summary>
        ///     Apple "ALL" transformations
        /// </summary>
        public void ApplyAllTransformations()
        {
            // Replays every transformation stored on the part onto this tooling, in the order
            // symmetries, rotations, origins, offsets, axis flips, quadrants. Each step acts on
            // the path left by the steps before it, so changing the order changes the result. The
            // method does nothing unless the part has a profile.
            Part part = null;
            List<Cam3DItemSymmetry> symmetries = null;
            if (GetPart() != null)
            {
                if (GetPart().GetProfile() != null)
                {
                    part = GetPart();
                    symmetries = part.GetSymmetries();
                    if (symmetries != null)
                    {
                        if (symmetries.Count > 0)
                        {
                            foreach (var symmetry in symmetries)
                            {
                                ApplyTransformation(symmetry);
                            }
                        }
                    }
                    List<Cam3DItemRotation> rotations = part.GetRotations();
                    if (rotations != null)
                    {
                        if (rotations.Count > 0)
                        {
                            foreach (var rotation in rotations)
                            {
                                ApplyTransformation(rotation);
                            }
                        }
                    }
                    List<Cam3DItemOrigin> origins = part.GetOrigins();
                    if (origins != null)
                    {
                        if (origins.Count > 0)
                        {
                            foreach (var origin in origins)
                            {
                                ApplyTransformation(origin);
                            }
                        }
                    }
                    List<Cam3DItemOffset> offsets = part.GetOffsets();
                    if (offsets != null)
                    {
                        if (offsets.Count > 0)
                        {
                            foreach (var offset in offsets)
                            {
                                ApplyTransformation(offset);
                            }
                        }
                    }
                    List<Cam3DItemAxisFlip> flips = part.GetAxisFlips();
                    if (flips != null)
                    {
                        if (flips.Count > 0)
                        {
                            foreach (var flip in flips)
                            {
                                ApplyTransformation(flip);
                            }
                        }
                    }
                    List<Cam3DItemQuadrant> quadrants = part.GetQuadrants();
                    if (quadrants != null)
                    {
                        if (quadrants.Count > 0)
                        {
                            foreach (var quadrant in quadrants)
                            {
                                ApplyTransformation(quadrant);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Gets all transformations
        /// </summary>
        /// <returns><c>Transformation3D</c></returns>
        public Transformation3D GetAllTransformations()
        {
            // Folds the part's stored records into one transformation without touching the path.
            // It starts at identity and multiplies in origins, symmetries, rotations, offsets,
            // axis flips and quadrants, an order that differs from ApplyAllTransformations. Origin
            // and quadrant steps are measured from Default rather than from this tooling's stored
            // records. A part without a profile yields identity.
            Transformation3D transformation3D = new Identity3D();
            {
                if (GetPart() != null)
                {
                    if (GetPart().GetProfile() != null)
                    {
                        Part local = GetPart();
                        {
                            List<Cam3DItemOrigin> origins = local.GetOrigins();
                            if (origins != null)
                            {
                                if (origins.Count > 0)
                                {
                                    Cam3DItemOrigin targetOrigin = new Cam3DItemOrigin(OriginType.Default);
                                    foreach (var origin in origins)
                                    {
                                        OriginType initialOriginType = origin.Origin;
                                        Cam3DItemQuadrant currentQuadrant = null;
                                        if (currentQuadrant == null)
                                        {
                                            // The part's quadrant is read once per origin. The
                                            // origin is adjusted to it just as ApplyTransformation
                                            // does.
                                            currentQuadrant = Part.GetQuadrant();
                                        }
                                        if (currentQuadrant != null)
                                        {
                                            initialOriginType = Cam3DItemOrigin.GetOriginByQuadrant(origin.Origin, currentQuadrant.Quadrant);
                                        }
                                        Transformation3D transformation =
                                            Cam3DHelper.GetPartOriginTransformation(this, targetOrigin.Origin, initialOriginType);
                                        if (transformation != null)
                                        {
                                            // Each step is folded into the running product with
                                            // *=, so the order of the lists decides the combined
                                            // result. Steps for which the helper gives null are
                                            // skipped.
                                            transformation3D *= transformation;
                                        }
                                    }
                                }
                            }
                            List<Cam3DItemSymmetry> symmetries = local.GetSymmetries();
                            if (symmetries != null)
                            {
                                if (symmetries.Count > 0)
                                {
                                    foreach (Cam3DItemSymmetry symmetry in symmetries)
                                    {
                                        Transformation3D transformation =
                                            Cam3DHelper.GetPartSymmetryTransformation(this, symmetry.Symmetry);
                                        if (transformation != null)
                                        {
                                            transformation3D *= transformation;
                                        }
                                    }
                                }
                            }
                            List<Cam3DItemRotation> rotations = local.GetRotations();
                            if (rotations != null)
                            {
                                if (rotations.Count > 0)
                                {
                                    foreach (Cam3DItemRotation rotation in rotations)
                                    {
                                        Transformation3D transformation =
                                            Cam3DHelper.GetPartRotationTransformation(rotation.Rotation);
                                        if (transformation != null)
                                        {
                                            transformation3D *= transformation;
                                        }
                                    }
                                }
                            }
                            List<Cam3DItemOffset> offsets = local.GetOffsets();
                            if (offsets != null)
                            {
                                if (offsets.Count > 0)
                                {
                                    foreach (Cam3DItemOffset localOffset in offsets)
                                    {
                                        Transformation3D transformation =
                                            Cam3DHelper.GetPartOffsetTransformation(localOffset.Offset);
                                        if (transformation != null)
                                        {
                                            transformation3D *= transformation;
                                        }
                                    }
                                }
                            }
                            List<Cam3DItemAxisFlip> flips = local.GetAxisFlips();
                            if (flips != null)
                            {
                                if (flips.Count > 0)
                                {
                                    foreach (Cam3DItemAxisFlip flip in flips)
                                    {
                                        Transformation3D transformation =
                                            Cam3DHelper.GetPartAxisFlipTransformation(flip);
                                        if (transformation != null)
                                        {
                                            transformation3D *= transformation;
                                        }
                                    }
                                }
                            }
                            List<Cam3DItemQuadrant> quadrants = local.GetQuadrants();
                            if (quadrants != null)
                            {
                                if (quadrants.Count > 0)
                                {
                                    Cam3DItemQuadrant initialQuadrant = new Cam3DItemQuadrant(QuadrantType.Default);
                                    {
                                        foreach (Cam3DItemQuadrant quadrant in quadrants)
                                        {
                                            Transformation3D transformation =
                                                Cam3DHelper.GetPartQuadrantTransformation(this, initialQuadrant.Quadrant,
                                                                                          quadrant.Quadrant);
                                            if (transformation != null)
                                            {
                                                transformation3D *= transformation;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return transformation3D;
        }

        /// <summary>
        ///     Gets the plane after applied all transformations
        /// </summary>
        /// <returns><c>PartPlane</c></returns>
        public PartPlane GetPlaneAfterAllTransformations()
        {
            // Only symmetries and rotations change which plane the tooling lies on; origins,
            // offsets, flips and quadrants leave it as it is. Here the part's profile is passed to
            // the plane helpers, whereas ApplyTransformation passes null. With no stored
            // symmetries or rotations, the tooling's own Plane is returned.
            PartPlane planeToApply = Plane;
            if (GetPart() != null)
            {
                if (GetPart().GetProfile() != null)
                {
                    Part part = GetPart();
                    List<Cam3DItemSymmetry> symmetries = part.GetSymmetries();
                    if (symmetries != null)
                    {
                        if (symmetries.Count > 0)
                        {
                            foreach (var symmetry in symmetries)
                            {
                                planeToApply = Cam3DHelper.GetPlaneAfterPartSymmetry(planeToApply, symmetry.Symmetry, part.GetProfile());
                            }
                        }
                    }
                    List<Cam3DItemRotation> rotations = part.GetRotations();
                    if (rotations != null)
                    {
                        if (rotations.Count > 0)
                        {
                            foreach (var rotation in rotations)
                            {
                                planeToApply = Cam3DHelper.GetPlaneAfterPartRotation(planeToApply, rotation.Rotation, part.GetProfile());
                            }
                        }
                    }
                }
            }
            return planeToApply;
        }

        /// <summary>
        ///     Update with "ALL" transformations
        /// </summary>
        public void UpdateWithAllTransformations()
        {
            // Calls the update hooks for every stored transformation, in the order symmetries,
            // rotations, quadrants, origins, offsets, axis flips. All these hooks are empty in
            // this class, so any effect comes from derived overrides of them.
            Part part = null;
            List<Cam3DItemSymmetry> symmetries = null;
            if (GetPart() != null)
            {
                if (GetPart().GetProfile() != null)
                {
                    part = GetPart();
                    symmetries = part.GetSymmetries();
                    if (symmetries != null)
                    {
                        if (symmetries.Count > 0)
                        {
                            foreach (var symmetry in symmetries)
                            {
                                UpdateTransformation(symmetry);
                            }
                        }
                    }
                    List<Cam3DItemRotation> rotations = part.GetRotations();
                    if (rotations != null)
                    {
                        if (rotations.Count > 0)
                        {
                            foreach (var rotation in rotations)
                            {
                                UpdateTransformation(rotation);
                            }
                        }
                    }
                    List<Cam3DItemQuadrant> quadrants = part.GetQuadrants();
                    if (quadrants != null)
                    {
                        if (quadrants.Count > 0)
                        {
                            foreach (var quadrant in quadrants)
                            {
                                UpdateTransformation(quadrant);
                            }
                        }
                    }
                    List<Cam3DItemOrigin> origins = part.GetOrigins();
                    if (origins != null)
                    {
                        if (origins.Count > 0)
                        {
                            foreach (var origin in origins)
                            {
                                UpdateTransformation(origin);
                            }
                        }
                    }
                    List<Cam3DItemOffset> offsets = part.GetOffsets();
                    if (offsets != null)
                    {
                        if (offsets.Count > 0)
                        {
                            foreach (var offset in offsets)
                            {
                                UpdateTransformation(offset);
                            }
                        }
                    }
                    List<Cam3DItemAxisFlip> flips = part.GetAxisFlips();
                    if (flips != null)
                    {
                        if (flips.Count > 0)
                        {
                            foreach (var flip in flips)
                            {
                                UpdateTransformation(flip);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        ///     Get symmetry
        /// </summary>
        /// <returns></returns>
        public Cam3DItemSymmetry GetSymmetry()
        {
            // Loop in transformations list
            if ((Items != null && Items.Count > 0))
            {
                // The foreach casts every item to Cam3DItemTransformation, so an item of another
                // kind in the list throws InvalidCastException. The first symmetry record wins.
                // With no match, or a null or empty list, a fresh None record is returned that is
                // not stored, so SetSymmetry then finds no index and appends its argument.
                foreach (Cam3DItemTransformation transformation in Items)
                {
                    // SetSymmetry relies on this lookup: when a stored record comes back it is
                    // replaced at the same index, which keeps list order, and the record passed in
                    // becomes the stored one.
                    if (transformation.Type == TransformationType.Symmetry)
                    {
                        // Return the value
                        return transformation as Cam3DItemSymmetry;
                    }
                }
            }
            // Return default
            return new Cam3DItemSymmetry(SymmetryType.None);
        }

        /// <summary>
        ///     Set symmetry
        /// </summary>
        /// <param name="symmetry">Symmetry type <c>SymmetryType</c></param>
        public void SetSymmetry(Cam3DItemSymmetry symmetry)
        {
            // Contains on list
            var oldItem = GetSymmetry();
            // Contains on list
            if (Items.Contains(oldItem))
            {
                // Get item index
                int idx = Items.IndexOf(oldItem);
                // Check item index
                if (idx > -1)
                {
                    // Set new value
                    SetItem(idx, symmetry);
                }
            }
            else
            {
                // Add item
                Add(symmetry);
            }
        }

        /// <summary>
        ///     Get rotation
        /// </summary>
        /// <returns></returns>
        public Cam3DItemRotation GetRotation()
        {
            // Loop in transformations list
            if ((Items != null && Items.Count > 0))
            {
                // Same lookup rule as for symmetry, for rotation records. A missing rotation gives
                // an unstored None record, which makes SetRotation append its argument instead of
                // replacing one.
                foreach (Cam3DItemTransformation transformation in Items)
                {
                    // Matching is by the record's Type value, so only the first rotation is read
                    // or replaced even if the list holds several.
                    if (transformation.Type == TransformationType.Rotation)
                    {
                        // Return the value
                        return transformation as Cam3DItemRotation;
                    }
                }
            }
            // Return default
            return new Cam3DItemRotation(RotationType.None);
        }

        /// <summary>
        ///     Set rotation
        /// </summary>
        /// <param name="rotation">Rotation type <c>RotationType</c></param>
        public void SetRotation(Cam3DItemRotation rotation)
        {
            // Contains on list
            var oldItem = GetRotation();
            // Contains on list
            if (Items.Contains(oldItem))
            {
                // Get item index
                int idx = Items.IndexOf(oldItem);
                // Check item index
                if (idx > -1)
                {
                    // Set new value
                    SetItem(idx, rotation);
                }
            }
            else
            {
                // Add item
                Add(rotation);
            }
        }

        /// <summary>
        ///     Get quadrant
        /// </summary>
        /// <returns></returns>
        public Cam3DItemQuadrant GetQuadrant()
        {
            // Loop in transformations list
            if ((Items != null && Items.Count > 0))
            {
                // Returns the first quadrant record, or an unstored Default record.
                // ApplyTransformation(QuadrantType) takes this as the starting quadrant and
                // converts from it to the target.
                foreach (Cam3DItemTransformation transformation in Items)
                {
                    // SetQuadrant replaces the record found here at its index. When the default
                    // comes back, the new quadrant is appended instead.
                    if (transformation.Type == TransformationType.Quadrant)
                    {
                        // Return the value
                        return transformation as Cam3DItemQuadrant;
                    }
                }
            }
            // Return default
            return new Cam3DItemQuadrant(QuadrantType.Default);
        }

        /// <summary>
        ///     Set quadrant
        /// </summary>
        /// <param name="quadrant">Quadrant type <c>QuadrantType</c></param>
        public void SetQuadrant(Cam3DItemQuadrant quadrant)
        {
            // Contains on list
            var oldItem = GetQuadrant();
            // Contains on list
            if (Items.Contains(oldItem))
            {
                // Get item index
                int idx = Items.IndexOf(oldItem);
                // Check item index
                if (idx > -1)
                {
                    // Set new value
                    SetItem(idx, quadrant);
                }
            }
            else
            {
                // Add item
                Add(quadrant);
            }
        }

        /// <summary>
        ///     Get origin
        /// </summary>
        /// <returns></returns>
        public Cam3DItemOrigin GetOrigin()
        {
            // Loop in transformations list
            if ((Items != null && Items.Count > 0))
            {
                // Returns the first origin record, or an unstored Default record.
                // ApplyTransformation(OriginType) measures its move from this origin, so a stale
                // record would shift the path from the wrong starting point.
                foreach (Cam3DItemTransformation transformation in Items)
                {
                    // SetOrigin replaces the record found here at its index, or appends when only
                    // the unstored default came back.
                    if (transformation.Type == TransformationType.Origin)
                    {
                        // Return the value
                        return transformation as Cam3DItemOrigin;
                    }
                }
            }
            // Return default
            return new Cam3DItemOrigin(OriginType.Default);
        }

        /// <summary>
        ///     Set origin
        /// </summary>
        /// <param name="origin">Origin type <c>OriginType</c></param>
        public void SetOrigin(Cam3DItemOrigin origin)
        {
            // Contains on list
            var oldItem = GetOrigin();
            // Contains on list
            if (Items.Contains(oldItem))
            {
                // Get item index
                int idx = Items.IndexOf(oldItem);
                // Check item index
                if (idx > -1)
                {
                    // Set new value
                    SetItem(idx, origin);
                }
            }
            else
            {
                // Add item
                Add(origin);
            }
        }

        /// <summary>
        ///     Get offset
        /// </summary>
        /// <returns></returns>
        public Cam3DItemOffset GetOffset()
        {
            // Loop in transformations list
            if ((Items != null && Items.Count > 0))
            {
                // Returns the first offset record, or a new empty offset that is not stored.
                // SetOffset then appends instead of replacing.
                foreach (Cam3DItemTransformation transformation in Items)
                {
                    // Only one offset record is kept: SetOffset overwrites the record found here,
                    // so the stored offset is the latest one applied.
                    if (transformation.Type == TransformationType.Offset)
                    {
                        // Return the value
                        return transformation as Cam3DItemOffset;
                    }
                }
            }
            // Return default
            return new Cam3DItemOffset();
        }

        /// <summary>
        ///     Set offset
        /// </summary>
        /// <param name="offset">Offset <c>Cam3DItemOffset</c></param>
        public void SetOffset(Cam3DItemOffset offset)
        {
            // Contains on list
            var oldItem = GetOffset();
            // Contains on list
            if (Items.Contains(oldItem))
            {
                // Get item index
                int idx = Items.IndexOf(oldItem);
                // Check item index
                if (idx > -1)
                {
                    // Set new value
                    SetItem(idx, offset);
                }
            }
            else
            {
                // Add item
                Add(offset);
            }
        }

        /// <summary>
        ///     Get axis flip
        /// </summary>
        /// <returns></returns>
        public Cam3DItemAxisFlip GetAxisFlip()
        {
            // Loop in transformations list
            if ((Items != null && Items.Count > 0))
            {
                // Returns the first axis-flip record, or a new empty one that is not stored.
                // SetAxisFlip then appends instead of replacing.
                foreach (Cam3DItemTransformation transformation in Items)
                {
                    // The flip record is rewritten by every single-axis flip, so it reflects only
                    // the last axis flipped.
                    if (transformation.Type == TransformationType.Flip)
                    {
                        // Return the value
                        return transformation as Cam3DItemAxisFlip;
                    }
                }
            }
            // Return default
            return new Cam3DItemAxisFlip();
        }

        /// <summary>
        ///     Set axis flip
        /// </summary>
        /// <param name="flip">Flip type <c>AxisFlip</c></param>
        public void SetAxisFlip(Cam3DItemAxisFlip flip)
        {
            // Contains on list
            var oldItem = GetAxisFlip();
            // Contains on list
            if (Items.Contains(oldItem))
            {
                // Get item index
                int idx = Items.IndexOf(oldItem);
                // Check item index
                if (idx > -1)
                {
                    // Set new value
                    SetItem(idx, flip);
                }
            }
            else
            {
                // Add item
                Add(flip);
            }
        }

        /// <summary>
        /// Returns null in this class, not an empty list.
        /// </summary>
        public virtual List<PartScribing> ConvertToScribing()
        {
            return null;
        }

        /// <summary>
        /// Returns null in this class, not an empty list.
        /// </summary>
        public virtual List<PartLeadcut> ConvertToLeadcuts()
        {
            return null;
        }

        /// <summary>
        /// Returns null in this class, not an empty list, so callers must handle null when there
        /// are no errors to report.
        /// </summary>
        public virtual List<PartError> Check()
        {
            return null;
        }

        /// <summary>
        ///     Set all view preference
        /// </summary>
        /// <param name="view">Preferred view <c>PartToolingView</c></param>
        public void SetView(PartToolingView view)
        {
            // Check data
            if (view != this.view)
            {
                // Set data
                this.view = view;
            }
        }

        /// <summary>
        ///     Update tooling metadata
        /// </summary>
        public override void UpdateMetadata()
        {
            // Main method
            base.UpdateMetadata();
            // Check part
            if (Part?.GetProject() != null)
            {
                // The project id is added only when the tooling has a part that has a project.
                cam3DMetadata.Add(PropertyChar.CamProjectId_2, Part.GetProject().Id);
            }
            // Check part
            if (Part != null)
            {
                // The part id and name are added only for a tooling attached to a part.
                cam3DMetadata.Add(PropertyChar.CamPartId_2, Part.Id);
                cam3DMetadata.Add(PropertyChar.CamPartName_2, Part.Name);
            }
            // The type, plane and status are always added as their enum names. For example, the
            // base Plane adds Unknown.
            cam3DMetadata.Add(PropertyChar.CamToolingType_2, ToolingType.ToString());
            cam3DMetadata.Add(PropertyChar.CamPartPlane_2, Plane.ToString());
            cam3DMetadata.Add(PropertyChar.CamPartStatus_2, Status.ToString());
        }

        /// <summary>
        /// Builds the view on first use and caches it in view. Leadcut and Draft toolings are cast
        /// to their own classes, whose GetView is called instead; a ToolingType that does not match
        /// the runtime type makes that cast throw. Every other type gets a general PartToolingView
        /// built over this tooling.
        /// </summary>
        public PartToolingView GetView()
        {
            // Check the view
            if (view == null)
            {
                switch (toolingType)
                {
                    case ToolingType.Leadcut:
                        view = ((PartLeadcut)this).GetView();
                        break;
                    case ToolingType.Draft:
                        view = ((PartDraft)this).GetView();
                        break;
                    default:
                        view = new PartToolingView(this);
                        break;
                }
            }
            // Return the view
            return view;
        }

        #endregion
    }
}
