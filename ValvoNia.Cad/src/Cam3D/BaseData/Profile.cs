/*
 * Defines an abstract base for cross-section profiles kept in a Cam3D list. It gives every derived
 * section one common surface for dimensions, contours, flat and placed faces, and tooling solids.
 * Most virtual members here return null, zero or false, so a derived profile overrides only what
 * it has, and the aggregating methods combine whatever those overrides return. Tooling requests go
 * from GetToolingFaces to a per-plane hook or an all-planes collector. Equality and hashing use
 * type, subtype and name, and the Name setter also keeps the base key in step. A static factory
 * maps section type and subtype to concrete classes, and a view is built lazily and kept until
 * Dispose.
 */
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Metadata;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using sc = System.Collections.Generic;
using Unite = ValvoNia.Base.Enums.Unite;
using System;
using sp = ValvoNia.Base.Param;
using Enums = ValvoNia.Base.Enums;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    /// <summary>
    /// The debugger line reads the fields directly, so it shows the stored values even where a
    /// property or key would differ.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("ID={id} | {itemType} [Count={Count}, Type={type}, SubType={subType}, Name={name}]")]
    public abstract class Profile : Cam3DList<ICam3DItem>, IEquatable<Profile>, ICam3DItemView<ProfileView>
    {
        /// <summary>
        /// The backing fields are protected so derived profiles can fill them in their
        /// constructors. Writing name directly skips the key update that the Name setter performs.
        /// </summary>
        protected SectionType type;
        protected SectionSubType subType;
        protected string name;
        protected Unite unit;
        protected string description;
        protected double section;

        /// <summary>
        /// Built on first GetView call, replaced by SetView, and disposed and cleared by Dispose.
        /// </summary>
        private ProfileView view;

        /// <summary>
        /// Unlike ==, which looks only at type, subtype and name, each derived profile decides what
        /// IsEqual compares, and precision is the tolerance it should apply to numeric values.
        /// </summary>
        public abstract bool IsEqual(Profile otherProfile, double precision = 1E-4);

        #region Properties

        public SectionType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public SectionSubType SubType
        {
            get
            {
                return subType;
            }
            set
            {
                subType = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Setting the same name again does nothing, so an existing key is never
                // regenerated by a repeated assignment.
                if (name != value)
                {
                    name = value;
                    // A null or empty name makes the key the item type name followed by the id.
                    // For example, with item type Profile and id 7 the key becomes "Profile7", and
                    // isKeyDefined false marks it as generated rather than user-given.
                    if (string.IsNullOrEmpty(value))
                    {
                        key = string.Format("{0}{1}", Enum.GetName(typeof(ItemType), itemType), id);
                        isKeyDefined = false;
                    }
                    else
                    {
                        // A real name becomes the key itself, so two profiles with the same name
                        // share a key.
                        key = value;
                        isKeyDefined = true;
                    }
                }
            }
        }

        public Unite Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                this.unit = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public double Section
        {
            get
            {
                return section;
            }
            set
            {
                section = value;
            }
        }
        #endregion
        /// <summary>
        /// Passing ItemType.Profile to the base fixes the item type used in generated keys. The
        /// fields start at Unknown, empty strings, zero section and the zero value of the unit
        /// enum.
        /// </summary>
        public Profile() : base(ItemType.Profile)
        {
            type = SectionType.Unknown;
            subType = SectionSubType.Unknown;
            name = string.Empty;
            description = string.Empty;
            section = 0;
            unit = 0;
        }

        public Profile(params double[] values): this()
        {
        }

        /// <summary>
        /// Assigns the field and not the Name property, so the key logic in the setter does not run
        /// for this constructor.
        /// </summary>
        public Profile(string name) : this()
        {
            this.name = name;
        }


        /// <summary>
        /// Chains to the base copy constructor and not to this(), so when the source name or
        /// description is null the field keeps the default null instead of an empty string.
        /// </summary>
        public Profile(Profile clone) : base(clone)
        {
            if (clone.Name != null) name = (string)clone.Name.Clone();
            if (clone.Description != null) description = (string)clone.Description.Clone();
            this.type = clone.Type;
            this.subType = clone.SubType;
            this.unit = clone.Unit;
            section = clone.Section;
        }

        /// <summary>
        /// Drops the cached view after disposing it. A later GetView call builds a fresh one.
        /// </summary>
        public override void Dispose()
        {
            if (view != null) view.Dispose();
            view = null;
        }

        /// <summary>
        /// Null means the profile has no section outline. GetContours, the contour area and length
        /// sums, and GetSectionGeometry all pass that null on or turn it into zero.
        /// </summary>
        protected internal virtual Face3D GetContour(bool realContour, double precision = 1E-6)
        {
            return null;
        }

        /// <summary>
        /// Wraps the single contour in a one-item list. Profiles with several outlines override
        /// this, and GetContourArea and GetContourLength sum over whatever list comes back.
        /// </summary>
        protected internal virtual sc.List<Face3D> GetContours(bool realContour, double precision = 1E-6)
        {
            var contour = GetContour(realContour, precision);
            if (contour != null) return new sc.List<Face3D>() { contour };
            return null;
        }

        /// <summary>
        /// Returns a face only for a positive length, a known plane and a plane for which HasFace
        /// is true. Since HasFace is false here, this always returns null until a derived profile
        /// overrides HasFace. get3DFace picks the placed face over the flat one.
        /// </summary>
        protected internal Face3D GetFace(PartPlane plane, bool get3DFace = true, double length = 0, double width = 0)
        {
            if (length > 0 && plane != PartPlane.Unknown)
            {
                if (HasFace(plane))
                {
                    if (get3DFace) return GetFace3D(plane, length, width);
                    else return GetFace2D(plane, length, width);
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a flat rectangle in the XY plane, with length along X and a plane-dependent depth
        /// d along Y. A zero or negative length, the Unknown plane, or a depth that is not positive
        /// all give null.
        /// </summary>
        protected internal virtual Face3D GetFace2D(PartPlane plane, double length = 0, double width = 0)
        {
            if (length > 0 && plane != PartPlane.Unknown)
            {
                var height = GetTopWidth();
                var thk = GetHeight();
                var wth = GetBottomWidth();

                double d;
                // The top flange takes its depth from GetTopWidth, both webs from GetHeight, and
                // the bottom flange from GetBottomWidth. Any other plane, such as a section plane,
                // gets 0 and so no face. For example, with length 2000 on FrontWeb and GetHeight
                // 300, the corners are (0,0), (2000,0), (2000,300) and (0,300).
                switch (plane)
                {
                    case PartPlane.TopFlange:
                        d = height;
                        break;
                    case PartPlane.FrontWeb:
                    case PartPlane.BackWeb:
                        d = thk;
                        break;
                    case PartPlane.BottomFlange:
                        d = wth;
                        break;
                    default:
                        d = 0;
                        break;
                }
                // For plates the caller's width replaces the dimension-based depth on every plane,
                // so a plate face needs a positive width argument or it comes back null.
                if (type == SectionType.Plate) d = width;

                // The four segments run from the origin around the rectangle and back, and
                // IsOpened false marks the path as closed.
                if (d > 0)
                    return new Face3D(new Path3D()
                    {
                        Curves = new sc.List<ICurve3D>()
                        {
                            new Segment3D(new Point3D(0,0,0), new Point3D(length, 0, 0)),
                            new Segment3D(new Point3D(length, 0, 0), new Point3D(length, d, 0)),
                            new Segment3D(new Point3D(length, d, 0), new Point3D(0, d, 0)),
                            new Segment3D(new Point3D(0, d, 0), new Point3D(0,0,0))
                        },
                        IsOpened = false
                    });
            }
            return null;
        }

        /// <summary>
        /// Builds the flat face and then moves it in place with the 3D transformation. When no
        /// transformation is available, the flat face is returned unchanged.
        /// </summary>
        protected internal virtual Face3D GetFace3D(PartPlane plane, double length = 0, double width = 0)
        {
            if (length > 0 && plane != PartPlane.Unknown)
            {
                var f2d = GetFace2D(plane, length, width);
                if (f2d != null)
                {
                    var t3d = GetTransformation3D(plane, length, width);
                    if (t3d != null) f2d.TransformBy(t3d);
                }
                return f2d;
            }
            return null;
        }

        /// <summary>
        /// The Unknown and section planes get null, and every other plane gets the identity.
        /// Derived profiles override this to map plane coordinates.
        /// </summary>
        public virtual Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            switch (plane)
            {
                case PartPlane.Unknown:
                case PartPlane.FrontSection:
                case PartPlane.BackSection:
                    return null;
            }
            return new Identity3D();
        }

        /// <summary>
        /// Calls Reverse on the 2D transformation and returns that same object. A null result
        /// passes through, and GetFace3D then leaves the face flat.
        /// </summary>
        public virtual Transformation3D GetTransformation3D(PartPlane plane, double length = 0, double width = 0)
        {
            var trsf = GetTransformation2D(plane, length, width);
            if (trsf != null)
            {
                trsf.Reverse();
                return trsf;
            }
            return null;
        }

        /// <summary>
        /// Null by default. Derived profiles return one tuple of a line type and two numbers per
        /// hidden line on the plane.
        /// </summary>
        public virtual sc.List<Tuple<LineType, double, double>> GetHiddenLinesAxis(PartPlane plane)
        {
            return null;
        }

        public virtual bool HasRealProfile()
        {
            return false;
        }

        /// <summary>
        /// Because this is false by default, GetFace yields nothing for a profile that does not
        /// override it.
        /// </summary>
        public virtual bool HasFace(PartPlane face)
        {
            return false;
        }

        /// <summary>
        /// Retrieve the faces with defined tooling
        /// </summary>
        /// <param name="length">Length of the part</param>
        /// <param name="edgeGap">Gap from the tooling to profile edge</param>
        /// <param name="plane">Specific plane of the profile</param>
        /// <param name="type">Type of solid to retrieve</param>
        /// <param name="breaks">Quotes to break the profile part</param>
        /// <returns></returns>
        public sc.List<Face3D> GetToolingFaces(double length, double edgeGap = 0, PartPlane plane = PartPlane.Unknown, ToolingSolidType type = ToolingSolidType.All, sc.List<Toolings.PartBreak> breaks = null)
        {
            sc.List<Face3D> faces = null;

            sc.List<ToolingSolid> solids = null;
            // For All and FaceThickness, the per-plane hook or the all-planes collector is used
            // directly. For Surface and Through, the specific hook is tried first, and the All
            // hook of the same plane is used when it returns null; an empty list does not trigger
            // the fallback. For example, Surface on TopFlange calls
            // GetTopFlangeSurfaceToolingSolids and, on null, GetTopFlangeAllToolingSolids. Only
            // edgeGap and breaks are passed here, so wsGap and precision stay at their defaults.
            switch (type)
            {
                case ToolingSolidType.All:
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            solids = GetFrontWebAllToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        case PartPlane.TopFlange:
                            solids = GetTopFlangeAllToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        case PartPlane.BottomFlange:
                            solids = GetBottomFlangeAllToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        case PartPlane.BackWeb:
                            solids = GetBackWebAllToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        // Unknown and any plane not listed, such as a section plane, use the
                        // collector over all planes.
                        default:
                            solids = GetAllToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                    }
                    break;
                case ToolingSolidType.SurfaceTooling:
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            solids = GetFrontWebSurfaceToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetFrontWebAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        case PartPlane.TopFlange:
                            solids = GetTopFlangeSurfaceToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetTopFlangeAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        case PartPlane.BottomFlange:
                            solids = GetBottomFlangeSurfaceToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetBottomFlangeAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        case PartPlane.BackWeb:
                            solids = GetBackWebSurfaceToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetBackWebAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        default:
                            // The base collector returns a list and never null, so this fallback
                            // runs only when a derived profile overrides the collector to return
                            // null.
                            solids = GetSurfaceToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                    }
                    break;
                case ToolingSolidType.ThroughTooling:
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            solids = GetFrontWebThroughToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetFrontWebAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        case PartPlane.TopFlange:
                            solids = GetTopFlangeThroughToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetTopFlangeAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        case PartPlane.BottomFlange:
                            solids = GetBottomFlangeThroughToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetBottomFlangeAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        case PartPlane.BackWeb:
                            solids = GetBackWebThroughToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetBackWebAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                        default:
                            solids = GetThroughToolingSolids(length, edgeGap, breaks: breaks);
                            if (solids == null)
                            {
                                solids = GetAllToolingSolids(length, edgeGap, breaks: breaks);
                            }
                            break;
                    }
                    break;
                case ToolingSolidType.FaceThicknessTooling:
                    switch (plane)
                    {
                        case PartPlane.FrontWeb:
                            solids = GetFrontWebFaceThicknessToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        case PartPlane.TopFlange:
                            solids = GetTopFlangeFaceThicknessToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        case PartPlane.BottomFlange:
                            solids = GetBottomFlangeFaceThicknessToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        case PartPlane.BackWeb:
                            solids = GetBackWebFaceThicknessToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                        default:
                            solids = GetFaceThicknessToolingSolids(length, edgeGap, breaks: breaks);
                            break;
                    }
                    break;
                // Any other tooling kind is served from the all-planes set.
                default:
                    solids = GetAllToolingSolids(length, edgeGap, breaks: breaks);
                    break;
            }

            // Keeps only solids tagged with the requested kind or with All, and only those with a
            // face. A fallback to the All set can therefore still drop solids: a Surface request
            // that falls back keeps only Surface- or All-tagged results. The result is null when
            // no solids came back, and an empty list when solids came back but none passed.
            if (solids != null && solids.Count > 0)
            {
                faces = new sc.List<Face3D>();
                foreach (var solid in solids)
                {
                    if (solid.ToolingType == type || solid.ToolingType == ToolingSolidType.All)
                    {
                        if (solid.Solid != null && solid.Solid.Face != null)
                            faces.Add(solid.Solid.Face);
                    }
                }
            }

            return faces;
        }

        /// <summary>
        /// Concatenates the All, Surface and Through collections in that order and never returns
        /// null. Nothing is removed as a duplicate, so a solid returned by more than one collector
        /// appears more than once. Face-thickness solids are not included.
        /// </summary>
        public virtual sc.List<ToolingSolid> GetToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            var solids = new sc.List<ToolingSolid>();

            var srf = GetAllToolingSolids(length, edgeGap, wsGap, precision);
            if (srf != null)
            {
                foreach (var item in srf) solids.Add(item);
            }

            var rs = GetSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (rs != null)
            {
                foreach (var item in rs) solids.Add(item);
            }

            var tt = GetThroughToolingSolids(length, edgeGap,wsGap, precision);
            if (tt != null)
            {
                foreach (var item in tt) solids.Add(item);
            }

            return solids;
        }

        /// <summary>
        /// Collects the front web, back web, top flange and bottom flange in that order, and skips
        /// null hook results. The result is always a list, possibly empty.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            var solids = new sc.List<ToolingSolid>();

            var srf1 = GetFrontWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (srf1 != null)
            {
                foreach (var item in srf1) solids.Add(item);
            }

            var srf2 = GetBackWebAllToolingSolids(length, edgeGap, wsGap, precision);
            if (srf2 != null)
            {
                foreach (var item in srf2) solids.Add(item);
            }

            var srf3 = GetTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
            if (srf3 != null)
            {
                foreach (var item in srf3) solids.Add(item);
            }

            var srf4 = GetBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
            if (srf4 != null)
            {
                foreach (var item in srf4) solids.Add(item);
            }

            // The internal flange hooks are queried only while this global setting is true. It is
            // read on each call, so changing it changes later results without rebuilding the
            // profile.
            if (sp.IntenalFaceManagement == true)
            {
                var srf5 = GetInternalTopFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
                if (srf5 != null)
                {
                    foreach (var item in srf5) solids.Add(item);
                }

                var srf6 = GetInternalBottomFlangeAllToolingSolids(length, edgeGap, wsGap, precision);
                if (srf6 != null)
                {
                    foreach (var item in srf6) solids.Add(item);
                }
            }

            return solids;
        }

        /// <summary>
        /// Per-plane hooks return null by default, meaning no solids. The collectors skip null, and
        /// GetToolingFaces treats null from a Surface or Through hook as the cue to fall back to
        /// the All hook.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetFrontWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBackWebAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// The internal flange hooks are reached only through the collectors, and only when
        /// internal face management is on. GetToolingFaces has no plane case that calls them
        /// directly.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetInternalTopFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetInternalBottomFlangeAllToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// Same order and null handling as GetAllToolingSolids, but over the surface hooks, and it
        /// also returns a list even when every hook gives null.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            var solids = new sc.List<ToolingSolid>();

            var srf1 = GetFrontWebSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (srf1 != null)
            {
                foreach (var item in srf1) solids.Add(item);
            }

            var srf2 = GetBackWebSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (srf2 != null)
            {
                foreach (var item in srf2) solids.Add(item);
            }

            var srf3 = GetTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (srf3 != null)
            {
                foreach (var item in srf3) solids.Add(item);
            }

            var srf4 = GetBottomFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
            if (srf4 != null)
            {
                foreach (var item in srf4) solids.Add(item);
            }

            if (sp.IntenalFaceManagement == true)
            {
                var srf5 = GetInternalTopFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
                if (srf5 != null)
                {
                    foreach (var item in srf5) solids.Add(item);
                }

                var srf6 = GetInternalBottomFlangeSurfaceToolingSolids(length, edgeGap, wsGap, precision);
                if (srf6 != null)
                {
                    foreach (var item in srf6) solids.Add(item);
                }
            }

            return solids;
        }

        /// <summary>
        /// Null from these surface hooks makes GetToolingFaces fall back to the All hook of the
        /// same plane.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetFrontWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBackWebSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetInternalTopFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetInternalBottomFlangeSurfaceToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// Same order and null handling as the other collectors, over the through hooks, including
        /// the internal pair when the global setting is on.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            var solids = new sc.List<ToolingSolid>();

            var srf1 = GetFrontWebThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (srf1 != null)
            {
                foreach (var item in srf1) solids.Add(item);
            }

            var srf2 = GetBackWebThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (srf2 != null)
            {
                foreach (var item in srf2) solids.Add(item);
            }

            var srf3 = GetTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (srf3 != null)
            {
                foreach (var item in srf3) solids.Add(item);
            }

            var srf4 = GetBottomFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
            if (srf4 != null)
            {
                foreach (var item in srf4) solids.Add(item);
            }

            if (sp.IntenalFaceManagement == true)
            {
                var srf5 = GetInternalTopFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
                if (srf5 != null)
                {
                    foreach (var item in srf5) solids.Add(item);
                }

                var srf6 = GetInternalBottomFlangeThroughToolingSolids(length, edgeGap, wsGap, precision);
                if (srf6 != null)
                {
                    foreach (var item in srf6) solids.Add(item);
                }
            }

            return solids;
        }

        /// <summary>
        /// Null from these through hooks makes GetToolingFaces fall back to the All hook of the
        /// same plane.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetFrontWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBackWebThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetInternalTopFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetInternalBottomFlangeThroughToolingSolids(double length, double edgeGap = 0, double wsGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        /// <summary>
        /// Unlike the other collectors, this one takes no wsGap, never includes internal flanges,
        /// and GetToolingFaces applies no fallback to it.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            var solids = new sc.List<ToolingSolid>();

            var srf1 = GetFrontWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (srf1 != null)
            {
                foreach (var item in srf1) solids.Add(item);
            }

            var srf2 = GetBackWebFaceThicknessToolingSolids(length, edgeGap, precision);
            if (srf2 != null)
            {
                foreach (var item in srf2) solids.Add(item);
            }

            var srf3 = GetTopFlangeFaceThicknessToolingSolids(length, edgeGap, precision);
            if (srf3 != null)
            {
                foreach (var item in srf3) solids.Add(item);
            }

            var srf4 = GetBottomFlangeFaceThicknessToolingSolids(length, edgeGap, precision);
            if (srf4 != null)
            {
                foreach (var item in srf4) solids.Add(item);
            }

            return solids;
        }

        /// <summary>
        /// Null by default. A face-thickness request on this plane then yields no faces at all.
        /// </summary>
        protected virtual sc.List<ToolingSolid> GetFrontWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBackWebFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetTopFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }

        protected virtual sc.List<ToolingSolid> GetBottomFlangeFaceThicknessToolingSolids(double length, double edgeGap = 0, double precision = 1E-6, sc.List<Toolings.PartBreak> breaks = null)
        {
            return null;
        }
        #region Get Profile Data
        /// <summary>
        /// Sums the area of every real contour. For example, contours of 1500 and 500 give 2000.
        /// Both a missing contour list and any exception give 0, so a zero result does not tell an
        /// empty profile from a failure.
        /// </summary>
        public double GetContourArea()
        {
            try
            {
                var contours = GetContours(true);
                if (contours != null)
                {
                    var area = 0.0;
                    foreach (var contour in contours)
                    {
                        area += contour.GetArea();
                    }
                    return area;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Sums the outline lengths of the real contours, with the same zero result on a null list
        /// or an exception.
        /// </summary>
        public double GetContourLength()
        {
            try
            {
                var contours = GetContours(true);
                if (contours != null)
                {
                    var length = 0.0;
                    foreach (var contour in contours)
                    {
                        length += contour.Outline.Length;
                    }
                    return length;
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// All dimension getters return 0 unless overridden. GetFace2D uses them for face depths,
        /// so a profile that leaves them at 0 produces no flat faces.
        /// </summary>
        public virtual double GetHeight()
        {
            return 0;
        }

        public virtual double GetWidth()
        {
            return 0;
        }

        public virtual double GetThickness()
        {
            return 0;
        }

        /// <summary>
        /// The bottom and top widths fall back to GetWidth, so a symmetric section needs to
        /// override only GetWidth.
        /// </summary>
        public virtual double GetBottomWidth()
        {
            return GetWidth();
        }

        public virtual double GetTopWidth()
        {
            return GetWidth();
        }

        /// <summary>
        /// The flag is ignored here, and derived profiles decide what it changes.
        /// </summary>
        public virtual double GetWebThickness(bool includeRadius = false)
        {
            return 0;
        }

        public virtual double GetFlangeThickness(bool removeRadius = false)
        {
            return 0;
        }

        /// <summary>
        /// Both flange sides default to the common flange thickness with the same flag, so only
        /// profiles with unequal flanges need to override these.
        /// </summary>
        public virtual double GetTopFlangeThickness(bool removeRadius = false) {
            return GetFlangeThickness(removeRadius);
        }

        public virtual double GetBottomFlangeThickness(bool removeRadius = false) {
            return GetFlangeThickness(removeRadius);
        }

        public virtual double GetMinFlangeThickness(bool removeRadius)
        {
            return 0;
        }

        public virtual double GetFlangeRadius() {
            return 0;
        }

        public virtual double GetMaxFlangeThickness(bool includeRadius)
        {
            return 0;
        }

        public virtual double GetWebRadius()
        {
            return 0;
        }

        public virtual double GetExternalRadius()
        {
            return 0;
        }

        /// <summary>
        /// Forwards with a radius of 0.
        /// </summary>
        public virtual double GetThickness(Point3D point, PartPlane plane, bool useRealProfile = false)
        {
            return GetThickness(point, 0, plane, useRealProfile);
        }

        /// <summary>
        /// The base ignores the point, the radius and useRealProfile, and picks a constant by
        /// plane: webs use GetWebThickness(false), flanges use GetFlangeThickness(false), and any
        /// other plane gives 0. Derived profiles can override this to let the thickness vary with
        /// position.
        /// </summary>
        public virtual double GetThickness(Point3D point, double radius, PartPlane plane, bool useRealProfile = false)
        {
            var thk = 0.0;

            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    thk = GetWebThickness(false);
                    break;
                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    thk = GetFlangeThickness(false);
                    break;
            }

            return thk;
        }

        #region Bundle Methods

        /// <summary>
        /// Bundle height comes from GetWidth and bundle width from GetHeight. A profile stacked
        /// differently overrides both.
        /// </summary>
        public virtual double GetBundleHeight()
        {
            return GetWidth();
        }

        public virtual double GetBundleWidth()
        {
            return GetHeight();
        }
        #endregion
        #endregion

        /// <summary>
        /// Requires a non-null other profile with the same type and subtype, then compares a fixed
        /// list of property names. checkAllProperties adds the sectional and bar properties to the
        /// check.
        /// </summary>
        public virtual bool HaveSameDims(Profile otherProfile, bool checkAllProperties, double precision = 1E-4)
        {
            if (otherProfile != null && otherProfile.Type == type && otherProfile.SubType == SubType)
            {
                var propList = new sc.List<string>() { "Name", "Section", "BaseDepth", "FlangeWidth", "BottomWidth", "ExternalRadius", "FlangeThickness" };
                if (checkAllProperties)
                    propList.AddRange(new sc.List<string>() { "Modulus", "Inertia", "BarAreaTon", "BarAreaKg", "TonForMeter", "KgForMeter", "LMinimal", "LMaximal", "BarWidth", "BarThickness", "NumberOfBarsOnWidth", "NumberOfBarsOnHeight" });
                foreach (var prop in propList)
                {
                    // Properties are looked up on each runtime type, so derived classes supply the
                    // dimension properties. A name that neither type has is skipped.
                    var propInfo = this.GetType().GetProperty(prop);
                    var otherPropInfo = otherProfile.GetType().GetProperty(prop);
                    // When exactly one of the two types has the property, the else branch returns
                    // false, because one lookup is null and the other is not.
                    if (propInfo != null && otherPropInfo != null)
                    {
                        var val1 = propInfo.GetValue(this);
                        var val2 = otherPropInfo.GetValue(otherProfile);
                        // Double values are compared within precision and string values, such as
                        // Name, must be equal. Any property of another type returns false even when
                        // the two values are equal. For example, with precision 1E-4, Section values of 12.34561 and
                        // 12.34565 match, and 12.3456 against 12.3458 do not.
                        if (val1 is double && val2 is double && Math.Abs(val1.ToDouble() - val2.ToDouble()) < precision) continue;
                        if (val1 is string && val2 is string && (string)val1 == (string)val2) continue;
                        return false;
                    }
                    else if (propInfo != otherPropInfo) return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null unless overridden. The static overload reads this from a fresh instance.
        /// </summary>
        public virtual Enums.Profile_Category GetProfileCategory()
        {
            return Enums.Profile_Category.Null;
        }

        public virtual Enums.DstvProgarlaVel GetDstvProgarlaVel()
        {
            return Enums.DstvProgarlaVel.SO;
        }

        #region Utils
        /// <summary>
        /// Maps a section type and subtype to a new concrete profile made with its default
        /// constructor. An unmatched subtype picks the generic class for that type, except E, which
        /// has no default case, so E with an unlisted subtype gives null. A type that is not
        /// listed, such as Unknown, also gives null. For example, (I, I2) gives I2_Profile, and (I,
        /// Unknown) gives I_Profile.
        /// </summary>
        public static Profile GetNewProfile(SectionType section, SectionSubType subSection, params double[] values)
        {
            Profile profile = null;
            switch (section)
            {
                case SectionType.B: profile = new B_Profile(); break;
                case SectionType.BF: profile = new BF_Profile(); break;
                case SectionType.C:
                    switch (subSection)
                    {
                        case SectionSubType.C1: profile = new C1_Profile(); break;
                        case SectionSubType.C2: profile = new C2_Profile(); break;
                        default: profile = new C_Profile(); break;
                    }
                    break;
                case SectionType.E:
                    switch (subSection)
                    {
                        case SectionSubType.E1: profile = new E1_Profile(); break;
                        case SectionSubType.E2: profile = new E2_Profile(); break;
                        case SectionSubType.E3: profile = new E3_Profile(); break;
                    }
                    break;
                case SectionType.FB: profile = new FB_Profile(); break;
                case SectionType.HB: profile = new HB_Profile(); break;
                case SectionType.I:
                    switch (subSection)
                    {
                        case SectionSubType.I1: profile = new I1_Profile(); break;
                        case SectionSubType.I2: profile = new I2_Profile(); break;
                        case SectionSubType.I3: profile = new I3_Profile(); break;
                        default: profile = new I_Profile(); break;
                    }
                    break;
                case SectionType.L:
                    switch (subSection)
                    {
                        case SectionSubType.L1: profile = new L1_Profile(); break;
                        case SectionSubType.L2: profile = new L2_Profile(); break;
                        default: profile = new L_Profile(); break;
                    }
                    break;
                case SectionType.M: profile = new M_Profile(); break;
                case SectionType.Plate:
                    switch (subSection)
                    {
                        case SectionSubType.Plate1: profile = new Plate1_Profile(); break;
                        case SectionSubType.Plate2: profile = new Plate2_Profile(); break;
                        default: profile = new Plate_Profile(); break;
                    }
                    break;
                case SectionType.RO: profile = new RO_Profile(); break;
                case SectionType.RU: profile = new RU_Profile(); break;
                case SectionType.T:
                    switch (subSection)
                    {
                        case SectionSubType.T1: profile = new T1_Profile(); break;
                        case SectionSubType.T2: profile = new T2_Profile(); break;
                        default: profile = new T_Profile(); break;
                    }
                    break;
                case SectionType.U:
                    switch (subSection)
                    {
                        case SectionSubType.U1: profile = new U1_Profile(); break;
                        case SectionSubType.U2: profile = new U2_Profile(); break;
                        case SectionSubType.U3: profile = new U3_Profile(); break;
                        default: profile = new U_Profile(); break;
                    }
                    break;
                case SectionType.W: profile = new W_Profile(); break;
                case SectionType.Z:
                    switch (subSection)
                    {
                        case SectionSubType.Z1: profile = new Z1_Profile(); break;
                        case SectionSubType.Z2: profile = new Z2_Profile(); break;
                        default: profile = new Z_Profile(); break;
                    }
                    break;
                case SectionType.Custom: profile = new Custom_Profile(); break;
            }
            return profile;
        }

        /// <summary>
        /// Builds a temporary profile through the factory and asks it for its category. When the
        /// factory gives null, the result is the Null category.
        /// </summary>
        public static Enums.Profile_Category GetProfileCategory(SectionType section, SectionSubType subSection)
        {
            var prof = GetNewProfile(section, subSection, new double[] { });
            if (prof != null) return prof.GetProfileCategory();
            return Enums.Profile_Category.Null;
        }

        /// <summary>
        /// Both strings must be non-empty, or the result is null even if the type alone is valid.
        /// Enum.Parse matches enum names case-sensitively.
        /// </summary>
        public static Face3D GetSectionGeometry(string type, string subType, params double[] values)
        {
            if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(subType))
            {
                SectionType sType = SectionType.Unknown;
                SectionSubType sSubType = SectionSubType.Unknown;
                Profile prof = null;
                // A parse failure is swallowed. If the type parses but the subtype does not, the
                // subtype stays Unknown and the generic class is used: type "I" with an unparsable
                // subtype gives an I_Profile contour. If the type fails, both stay Unknown, the
                // factory returns null, and the result is null.
                try
                {
                    sType = (SectionType)Enum.Parse(typeof(SectionType), type);
                    sSubType = (SectionSubType)Enum.Parse(typeof(SectionSubType), subType);
                }
                catch
                {
                }
                try
                {
                    prof = GetNewProfile(sType, sSubType, values);
                }
                catch
                {
                }
                // Returns the real contour of the newly built profile, or null when that profile
                // has no contour.
                if (prof != null) return prof.GetContour(true);
            }
            return null;
        }
        #endregion

        #region ICloneable
        public override object Clone()
        {
            return null;
        }
        #endregion

        #region Overrides
        public static bool operator ==(Profile left, Profile right)
        {
            if (System.Object.ReferenceEquals(left, null) && System.Object.ReferenceEquals(right, null)) return true;
            if (System.Object.ReferenceEquals(left, null)) return false;
            if (System.Object.ReferenceEquals(right, null)) return false;
            if (left.Type == right.Type && left.SubType == right.SubType && left.Name == right.Name) return true;
            return false;
        }

        public static bool operator !=(Profile left, Profile right)
        {
            return !(left == right);
        }

        public bool Equals(Profile other)
        {
            return this == other;
        }

        /// <summary>
        /// Any object that is not a Profile, null included, is unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is Profile) && (this == (Profile)other);
        }

        public override int GetHashCode()
        {
            // The hash comes from the fields that == compares, so equal profiles give equal
            // hashes. Keep this in mind before using profiles as
            // dictionary keys.
            unchecked
            {
                // Combines the three fields with the usual multiply-by-31 scheme, and unchecked
                // lets the products wrap instead of throwing. Changing Type, SubType or Name after
                // a profile is placed in a hashed collection changes its hash.
                int hash = 17;
                hash = hash * 31 + type.GetHashCode();
                hash = hash * 31 + subType.GetHashCode();
                hash = hash * 31 + (name != null ? name.GetHashCode() : 0);
                return hash;
            }
        }
        #endregion

        #region Extensions

        /// <summary>
        /// Returns null while the profile is not attached to an ItemCam3D. Otherwise it scans every
        /// part in the project structure and returns a new list of those whose profile id equals
        /// this id, which may be empty. The foreach casts each item to Part.
        /// </summary>
        public sc.List<Part> GetParts()
        {
            if (ItemCam3D != null)
            {
                var list = new sc.List<Part>();
                foreach (Part part in ItemCam3D.ProjectStructure.Parts)
                {
                    // A part with no profile yields a null id through the null-conditional, which
                    // never equals this id, so such parts are skipped.
                    if (part.GetProfile()?.Id == id)
                        list.Add(part);
                }
                return list;
            }
            return null;
        }

        /// <summary>
        /// Returns null when the profile is detached or the metadata collection is null or empty.
        /// Otherwise it returns a new list, possibly empty, of the items linked to a Profile with
        /// this id.
        /// </summary>
        public sc.List<MetadataItem> GetMetadata()
        {
            if (ItemCam3D != null)
            {
                var metadata = ItemCam3D.Metadata;
                if (metadata != null && metadata.Count > 0)
                {
                    return ItemCam3D.Metadata.Items.Where(a => a.LinkedEntityType == ItemType.Profile && a.LinkedEntityId == Id).ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// Creates the view on first use and returns the same instance afterwards, until Dispose or
        /// SetView replaces it.
        /// </summary>
        public ProfileView GetView()
        {
            if (view == null)
                view = new ProfileView(this);
            return view;
        }

        /// <summary>
        /// Replaces the cached reference without disposing the previous view, so the caller keeps
        /// responsibility for the old instance. Passing null makes the next GetView build a new
        /// view.
        /// </summary>
        public void SetView(ProfileView view) 
        {
            if (view != this.view)
                this.view = view;
        }

        /// <summary>
        /// Runs the base update first, then adds the name and the enum names of type and subtype,
        /// so these entries follow whatever the base adds.
        /// </summary>
        public override void UpdateMetadata()
        {
            base.UpdateMetadata();

            cam3DMetadata.Add("Name", Name);
            cam3DMetadata.Add("Type", Type.ToString());
            cam3DMetadata.Add("SubType", SubType.ToString());
        }

        #endregion
    }
}
